/*
 * Caption strip for dialogs with a bindable title and a close-button flag. It requests a width
 * chosen in the constructor and a fixed height, and its close button either runs a subscribed
 * CloseClicked handler or plays a sound and goes back one panel.
 */
using EZData;

public class DialogCaptionControl : DialogControl
{
    private int _preferableWidth;
    private readonly Property<string> _privateTextProperty = new Property<string>();

    private readonly Property<bool> _privateCloseButtonVisibleProperty = new Property<bool>();

    public DialogCaptionControl(string text = null, string prefab = null, int preferableWidth = 570, int maxWidth = 0, int width = 0, int captionWidth = 0) : base(!string.IsNullOrEmpty(prefab) ? prefab : "DialogCaption2")
    {
        // The first positive value among maxWidth, width and captionWidth wins, otherwise
        // preferableWidth; for example maxWidth 0, width 400 and captionWidth 300 give 400. A zero
        // or negative value counts as unset.
        _preferableWidth = maxWidth > 0 ? maxWidth : width > 0 ? width : captionWidth > 0 ? captionWidth : preferableWidth;
        if (!string.IsNullOrEmpty(text))
        {
            Text = text;
        }

        // The close button starts out visible; callers hide it by setting CloseButtonVisible after
        // construction.
        CloseButtonVisible = true;
    }

    public event EmptyHandler CloseClicked;

    public Property<string> TextProperty
    {
        get
        {
            return _privateTextProperty;
        }
    }

    public string Text
    {
        get
        {
            return TextProperty.GetValue();
        }
        set
        {
            TextProperty.SetValue(value);
        }
    }

    public Property<bool> CloseButtonVisibleProperty
    {
        get
        {
            return _privateCloseButtonVisibleProperty;
        }
    }

    public bool CloseButtonVisible
    {
        get
        {
            return CloseButtonVisibleProperty.GetValue();
        }
        set
        {
            CloseButtonVisibleProperty.SetValue(value);
        }
    }

    public override Point PreferableSize
    {
        get
        {
            // The height is fixed at 82 regardless of the constructor arguments.
            return new Point(_preferableWidth, 82);
        }
    }

    public void CloseClick()
    {
        // A subscriber fully replaces the default behaviour: with a handler attached there is no
        // close sound and no PanelManager.Back.
        if (CloseClicked != null)
        {
            CloseClicked();
            return;
        }

        SoundManager.Instance.PlaySoundByName("window_close", false);
        PanelManager.Back();
    }

    public override void Clean()
    {
        base.Clean();
        // Once subscribers are cleared, later clicks fall back to the default sound-and-back path.
        CloseClicked = null;
    }
}
