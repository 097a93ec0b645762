// Stand-in for the Unity engine's Time, Debug and Application: time advances with the Engine's
// frames, the log goes to the console, and scenes load from the Engine's scene table.
using System;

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

    public static class Application
    {
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            Debug.Log("Loading scene " + levelName + " additively");
            AsyncOperation operation = new AsyncOperation();
            Engine.LoadScene(levelName, operation);
            return operation;
        }
    }
}
