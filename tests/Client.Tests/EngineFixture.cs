using UnityEngine;

namespace Client.Tests
{
    /// <summary>
    /// Starts the program as the Player does: a fresh engine, the first scene, and frames.
    /// </summary>
    public static class EngineFixture
    {
        public static void StartPlayer()
        {
            Engine.Reset();
            Player.SceneTable.StartFirstScene();
        }

        public static void RunFrames(int count, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.RunFrame(deltaTime);
            }
        }
    }
}
