/*
 * Starts the program as the player would and checks that the Main scene creates the Core object,
 * whose component becomes CoreBase.Instance. Also checks how CoreLoader treats the help camera and
 * a Core that is already loaded.
 */
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class StartTests
    {
        [Fact]
        public void PlayerLoadsMainAndCoreAwakes()
        {
            EngineFixture.StartPlayer();
            GameObject helpCamera = new GameObject("HelpCamera");
            helpCamera.tag = "GuiHelpCamera";

            EngineFixture.RunFrames(3);

            GameObject core = GameObject.FindGameObjectWithTag("Core");
            Assert.NotNull(core);
            Assert.Same(core.GetComponent<Core>(), CoreBase.Instance);
            Assert.True(helpCamera.activeSelf);
        }

        [Fact]
        public void LoaderHidesHelpCameraAndSkipsMainWhenCoreIsLoaded()
        {
            Engine.Reset();
            // Any load of Main fails the test, so the loader must detect the existing object
            // tagged Core and skip the scene.
            Engine.Scenes["Main"] = () => Assert.Fail("Main loaded twice");
            GameObject helpCamera = new GameObject("HelpCamera");
            helpCamera.tag = "GuiHelpCamera";
            GameObject core = new GameObject("Core");
            core.tag = "Core";
            new GameObject("Loader").AddComponent<CoreLoader>();

            EngineFixture.RunFrames(3);

            Assert.False(helpCamera.activeSelf);
            Assert.Single(GameObject.FindGameObjectsWithTag("Core"));
        }
    }
}
