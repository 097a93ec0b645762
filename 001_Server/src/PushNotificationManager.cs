// Stand-in for the client's push notification service: no push service is reachable here; it
// keeps only the player's choice of reminders, in PlayerPrefs.
using UnityEngine;

/// <summary>
/// Which kinds of reminders the player wants: both are on until the player turns them off.
/// </summary>
public static class PushNotificationManager
{
    public static bool IsCityEventsOn
    {
        get { return PlayerPrefs.GetInt("PushCityEvents", 1) == 1; }
        set { PlayerPrefs.SetInt("PushCityEvents", value ? 1 : 0); }
    }

    public static bool IsBoostsOn
    {
        get { return PlayerPrefs.GetInt("PushBoosts", 1) == 1; }
        set { PlayerPrefs.SetInt("PushBoosts", value ? 1 : 0); }
    }
}
