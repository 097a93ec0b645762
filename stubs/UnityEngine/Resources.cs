// Stand-in for the Unity engine's Resources: text assets are the real files under the program's
// Resources folder (any extension); nothing else is shipped.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Loads text assets by reading files under RootPath that match the path with or without an
    /// extension; other asset types go to Placeholder.Create.
    /// </summary>
    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The folder that Load reads; by default the Resources folder beside the program.
        /// </summary>
        public static string RootPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!typeof(TextAsset).IsAssignableFrom(systemTypeInstance) && systemTypeInstance != typeof(Object))
            {
                return Placeholder.Create(path, systemTypeInstance);
            }
            string file = FindFile(path);
            return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            // Unity loads every asset in the folder at path; this stub returns at most the one
            // asset that Load finds.
            Object asset = Load(path, systemTypeInstance);
            return asset == null ? new Object[0] : new[] { asset };
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { isDone = true };
        }

        private static string FindFile(string path)
        {
            string full = Path.Combine(RootPath, path);
            string folder = Path.GetDirectoryName(full);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            string name = Path.GetFileName(full);
            foreach (string file in Directory.GetFiles(folder))
            {
                if (Path.GetFileNameWithoutExtension(file) == name || Path.GetFileName(file) == name)
                {
                    return file;
                }
            }
            return null;
        }
    }
}
