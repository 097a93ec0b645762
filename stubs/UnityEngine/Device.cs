// Stand-in for the Unity engine's device facts and input: this machine's identity, a cache that
// never holds anything, and a pointer that only moves when a test sets it.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public enum SystemLanguage
    {
        Afrikaans,
        Arabic,
        Basque,
        Belarusian,
        Bulgarian,
        Catalan,
        Chinese,
        Czech,
        Danish,
        Dutch,
        English,
        Estonian,
        Faroese,
        Finnish,
        French,
        German,
        Greek,
        Hebrew,
        Hungarian,
        Icelandic,
        Indonesian,
        Italian,
        Japanese,
        Korean,
        Latvian,
        Lithuanian,
        Norwegian,
        Polish,
        Portuguese,
        Romanian,
        Russian,
        SerboCroatian,
        Slovak,
        Slovenian,
        Spanish,
        Swedish,
        Thai,
        Turkish,
        Ukrainian,
        Vietnamese,
        Unknown = 42,
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A hash of this machine's id, the same on every run; settable in the stand-in, and set
        /// back by Engine.Reset.
        /// </summary>
        public static string deviceUniqueIdentifier { get; set; } = MachineIdentifier();

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }

        public static string deviceModel
        {
            get { return "PC"; }
        }

        internal static void Reset()
        {
            deviceUniqueIdentifier = MachineIdentifier();
        }

        private static string MachineIdentifier()
        {
            string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : "";
            byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(id + Environment.MachineName));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }

    /// <summary>
    /// Bundles are never downloaded, so the cache is always empty.
    /// </summary>
    public static class Caching
    {
        public static bool CleanCache()
        {
            return true;
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    /// <summary>
    /// No mouse or touch screen is read: the pointer is where a test puts it.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// The fingers on the screen; settable in the stand-in, none by default.
        /// </summary>
        public static Touch[] touches { get; set; } = new Touch[0];

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        internal static void Reset()
        {
            mousePosition = new Vector3(0f, 0f, 0f);
            touches = new Touch[0];
        }
    }
}
