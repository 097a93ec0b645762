/*
 * Shows one bank offer in a detail layout whose size is fixed by the caller rather than measured.
 * After the base initialisation it loads the offer's images. Its presents go into a scroll: an
 * optional additional-gold block first, then one bonus item per present. With no presents, a
 * warning message is shown instead of the scroll.
 */
using Data;

public class BankOfferInDetail : BankOffer
{
	private Point _preferableSize { get; set; }

	public override Point PreferableSize
	{
		get
		{
			return _preferableSize;
		}
	}

	public BankOfferInDetail(ProposalData proposalData, Point preferableSize, string prefabName, HintControl hint = null)
		: base(proposalData, prefabName, hint)
	{
		_preferableSize = preferableSize;
	}

	public override void Initialize()
	{
		base.Initialize();
		// Images load only after base.Initialize has built the offer controls.
		LoadImages();
	}

	protected override void InitOfferPresents()
	{
		// A count of zero or less shows the warning and skips building the scroll entirely.
		if (_proposalData.Presents.Count <= 0)
		{
			InitWarningMessage();
			return;
		}
		Scroll scroll = this.AddChild<Scroll>();
		scroll.ScrollBarXOffset = 16;
		if (_proposalData.AdditionalMoney > 0f)
		{
			scroll.AddChild(new BankAdditionalGoldBlock(_proposalData.AdditionalMoney));
		}
		foreach (PresentData present in _proposalData.Presents.List)
		{
			scroll.AddChild(IoCSetup.Resolve<BankBonusItem>(present, true));
		}
	}
}
