/*
 * A hospital row for one unit type that lets the player choose how many wounded units to
 * resurrect, measured against the count passed to the constructor, and shows the per-unit and
 * total resurrection cost. The slider, the text input and the shown numbers are EZData properties
 * bound to the row's view. UpdateUnitsHireValues reconciles slider position and selected count and
 * then raises UnitsValueChanged. The _isUpdateByInput flag tells it which side changed, so that a
 * change from one side moves the other without looping back through the change handlers.
 * CreateControls subscribes to property, keyboard and competition events, and Clean removes those
 * subscriptions.
 */
using System.Collections;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class HospitalUnitResurrectionItem : BaseBlock
{
    /// <summary>
    /// Raised at the end of every recalculation with the unit id and the selected count; Clean
    /// drops all its subscribers.
    /// </summary>
    public event Parameter2Handler<UnitId, int> UnitsValueChanged;
    /// <summary>
    /// ThumbPressStart passes false and ThumbPressEnd passes true.
    /// </summary>
    public event ParameterHandler<bool> ThumbPressChanged;

    /// <summary>
    /// Set when the count changed first (typed, cleared, or set up in CreateControls);
    /// UpdateUnitsHireValues then derives the slider from the count instead of the count from the
    /// slider.
    /// </summary>
    private bool _isUpdateByInput;
    private bool _isUpdateBySlider;
    /// <summary>
    /// Stays null when the id is not in the unit dictionary, in which case CreateControls cleans
    /// the block instead of building it.
    /// </summary>
    protected readonly DictionaryInfo.Unit _unit;
    protected HintControl _hint;
    /// <summary>
    /// Backing stores for the bound values below; each public XProperty getter exposes a store for
    /// binding, and the plain property wraps GetValue and SetValue.
    /// </summary>
    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
    private readonly EZData.Property<Texture2D> _privateUnitIconProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<string> _privateUnitPriceProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateSelectedUnitsPriceProperty = new EZData.Property<string>();
    private readonly EZData.Property<float> _privateSliderValueProperty = new EZData.Property<float>();
    private readonly EZData.Property<float> _privateSliderStepsProperty = new EZData.Property<float>();
    private readonly EZData.Property<int> _privateSelectedUnitsNumberProperty = new EZData.Property<int>();
    private readonly EZData.Property<string> _privateMaxUnitsNumberProperty = new EZData.Property<string>();
    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<bool> _privateClickEffectEnableProperty = new EZData.Property<bool>();
    private readonly EZData.Property<string> _privateSelectedUnitsTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<bool> _privateCompetitionBonusProperty = new EZData.Property<bool>();
    private readonly EZData.Property<string> _privateTierProperty = new EZData.Property<string>();

    public HospitalUnitResurrectionItem(UnitId unitId, int count) : base("BuildingsPanel/Hospital/HospitalResurrectUnitItem")
    {
        _ = CoreBase.Game.Dictionary.Units.TryGetValue(unitId, out _unit);
        // Goes through the setter, so the maximum label and the derived values are already
        // computed here, before any controls exist.
        this.MaxRecoverUnitsNumber = count;
    }

    public EZData.Property<string> NameProperty { get { return this._privateNameProperty; } }
    public string Name
    {
        get { return this.NameProperty.GetValue(); }
        set { this.NameProperty.SetValue(value); }
    }

    public EZData.Property<Texture2D> UnitIconProperty { get { return this._privateUnitIconProperty; } }
    public Texture2D UnitIcon
    {
        get { return this.UnitIconProperty.GetValue(); }
        set { this.UnitIconProperty.SetValue(value); }
    }

    public EZData.Property<string> UnitPriceProperty { get { return this._privateUnitPriceProperty; } }
    public string UnitPrice
    {
        get { return this.UnitPriceProperty.GetValue(); }
        set { this.UnitPriceProperty.SetValue(value); }
    }

    public EZData.Property<string> SelectedUnitsPriceProperty { get { return this._privateSelectedUnitsPriceProperty; } }
    public string SelectedUnitsPrice
    {
        get { return this.SelectedUnitsPriceProperty.GetValue(); }
        set { this.SelectedUnitsPriceProperty.SetValue(value); }
    }

    public EZData.Property<float> SliderValueProperty { get { return this._privateSliderValueProperty; } }
    public float SliderValue
    {
        get { return this.SliderValueProperty.GetValue(); }
        set { this.SliderValueProperty.SetValue(value); }
    }

    public EZData.Property<float> SliderStepsProperty { get { return this._privateSliderStepsProperty; } }
    public float SliderSteps
    {
        get { return this.SliderStepsProperty.GetValue(); }
        set { this.SliderStepsProperty.SetValue(value); }
    }

    public EZData.Property<int> SelectedUnitsNumberProperty { get { return this._privateSelectedUnitsNumberProperty; } }
    public int SelectedUnitsNumber
    {
        get { return this.SelectedUnitsNumberProperty.GetValue(); }
        set { this.SelectedUnitsNumberProperty.SetValue(value); }
    }

    public EZData.Property<string> MaxUnitsNumberProperty { get { return this._privateMaxUnitsNumberProperty; } }
    public string MaxUnitsNumber
    {
        get { return this.MaxUnitsNumberProperty.GetValue(); }
        set { this.MaxUnitsNumberProperty.SetValue(value); }
    }


    public EZData.Property<Texture2D> ImageProperty { get { return this._privateImageProperty; } }
    public Texture2D Image
    {
        get { return this.ImageProperty.GetValue(); }
        set { this.ImageProperty.SetValue(value); }
    }

    public EZData.Property<bool> ClickEffectEnableProperty { get { return this._privateClickEffectEnableProperty; } }
    public bool ClickEffectEnable
    {
        get { return this.ClickEffectEnableProperty.GetValue(); }
        set { this.ClickEffectEnableProperty.SetValue(value); }
    }

    public EZData.Property<string> SelectedUnitsTextProperty { get { return this._privateSelectedUnitsTextProperty; } }
    public string SelectedUnitsText
    {
        get { return this.SelectedUnitsTextProperty.GetValue(); }
        set { this.SelectedUnitsTextProperty.SetValue(value); }
    }

    public EZData.Property<bool> CompetitionBonusProperty { get { return this._privateCompetitionBonusProperty; } }
    public bool CompetitionBonus
    {
        get { return this.CompetitionBonusProperty.GetValue(); }
        set { this.CompetitionBonusProperty.SetValue(value); }
    }

    public EZData.Property<string> TierProperty { get { return this._privateTierProperty; } }
    public string Tier
    {
        get { return this.TierProperty.GetValue(); }
        set { this.TierProperty.SetValue(value); }
    }

    public UnitId UnitId { get { return this._unit.Id; } }

    public bool IsLimit { get; set; }

    private int _maxRecoverUnitsNumber;
    public int MaxRecoverUnitsNumber
    {
        get { return _maxRecoverUnitsNumber; }
        // A new maximum reformats its label and reruns the slider and price calculation against
        // it.
        set
        {
            _maxRecoverUnitsNumber = value;
            MaxUnitsNumber = Helper.FormatNumberWithSeparator(_maxRecoverUnitsNumber, 0, ",");
            UpdateUnitsHireValues();
        }
    }

    /// <summary>
    /// Handles SelectedUnitsNumberProperty changes, including those made by UpdateUnitsHireValues
    /// itself; marking the change as input makes the nested recalculation move the slider to match
    /// the count.
    /// </summary>
    private void SelectedUnitInputHandler()
    {
        _isUpdateByInput = true;
        UpdateUnitsHireValues();
    }

    public void ClearInput()
    {
        // Does nothing when the row's object is missing or inactive, since the input component is
        // looked up among its children.
        if (!Instance || !Instance.activeInHierarchy) return;
        var input = this.Instance.GetComponentInChildren<UIInputEx>();
        if (input) input.value = string.Empty;
        _isUpdateByInput = true;
        UpdateUnitsHireValues();
    }

    public void ThumbPressStart()
    {
        if (this.ThumbPressChanged != null)
            this.ThumbPressChanged(false);
    }

    public void ThumbPressEnd()
    {
        if (this.ThumbPressChanged != null)
            this.ThumbPressChanged(true);
    }

    public void SliderClick()
    {
        // Touch 0 on mobile, mouse position elsewhere, both in screen pixels.
        var pos = Application.isMobilePlatform ? Input.GetTouch(0).position.x : Input.mousePosition.x;
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform, UICamera.currentTouch.current.transform);
        // x is the bounds center plus half of the screen width minus half of the widget width. For
        // a screen width of 1000, center 0 and width 400, x is 300, so a click at 500 gives
        // SliderValue 0.5, which is five units for a maximum of 10. A click left of x gives a
        // negative value, which the recalculation turns into zero units.
        var x = bounds.center.x + 0.5f * (Screen.width - bounds.size.x);
        var w = bounds.size.x;
        this.SliderValue = (pos - x) / w;
        this._isUpdateBySlider = false;

        this.UpdateUnitsHireValues();
    }

    /// <summary>
    /// When the slider was just moved from the count side, the recalculation is skipped once and
    /// the flag is cleared, so the count is not recomputed from the slider.
    /// </summary>
    private void SliderValueOnChangeHandler()
    {
        if (!this._isUpdateByInput)
            UpdateUnitsHireValues();
        this._isUpdateByInput = false;
    }

    private void UpdateUnitsHireValues()
    {
        // One step per possible count, zero included, e.g. 11 for a maximum of 10.
        this.SliderSteps = this._maxRecoverUnitsNumber + 1;
        if (!this._isUpdateByInput)
            this.SelectedUnitsNumberProperty.SetValue(this.SliderValue > 0 ? (int)(this.SliderValue * this._maxRecoverUnitsNumber) : 0);
        else if (!this._isUpdateBySlider)
        {
            // Input side: a count above the maximum is cut to it, e.g. 25 with a maximum of 10
            // becomes 10, and the slider is then set to count divided by maximum, 0.4 for a count
            // of 4.
            if (this.SelectedUnitsNumber > this._maxRecoverUnitsNumber)
            {
                SelectedUnitsNumberProperty.SetValue(_maxRecoverUnitsNumber);
                SliderValueProperty.SetValue(1);
            }

            SliderValueProperty.SetValue((float)this.SelectedUnitsNumber / this._maxRecoverUnitsNumber);
        }

        // Zero shows as empty text here; CreateControls overrides that with "0" on the first
        // build.
        this.SelectedUnitsText = this.SelectedUnitsNumber == 0 ? string.Empty : Helper.FormatNumberWithSeparator(this.SelectedUnitsNumber, 0, ",");
        this.UnitPrice = Helper.FormatNumberWithSeparator(DataHelper.GetUpgradeMoneyForResurrectionWithBonuses(this._unit), 0, ",");
        // Per-unit cost with bonuses times the count, e.g. 150 per unit for 4 units gives 600.
        var units = DataHelper.GetUpgradeMoneyForResurrectionWithBonuses(this._unit) * this.SelectedUnitsNumber;
        this.SelectedUnitsPrice = Helper.FormatNumberWithSeparator(units, 0, ",");
        // Both flags are cleared, so the next change counts as a slider change unless a handler
        // sets the input flag again.
        this._isUpdateByInput = false;
        this._isUpdateBySlider = false;
        if (this.UnitsValueChanged != null)
            this.UnitsValueChanged(this._unit.Id, this.SelectedUnitsNumber);
    }

    protected override void CreateControls()
    {
        if (this._unit == null)
        {
            this.Clean();
            return;
        }

        base.CreateControls();
        this._hint = this.Data.Get<HintControl>("hint");
        this.SetUnitImage(this._unit);
        this.Name = Language.Units.Name[(int)this._unit.Id];

        // Set before the change handlers are attached, so it starts no recalculation.
        this.SelectedUnitsNumber = 0;
        this.IsLimit = false;
        // Makes the first recalculation take the input branch, which puts the slider at 0 for the
        // zero count.
        this._isUpdateByInput = true;
        this.SliderValueProperty.OnChange += this.SliderValueOnChangeHandler;
        this.SelectedUnitsNumberProperty.OnChange += this.SelectedUnitInputHandler;
        KeyboardWrapper.Instance.VisibleChanged += KeyboardVisibleChangedHandler;
        this.UpdateUnitsHireValues();
        this.SelectedUnitsText = "0";
        UpdateCompetitionBonus();
        // The tier label is set only for units that have a tier.
        if (this._unit.Tier != UnitTier.None)
            this.Tier = ((int)this._unit.Tier).ToString();
        CoreBase.Game.CompetitionsManager.Changed += CompetitionChangedHandler;
    }

    protected virtual void SetUnitImage(DictionaryInfo.Unit unit)
    {
        SetImage(ImageProperty, unit.Icon);
    }

    /// <summary>
    /// Unsubscribes everything that CreateControls subscribed. Hint targets are unregistered only
    /// when _hint and _unit are set.
    /// </summary>
    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.CompetitionsManager.Changed -= CompetitionChangedHandler;
        if (this._hint != null && this._unit != null)
        {
            this._hint.UnregisterTarget((int)this._unit.Id);
            this._hint.UnregisterTarget(10000 + (int)this._unit.Id);
        }
        this.SliderValueProperty.OnChange -= this.SliderValueOnChangeHandler;
        this.SelectedUnitsNumberProperty.OnChange -= this.SelectedUnitInputHandler;
        UnitsValueChanged = null;
        // The keyboard coroutine runs on PanelManager, so it is stopped there.
        if (_keyboardVisibleCoroutine != null)
            PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
        _keyboardVisibleCoroutine = null;
        KeyboardWrapper.Instance.VisibleChanged -= KeyboardVisibleChangedHandler;
    }

    private IEnumerator _keyboardVisibleCoroutine;

    private void KeyboardVisibleChangedHandler(bool v)
    {
        if (!Instance || !Instance.activeInHierarchy) return;

        var input = this.Instance.GetComponentInChildren<UIInputEx>();
        if (!input)
        {
            CoreBase.LogWarning("Failed to fint UIInputEx");
            return;
        }

        // Only the row whose input field is currently selected reacts to the keyboard event.
        if (UIInputBase.selection != input)
            return;

        var scrollView = this.FindParent<ListBox>();
        if (scrollView == null)
        {
            CoreBase.LogWarning("Failed to find parent ListBox");
            return;
        }

        // While the keyboard is shown the parent list may scroll to any position; hiding the
        // keyboard turns that off again.
        scrollView.AllowAnyScrollPosition = v;
        if (_keyboardVisibleCoroutine != null)
            PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
        _keyboardVisibleCoroutine = null;
        if (!v) return;

        // On show, a new coroutine starts on PanelManager and is stored so that a later change or
        // Clean can stop it.
        PanelManager.Instance.StartCoroutine(_keyboardVisibleCoroutine = Helper.KeyboardShowCoroutine(scrollView, input));
    }

    private void CompetitionChangedHandler()
    {
        UpdateCompetitionBonus();
    }

    /// <summary>
    /// The hint shows the cost from GetUpgradeMoneyForResurrection, not from the WithBonuses
    /// variant used for the shown prices, followed by the bonus percent, e.g. 200 and a 10% bonus
    /// read as "200 - 10%".
    /// </summary>
    protected void BonusUnitClick()
    {
        var competitionValue = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.DecreaseResurrectionUnitCost);
        var data = new PanelData();
        data.Set("text", "[FFE49C]" + Helper.FormatNumberWithSeparator(DataHelper.GetUpgradeMoneyForResurrection(_unit), 0, ",") + "[-][FEDF03] - " + competitionValue + "%[-]");
        this._hint.SetData(data);
    }

    /// <summary>
    /// Same hint for the whole selection: that cost times SelectedUnitsNumber, followed by the
    /// percent.
    /// </summary>
    protected void BonusTotalClick()
    {
        var data = new PanelData();
        var competitionValue = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.DecreaseResurrectionUnitCost);
        data.Set("text", "[FFE49C]" + Helper.FormatNumberWithSeparator(DataHelper.GetUpgradeMoneyForResurrection(_unit) * SelectedUnitsNumber, 0, ",") + "[-][FEDF03] - " + competitionValue + "%[-]");
        this._hint.SetData(data);
    }

    protected virtual void UpdateCompetitionBonus()
    {
        var competitionValue = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.DecreaseResurrectionUnitCost);
        // The bonus marker shows only once the forced tutorial is finished and while the
        // DecreaseResurrectionUnitCost value is above zero; it is refreshed on every competition
        // change.
        CompetitionBonus = TutorialManager.Instance.ForceTutorialFinished && competitionValue > 0;
    }
}
