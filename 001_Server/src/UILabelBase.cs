/// <summary>
/// The project's label: its text is markup kept as a UIString with both tag sets on (NGUI tags,
/// and the game's [pre], [mp=], [sp=]), parsed when read. The stand-in NGUI draws nothing, so no
/// glyphs are laid out and Geometry stays empty.
/// </summary>
public class UILabelBase : UILabelBaseInputHelper
{
    private readonly UIString _string = new UIString(string.Empty, true, true);

    /// <summary>
    /// The markup; null is kept as an empty string.
    /// </summary>
    public string text
    {
        get { return _string.Text; }
        set
        {
            _string.Text = value ?? string.Empty;
            MarkAsChanged();
        }
    }

    /// <summary>
    /// The parsed text (symbols, input-method and printed strings) and its settings: which tag
    /// sets are on, and the emoji.
    /// </summary>
    public UIString uiString
    {
        get { return _string; }
    }

    /// <summary>
    /// The visible characters without tags, emoji left out.
    /// </summary>
    public string printedText
    {
        get { return _string.PrintedString; }
    }
}
