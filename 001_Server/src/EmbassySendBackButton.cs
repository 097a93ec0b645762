/*
 * Button whose text is set to the send-back caption when it is constructed. Click raises the
 * parameterless Clicked event and does nothing when no handler is attached.
 */
using EZData;

public class EmbassySendBackButton : DynamicControl
{
    private readonly Property<string> _privateButtonTextProperty = new Property<string>();

    public EmbassySendBackButton()
        : base("BuildingsPanel/Embassy/ButtonSendBack")
    {
        ButtonText = Language.Common.SendBack;
    }

    public event EmptyHandler Clicked;

    public Property<string> ButtonTextProperty
    {
        get { return _privateButtonTextProperty; }
    }

    public string ButtonText
    {
        get { return ButtonTextProperty.GetValue(); }
        set { ButtonTextProperty.SetValue(value); }
    }

    public void Click()
    {
        if (Clicked != null)
        {
            Clicked();
        }
    }
}
