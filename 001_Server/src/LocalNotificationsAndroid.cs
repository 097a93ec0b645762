// Stand-in for the client's bridge to Android local notifications: nothing is shown on this
// machine; the scheduled reminders are only kept in memory.
using System;
using System.Collections.Generic;

public static class LocalNotificationsAndroid
{
    /// <summary>
    /// The reminders scheduled and not cancelled (not part of the bridge), for tests to read.
    /// </summary>
    public static readonly List<(DateTime Time, int Badge, string Title, string Text, string Icon)> Scheduled =
        new List<(DateTime Time, int Badge, string Title, string Text, string Icon)>();

    public static void SheduleNotification(DateTime time, int badge, string title, string text, string sound,
        string icon)
    {
        Scheduled.Add((time, badge, title, text, icon));
    }

    public static void CancelAllNotifications()
    {
        Scheduled.Clear();
    }
}
