using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// The client's settings, read from the settings file in Resources, plus the ids of the player's
/// profile that the game fills in at run time.
/// </summary>
public class Parameters
{
    /// <summary>
    /// The languages the client has texts for; any other language falls back to English.
    /// </summary>
    public static List<string> KnownLanguages = new List<string> { "en" };

    public Parameters(JSONNode settings)
    {
        Ip = settings["ip"];
        Port = settings["port"].AsInt;
        IsDebug = settings["debug"].AsBool;
        VersionValue = settings["version"].AsInt;
        DictionaryUrl = settings["dictionaryUrl"];
        FaqUrl = settings["faqUrl"];
        MaxPauseTime = settings["maxPauseTime"].AsDouble;
        CustomCaching = settings["customCaching"].AsBool;
        BrokenProfiles = settings["brokenProfiles"].AsArray;
        if (settings["languages"].AsArray != null)
        {
            KnownLanguages = new List<string>();
            foreach (JSONNode language in settings["languages"].AsArray)
            {
                KnownLanguages.Add(language.Value);
            }
        }
    }

    public string Ip { get; set; }

    public int Port { get; set; }

    public bool IsDebug { get; private set; }

    public int VersionValue { get; private set; }

    public string DictionaryUrl { get; private set; }

    public string FaqUrl { get; private set; }

    public double MaxPauseTime { get; private set; }

    public bool CustomCaching { get; private set; }

    public JSONArray BrokenProfiles { get; private set; }

    public string LoginId { get; set; }

    public string BaseLoginId { get; set; }

    public string FacebookUID { get; set; }

    public string FacebookToken { get; set; }
}
