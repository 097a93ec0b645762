// Stand-in for the bridge to the device's on-screen keyboard and clipboard.
/// <summary>
/// The device's on-screen keyboard and clipboard. The input layer reports the keyboard through
/// SetVisible; listeners hear VisibleChanged, and RequestPaste answers with Paste.
/// </summary>
public class KeyboardWrapper
{
    private static KeyboardWrapper _instance;

    public static KeyboardWrapper Instance
    {
        get { return _instance ?? (_instance = new KeyboardWrapper()); }
    }

    public event ParameterHandler<bool> VisibleChanged;

    public event ParameterHandler<string> Paste;

    public bool IsVisible { get; private set; }

    /// <summary>
    /// The keyboard's height in screen pixels, 0 while hidden.
    /// </summary>
    public int KeyboardHeight { get; private set; }

    /// <summary>
    /// The text the clipboard holds.
    /// </summary>
    public string Clipboard { get; set; }

    public void SetVisible(bool visible, int height)
    {
        KeyboardHeight = visible ? height : 0;
        if (IsVisible == visible)
        {
            return;
        }
        IsVisible = visible;
        if (VisibleChanged != null)
        {
            VisibleChanged(visible);
        }
    }

    /// <summary>
    /// Asks for the clipboard's text; Paste brings it (null when empty).
    /// </summary>
    public void RequestPaste()
    {
        if (Paste != null)
        {
            Paste(Clipboard);
        }
    }
}
