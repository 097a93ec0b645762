/*
 * Drives the hospital resurrection block: UpdateBlock takes the per-unit counts the player has
 * picked plus the hospital capacity, keeps the non-zero ones in _recoveredUnits, totals their gold
 * cost with and without bonuses, and pushes formatted text, the fill ratio and the select-all
 * toggle into the bound properties. DonateImproveClick checks the resurrection queue, the
 * selection and the user's gold, then sends _recoveredUnits to the server and clears it.
 * SelectAllClick only raises an event, so the owner must change the selections and call
 * UpdateBlock again. CreateControls must run first, since it creates the dictionary and finds the
 * hint control that UpdateBlock and Clean use.
 */
using System;
using System.Collections.Generic;

using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

using UnityEngine;

public abstract class HospitalResurrectBlock : DynamicControl
{
    /// <summary>
    /// Unit id to selected count for the current selection, holding only non-zero counts;
    /// UpdateBlock rebuilds it and DonateImproveClick sends it unchanged to the server.
    /// </summary>
    private Dictionary<UnitId, int> _recoveredUnits;
    
    private HintControl _hint;

    /// <summary>
    /// Passes the layout path of the block to the base control.
    /// </summary>
    public HospitalResurrectBlock()
										: base("BuildingsPanel/Hospital/HospitalResurrectBlock")
    {
    }

    /// <summary>
    /// Raised by SelectAllClick; which one depends on IsSelectAllVisibility, and the subscriber is
    /// expected to change the unit selections.
    /// </summary>
    public event EmptyHandler SelectAllUnitsChanged;
    public event EmptyHandler RemoveAllUnitsChanged;

    /// <summary>
    /// Sum of all selected counts, used to reject an empty resurrection request.
    /// </summary>
    private int _selectedUnitsNumber;
    /// <summary>
    /// Ceiling of the bonus-adjusted gold total, compared with the user's money before sending.
    /// </summary>
    private int _donatePrice;
    /// <summary>
    /// Ceiling of the total priced without bonuses; only BonusClick shows it.
    /// </summary>
    private int _donatePriceWithBonus;

    private readonly EZData.Property<string> _privateDonatePriceProperty = new EZData.Property<string>();
    public EZData.Property<string> DonatePriceProperty { get { return _privateDonatePriceProperty; } }
    [DataField("donatePrice")]
    public string DonatePrice
    {
        get { return DonatePriceProperty.GetValue(); }
        set { DonatePriceProperty.SetValue(value); }
    }

    private readonly EZData.Property<string> _privateSelectedUnitsTextProperty = new EZData.Property<string>();
    public EZData.Property<string> SelectedUnitsTextProperty { get { return _privateSelectedUnitsTextProperty; } }
    [DataField("selectedUnitsText")]
    public string SelectedUnitsText
    {
        get { return SelectedUnitsTextProperty.GetValue(); }
        set { SelectedUnitsTextProperty.SetValue(value); }
    }

    private readonly EZData.Property<int> _privateSelectedUnitsProperty = new EZData.Property<int>();
    public EZData.Property<int> SelectedUnitsProperty { get { return _privateSelectedUnitsProperty; } }
    [DataField("selectedUnits")]
    public int SelectedUnits
    {
        get { return SelectedUnitsProperty.GetValue(); }
        set { SelectedUnitsProperty.SetValue(value); }
    }

    private readonly EZData.Property<string> _privateTotalUnitsTextProperty = new EZData.Property<string>();
    public EZData.Property<string> TotalUnitsTextProperty { get { return _privateTotalUnitsTextProperty; } }
    [DataField("totalUnitsText")]
	public string TotalUnitsText
    {
        get { return TotalUnitsTextProperty.GetValue(); }
        set { TotalUnitsTextProperty.SetValue(value); }
    }

    private readonly EZData.Property<bool> _privateIsSelectAllVisibilityProperty = new EZData.Property<bool>();
    public EZData.Property<bool> IsSelectAllVisibilityProperty { get { return _privateIsSelectAllVisibilityProperty; } }
    [DataField("isSelectAllVisibility")]
    public bool IsSelectAllVisibility
    {
        get { return IsSelectAllVisibilityProperty.GetValue(); }
        set { IsSelectAllVisibilityProperty.SetValue(value); }
    }

    private readonly EZData.Property<float> _privateSelectedScrollValueProperty = new EZData.Property<float>();
    public EZData.Property<float> SelectedScrollValueProperty { get { return _privateSelectedScrollValueProperty; } }
    [DataField("selectedScrollValue")]
    public float SelectedScrollValue
    {
        get { return SelectedScrollValueProperty.GetValue(); }
        set { SelectedScrollValueProperty.SetValue(value); }
    }

    private readonly EZData.Property<float> _privateTotalScrollValueProperty = new EZData.Property<float>();
    public EZData.Property<float> TotalScrollValueProperty { get { return _privateTotalScrollValueProperty; } }
	[DataField("totalScrollValue")]
	public float TotalScrollValue
    {
        get { return TotalScrollValueProperty.GetValue(); }
        set { TotalScrollValueProperty.SetValue(value); }
    }

    private readonly EZData.Property<bool> _privateCompetitionBonusProperty = new EZData.Property<bool>();
    public EZData.Property<bool> CompetitionBonusProperty { get { return _privateCompetitionBonusProperty; } }
    [DataField("competitionBonus")]
    public bool CompetitionBonus
    {
        get { return CompetitionBonusProperty.GetValue(); }
        set { CompetitionBonusProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // Created here rather than in the constructor, so UpdateBlock, Clean or a click before
        // CreateControls would hit a null dictionary or hint.
        _recoveredUnits = new Dictionary<UnitId, int>();
        _hint = Data.Get<HintControl>("hint");

        // The block starts in select-all mode, so the first SelectAllClick raises
        // SelectAllUnitsChanged.
        IsSelectAllVisibility = true;
    }

    /// <summary>
    /// Sums each resource over all selected units, then opens the resource purchase panel if any
    /// summed need exceeds the city's stock; for example, two unit types needing 100 wood each
    /// against 150 in stock gives 200 &gt; 150, so the panel opens.
    /// </summary>
    private void OpenResourceHandler()
    {
        var unitCounts = new Dictionary<UnitId, DictionaryInfo.RecoveryUnitObtainsData>();
        var resources = new Dictionary<ResourceType, long>();

        foreach (var unit in _recoveredUnits)
        {
            var recoveryUnitObtainsData = new DictionaryInfo.RecoveryUnitObtainsData(CoreBase.Game.Dictionary.Units[unit.Key], unit.Value);

            unitCounts.Add(unit.Key, recoveryUnitObtainsData);

            foreach (var resourceType in recoveryUnitObtainsData.Resources)
            {
                if (resources.ContainsKey(resourceType.Key))
                {
                    resources[resourceType.Key] += resourceType.Value;
                }
                else
                {
                    resources.Add(resourceType.Key, resourceType.Value);
                }
            }
        }

        foreach (var resource in resources)
        {
            // A need equal to the stock counts as enough; the break keeps the panel from opening
            // more than once when several resources fall short.
            if (resource.Value <= DataHelper.GetResourceCount(resource.Key, Data.CityId)) continue;
            
            PanelManager.OpenResourceBuyPanel(Data.CityId, unitCounts);
            break;
        }
    }

    public override void Clean()
    {
        base.Clean();
        
        // Drops the hint target registered by UpdateBlock along with the selection.
        _hint.UnregisterTarget(0);
        _recoveredUnits.Clear();
    }

    public void SelectAllClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);

        // UpdateBlock sets this to false once the selection reaches capacity, so the same button
        // then raises the remove-all event.
        if (IsSelectAllVisibility)
        {
            if (SelectAllUnitsChanged != null)
            {
                SelectAllUnitsChanged();
            }
        }
        else
        {
            if (RemoveAllUnitsChanged != null)
            {
                RemoveAllUnitsChanged();
            }
        }
    }

    public void DonateImproveClick()
    {
        // Returns without feedback while any resurrection is still queued.
        if (CoreBase.Game.User.ResurrectionQueue.Count > 0)
        {
            return;
        }

        if (_selectedUnitsNumber == 0)
        {
            PanelManager.OpenAlertDialog(Language.Units_Dialog.ImpossibleAction,
                Language.Message.YouCannotChooseUnitForRessurection, PanelManager.Back, Language.Common.Close, null, null, false);
        }
        else if (CoreBase.Game.User.Money < _donatePrice)
        {
            // Unit ids as strings, in dictionary order, passed to the billing statistics before
            // the bank prompt.
            var listStringForBillingStatistics = new string[_recoveredUnits.Count];
            var i = 0;

            foreach (var unit in _recoveredUnits)
            {
                listStringForBillingStatistics[i] = ((int) unit.Key).ToString();
                i++;
            }

            BillingStatistics.SetTriggerType(DepositTriggerType.RecoverUnits, listStringForBillingStatistics);
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.NotEnoughGoldForRessurection, OpenBank, Language.Common.Yes, PanelManager.Back, Language.Common.Noo, false);
        }
        else
        {
            // Local selection is cleared after sending, but the bound price and count texts keep
            // their old values until UpdateBlock runs again.
            SoundManager.Instance.PlaySoundByName("treatment_complete", string.Empty);
            CoreBase.Server.Resurrection.Resurrect(Data.CityId, _recoveredUnits, ObtainType.FromHospital);

            _selectedUnitsNumber = 0;
            _recoveredUnits.Clear();
        }
    }

    /// <summary>
    /// Closes the alert first, then opens the bank.
    /// </summary>
    private void OpenBank()
    {
        PanelManager.Back();
        PanelManager.OpenBank(0, false);
    }

    /// <summary>
    /// Rebuilds the selection from scratch on every call. Example: 3 units at 2.4 gold each sum to
    /// 7.2, and the ceiling gives a price of 8; a capacity of zero turns the fill ratio into NaN or
    /// infinity.
    /// </summary>
    public void UpdateBlock(Dictionary<UnitId, int> units, int capacity)
    {
        _selectedUnitsNumber = 0;
        _recoveredUnits.Clear();

        var donatePrice = 0D;
		var donatePriceWithoutBonuses = 0D;

        foreach (var unit in units)
        {
            // Zero counts are left out, so they are neither sent to the server nor listed for
            // billing.
            if (unit.Value == 0)
                continue;

            _recoveredUnits.Add(unit.Key, unit.Value);
            donatePrice += unit.Value *
                           DataHelper.GetUpgradeMoneyForResurrectionWithBonuses(CoreBase.Game.Dictionary.Units[unit.Key]);
			donatePriceWithoutBonuses += unit.Value *
						   DataHelper.GetUpgradeMoneyForResurrection(CoreBase.Game.Dictionary.Units[unit.Key]);
            _selectedUnitsNumber += unit.Value;
        }


        // The ceiling is applied once to the whole total, not per unit, so fractional unit prices
        // add up before rounding.
        _donatePrice = (int) Math.Ceiling(donatePrice);
        _donatePriceWithBonus = (int) Math.Ceiling(donatePriceWithoutBonuses);

        DonatePrice = Helper.FormatNumberWithSeparator(_donatePrice, 0, ",");
        SelectedUnits = _selectedUnitsNumber;
        SelectedUnitsText = Helper.FormatNumberWithSeparator(_selectedUnitsNumber, 0, ",") + " ";
        TotalUnitsText = " " + Helper.FormatNumberWithSeparator(capacity, 0, ",");
        // Example: 30 selected out of a capacity of 120 gives 0.25.
        SelectedScrollValue = (float) _selectedUnitsNumber / capacity;
        // Select-all stays offered while the selection is below capacity; at capacity the button
        // switches to remove-all.
        IsSelectAllVisibility = _selectedUnitsNumber < capacity;

		var competitionBonusPercent = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.DecreaseResurrectionUnitCost);

        // The bonus marker appears only after the forced tutorial is finished and the competition
        // bonus is above zero.
        CompetitionBonus = TutorialManager.Instance.ForceTutorialFinished && competitionBonusPercent > 0;

        var donateIconTransform = Instance.transform.Find("ResurrectBlock/Back/CompetitionBonus");

        // If either transform is missing, the method returns before the hint is registered or
        // unregistered, so any earlier hint registration stays in place.
        if (donateIconTransform == null)
	        return;

        var hintTarget = donateIconTransform.gameObject;

        var icon = Instance.transform.Find("ResurrectBlock/Back/DonateIcon/CompetitionBonusIcon");

        if (icon == null)
	        return;

        var effectTarget = icon.gameObject;

		// When the bonus is shown, BonusClick becomes the hint's callback; otherwise target 0 is
		// removed, matching Clean.
		if (CompetitionBonus)
	        _hint.RegisterTarget(effectTarget, hintTarget, this, BonusClick, null, 5f, 0, -1);
        else
	        _hint.UnregisterTarget(0);
    }

	/// <summary>
	/// Fills the hint text with the no-bonus price and the bonus percent inside colour markup; for
	/// example, 1234 and 20 give the digits "1,234" followed by " - 20%".
	/// </summary>
	private void BonusClick()
	{
		var competitionBonusPercent = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.DecreaseResurrectionUnitCost);

		PanelData data = new PanelData();

		data.Set("text", 
		
			"[FFE49C]" + 
				Helper.FormatNumberWithSeparator(_donatePriceWithBonus, 0, ",") + 
				"[-][FEDF03] - " + 
				competitionBonusPercent + 
				"%[-]");

		_hint.SetData(data);
	}
}
