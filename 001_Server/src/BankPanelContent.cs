/*
 * Fills a scroll with the player's current proposals, grouped by type. The order is event trigger,
 * trigger, special and package offers, then a refresh control, then simple offers unless
 * "withoutRegular" is set. The panel shares state with other bank controls through the Data store.
 * "sortedOffers" gets the concatenated group lists, and "visibleOffers" gets the ids already
 * reported to the server as seen. The list is rebuilt whenever the bank manager reports a change.
 * The panel closes itself when a purchase or a money change meets "requiredMoney". Clean
 * unsubscribes the handlers that CreateControls added, and it sends a close statistic unless an
 * offer was selected or the full-list button was used.
 */
using System.Collections.Generic;
using Data;
using Ngui.Extensions;
using UnityEngine;

public class BankPanelContent : DynamicControl
{
	private Scroll _scroll;

	private int _lastScrollPosition;

	private List<ProposalData> _sortedOffers;

	/// <summary>
	/// Static, so it is shared by every instance. Each new instance resets it to false in its
	/// constructor.
	/// </summary>
	public static bool IsAnyOfferSelected;

	/// <summary>
	/// Ids of offers already reported as seen. It is restored from the Data store so offers are not
	/// reported again when the panel is reopened.
	/// </summary>
	private List<int> _visibleOffers;

	private HintControl _hint;

	public BankPanelContent(string prefab = "BankEmptyControl")
		: base(prefab)
	{
		IsAnyOfferSelected = false;
	}

	public override void Clean()
	{
		int resultClicksCount = Data.Get<int>("refreshClicksCount");
		List<ProposalData> sortedOffers = Data.Get<List<ProposalData>>("sortedOffers") ?? new List<ProposalData>();
		bool get = Data.Get<bool>("fullListBtnClick");
		base.Clean();
		CoreBase.Game.BankManager.Changed -= ChangedHandler;
		CoreBase.Server.Bank.PurchaseCompleted -= PurchaseCompletedHandler;
		CoreBase.Game.UserManager.UserChanged -= UserChangedHandler;
		if (!IsAnyOfferSelected && !get)
		{
			// The close event is skipped when an offer was selected or the full-list button was
			// clicked while this panel was open.
			BillingStatistics.BankWindowCloseEvent(resultClicksCount, CoreBase.Game.BankManager.InitOffersArray(_visibleOffers, sortedOffers));
		}
		_visibleOffers = null;
		// _hint is set to null at the end, so a second Clean on the same instance would fail at
		// this line.
		_hint.ShowEvent -= ShowHandler;
		_hint.Clean();
		_hint = null;
	}

	private void PurchaseCompletedHandler(Server.SocketEventData v)
	{
		int requiredMoney = Data.Get<int>("requiredMoney");
		// A negative requiredMoney makes any completed purchase close the panel.
		if (requiredMoney < 0)
		{
			PanelManager.Back();
		}
	}

	private void UserChangedHandler()
	{
		int requiredMoney = Data.Get<int>("requiredMoney");
		// A positive requiredMoney closes the panel once the balance reaches it. With 500
		// required, a balance of 520 closes the panel. A value of 0 never triggers a close here.
		if (requiredMoney > 0 && CoreBase.Game.User.Money >= requiredMoney)
		{
			PanelManager.Back();
		}
	}

	protected override void CreateControls()
	{
		base.CreateControls();
		base.IsFlexibleHeight = (base.IsFlexibleWidth = true);
		AddTopBorder();
		bool value = Data.Get<bool>("fullListBtnClick");
		if (value)
		{
			// The flag is cleared on creation, so only a full-list click made while this panel is
			// open suppresses the close event in Clean.
			Data.Set("fullListBtnClick", false);
		}
		_visibleOffers = Data.Get<List<int>>("visibleOffers") ?? new List<int>();
		_scroll = this.AddChild<Scroll>();
		// Off-screen items are disabled. ItemVisibleChangedHandler then toggles offer content as
		// items scroll in and out.
		_scroll.DisableInvisibleItems = true;
		_scroll.ItemVisibleChanged += ItemVisibleChangedHandler;
		// The hint must exist before AddProposals, because every offer control is resolved with
		// _hint.
		_hint = new HintControl(_scroll.Instance);
		AddProposals();
		// Subscriptions are made after the first build, so a change event cannot rebuild a list
		// that is not yet complete.
		CoreBase.Game.BankManager.Changed += ChangedHandler;
		CoreBase.Server.Bank.PurchaseCompleted += PurchaseCompletedHandler;
		CoreBase.Game.UserManager.UserChanged += UserChangedHandler;
		_hint.ShowEvent += ShowHandler;
	}

	protected virtual void AddControlsBeforeSimpleOffers()
	{
		_scroll.AddChild(new VBorderSpacingControl(10));
		_scroll.AddChild(new BankRefreshOffersControl());
	}

	protected virtual void AddTopBorder()
	{
	}

	protected virtual void AddOffers()
	{
		AddOffers(Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer, "BankPanel/EventTriggerOffer/BankEventTriggerOfferItem", true, true);
		AddOffers(Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer, "BankPanel/TriggerOffer/BankTriggerOfferItem", true, true);
		AddOffers(Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer, "BankPanel/SpecialOffer/BankSpecialOfferItem", true, true);
		AddOffers(Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer, "BankPanel/PackageOffer/BankPackageOfferItem", true, false);
	}

	protected virtual void AddSimpleOffers()
	{
		AddOffers(Braredex.Vikings.Server.API.Dictionary.ProposalType.SimpleOffer, "BankPanel/SimpleOffer/BankSimpleOfferItem", true, false);
	}

	private void ShowHandler()
	{
		_lastScrollPosition = _scroll.AbsoluteYOffset;
	}

	private void AddProposals()
	{
		// If the user or the user's proposals are missing, nothing is added, not even the refresh
		// control, and _sortedOffers is left as it was.
		bool get = Data.Get<bool>("withoutRegular");
		if (CoreBase.Game.User == null || CoreBase.Game.User.Proposals == null)
		{
			return;
		}
		_sortedOffers = new List<ProposalData>();
		AddOffers();
		AddControlsBeforeSimpleOffers();
		if (!get)
		{
			AddSimpleOffers();
		}
	}

	protected void AddOffers(Braredex.Vikings.Server.API.Dictionary.ProposalType type, string prefab, bool delimiterBetween, bool delimiterAfter)
	{
		List<ProposalData> list = new List<ProposalData>();
		List<ProposalData> proposals = CoreBase.Game.User.Proposals;
		for (int i = 0; i < proposals.Count; i++)
		{
			ProposalData proposalData = proposals[i];
			if (proposalData.Type != type)
			{
				continue;
			}
			list.Add(proposalData);
		}
		// Sorts in descending order of Proposal, so the highest value is shown first within its
		// group.
		list.Sort((ProposalData x, ProposalData y) => y.Proposal.CompareTo(x.Proposal));
		_sortedOffers.AddRange(list);
		// Stores the same list instance after every group, including empty groups. Other controls
		// reading "sortedOffers" therefore see every group added so far.
		Data.Set("sortedOffers", _sortedOffers);
		int offerCount = list.Count;
		if (offerCount == 0)
		{
			return;
		}
		bool requireAdditionalSpace = GetRequireAdditionalSpace(type);
		int index = 0;
		for (int j = 0; j < list.Count; j++)
		{
			ProposalData offer = list[j];
			// index is the offer's position within its own group, starting at 0.
			_scroll.AddChild(IoCSetup.Resolve<BankOffer>(offer, index, prefab, _hint));
			// Separators go only between offers, never after the last one. For example, 3 special
			// offers give offer, divider, offer, divider, offer, and then the trailing divider
			// from delimiterAfter.
			if (++index >= offerCount)
			{
				continue;
			}
			if (delimiterBetween)
			{
				if (requireAdditionalSpace)
				{
					// Package and simple groups get a 24-unit spacer before each divider. For
					// example, 2 package offers give offer, spacer, divider, offer, with nothing
					// after because delimiterAfter is false.
					_scroll.AddChild(new VBorderSpacingControl(24));
				}
				_scroll.AddChild(new DynamicControl("BankPanel/Divider"));
			}
		}
		// A trailing separator is added only for groups that had at least one offer, because empty
		// groups returned earlier.
		if (delimiterAfter)
		{
			if (requireAdditionalSpace)
			{
				_scroll.AddChild(new VBorderSpacingControl(24));
			}
			_scroll.AddChild(new DynamicControl("BankPanel/Divider"));
		}
	}

	protected virtual void AddSpacingBeforeItem(ProposalData proposal, Scroll scroll)
	{
	}

	protected virtual bool GetRequireAdditionalSpace(Braredex.Vikings.Server.API.Dictionary.ProposalType type)
	{
		return type == Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer || type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SimpleOffer;
	}

	private void ChangedHandler()
	{
		// The rebuild runs with updates locked, and the scroll is reset to the top, because every
		// child is replaced.
		LockUpdate(true);
		_scroll.CleanChilds();
		_scroll.ResetPosition(default(Vector2));
		AddProposals();
		LockUpdate(false);
	}

	private void ItemVisibleChangedHandler(DynamicControl control, bool visible)
	{
		BankOffer bankOffer = control as BankOffer;
		if (bankOffer != null)
		{
			// Each proposal id is sent to the server once, the first time it becomes visible, and
			// the Data store is updated so the record survives the panel.
			if (visible && !_visibleOffers.Contains(bankOffer.ProposalId))
			{
				CoreBase.Server.Game.SendVisibleOffer(bankOffer.ProposalId);
				_visibleOffers.Add(bankOffer.ProposalId);
				Data.Set("visibleOffers", _visibleOffers);
			}
			// Runs on every visibility change, including when an offer becomes hidden.
			bankOffer.SetContentVisible(visible);
		}
	}
}
