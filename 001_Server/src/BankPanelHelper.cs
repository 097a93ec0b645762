/*
 * Tracks the player's most attractive bank proposal and drives the offer button in the top GUI.
 * The chosen proposal decides ProposalState, which picks the button variant, sets its visibility
 * and feeds a countdown refreshed once a second. Handlers are attached in stages. Init listens for
 * game start and stop. Game start computes the proposal and waits for the city to load. City load
 * computes it again, may auto-open it, and then starts listening to bank changes and explicit show
 * requests. A trigger or event-trigger proposal is auto-opened at most once per product id, and
 * the opening waits until no panels are open.
 */
using System.Collections;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class BankPanelHelper : Control
{
	private ProposalData _prefered;

	private bool _isAutoOpen;

	/// <summary>
	/// Product id of the last trigger proposal that was auto-opened or recorded. It starts empty so
	/// the Equals calls below have a non-null receiver.
	/// </summary>
	private string _prevTriggerOfferId = string.Empty;

	private readonly EZData.Property<bool> _privateIsAnyProposalProperty = new EZData.Property<bool>();

	private readonly EZData.Property<int> _privateProposalStateProperty = new EZData.Property<int>();

	private readonly EZData.Property<string> _privateRemainingTimeProperty = new EZData.Property<string>();

	private readonly EZData.Property<bool> _privateButtonVisibleProperty = new EZData.Property<bool>();

	private readonly EZData.Property<bool> _privateClickEffectEnabledProperty = new EZData.Property<bool>();

	public EZData.Property<bool> IsAnyProposalProperty
	{
		get
		{
			return _privateIsAnyProposalProperty;
		}
	}

	public bool IsAnyProposal
	{
		get
		{
			return IsAnyProposalProperty.GetValue();
		}
		set
		{
			IsAnyProposalProperty.SetValue(value);
		}
	}

	public EZData.Property<int> ProposalStateProperty
	{
		get
		{
			return _privateProposalStateProperty;
		}
	}

	public int ProposalState
	{
		get
		{
			return ProposalStateProperty.GetValue();
		}
		set
		{
			ProposalStateProperty.SetValue(value);
		}
	}

	public EZData.Property<string> RemainingTimeProperty
	{
		get
		{
			return _privateRemainingTimeProperty;
		}
	}

	public string RemainingTime
	{
		get
		{
			return RemainingTimeProperty.GetValue();
		}
		set
		{
			RemainingTimeProperty.SetValue(value);
		}
	}

	public EZData.Property<bool> ButtonVisibleProperty
	{
		get
		{
			return _privateButtonVisibleProperty;
		}
	}

	public bool ButtonVisible
	{
		get
		{
			return ButtonVisibleProperty.GetValue();
		}
		set
		{
			ButtonVisibleProperty.SetValue(value);
		}
	}

	public EZData.Property<bool> ClickEffectEnabledProperty
	{
		get
		{
			return _privateClickEffectEnabledProperty;
		}
	}

	public bool ClickEffectEnabled
	{
		get
		{
			return ClickEffectEnabledProperty.GetValue();
		}
		set
		{
			ClickEffectEnabledProperty.SetValue(value);
		}
	}

	public void ShowPreferedProduct()
	{
		// An automatic open waits for billing prices by calling itself again through
		// Helper.WaitFrame(3, ...). A manual open goes ahead at once.
		if (!InAppBilling.instance.PriceLoaded && _isAutoOpen)
		{
			Helper.WaitFrame(3, ShowPreferedProduct);
			return;
		}
		BillingStatistics.DepositTriggerEvent((!_isAutoOpen) ? DepositTriggerType.TriggerPopUp : DepositTriggerType.TriggerPopUpAutomatic);
		// The flag is cleared after the statistics call, so the event type matches how this
		// opening started.
		_isAutoOpen = false;
		PanelData panelData = new PanelData();
		panelData.Set("caption", Language.Bank_Dialog.Connected_Win_Name_Items);
		panelData.Set("proposal", _prefered);
		PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<BankFullPresentsListDialog>(), panelData);
		SoundManager.Instance.PlaySoundByName("share", string.Empty);
	}

	public void ShowBankWindowWithoutRegular()
	{
		PanelManager.OpenBank(0, true);
	}

	public void ShowBankWindowWithoutRegularSpecial()
	{
		PanelManager.OpenBankWithoutTrigger(0, true);
	}

	public void PressStart()
	{
		ClickEffectEnabled = true;
	}

	public void PressEnd()
	{
		ClickEffectEnabled = false;
	}

	public override void Init()
	{
		base.Init();
		CoreBase.Game.GameStarted += GameIsStartedHandler;
		CoreBase.Game.GameStopped += GameStoppedHandler;
		// The countdown coroutine runs on the PanelManager instance and loops for as long as that
		// object keeps running it.
		PanelManager.Instance.StartCoroutine(UpdateCoroutine());
	}

	public void UpdateVisibleState()
	{
		// The button needs all of these: not in building mode, the city view shown, the game
		// started, and a non-zero ProposalState.
		bool canShow = !CoreBase.Game.BuildingManager.IsBuildingMode && ViewSwitcher.Instance.CurrentViewType == GUILocationType.City && CoreBase.Game.IsStarted;
		ButtonVisible = canShow && ProposalState > 0;
		Ngui.gui.Common.UpdateRightTopButtons();
	}

	private void DetectPreferedProduct()
	{
		_prefered = null;
		// Simple offers are never chosen. Type rank is event trigger, then trigger, then special,
		// then package. An offer with more FullMoney replaces the current pick if its rank is the
		// same or higher. An offer without more money replaces it only if its rank is strictly
		// higher. For example, a current special at 100 is replaced by a trigger at 50. A later
		// package at 200 then does not replace that trigger.
		for (int i = 0; i < CoreBase.Game.User.Proposals.Count; i++)
		{
			ProposalData proposalData = CoreBase.Game.User.Proposals[i];
			if (proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SimpleOffer)
			{
				continue;
			}
			if (_prefered == null)
			{
				_prefered = proposalData;
			}
			else if (proposalData.FullMoney > _prefered.FullMoney)
			{
				if (proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer)
				{
					_prefered = proposalData;
				}
				else if (proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer && (_prefered.Type != Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer))
				{
					_prefered = proposalData;
				}
				else if (proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer && ((_prefered.Type != Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer && _prefered.Type != Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer) || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer))
				{
					_prefered = proposalData;
				}
				else if (proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer && ((_prefered.Type != Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer && _prefered.Type != Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer && _prefered.Type != Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer) || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer))
				{
					_prefered = proposalData;
				}
			}
			else if ((proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer && (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer)) || (proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer && (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer)) || (proposalData.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer && _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer))
			{
				_prefered = proposalData;
			}
		}
		if (_prefered != null)
		{
			CoreBase.LogVerbose("BankPanelHelper.Prefered: pid={3}, productId={4}, type={0}, money={1}, additionalMoney={2}, remainingTime={5}", _prefered.Type, _prefered.Money, _prefered.AdditionalMoney, _prefered.ProposalId, _prefered.ProductId, _prefered.RemainingTime);
		}
		else
		{
			CoreBase.LogVerbose("BankPanelHelper.Prefered: No prefered");
		}
		// Event trigger and trigger offers share state 3, special is 2, package is 1, and anything
		// else, including no proposal, is 0.
		if (_prefered == null)
		{
			ProposalState = 0;
		}
		else if (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer)
		{
			ProposalState = 3;
		}
		else if (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer)
		{
			ProposalState = 3;
		}
		else if (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.SpecialOffer)
		{
			ProposalState = 2;
		}
		else if (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.PackageOffer)
		{
			ProposalState = 1;
		}
		else
		{
			ProposalState = 0;
		}
		Ngui.gui.Common.PackageOffer.SetActive(ProposalState == 1);
		Ngui.gui.Common.SpecialOffer.SetActive(ProposalState == 2);
		Ngui.gui.Common.TriggerOffer.SetActive(ProposalState == 3);
		// State 3 activates both the trigger and the event-trigger objects together.
		Ngui.gui.Common.EventTriggerOffer.SetActive(ProposalState == 3);
		if (ProposalState == 0)
		{
			RemainingTime = string.Empty;
		}
		// Set after ProposalState so UpdateVisibleState, which reads ProposalState, sees the new
		// value.
		IsAnyProposal = ProposalState > 0;
		UpdateVisibleState();
	}

	private void InitializeProposalShowing()
	{
		// Removing the handler first means repeated calls never leave more than one subscription.
		PanelManager.Instance.PanelAllClosed -= PanelAllClosedHandler;
		// Only trigger or event-trigger proposals whose product id differs from the last one shown
		// are auto-opened. Otherwise nothing happens.
		if (_prefered != null && (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer) && !_prevTriggerOfferId.Equals(_prefered.ProductId))
		{
			if (PanelManager.Instance.PanelCount == 0)
			{
				_prevTriggerOfferId = _prefered.ProductId;
				_isAutoOpen = true;
				ShowPreferedProduct();
			}
			else
			{
				// When panels are open, opening is deferred until all of them close.
				PanelManager.Instance.PanelAllClosed += PanelAllClosedHandler;
			}
		}
	}

	private void GameIsStartedHandler()
	{
		DetectPreferedProduct();
		// City loading is handled once per game start, because CityLoadedHandler unsubscribes
		// itself.
		CityView_v2.Instance.CityLoaded += CityLoadedHandler;
	}

	private void GameStoppedHandler()
	{
		CityView_v2.Instance.CityLoaded -= CityLoadedHandler;
		CoreBase.Game.BankManager.Changed -= BankChangedHandler;
		CoreBase.Game.BankManager.ShowProposal -= ShowProposalHandler;
		PanelManager.Instance.PanelAllClosed -= PanelAllClosedHandler;
	}

	private void CityLoadedHandler()
	{
		CityView_v2.Instance.CityLoaded -= CityLoadedHandler;
		DetectPreferedProduct();
		if (_prefered != null)
		{
			// Only a plain trigger offer's id is recorded here. An event-trigger offer keeps the
			// old id, so InitializeProposalShowing can still open it later.
			if (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer)
			{
				_prevTriggerOfferId = _prefered.ProductId;
			}
			// The auto-open at city load needs the forced tutorial to be finished and no panels
			// open.
			if (TutorialManager.Instance.ForceTutorialFinished && PanelManager.Instance.PanelCount == 0)
			{
				_isAutoOpen = true;
				ShowPreferedProduct();
			}
		}
		// Bank listeners are attached only after the first city load. GameStoppedHandler removes
		// them.
		CoreBase.Game.BankManager.Changed += BankChangedHandler;
		CoreBase.Game.BankManager.ShowProposal += ShowProposalHandler;
	}

	private void PanelAllClosedHandler()
	{
		// The conditions are checked again on each close event. The handler unsubscribes only when
		// it actually opens the proposal, so it keeps waiting otherwise.
		if (_prefered != null && (_prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer || _prefered.Type == Braredex.Vikings.Server.API.Dictionary.ProposalType.TriggerOffer) && !_prevTriggerOfferId.Equals(_prefered.ProductId) && PanelManager.Instance.PanelCount == 0)
		{
			_prevTriggerOfferId = _prefered.ProductId;
			PanelManager.Instance.PanelAllClosed -= PanelAllClosedHandler;
			_isAutoOpen = true;
			ShowPreferedProduct();
		}
	}

	private void BankChangedHandler()
	{
		DetectPreferedProduct();
		// After a bank change, an event-trigger pick is not auto-opened from here.
		if (_prefered != null && _prefered.Type != Braredex.Vikings.Server.API.Dictionary.ProposalType.EventTriggerOffer)
		{
			InitializeProposalShowing();
		}
	}

	private void ShowProposalHandler(ProposalData proposalData)
	{
		// The supplied proposal replaces the pick directly. ProposalState and the button are not
		// recomputed.
		_prefered = proposalData;
		InitializeProposalShowing();
	}

	private IEnumerator UpdateCoroutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			// Runs every second. When there is no pick or the state is 0, the countdown text is
			// left unchanged; DetectPreferedProduct clears it when the state drops to 0.
			if (_prefered != null && ProposalState != 0)
			{
				RemainingTime = Helper.SecondsToString(_prefered.RemainingTime);
			}
		}
	}
}
