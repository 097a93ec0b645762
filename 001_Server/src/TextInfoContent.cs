using EZData;

/// <summary>
/// A block of plain text in a dialog or panel.
/// </summary>
public class TextInfoContent : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();

    public TextInfoContent(string text, string prefabName = "Common/TextInfoContent") : base(prefabName)
    {
        IsFlexibleWidth = true;
        Text = text;
    }

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }
}
