using Data;

/// <summary>
/// Dialog with every present of one offer ("proposal") under the caption "caption", opened from
/// the city's offer button or an offer card. Closing it with its close button counts as Back, so
/// the card reports no bank close.
/// </summary>
public class BankFullPresentsListDialog : DynamicDialog
{
    private BankOfferInDetailExtended _offer;

    public BankFullPresentsListDialog()
        : base("EmptyDialogWithShading", new Point(PanelManager.UIWidth, 1000))
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        DialogCaptionControl caption = (DialogCaptionControl)AddChild(new DialogCaptionControl(Data.Get<string>("caption"), null, PanelManager.UIWidth));
        caption.CloseClicked += CloseClickedHandler;
        ProposalData proposal = Data.Get<ProposalData>("proposal");
        if (proposal != null)
        {
            _offer = (BankOfferInDetailExtended)AddChild(new BankOfferInDetailExtended(proposal, new Point(PanelManager.UIWidth, 918), "BankPanel/FullPresentsList/BankOfferInDetailExtended"));
        }
    }

    public override void Clean()
    {
        _offer = null;
        base.Clean();
    }

    private void CloseClickedHandler()
    {
        if (_offer != null)
        {
            _offer.Back();
        }
        PanelManager.Back();
    }
}
