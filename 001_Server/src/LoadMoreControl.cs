/*
 * A "load more" control built from a prefab, whose button text, loading text and waiting flag are
 * EZData properties for that prefab to bind. Click only raises the Clicked event. Callers toggle
 * IsWaiting to switch what the bound view shows.
 */
using EZData;

/// <summary>
/// Reusable class LoadMoreControl, prefab of it can be found in prefabs storage
/// </summary>
public class LoadMoreControl : DynamicControl
{
    #region Events

    public event EmptyHandler Clicked;

    #endregion

    #region Fields

    /// <summary>
    /// Readonly property objects, so bindings made to them stay valid while only their values
    /// change.
    /// </summary>
    private readonly Property<bool> _privateIsWaitingProperty = new Property<bool>();
    private readonly Property<string> _privateShowMoreTextProperty = new Property<string>();
    private readonly Property<string> _privateLoadingTextProperty = new Property<string>();

    #endregion

    #region Properties

    public Property<bool> IsWaitingProperty
    {
        get { return _privateIsWaitingProperty; }
    }

    public bool IsWaiting
    {
        get { return IsWaitingProperty.GetValue(); }
        set { IsWaitingProperty.SetValue(value); }
    }

    public Property<string> ShowMoreTextProperty
    {
        get { return _privateShowMoreTextProperty; }
    }

    public string ShowMoreText
    {
        get { return ShowMoreTextProperty.GetValue(); }
        set { ShowMoreTextProperty.SetValue(value); }
    }

    public Property<string> LoadingTextProperty
    {
        get { return _privateLoadingTextProperty; }
    }

    public string LoadingText
    {
        get { return LoadingTextProperty.GetValue(); }
        set { LoadingTextProperty.SetValue(value); }
    }

    #endregion

    #region Methods

    /// <summary>
    /// A null or empty prefab falls back to "Common/LoadMoreControl". Both texts are set before any
    /// binding reads them.
    /// </summary>
    public LoadMoreControl(string showMoreText, string loadingText, string prefab = null)
        : base(!string.IsNullOrEmpty(prefab) ? prefab : "Common/LoadMoreControl")
    {
        ShowMoreText = showMoreText;
        LoadingText = loadingText;
    }

    /// <summary>
    /// Does nothing when nothing has subscribed.
    /// </summary>
    public void Click()
    {
        if (Clicked != null)
            Clicked();
    }

    #endregion
}
