/*
 * Flexible-width control loaded from the MarchDetail/NoArmy prefab that only exposes a bindable
 * caption string, read and written through Caption.
 */
using EZData;

public class MarchDetailsNoArmy : DynamicControl
{
    private readonly Property<string> _privateCaptionProperty = new Property<string>();

    public MarchDetailsNoArmy() : base("BuildingsPanel/CommandCenter/MarchDetail/NoArmy")
    {
        IsFlexibleWidth = true;
    }

    public Property<string> CaptionProperty
    {
        get
        {
            return _privateCaptionProperty;
        }
    }

    public string Caption
    {
        get
        {
            return CaptionProperty.GetValue();
        }
        set
        {
            CaptionProperty.SetValue(value);
        }
    }
}
