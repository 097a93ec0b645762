// The engine's part of the game (stand-in for the Unity player): the scenes it can load, built
// in code since the engine's scene files are not part of the project.
using UnityEngine;

namespace Player
{
    public static class SceneTable
    {
        /// <summary>
        /// Fills the engine's scene table and builds the first scene, whose object holds
        /// CoreLoader.
        /// </summary>
        public static void StartFirstScene()
        {
            Engine.Scenes["Main"] = BuildMain;
            GameObject loader = new GameObject("CoreLoader");
            loader.AddComponent<CoreLoader>();
        }

        /// <summary>
        /// Main's root: the object tagged "Core" that holds Core.
        /// </summary>
        private static void BuildMain()
        {
            GameObject core = new GameObject("Core");
            core.tag = "Core";
            core.AddComponent<Core>();
        }
    }
}
