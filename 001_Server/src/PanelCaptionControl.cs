/*
 * A panel caption bar with bindable title text and close-button object, and back and close
 * actions. Each action plays a sound and then runs the subscribed handler if there is one;
 * otherwise it falls back to PanelManager.Back, or CloseAll for close unless BackOnClose is set.
 * Clean and Pooled drop the handlers so a reused caption does not call a previous owner.
 */
using EZData;
using EZData.Attributes;
using UnityEngine;

/// <summary>
/// Reusable class PanelCaptionControl, prefab of it can be found in prefabs storage
/// </summary>
public class PanelCaptionControl : DynamicControl
{
    #region Events
    
    public event EmptyHandler BackClickEvent;
    public event EmptyHandler CloseClickEvent;
    
    #endregion

    #region Fields

    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<GameObject> _privateCloseButtonGameObjectProperty = new Property<GameObject>();
    
    #endregion
    
    #region Properties

    /// <summary>
    /// If true Close button will work as Back button
    /// </summary>
    public bool BackOnClose { get; set; }

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    public Property<GameObject> CloseButtonGameObjectProperty
    {
        get { return _privateCloseButtonGameObjectProperty; }
    }

    public GameObject CloseButtonGameObject
    {
        get { return CloseButtonGameObjectProperty.GetValue(); }
        set { CloseButtonGameObjectProperty.SetValue(value); }
    }

    #endregion

    #region Methods

    public PanelCaptionControl()
        : base("PanelCaption")
    {
        BackOnClose = false;
    }

    /// <summary>
    /// Without a CloseClickEvent subscriber, BackOnClose decides between going back one panel and
    /// closing all panels.
    /// </summary>
    public void CloseClick() 
    {
        SoundManager.Instance.PlaySoundByName("window_close", false, string.Empty);
        
        if(CloseClickEvent == null)
        {
            if(BackOnClose) PanelManager.Back();
            else PanelManager.CloseAll();    
        }
        else
            CloseClickEvent();
    }

    public void Unclick()
    {
        SoundManager.Instance.PlaySoundByName("uniclick", string.Empty);
    }

    public void BackClick()
    {
        // Clicks are ignored while a panel is opening or this panel is cleaning, so back cannot
        // start in the middle of a transition.
        if (PanelManager.Instance.IsPanelOpening || IsPanelCleaning) return;

        SoundManager.Instance.PlaySoundByName("window_close", false, string.Empty);

        if (BackClickEvent == null)
        {
            PanelManager.Back();
        }
        else
        {
            BackClickEvent();
        }
    }

    public override void Clean()
    {
        base.Clean();

        BackClickEvent = null;
        CloseClickEvent = null;
    }

    #endregion

    #region Overridden

    /// <summary>
    /// Called when control was pooled, reset all custom internal fields and events.
    /// </summary>
    public override void Pooled()
    {
        // Besides the handlers, BackOnClose is reset to false, matching a newly constructed
        // caption.
        base.Pooled();

        BackClickEvent = null;
        CloseClickEvent = null;
        BackOnClose = false;
    }

    #endregion
}
