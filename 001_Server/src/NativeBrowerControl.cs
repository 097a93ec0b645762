/*
 * Hosts an Android native browser sized to this control's widget. On creation it asks Unity's
 * current activity to show the browser and navigates to a language-specific FAQ address once
 * native code reports it shown. Back requests go to the browser until native code reports that it
 * went back, after which the panel itself is closed. In the editor no activity is obtained, so
 * every native call is skipped.
 */
using UnityEngine;

public class NativeBrowerControl : DynamicControl
{
    private AndroidJavaObject _activity;
    private string currentURL;
    #region Properties
    public bool CanGoBack { get; set; }
    #endregion

    #region Methods

    public NativeBrowerControl() : base("Common/NativeBrowerControl")
    {}

    #endregion

    #region Event

    /// <summary>
    /// A component added to the widget so that native code can call its methods by name; each one
    /// only re-raises a plain event for the control.
    /// </summary>
    private class NativeBrowserEventReceiver : MonoBehaviour
    {
        public event EmptyHandler BrowserShowed;
        public event EmptyHandler BrowserBack;

        //This method called by native(android) code
        private void BrowserShowedEvent(string data)
        {
            if(BrowserShowed != null)
                BrowserShowed();
        }
       
        //This method called by native(android) code
        private void GoBrowserBackEvent(string data)
        {
            if(BrowserBack != null)
                BrowserBack();
        }
    }

    #endregion
    /// <summary>
    /// Cleared once native code reports going back, after which Back returns false.
    /// </summary>
    private bool _doBrowserBack = true;

    #region Load/View/Update
    protected override void CreateControls()
    {
        base.CreateControls();
        // The current millisecond (0 to 999) is appended as a query value.
        currentURL = string.Format(CoreBase.Params.FaqUrl, LanguageInitializer.currentLang) + "?nc=" + System.DateTime.Now.Millisecond;
        Debug.LogWarning(currentURL);
        IsFlexibleWidth = IsFlexibleHeight = true;

        var eventReveiver = UIWidget.gameObject.AddComponent<NativeBrowserEventReceiver>();
        eventReveiver.BrowserShowed += BrowserShowedHandler;
        eventReveiver.BrowserBack += BrowserBackHandler;

        // In the editor there is no Java class and _activity stays null, which makes Clean,
        // ResizeBrowser and Back no-ops.
        var unityJClass = Application.isEditor ? null : new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if(unityJClass == null) return;
        _activity = unityJClass.GetStatic<AndroidJavaObject>("currentActivity");
        _activity.Call("showBrowser");
    }

    public override void Clean()
    {
        base.Clean();
        if(_activity == null)  return;

        // A local copy keeps the activity for the call made one frame later, after the field has
        // already been cleared.
        var activity = _activity;
        _activity = null;
        Helper.Wait1Frame(()=>activity.Call("hideBrowser"));
    }

    protected override void RectChanged()
    {
        base.RectChanged();
        ResizeBrowser();
    }

    private void ResizeBrowser()
    {
        // The widget size is multiplied by the PanelManager scale before being sent to the native
        // side.
        var width = Mathf.RoundToInt(UIWidget.width * PanelManager.Instance.Scale);
        var height = Mathf.RoundToInt(UIWidget.height * PanelManager.Instance.Scale);
        if(_activity == null) return;
        _activity.Call("resizeBrowser",width, height);
    }

    #endregion

    #region Event handlers

    private void BrowserShowedHandler()
    {
        ResizeBrowser();

        // Another "?" and a random float are appended to the URL, which already contains "?nc=".
        _activity.Call("navigateBrowser", currentURL + "?" + Random.Range(0, float.MaxValue));
    }

    private void BrowserBackHandler()
    {
        _doBrowserBack = false;
        PanelManager.Back();
    }

    /// <summary>
    /// Returns true when the back request was forwarded to the browser, and false when the browser
    /// has no back step left or there is no activity.
    /// </summary>
    public bool Back()
    {
        if(!_doBrowserBack || _activity == null)
            return false;
        _activity.Call("goBrowserBack");
        return true;
    }

    #endregion
}
