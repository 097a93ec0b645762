/*
 * Shows one bank offer whose whole body is a scroll holding a BankOfferDetailInfoControl built
 * from the same proposal. When it is cleaned up without a purchase and without Back having been
 * called, it reports a bank-window close event. The click count, sorted offers and visible offers
 * for that event are read from the Data store.
 */
using System.Collections.Generic;
using Data;

public class BankOfferInDetailExtended : BankOffer
{
	private bool _isBackPressed;

	private Point _preferableSize { get; set; }

	public override Point PreferableSize
	{
		get
		{
			return _preferableSize;
		}
	}

	public BankOfferInDetailExtended(ProposalData proposalData, Point preferableSize, string prefabName, HintControl hint = null)
		: base(proposalData, prefabName, hint)
	{
		_preferableSize = preferableSize;
	}

	public void Back()
	{
		// Only sets the flag that Clean checks, so Back must be called before Clean to suppress
		// the close statistics.
		_isBackPressed = true;
	}

	public override void Clean()
	{
		// _buyIsPressed comes from BankOffer. Either flag skips the close event.
		if (!_buyIsPressed && !_isBackPressed)
		{
			int resultClicksCount = Data.Get<int>("refreshClicksCount");
			List<ProposalData> sortedOffers = Data.Get<List<ProposalData>>("sortedOffers") ?? new List<ProposalData>();
			List<int> visibleOffers = Data.Get<List<int>>("visibleOffers") ?? new List<int>();
			// When no offers were recorded at all, this offer is added to both lists so the event
			// still names the offer that was being viewed.
			if (visibleOffers.Count == 0 && sortedOffers.Count == 0)
			{
				sortedOffers.Add(_proposalData);
				visibleOffers.Add(_proposalData.ProposalId);
			}
			BillingStatistics.BankWindowCloseEvent(resultClicksCount, CoreBase.Game.BankManager.InitOffersArray(visibleOffers, sortedOffers));
		}
		base.Clean();
	}

	protected override void InitOfferPresents()
	{
		Scroll scroll = this.AddChild<Scroll>();
		scroll.AddChild(IoCSetup.Resolve<BankOfferDetailInfoControl>(_proposalData));
	}
}
