/// <summary>
/// Wraps AllianceMarketWhatThisBlock in a shaded dialog with a fixed caption and modal background.
/// It creates the block with the "substate" value from panel data, and subclasses can change the
/// bottom spacer by overriding AddBottomSpacing.
/// </summary>
public class AllianceMarketWhatThisPanel : CompactDialog
{
    public AllianceMarketWhatThisPanel() : base("EmptyDialogWithShading")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        var caption = new DialogCaptionControl(Language.ClanStore_Dialog.WhatsThis, null, 570);
        AddCompactControl(AddChild(caption));

        var bg = AddChild(new ModalBackground());
        var whatThisBlock = new AllianceMarketWhatThisBlock(Data.Get<int>("substate"));
        AddCompactControl(bg.AddChild(whatThisBlock));

        AddBottomSpacing(bg);
    }

    protected virtual void AddBottomSpacing(DynamicControl bg)
    {
        AddCompactControl(bg.AddChild(new VBorderSpacingControl(11)));
    }
}
