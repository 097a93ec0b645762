/*
 * Drives the barracks training block, where the player picks how many units to train with
 * plus/minus buttons (which repeat while held), a slider or a text input, and the block keeps the
 * count, slider, capacity, prices, training time and mithril price in step. All three input paths
 * end in UpdateUnitsHireValues, which reads the _isUpdateBy flags to decide whether the count
 * follows the slider or the slider follows the count, then clears the flags and refreshes prices
 * through UpdatePrices. CreateControls sets the first values with updates suppressed, then
 * subscribes to property, competition and keyboard events, and Clean detaches the same handlers.
 * Training starts either for resources through ImproveClick or for mithril through
 * DonateImproveClick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using Mathf = UnityEngine.Mathf;

public class BarrackTrainBlock : ImproveBlock
{
	/// <summary>
	/// Whole seconds a plus or minus button must be held before repeating starts. It is compared
	/// against truncated Time.time, so the real wait runs from just above zero to one second,
	/// depending on when within the second the press began.
	/// </summary>
	private const int DELAY_TIME = 1;
	/// <summary>
	/// Used as a one-percent factor: it turns percentage bonuses into multipliers and sets the
	/// hold-to-repeat step to 1% of capacity.
	/// </summary>
	private const float COUNTER_DELTA = 0.01f;
	/// <summary>
	/// Coroutine run on PanelManager while the on-screen keyboard is shown; kept so it can be
	/// stopped when visibility changes and in Clean.
	/// </summary>
	private IEnumerator _keyboardVisibleCoroutine;
	/// <summary>
	/// True during CreateControls, so update callbacks raised while the controls are built do
	/// nothing.
	/// </summary>
	private bool _ignoreUpdates;
	/// <summary>
	/// These flags name the source of the current change; each is set just before
	/// UpdateUnitsHireValues and all are cleared at its end. The input and button flags make the
	/// count drive the slider, and the slider flag stops the slider being rewritten from the count.
	/// </summary>
	private bool _isUpdateByInput;
	private bool _isUpdateBySlider;
	private bool _isUpdateByButtons;
	/// <summary>
	/// Child that shows per-resource prices; its OpenResource event is routed to
	/// OpenResourceHandler.
	/// </summary>
	private UnitTrainBlockPriceHolder _priceHolder;
	private HintControl _hint;

	/// <summary>
	/// Training time without the competition time discount, shown in the time hint;
	/// _competitionUpgradeTime includes that discount and is what the button shows.
	/// </summary>
	private float _upgradeTime;
	private float _competitionUpgradeTime;
	/// <summary>
	/// Mithril price before the competition discount, shown in the gold hint.
	/// </summary>
	private long _donatePrice;
	private readonly EZData.Property<string> _privateCaptionProperty = new EZData.Property<string>();
	private readonly EZData.Property<int> _privateSelectedUnitsNumberProperty = new EZData.Property<int>();
	private readonly EZData.Property<int> _privateMaxUnitsNumberProperty = new EZData.Property<int>();
	private readonly EZData.Property<float> _privateSliderValueProperty = new EZData.Property<float>();
	private readonly EZData.Property<int> _privateSliderStepsProperty = new EZData.Property<int>();
	private readonly EZData.Property<string> _privateUnitsValueProperty = new EZData.Property<string>();
	private readonly EZData.Property<string> _privateSelectedUnitsTextProperty = new EZData.Property<string>();
	private readonly EZData.Property<bool> _privateCompetitionTrainProperty = new EZData.Property<bool>();
	private readonly EZData.Property<string> _privateCompetitionTrainValueProperty = new EZData.Property<string>();
	private readonly EZData.Property<bool> _privateCompetitionTrainGoldPriceProperty = new EZData.Property<bool>();
	private readonly EZData.Property<string> _privateCompetitionTrainGoldPriceValueProperty = new EZData.Property<string>();

	public BarrackTrainBlock() : base("BuildingsPanel/Barrack/Unit/BarrackUnitTrainBlock")
	{
	}

	public EZData.Property<string> CaptionProperty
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

	public EZData.Property<int> SelectedUnitsNumberProperty
	{
		get
		{
			return _privateSelectedUnitsNumberProperty;
		}
	}

	public int SelectedUnitsNumber
	{
		get
		{
			return SelectedUnitsNumberProperty.GetValue();
		}
		set
		{
			SelectedUnitsNumberProperty.SetValue(value);
		}
	}

	public EZData.Property<int> MaxUnitsNumberProperty
	{
		get
		{
			return _privateMaxUnitsNumberProperty;
		}
	}

	public int MaxUnitsNumber
	{
		get
		{
			return MaxUnitsNumberProperty.GetValue();
		}
		set
		{
			MaxUnitsNumberProperty.SetValue(value);
		}
	}

	public EZData.Property<float> SliderValueProperty
	{
		get
		{
			return _privateSliderValueProperty;
		}
	}

	public float SliderValue
	{
		get
		{
			return SliderValueProperty.GetValue();
		}
		set
		{
			SliderValueProperty.SetValue(value);
		}
	}

	public EZData.Property<int> SliderStepsProperty
	{
		get
		{
			return _privateSliderStepsProperty;
		}
	}

	public int SliderSteps
	{
		get
		{
			return SliderStepsProperty.GetValue();
		}
		set
		{
			SliderStepsProperty.SetValue(value);
		}
	}

	public EZData.Property<string> UnitsValueProperty
	{
		get
		{
			return _privateUnitsValueProperty;
		}
	}

	public string UnitsValue
	{
		get
		{
			return UnitsValueProperty.GetValue();
		}
		set
		{
			UnitsValueProperty.SetValue(value);
		}
	}

	public EZData.Property<string> SelectedUnitsTextProperty
	{
		get
		{
			return _privateSelectedUnitsTextProperty;
		}
	}

	public string SelectedUnitsText
	{
		get
		{
			return SelectedUnitsTextProperty.GetValue();
		}
		set
		{
			SelectedUnitsTextProperty.SetValue(value);
		}
	}

	public EZData.Property<bool> CompetitionTrainProperty
	{
		get
		{
			return _privateCompetitionTrainProperty;
		}
	}

	public bool CompetitionTrain
	{
		get
		{
			return CompetitionTrainProperty.GetValue();
		}
		set
		{
			CompetitionTrainProperty.SetValue(value);
		}
	}

	public EZData.Property<string> CompetitionTrainValueProperty
	{
		get
		{
			return _privateCompetitionTrainValueProperty;
		}
	}

	public string CompetitionTrainValue
	{
		get
		{
			return CompetitionTrainValueProperty.GetValue();
		}
		set
		{
			CompetitionTrainValueProperty.SetValue(value);
		}
	}

	public EZData.Property<bool> CompetitionTrainGoldPriceProperty
	{
		get
		{
			return _privateCompetitionTrainGoldPriceProperty;
		}
	}

	public bool CompetitionTrainGoldPrice
	{
		get
		{
			return CompetitionTrainGoldPriceProperty.GetValue();
		}
		set
		{
			CompetitionTrainGoldPriceProperty.SetValue(value);
		}
	}

	public EZData.Property<string> CompetitionTrainGoldPriceValueProperty
	{
		get
		{
			return _privateCompetitionTrainGoldPriceValueProperty;
		}
	}

	public string CompetitionTrainGoldPriceValue
	{
		get
		{
			return CompetitionTrainGoldPriceValueProperty.GetValue();
		}
		set
		{
			CompetitionTrainGoldPriceValueProperty.SetValue(value);
		}
	}

	/// <summary>
	/// Starts training for resources. The checks run in this order: no data, a zero count (alert),
	/// a busy queue (opens the in-training dialog for the first entry of this city), and no unit
	/// id. Then it either opens the resource purchase panel or sends the buy request.
	/// </summary>
	public override void ImproveClick()
	{
		if (Data == null)
			return;

		if(SelectedUnitsNumber == 0){
			PanelManager.OpenAlertDialog(Language.Barracks_Dialog.Tab_Training, 
				Language.Message.YouHaveToChooseAtLeast1Warrior, 
				PanelManager.Back, Language.Common.Close);
				return;
		}

		var city = CoreBase.Game.User.GetCity(Data.CityId);
		if (city.UnitsQueue.Count >= 1)
		{
			foreach (var queueItem in Data.City.UnitsQueue)
			{
				if(queueItem.Value.CityId != Data.CityId) continue;
				PanelManager.OpenBarrackIsTrainingDialog(Data.CityId, queueItem.Key, queueItem.Value.Id, queueItem.Value.Count);
				return;
			}
		}
		
		var unitId = Data.Get<UnitId>("unitId");
		if (unitId == 0)
			return;

		var unit = CoreBase.Game.Dictionary.Units[unitId];
		// The bonus percent becomes a cost multiplier: a 25% bonus gives 0.25, then 1 / 1.25 = 0.8
		// of the base cost.
		var trainCostBonus = DataHelper.GetTrainCostBonus(unit) / 100f;
		trainCostBonus = 1 / (1 + trainCostBonus);
		var upgradeProblems = DataHelper.GetUpgradeProblems(Data.CityId, unit, SelectedUnitsNumber, trainCostBonus);
		// A null result or any unmet price sends the player to buy resources. The count is stored
		// as selectedUnits so that CreateControls restores it when the block is built again.
		if (upgradeProblems == null || upgradeProblems.Prices.Count != 0)
		{
			Data.Set("selectedUnits", SelectedUnitsNumber);
			PanelManager.OpenResourceBuyPanel(Data.CityId, unit.Obtains, SelectedUnitsNumber, trainCostBonus);
		}
		else
		{
			CoreBase.Server.Unit.Buy(CoreBase.Game.User.CurrentCityId, unit.Id, SelectedUnitsNumber, ObtainType.Regular);
			// Subscribed after the request is sent; the handler detaches itself on its first
			// notification.
			Server.BasePlugin.Waiting += CommandWaitingHandler;
		}
	}

	/// <summary>
	/// Called from the price holder. It takes the same route to the resource panel as ImproveClick,
	/// but with a cost multiplier of 1, and does nothing when no price is missing.
	/// </summary>
	private void OpenResourceHandler()
	{
		if (Data == null)
			return;

		var unitId = Data.Get<UnitId>("unitId");
		if (unitId == 0)
			return;

		var unit = CoreBase.Game.Dictionary.Units[unitId];
		var upgradeProblems = DataHelper.GetUpgradeProblems(Data.CityId, unit, SelectedUnitsNumber, 1f);
		if (upgradeProblems != null && upgradeProblems.Prices.Count == 0)
			return;

		Data.Set("selectedUnits", SelectedUnitsNumber);
		PanelManager.OpenResourceBuyPanel(Data.CityId, unit.Obtains, SelectedUnitsNumber, 1f);
	}
		
	/// <summary>
	/// One-shot handler. It marks success on the previous panel data and unsubscribes on the first
	/// notification of any type. Only on End does it go back and switch the building panel to tab
	/// 2.
	/// </summary>
	private static void CommandWaitingHandler(string cmd, CommandWaitingType type, int error)
	{
		if (PanelManager.Instance.PreviousData != null)
		{
			PanelManager.Instance.PreviousData.Set("unitsTrainingSuccess", true);
		}
		
		
		Server.BasePlugin.Waiting -= CommandWaitingHandler;

		if (type != CommandWaitingType.End)
			return;

		PanelManager.Back();

		var panel = PanelManager.Instance.GetPanel<BuildingPanel>();
		if (panel != null)
			panel.SetTab(2);
	}

	/// <summary>
	/// Trains for mithril. A negative per-unit mithril cost means the unit can't be bought this
	/// way. The price is ceil(per-unit × count × (1 − discount%)): 12 per unit, 10 units and a 15%
	/// discount give 102.
	/// </summary>
	public override void DonateImproveClick()
	{
		if (Data == null)
			return;
		if(SelectedUnitsNumber == 0){
			PanelManager.OpenAlertDialog(Language.Barracks_Dialog.Tab_Training, 
				Language.Message.YouHaveToChooseAtLeast1Warrior, 
				PanelManager.Back, Language.Common.Close);
				return;
		}
		var unitId = Data.Get<UnitId>("unitId");
		if (unitId == 0)
			return;

		var unit = CoreBase.Game.Dictionary.Units[unitId];
		var mithril = DataHelper.GetUpgradeMoney(unit.Obtains);
		if (mithril < 0)
		{
			PanelManager.OpenAlertDialog(Language.Units_Dialog.ImpossibleAction, Language.Units_Dialog.CantTrainByDonateNotEnoughMoney, PanelManager.Back, Language.Common.Close);
		}
		else
		{
			double price = Math.Ceiling(mithril * SelectedUnitsNumber * (1 - CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MithrilDiscountForUnitsTraining) * 0.01));
			if (CoreBase.Game.User.Money < price)
			{
				
				// Records what triggered the deposit prompt before the not-enough-money dialog
				// opens.
				BillingStatistics.SetTriggerType(DepositTriggerType.BuyUnits, ((int)unit.Id).ToString());
				PanelManager.OpenNotEnoughtMoneyDialog(null, null, 0);
			}
			else
			{
				CoreBase.Server.Unit.Buy(CoreBase.Game.User.CurrentCityId, unit.Id, SelectedUnitsNumber, ObtainType.Donate);
				SoundManager.Instance.PlaySoundByName("training_end");
				
				// After the request the count resets to 1 and goes through the button path, so the
				// slider and prices follow it.
				SelectedUnitsNumber = 1;
				_isUpdateByButtons = true;
				UpdateUnitsHireValues();
			}
		}
	}

	public void MinusClick()
	{
		SoundManager.Instance.PlaySoundByName("click_base");
		UpdateUnitsHireValueByMinusButton();
	}

	public void PlusClick()
	{
		SoundManager.Instance.PlaySoundByName("click_base");
		UpdateUnitsHireValueByPlusButton();
	}

	/// <summary>
	/// Lowers the count by count and clamps it at 0; the button flag makes the slider follow the
	/// new value.
	/// </summary>
	private void UpdateUnitsHireValueByMinusButton(int count = 1)
	{
		if (SelectedUnitsNumber - count < 0)
			SelectedUnitsNumber = 0;
		else
			SelectedUnitsNumber -= count;

		_isUpdateByButtons = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// Raises the count, clamped to MaxUnitsNumber: at 98 of 100 with a step of 5 the count becomes
	/// 100.
	/// </summary>
	private void UpdateUnitsHireValueByPlusButton(int count = 1)
	{
		if (SelectedUnitsNumber + count > MaxUnitsNumber)
			SelectedUnitsNumber = MaxUnitsNumber;
		else
			SelectedUnitsNumber += count;

		_isUpdateByButtons = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// Hold-to-repeat begins: records the whole second of the press and resets the frame counter
	/// that FrameUpdate reads.
	/// </summary>
	public void MinusPressStart()
	{
		IsMinusPressed = true;
		TickCounter = (int) Time.time;
		DeltaCounter = 0;
	}

	public void MinusPressEnd()
	{
		IsMinusPressed = false;
	}

	public void PlusPressStart()
	{
		IsPlusPressed = true;
		TickCounter = (int) Time.time;
		DeltaCounter = 0;
	}

	public void PlusPressEnd()
	{
		IsPlusPressed = false;
	}

	/// <summary>
	/// Maps a tap on the slider background to a fraction: pointer x minus the widget's left edge in
	/// screen pixels, divided by its width. Only touches on the object named BackgroundSlider
	/// count, and on mobile the first touch supplies the position.
	/// </summary>
	public void SliderClick()
	{
		if (UICamera.currentTouch.current.name != "BackgroundSlider")
			return;

		var mousePosX = Application.isMobilePlatform ? Input.GetTouch(0).position.x : Input.mousePosition.x;
		var bounds = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform, UICamera.currentTouch.current.transform);
		var minX = bounds.center.x + 0.5f * (Screen.width - bounds.size.x);
		var width = bounds.size.x;
		SliderValue = (mousePosX - minX) / width;
		_isUpdateBySlider = false;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// Repeats a held plus or minus button. After DELAY_TIME it fires on every sixth frame: five
	/// frames raise DeltaCounter to 5, and the sixth resets it and steps.
	/// </summary>
	protected override void FrameUpdate()
	{
		base.FrameUpdate();

		if (!IsMinusPressed && !IsPlusPressed)
			return;

		if ((int) Time.time - TickCounter < DELAY_TIME)
			return;

		// The step is 1% of capacity, truncated, and never below 1: a capacity of 250 gives 2, and
		// 80 gives 1.
		var delta = COUNTER_DELTA * MaxUnitsNumber < 1 ? 1 : (int) (COUNTER_DELTA * MaxUnitsNumber);

		if (DeltaCounter < 5)
		{
			DeltaCounter++;
			return;
		}
		DeltaCounter = 0;

		if (IsMinusPressed)
			UpdateUnitsHireValueByMinusButton(delta);
		if (IsPlusPressed)
			UpdateUnitsHireValueByPlusButton(delta);
	}

	/// <summary>
	/// Empties the count input while the block is active, then reruns the update as input, so the
	/// count is clamped and the slider follows.
	/// </summary>
	public void ClearInput()
	{
		if (!Instance || !Instance.activeInHierarchy)
			return;

		var input = Instance.GetComponentInChildren<UIInputEx>();
		if (input)
			input.value = string.Empty;

		_isUpdateByInput = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// While the slider thumb is held, scrolling of a parent Scroll is switched off so that the
	/// drag moves only the thumb.
	/// </summary>
	public void ThumbPressStart()
	{
		SwitchScrollAction(false);
	}

	public void ThumbPressEnd()
	{
		SwitchScrollAction(true);
	}

	public override Transform ContentTransform
	{
		get
		{
			return Instance.transform.Find("Table");
		}
	}	
	
	private bool IsMinusPressed
	{
		get;
		set;
	}

	private bool IsPlusPressed
	{
		get;
		set;
	}

	private int TickCounter
	{
		get;
		set;
	}

	private int DeltaCounter
	{
		get;
		set;
	}

	/// <summary>
	/// Stops the keyboard coroutine and removes every handler CreateControls added; otherwise the
	/// competition manager and keyboard wrapper would keep invoking this block's handlers.
	/// </summary>
	public override void Clean()
	{
		base.Clean();
		_hint.Clean();

		if (_keyboardVisibleCoroutine != null)
			PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
		_keyboardVisibleCoroutine = null;
		
		SliderValueProperty.OnChange -= SliderValuePropertyOnChange;
		SelectedUnitsNumberProperty.OnChange -= SelectedUnitInputHandler;
		CoreBase.Game.CompetitionsManager.Changed -= CompetitionsChangedHandler;
		KeyboardWrapper.Instance.VisibleChanged -= KeyboardVisibleChangedHandler;
	}

	/// <summary>
	/// Hint text for the time badge: the undiscounted time and the discount percent, wrapped in
	/// bracketed colour tags.
	/// </summary>
	public void TimeClickHandler()
	{
		var discount = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.TimeDiscountForUnitsTraining);
		
		var data = new PanelData();
		data.Set("text", "[FFE49C]" + Helper.SecondsToString(_upgradeTime, " ") + "[-][FEDF03] - " + discount + "%[-]");
		_hint.SetData(data);
	}

	/// <summary>
	/// Hint text for the gold badge: the undiscounted mithril price and the discount percent, in
	/// the same colour tags.
	/// </summary>
	public void GoldClickHandler()
	{
		var discount = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MithrilDiscountForUnitsTraining);
		
		var data = new PanelData();
		data.Set("text", "[FFE49C]" + Helper.FormatNumberWithSeparator(_donatePrice) + "[-][FEDF03] - " + discount + "%[-]");
		_hint.SetData(data);
	}

	/// <summary>
	/// Builds the block. Values are assigned with _ignoreUpdates on, and the OnChange handlers are
	/// attached only after the count, capacity and slider are set, so these first writes don't
	/// start an update cycle. The count comes from selectedUnits when a resource purchase stored
	/// it, otherwise it is 1.
	/// </summary>
	protected override void CreateControls()
	{
		_ignoreUpdates = true;

		base.CreateControls();

		_hint = new HintControl(Parent.Instance.gameObject, 50);

		_priceHolder = new UnitTrainBlockPriceHolder();
		_priceHolder.OpenResource += OpenResourceHandler;
		AddChild(_priceHolder);

		Caption = Language.Units_Dialog.TrainCost;
		ImproveText = Language.Units_Dialog.TrainCost;
		LeftText = Language.Units_Dialog.TrainForResources;
		RightText = Language.Units_Dialog.SaveOnResourcesAndTime;
		ImproveButtonText = Language.Common.Train;
		DonateImproveButtonText = Language.Common.Train;

		SelectedUnitsNumber = Data.Contain("selectedUnits") ? Data.Get<int>("selectedUnits") : 1;
		SelectedUnitsText = Helper.FormatNumberWithSeparator(SelectedUnitsNumber);

		// Capacity is the barracks sum × (1 + research%), truncated, then scaled by the hero
		// bonus: 200 with 10% research gives 220.
		MaxUnitsNumber = (int) (CalculateMaxTrainingUnitsNumber() *
		                        (1 + DataHelper.GetUserResearchValue(ResearchType.TrainingCapacity) / 100f));
		
		MaxUnitsNumber = ApplyTrainQueueBonus(MaxUnitsNumber);
		UnitsValue = Helper.FormatNumberWithSeparator(MaxUnitsNumber);
		// The slider holds count / capacity: 1 of 220 gives about 0.0045. There is one more step
		// than the capacity, so positions 0 through capacity all exist.
		SliderValue = (float) SelectedUnitsNumber / MaxUnitsNumber;
		SliderSteps = MaxUnitsNumber + 1;

		_ignoreUpdates = false;

		UpdatePrices();

		SliderValueProperty.OnChange += SliderValuePropertyOnChange;
		SelectedUnitsNumberProperty.OnChange += SelectedUnitInputHandler;

		UpdateCompetitionBonus();
		CoreBase.Game.CompetitionsManager.Changed += CompetitionsChangedHandler;

		KeyboardWrapper.Instance.VisibleChanged += KeyboardVisibleChangedHandler;
	}

	/// <summary>
	/// Scales by the hero train-queue bonus as a percent and rounds to the nearest whole number:
	/// 220 with a bonus of 5 gives 231.
	/// </summary>
	private int ApplyTrainQueueBonus(int maxTrainUnitsCount)
	{
		var heroModifier = DataHelper.GetHeroBonusValue(HeroSkillsType.TrainQueue, null);
		return Mathf.RoundToInt(maxTrainUnitsCount * (1f + heroModifier * COUNTER_DELTA));
	}

	/// <summary>
	/// Acts only when this block's input has focus. While the keyboard is shown, the parent list
	/// may scroll to any position, and Helper.KeyboardShowCoroutine runs for the list and input.
	/// Any earlier coroutine is stopped first so that only one runs, and none starts when the
	/// keyboard hides.
	/// </summary>
	private void KeyboardVisibleChangedHandler(bool v)
	{
		if (!Instance || !Instance.activeInHierarchy)
			return;

		var input = Instance.GetComponentInChildren<UIInputEx>();

		if (!input)
		{
			CoreBase.LogWarning("Failed to fint UIInputEx");
			return;
		}

		if (UIInputBase.selection != input)
			return;

		var scroll = FindParent<ListBox>();

		if (scroll == null)
		{
			CoreBase.LogWarning("Failed to find parent ListBox");
			return;
		}

		scroll.AllowAnyScrollPosition = v;

		if (_keyboardVisibleCoroutine != null)
			PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
		_keyboardVisibleCoroutine = null;

		if (!v)
			return;

		PanelManager.Instance.StartCoroutine(_keyboardVisibleCoroutine = Helper.KeyboardShowCoroutine(scroll, input));
	}

	/// <summary>
	/// Skipped during construction and when there is no data; otherwise it rechecks visibility
	/// through UnitsUpdated.
	/// </summary>
	protected override void UpdateControls()
	{
		base.UpdateControls();

		if (_ignoreUpdates)
			return;

		if (Data == null)
			return;
		UnitsUpdated();
	}

	/// <summary>
	/// A competition badge shows only after the forced tutorial and with a positive discount. Hint
	/// targets are keyed by the bonus type id, so each badge registers or unregisters on its own.
	/// The four child paths must exist under Instance.
	/// </summary>
	private void UpdateCompetitionBonus()
	{
		var timeDiscount = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.TimeDiscountForUnitsTraining);
		CompetitionTrain = TutorialManager.Instance.ForceTutorialFinished && timeDiscount > 0;
		CompetitionTrainValue = string.Format("-{0}%", timeDiscount);

		var mithrilDiscount = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MithrilDiscountForUnitsTraining);
		CompetitionTrainGoldPrice = TutorialManager.Instance.ForceTutorialFinished && mithrilDiscount > 0;
		CompetitionTrainGoldPriceValue = string.Format("-{0}%", mithrilDiscount);

		var timeTransform = Instance.transform.Find("Buttons/BuildRegular/Time");
		var timeIconTransform = Instance.transform.Find("Buttons/BuildRegular/Time/CompetitionTrain");
		var goldTransform = Instance.transform.Find("Buttons/BuildDonatorStyle/Gold");
		var goldIconTransform = Instance.transform.Find("Buttons/BuildDonatorStyle/Gold/CompetitionTrainGoldPrice");


		var timeTarget = timeTransform.gameObject;
		var timeIconTarget = timeIconTransform.gameObject;
		var goldTarget = goldTransform.gameObject;
		var goldIconTarget = goldIconTransform.gameObject;

		if (CompetitionTrain)
			_hint.RegisterTarget(timeIconTarget, timeTarget, this, TimeClickHandler, null, 5f, (int) BonusType.TimeDiscountForUnitsTraining);
		else
			_hint.UnregisterTarget((int) BonusType.TimeDiscountForUnitsTraining);
		
		if (CompetitionTrainGoldPrice)
			_hint.RegisterTarget(goldIconTarget, goldTarget, this, GoldClickHandler, null, 5f, (int) BonusType.MithrilDiscountForUnitsTraining);
		else
			_hint.UnregisterTarget((int) BonusType.MithrilDiscountForUnitsTraining);
	}

	/// <summary>
	/// Ignored while a button or input change is writing the slider, so those writes don't become a
	/// slider-driven update.
	/// </summary>
	private void SliderValuePropertyOnChange()
	{
		if (_isUpdateByInput || _isUpdateByButtons)
			return;

		_isUpdateBySlider = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// A change of the count reruns the update with the input flag, so the slider follows the
	/// count.
	/// </summary>
	private void SelectedUnitInputHandler()
	{
		_isUpdateByInput = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// The barracks may have changed, so capacity is recomputed through the button path; skipped
	/// during construction.
	/// </summary>
	protected override void BuildingsUpdated()
	{
		base.BuildingsUpdated();

		if (_ignoreUpdates)
			return;

		_isUpdateByButtons = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// Hides the block when the unit is not in the dictionary, when training one has no result or
	/// unmet requirements, or when the city already has a queue entry for this unit. Otherwise it
	/// shows the block.
	/// </summary>
	protected override void UnitsUpdated()
	{
		base.UnitsUpdated();

		if (_ignoreUpdates || Data == null)
			return;

		var unitId = Data.Get<UnitId>("unitId");
		if (unitId == 0)
			return;

		DictionaryInfo.Unit unit;
		if (!CoreBase.Game.Dictionary.Units.TryGetValue(unitId, out unit))
		{
			Visible = false;
			return;
		}
		
		var upgradeProblems = DataHelper.GetUpgradeProblems(Data.CityId, unit.Obtains, 1, 1f);
		if (upgradeProblems == null || upgradeProblems.Requirements.Count > 0)
		{
			Visible = false;
			return;
		}
				
		var unitQueueData = DataHelper.GetUnitQueueData(Data.CityId, unit.Id);
		if(unitQueueData != null){
			Visible = false;
			return;
		}
		
		Visible = true;
	}

	/// <summary>
	/// Recomputes the resource prices, the training time and the mithril price shown for the
	/// current count.
	/// </summary>
	private void UpdatePrices()
	{
		if (Data == null)
			return;

		var unitId = Data.Get<UnitId>("unitId");
		if (unitId == 0)
			return;

		var unit = CoreBase.Game.Dictionary.Units[unitId];
		if (unit == null)
			return;

		var food = DataHelper.GetUpgradePrice(unit, ResourceType.Food);
		var ore = DataHelper.GetUpgradePrice(unit, ResourceType.Iron);
		var stone = DataHelper.GetUpgradePrice(unit, ResourceType.Stone);
		var wood = DataHelper.GetUpgradePrice(unit, ResourceType.Wood);
		var gold = DataHelper.GetUpgradePrice(unit, ResourceType.Mithril);

		// A price item is shown for each resource whose per-unit price is positive.
		_priceHolder.SetPriceItems(food > 0, ore > 0, stone > 0, wood > 0,	gold > 0);

		// The combined cost bonus, in percent, divides the count: 10 units with a 25% bonus cost
		// as 8 units, so a per-unit price of 50 food becomes 400.
		var trainCostBonus = DataHelper.GetTrainCostBonus(unit) + DataHelper.GetHeroBonusValue(HeroSkillsType.TrainCost);
		var count = SelectedUnitsNumber / (1 + trainCostBonus * COUNTER_DELTA);
		food = (long)(food * count);
		ore = (long)(ore * count);
		stone = (long)(stone * count);
		wood = (long)(wood * count);
		gold = (long)(gold * count);

		_priceHolder.SetPrices((int) food, (int) ore, (int) stone, (int) wood, (int) gold);

		// Speed bonuses from the manor, three researches, the hero and armour are summed into one
		// percent that divides the time.
		var upgradeTimeBonus =
			DataHelper.GetBuildingBonusSum(DictionaryInfo.BuildingType.Manor, DictionaryInfo.BuildingBonusType.UnitsTrainingSpeedUp, Data.CityId) +
			DataHelper.GetUserResearchValue(ResearchType.ImprovedTraining) + DataHelper.GetUserResearchValue(ResearchType.ImprovedWeapons) + 
			DataHelper.GetUserResearchValue(ResearchType.ImprovedArmor) + DataHelper.GetHeroBonusValue(HeroSkillsType.TrainTime) +
			DataHelper.GetArmorBonus(CharacterType.UnitsTrainingSpeedUp);

		var untiTrainTime = DataHelper.GetTrainTime(unit) * SelectedUnitsNumber;
		// Each boost then removes its percent, capped at 100; the last term negates its bonus
		// before the cap. For example, 600 s with a 20% speed bonus gives 500 s, and a 10% boost
		// then gives 450 s.
		_upgradeTime = untiTrainTime / (1 + upgradeTimeBonus * COUNTER_DELTA) *
			(1 - Math.Min(100, DataHelper.GetBoostBonus(BoostType.UnitsTrainingTimeReducing)) * COUNTER_DELTA) *
			(1 - Math.Min(100, DataHelper.GetCitySkinBoost(BoostType.CityUnitsTrainingTimeReducing)) * COUNTER_DELTA) *
			(1 - Math.Min(100, -1 * DataHelper.GetBoostBonus(BoostType.OffensiveBattlesEffectivenessReducing)) * COUNTER_DELTA);
		
		// The same time with the competition discount as an extra factor; this value is what the
		// button shows.
		_competitionUpgradeTime = untiTrainTime / (1 + upgradeTimeBonus * COUNTER_DELTA) *
			(1 - Math.Min(100, DataHelper.GetBoostBonus(BoostType.UnitsTrainingTimeReducing)) * COUNTER_DELTA) *
			(1 - Math.Min(100, DataHelper.GetCitySkinBoost(BoostType.CityUnitsTrainingTimeReducing)) * COUNTER_DELTA) *
			(1 - Math.Min(100, (float)CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.TimeDiscountForUnitsTraining)) * COUNTER_DELTA) *
			(1 - Math.Min(100, -1 * DataHelper.GetBoostBonus(BoostType.OffensiveBattlesEffectivenessReducing)) * COUNTER_DELTA);

		_donatePrice = DataHelper.GetUpgradeMoney(unit) *SelectedUnitsNumber;
		ImproveTime = Helper.SecondsToString(_competitionUpgradeTime, " ");

		// The competition discount is applied and the result is rounded up: 120 at 15% gives 102.
		double price = Math.Ceiling(_donatePrice * (1 - CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MithrilDiscountForUnitsTraining) * 0.01));
		DonatePrice = Helper.FormatNumberWithSeparator(Math.Ceiling(price));
	}

	/// <summary>
	/// The central update for every input path. It recomputes capacity first. With neither the
	/// button nor the input flag set, the slider drives the count: the floor of fraction ×
	/// capacity, or 1 at fraction 0, so 0.5 of 231 gives 115. Otherwise, unless the slider flag is
	/// set, the count is clamped to capacity and the slider moves to count / capacity. The flags
	/// are cleared before prices are refreshed.
	/// </summary>
	private void UpdateUnitsHireValues()
	{
		MaxUnitsNumber = (int) (CalculateMaxTrainingUnitsNumber() * (1 + DataHelper.GetUserResearchValue(ResearchType.TrainingCapacity) / 100f));
		
		MaxUnitsNumber = ApplyTrainQueueBonus(MaxUnitsNumber);
		
		SliderSteps = MaxUnitsNumber + 1;

		var isUpdatePrices = true;

		if (!_isUpdateByButtons && !_isUpdateByInput)
			SelectedUnitsNumberProperty.SetValue(SliderValue > 0 ? (int) (SliderValue * MaxUnitsNumber) : 1);
		else if (!_isUpdateBySlider)
		{
			// When the count exceeds a capacity that has just shrunk, it is set to the capacity
			// and this call skips the price refresh.
			if (SelectedUnitsNumber > MaxUnitsNumber)
			{
				SelectedUnitsNumberProperty.SetValue(MaxUnitsNumber);
				isUpdatePrices = false;
				SliderValueProperty.SetValue(1f);
			}
			SliderValueProperty.SetValue((float) SelectedUnitsNumber / MaxUnitsNumber);
		}
		
		UnitsValue = Helper.FormatNumberWithSeparator(MaxUnitsNumber);
		SelectedUnitsText = SelectedUnitsNumber == 0 ? "0" : Helper.FormatNumberWithSeparator(SelectedUnitsNumber);
		
		_isUpdateByButtons = false;
		_isUpdateByInput = false;
		_isUpdateBySlider = false;

		if (isUpdatePrices)
			UpdatePrices();
	}

	/// <summary>
	/// Sums the units-in-training bonus over Barracks buildings, skipping any that has a destroy
	/// record; with no such building it returns 0.
	/// </summary>
	private static float CalculateMaxTrainingUnitsNumber()
	{
		var result = 0f;
		var buildings = DataHelper.GetBuildingsByType(DictionaryInfo.BuildingType.Barracks);
		for (var i= 0; i < buildings.Count; i++)
		{
			var buildingData = buildings[i];
			if (buildingData.Building.Type != DictionaryInfo.BuildingType.Barracks)
				continue;

			var isDestroy = DataHelper.GetDestroyBuilding(buildingData.Key);
			if (isDestroy != null)
				continue;

			result += DataHelper.GetBuildingBonus(buildingData, DictionaryInfo.BuildingBonusType.NumberOfUnitsInTraining);
		}

		return result;
	}

	private int PotentialMaxUnitHireNumber()
	{
		var unitId = Data.Get<UnitId>("unitId");
		if (unitId == 0)
			return 0;
		DictionaryInfo.Unit unit;
		if (!CoreBase.Game.Dictionary.Units.TryGetValue(unitId, out unit))
			return 0;
		var maxTrainingCount = (int)DataHelper.GetBuildingBonusSum(DictionaryInfo.BuildingType.Barracks, DictionaryInfo.BuildingBonusType.NumberOfUnitsInTraining, Data.CityId);
		var result = 0;
		var left = 0;
		var right = maxTrainingCount;
		while (left <= right)
		{
			result = left + (right - left) / 2;
			var problems = DataHelper.GetUpgradeProblems(CoreBase.Game.User.CurrentCityId, unit, result, 1f);
			if (problems.Requirements.Count > 0 || problems.Prices.Count > 0)
			{
				right = result - 1;
			}
			else
			{
				left = result + 1;
			}
		}
		return result;
	}
	
	private void CompetitionsChangedHandler()
	{
		UpdateCompetitionBonus();
	}

	/// <summary>
	/// Acts only when the parent is a Scroll; for any other parent it does nothing.
	/// </summary>
	private void SwitchScrollAction(bool value)
	{
		if (!(Parent is Scroll))
			return;

		var scroll = (Scroll) Parent;
		scroll.AllowScroll = value;
	}
}
