/*
 * Builds small scenes from scratch and runs frames to check rendering helper components. The
 * helpers covered are render queue and sorting order switchers, a queue offset from a panel, an
 * orthographic size taken from the camera scale, a library camera reset, pausing particle systems
 * with shadows off, a light direction copied into a water material, and a collider binding. Each
 * test starts with Engine.Reset, so objects from earlier tests take no part.
 */
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class RenderingHelpersTests
    {
        /// <summary>
        /// The Renderer is added with the given material as its shared material before the helper
        /// component itself is added.
        /// </summary>
        private static T AddWithRenderer<T>(string name, Material material) where T : Component
        {
            GameObject go = new GameObject(name);
            go.AddComponent<Renderer>().sharedMaterial = material;
            return go.AddComponent<T>();
        }

        [Fact]
        public void HelpersChangeWhatTheyOwnEachFrame()
        {
            Engine.Reset();
            Material shared = new Material(Shader.Find("Unlit"));
            // Both switchers share one material. The panel switcher's result is read from
            // renderer.material, while the shared material is expected to keep the 3100 set by
            // RenderQueueSwitcher.
            RenderQueueSwitcher queue = AddWithRenderer<RenderQueueSwitcher>("Queue", shared);
            queue.queue = 3100;
            queue.order = 2;
            UIPanel panel = new GameObject("Panel").AddComponent<UIPanel>();
            RenderQueuePanelSwitcher panelSwitcher = AddWithRenderer<RenderQueuePanelSwitcher>("PanelQueue", shared);
            panelSwitcher.TargetPanel = panel;
            panelSwitcher.QueueOffset = 5;
            GameObject camera = new GameObject("Camera");
            camera.AddComponent<Camera>();
            // With a y scale of 0.01, the expected orthographic size is half the screen height
            // times 0.01.
            camera.transform.localScale = new Vector3(1f, 0.01f, 1f);
            camera.AddComponent<UIOrthoCamera>();
            GameObject target = new GameObject("Target");
            target.transform.position = new Vector3(0f, 0f, 10f);
            LibraryCameraScroll scroll = new GameObject("Library").AddComponent<LibraryCameraScroll>();
            scroll.target = target.transform;
            GameObject effect = new GameObject("Effect");
            effect.AddComponent<ParticleSystem>();
            effect.AddComponent<Renderer>();
            effect.AddComponent<SpriteRenderer>();
            ParticleSystemHelper particles = effect.AddComponent<ParticleSystemHelper>();
            particles.Init();

            EngineFixture.RunFrames(2);
            scroll.ResetCameraPosition();
            // Toggle is static and acts on the registered helpers, so the test ends by toggling
            // back on and later tests do not start paused.
            ParticleSystemHelper.Toggle(false);

            Assert.Equal(3100, shared.renderQueue);
            Assert.Equal(2, queue.GetComponent<Renderer>().sortingOrder);
            Assert.Equal(panel.startingRenderQueue + 5, panelSwitcher.GetComponent<Renderer>().material.renderQueue);
            Assert.Equal(Screen.height * 0.5f * 0.01f, camera.GetComponent<Camera>().orthographicSize, 3);
            Assert.Equal(2.2f, scroll.transform.localPosition.y, 3);
            Assert.True(effect.GetComponent<ParticleSystem>().isPaused);
            Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, effect.GetComponent<Renderer>().shadowCastingMode);
            ParticleSystemHelper.Toggle(true);
        }

        [Fact]
        public void LightDirectionReachesTheWaterMaterial()
        {
            Engine.Reset();
            Material water = new Material(Shader.Find("Water"));
            // The water material is given the _LightDirection property before the debugger runs.
            water.AddProperty("_LightDirection");
            GameObject light = new GameObject("Light");
            light.AddComponent<Light>();
            light.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            LightDirectionDebugger debugger = light.AddComponent<LightDirectionDebugger>();
            debugger.waterRenderer = new GameObject("Water").AddComponent<Renderer>();
            debugger.waterRenderer.sharedMaterial = water;

            EngineFixture.RunFrames(1);

            // After one frame, the light rotated 90 degrees about x yields a y of 1 in the water
            // material's vector.
            Assert.Equal(1f, water.GetVector(Shader.PropertyToID("_LightDirection")).y, 3);
        }

        [Fact]
        public void ColliderBindingSwitchesTheBoxCollider()
        {
            Engine.Reset();
            GameObject unit = new GameObject("Unit");
            BoxCollider collider = unit.AddComponent<BoxCollider>();
            ReportMailUserUnitsItemColliderBinding binding = unit.AddComponent<ReportMailUserUnitsItemColliderBinding>();

            // SetValue acts at once: no frame runs before the collider is checked.
            binding.SetValue(false);

            Assert.False(collider.enabled);
        }
    }
}
