// Stand-in for the Unity engine's renderers, materials, meshes, lights, particles and screen:
// they keep what is set on them; nothing is drawn, so a renderer is visible while it is active.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
            RequiredComponent = requiredComponent;
        }

        public Type RequiredComponent { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
            MenuName = menuName;
        }

        public string MenuName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<int, Vector4> _vectors = new Dictionary<int, Vector4>();
        private readonly HashSet<string> _properties = new HashSet<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            _properties.UnionWith(source._properties);
            foreach (KeyValuePair<int, Vector4> vector in source._vectors)
            {
                _vectors[vector.Key] = vector.Value;
            }
        }

        public Shader shader { get; set; }

        public int renderQueue { get; set; }

        /// <summary>
        /// Declares a shader property, as the material's shader would.
        /// </summary>
        public void AddProperty(string propertyName)
        {
            _properties.Add(propertyName);
        }

        public bool HasProperty(string propertyName)
        {
            return _properties.Contains(propertyName);
        }

        public void SetVector(int nameID, Vector4 value)
        {
            _vectors[nameID] = value;
        }

        public Vector4 GetVector(int nameID)
        {
            Vector4 value;
            _vectors.TryGetValue(nameID, out value);
            return value;
        }
    }

    public class Mesh : Object
    {
    }

    public class Renderer : Component
    {
        private Material _material;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial { get; set; }

        /// <summary>
        /// The renderer's own copy of its shared material, made on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (_material == null && sharedMaterial != null)
                {
                    _material = new Material(sharedMaterial);
                }
                return _material;
            }
            set
            {
                _material = value;
                sharedMaterial = value;
            }
        }

        public int sortingOrder { get; set; }

        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;

        public bool receiveShadows { get; set; } = true;

        public Bounds bounds { get; set; }

        public bool isVisible
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Light : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;

        public bool isPaused { get; private set; }

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }
    }

    public struct Matrix4x4
    {
        private float[] _m;

        public static Matrix4x4 identity
        {
            get { return Scale(Vector3.one); }
        }

        /// <summary>
        /// A scale, then a translation: the part of a transform's matrix that the stand-in keeps.
        /// </summary>
        public static Matrix4x4 TranslateScale(Vector3 translation, Vector3 scale)
        {
            Matrix4x4 matrix = new Matrix4x4();
            matrix._m = new float[] { scale.x, scale.y, scale.z, translation.x, translation.y, translation.z };
            return matrix;
        }

        public static Matrix4x4 Scale(Vector3 scale)
        {
            return TranslateScale(Vector3.zero, scale);
        }

        public Vector3 MultiplyPoint3x4(Vector3 point)
        {
            // A default Matrix4x4 acts as identity here; in Unity its elements are all zero, so
            // every point maps to zero.
            float[] m = _m ?? identity._m;
            return new Vector3(point.x * m[0] + m[3], point.y * m[1] + m[4], point.z * m[2] + m[5]);
        }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static float value
        {
            // Never returns 1 here, whereas Unity's value can return 1.
            get { return (float)_random.NextDouble(); }
        }

        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Never returns max here, whereas Unity's float Range can return max.
            return min + (float)_random.NextDouble() * (max - min);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes that code may set; in Unity width and height are read-only and report the
        /// real screen.
        /// </summary>
        public static int width { get; set; } = 1280;

        public static int height { get; set; } = 720;
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On,
        TwoSided,
        ShadowsOnly,
    }
}
