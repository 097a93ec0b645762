// Stand-in for the Unity engine's Time, Debug and Application: time advances with the Engine's
// frames, the log goes to the console, scenes load from the Engine's scene table, and the device's
// facts are those of this machine (a desktop player) unless a test sets them.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly DateTime _startTime = DateTime.Now;

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static int frameCount { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static float realtimeSinceStartup
        {
            get { return (float)(DateTime.Now - _startTime).TotalSeconds; }
        }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// False, as in a release player; settable in the stand-in. Engine.Reset sets it back.
        /// </summary>
        public static bool isDebugBuild { get; set; }

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    /// <summary>
    /// The platform, editor flag, language and version are settable in the stand-in, so a test can
    /// play another device; Engine.Reset sets them back to this machine's.
    /// </summary>
    public static class Application
    {
        private static readonly string _defaultDataPath =
            Path.Combine(Path.GetTempPath(), "UnityEngine", "PersistentData");
        private static string _persistentDataPath = _defaultDataPath;

        public static RuntimePlatform platform { get; set; } = MachinePlatform();

        public static bool isEditor { get; set; }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        public static SystemLanguage systemLanguage { get; set; } = MachineLanguage();

        public static string version { get; set; } = "1.0";

        /// <summary>
        /// The folder for the player's own files; settable in the stand-in, by default under the
        /// temp folder. PlayerPrefs are read again from the folder that is set.
        /// </summary>
        public static string persistentDataPath
        {
            get { return _persistentDataPath; }
            set
            {
                _persistentDataPath = value;
                PlayerPrefs.Reload();
            }
        }

        /// <summary>
        /// The last address given to OpenURL (not a Unity API): nothing is opened here.
        /// </summary>
        public static string LastOpenedUrl { get; private set; }

        /// <summary>
        /// True once Quit was called (not a Unity API), for the program that runs the frames to
        /// end on.
        /// </summary>
        public static bool QuitRequested { get; private set; }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            LastOpenedUrl = url;
        }

        public static void Quit()
        {
            QuitRequested = true;
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            Debug.Log("Loading scene " + levelName + " additively");
            AsyncOperation operation = new AsyncOperation();
            Engine.LoadScene(levelName, operation);
            return operation;
        }

        internal static void Reset()
        {
            platform = MachinePlatform();
            isEditor = false;
            systemLanguage = MachineLanguage();
            version = "1.0";
            _persistentDataPath = _defaultDataPath;
            LastOpenedUrl = null;
            QuitRequested = false;
        }

        private static RuntimePlatform MachinePlatform()
        {
            if (OperatingSystem.IsWindows())
            {
                return RuntimePlatform.WindowsPlayer;
            }
            return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        }

        /// <summary>
        /// The machine's interface language by its English name ("English", "Russian", ...), else
        /// Unknown.
        /// </summary>
        private static SystemLanguage MachineLanguage()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            while (!culture.IsNeutralCulture && !culture.Equals(CultureInfo.InvariantCulture))
            {
                culture = culture.Parent;
            }
            SystemLanguage language;
            return Enum.TryParse(culture.EnglishName.Split(' ')[0], true, out language)
                ? language
                : SystemLanguage.Unknown;
        }
    }
}
