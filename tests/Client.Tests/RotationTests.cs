/*
 * Checks that the Rotation component turns its own transform each frame, on all three axes by
 * default or on the one axis chosen.
 */
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class RotationTests
    {
        [Fact]
        public void TurnsItsTransformEachFrameOnTheChosenAxis()
        {
            Engine.Reset();
            Rotation all = new GameObject("All").AddComponent<Rotation>();
            all.speedRot = 10f;
            Rotation y = new GameObject("Y").AddComponent<Rotation>();
            y.axis = Rotation.RotationAxis.Y;
            y.speedRot = 10f;

            // Two frames of half a second add up to one second, so a speed of 10 turns each active
            // axis by 10 degrees, as the checks below expect.
            EngineFixture.RunFrames(2, 0.5f);

            Assert.Equal(new Vector3(10f, 10f, 10f), all.transform.eulerAngles);
            Assert.Equal(new Vector3(0f, 10f, 0f), y.transform.eulerAngles);
        }
    }
}
