// Stand-in for the Bugsnag error notifier: no report leaves this machine; the user id and the tab
// values the client sets are only kept in memory, and a notified error goes to the console.
using System;
using System.Collections.Generic;

public static class Bugsnag
{
    private static readonly Dictionary<string, Dictionary<string, string>> _tabs =
        new Dictionary<string, Dictionary<string, string>>();

    public static string UserId { get; set; }

    /// <summary>
    /// The values added to each tab (not a Bugsnag API).
    /// </summary>
    public static IReadOnlyDictionary<string, Dictionary<string, string>> Tabs
    {
        get { return _tabs; }
    }

    public static void AddToTab(string tabName, string attributeName, string attributeValue)
    {
        Dictionary<string, string> tab;
        if (!_tabs.TryGetValue(tabName, out tab))
        {
            tab = new Dictionary<string, string>();
            _tabs[tabName] = tab;
        }
        tab[attributeName] = attributeValue;
    }

    public static void Notify(Exception exception)
    {
        Console.WriteLine("Bugsnag (not sent): " + exception);
    }
}
