using System;

/// <summary>
/// The openers of dialogs that the tree itself defines.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// The connection or game error dialog; Restart runs buttonAction (or starts the game again).
    /// </summary>
    public static void ShowError(string caption, string text, string code, string buttonText, Action buttonAction, string message = "")
    {
        PanelData data = new PanelData();
        data.Set("caption", caption);
        data.Set("text", text);
        data.Set("errorCode", code);
        data.Set("additionalMessage", message ?? string.Empty);
        data.Set("buttonText", buttonText);
        data.Set("buttonAction", buttonAction);
        Instance.OpenPanel(typeof(ConnectionErrorDialog), data);
    }
}
