using System;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Google Play Games sign-in and achievements. A successful sign-in is remembered as
/// "GoogleSignIn" = "ok", which makes later launches try again.
/// </summary>
public class GoogleAchievementManager
{
    public static void TryToSignIn(Action<bool> callback)
    {
        PlayGamesPlatform.Instance.Authenticate(success =>
        {
            if (success)
            {
                PlayerPrefs.SetString("GoogleSignIn", "ok");
                PlayerPrefs.Save();
            }
            if (callback != null)
            {
                callback(success);
            }
        });
    }

    /// <summary>
    /// Brings the achievement's progress up to the server's steps; nothing without a sign-in.
    /// </summary>
    public static void SetAchivement(string achievementId, int steps)
    {
        if (!string.IsNullOrEmpty(achievementId) && PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.SetStepsAtLeast(achievementId, steps, null);
        }
    }
}
