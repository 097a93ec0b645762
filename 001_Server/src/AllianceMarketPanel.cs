/// <summary>
/// Store panel that sets its caption, runs a top-border hook that does nothing here and subclasses
/// may override, then adds the resolved store content.
/// </summary>
public class AllianceMarketPanel : CaptionPanel
{
    public AllianceMarketPanel()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        Caption = Language.ClanStore_Dialog.Store;

        TopBorder();

        AddChild(IoCSetup.Resolve<AllianceMarketContent>());
    }

    protected virtual void TopBorder()
    {
    }
}
