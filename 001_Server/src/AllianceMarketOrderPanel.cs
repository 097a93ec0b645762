/// <summary>
/// Builds a shaded dialog around one AllianceMarketOrderBlock. The "subtype" value picks the
/// caption: 1 gives the procurement title, anything else the purchase title. A modal background
/// holds the block, which is resolved through IoCSetup with that same subtype. Top and bottom
/// spacers frame it, and subclasses can replace them.
/// </summary>
public class AllianceMarketOrderPanel : CompactDialog
{
    protected DynamicControl bg;

    public AllianceMarketOrderPanel() : base("EmptyDialogWithShading")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        var caption = new DialogCaptionControl(
            Data.Get<int>("subtype") == 1
                ? Language.ClanStore_Dialog.Procurement
                : Language.ClanStore_Dialog.PurchaseItem,
            null,
            570);

        AddCompactControl(AddChild(caption));

        bg = AddChild(new ModalBackground());

        AddTopSpacing();

        var orderBlock = IoCSetup.Resolve<AllianceMarketOrderBlock>(Data.Get<int>("subtype"));
        AddCompactControl(bg.AddChild(orderBlock));

        AddBottomSpacing();
    }

    protected virtual void AddTopSpacing()
    {
        AddCompactControl(bg.AddChild(new VBorderSpacingControl(20)));
    }

    protected virtual void AddBottomSpacing()
    {
        AddCompactControl(bg.AddChild(new VBorderSpacingControl(30)));
    }
}
