/*
 * Binds a caption string to a warning-strip prefab that stretches to the full available width.
 * WarningCaption reads and writes the same Property that the view binds to.
 */
using EZData;

/// <summary>
/// A warning strip with a caption.
/// </summary>
public class WarningControl : DynamicControl
{
    private readonly Property<string> _privateWarningCaptionProperty = new Property<string>();

    public WarningControl() : base("Common/WarningControl")
    {
        IsFlexibleWidth = true;
    }

    public Property<string> WarningCaptionProperty
    {
        get { return _privateWarningCaptionProperty; }
    }

    public string WarningCaption
    {
        get { return WarningCaptionProperty.GetValue(); }
        set { WarningCaptionProperty.SetValue(value); }
    }
}
