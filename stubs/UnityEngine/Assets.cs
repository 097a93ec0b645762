// Stand-in for the Unity engine's asset loading types: bundles are never downloaded, missing art
// is a blank placeholder.
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    /// <summary>
    /// A bundle holds no assets here, since no bundle is ever downloaded or read.
    /// </summary>
    public class AssetBundle : Object
    {
        public Object mainAsset { get; private set; }

        public Object[] LoadAllAssets(Type type)
        {
            return new Object[0];
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            mainAsset = null;
        }
    }

    /// <summary>
    /// There is no network: every request is done at once and reports an error, with no bytes and
    /// no bundle.
    /// </summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            this.url = url;
            error = "No network in the stand-in engine: " + url;
            bytes = new byte[0];
        }

        public string url { get; private set; }

        public string error { get; private set; }

        public byte[] bytes { get; private set; }

        public AssetBundle assetBundle
        {
            get { return null; }
        }

        public bool isDone
        {
            get { return true; }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The blank assets that stand in for art that isn't shipped (not a Unity API). Resources.Load
    /// makes them for prefabs, textures and sprites; each is exactly the type asked for, so callers
    /// that check the type or convert to it get what they expect. Code can look into a placeholder
    /// prefab and its copies: Transform.Find makes the child it asks for, and GetComponent or
    /// GetComponentInChildren adds the component it asks for.
    /// </summary>
    public static class Placeholder
    {
        private static readonly object _prefabMark = new object();
        private static readonly ConditionalWeakTable<Object, object> _placeholders =
            new ConditionalWeakTable<Object, object>();

        /// <summary>
        /// A blank asset of the given type named after the path's last part, or null for a type
        /// that has no placeholder (text, sound, shaders and the rest). A prefab is an inactive
        /// GameObject, as an asset takes no part in the frame loop until it is copied into the
        /// scene.
        /// </summary>
        public static Object Create(string path, Type type)
        {
            string assetName = Path.GetFileName(path ?? string.Empty);
            if (type == typeof(GameObject))
            {
                GameObject prefab = new GameObject(assetName);
                prefab.SetActive(false);
                _placeholders.Add(prefab, _prefabMark);
                return prefab;
            }
            if (type != typeof(Texture) && type != typeof(Texture2D) && type != typeof(Sprite))
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = assetName;
            Mark(asset);
            return asset;
        }

        /// <summary>
        /// Makes an object count as a placeholder, e.g. a child made up under a placeholder prefab.
        /// </summary>
        public static void Mark(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !IsPlaceholder(obj))
            {
                _placeholders.Add(obj, null);
            }
        }

        public static bool IsPlaceholder(Object obj)
        {
            object unused;
            return !ReferenceEquals(obj, null) && _placeholders.TryGetValue(obj, out unused);
        }

        /// <summary>
        /// True for a placeholder prefab itself, which Object.Instantiate copies as an active
        /// object, as the real prefab would be.
        /// </summary>
        internal static bool IsPrefab(Object obj)
        {
            object mark;
            return !ReferenceEquals(obj, null) && _placeholders.TryGetValue(obj, out mark) && mark == _prefabMark;
        }
    }
}
