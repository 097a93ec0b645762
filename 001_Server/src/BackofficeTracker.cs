// Stand-in for the client's tracker that reports to the maker's back office: nothing is sent from
// here, this device has no advertising id, and no Android account is read.
using SimpleJson;
using UnityEngine;

/// <summary>
/// Lives on a scene object; instance is null while there is none.
/// </summary>
public class BackofficeTracker : MonoBehaviour
{
    public static BackofficeTracker instance { get; private set; }

    public string AdvetisingId
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// The device's accounts of the given type (e.g. "com.google"): none here.
    /// </summary>
    public static JSONArray GetAndroidAccounts(string accountType)
    {
        return new JSONArray();
    }

    /// <summary>
    /// Would subscribe to the game's events to report them; nothing is reported from here.
    /// </summary>
    public void InitListeners()
    {
    }

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
