// Stand-in for the Google Play Games plugin: no Google service is reachable here, so sign-in
// always answers "failed", nobody is ever signed in, and no achievement is sent.
using System;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform _instance;

        public static bool DebugLogEnabled { get; set; }

        /// <summary>
        /// The platform set up by InitializeInstance, or one with the default configuration.
        /// </summary>
        public static PlayGamesPlatform Instance
        {
            get { return _instance ?? (_instance = new PlayGamesPlatform()); }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            _instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            if (DebugLogEnabled)
            {
                Console.WriteLine(" *** [Play Games Plugin] Authentication failed: no Google Play services here.");
            }
            if (callback != null)
            {
                callback(false);
            }
        }

        public bool IsAuthenticated()
        {
            return false;
        }

        public void SetStepsAtLeast(string achievementID, int steps, Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
