/*
 * Shows one row per wounded unit type and lets the player pick how many of up to
 * MaxRecoverUnitsNumber units to heal, by dragging the slider, tapping on it, or typing a number.
 * Every path ends in UpdateUnitsHireValues, which takes either the slider or the typed count as
 * the source, depending on _isUpdateByInput, derives the other from it, and raises
 * UnitsValueChanged with the unit id and count. The flags are one-shot: each is set just before an
 * update and cleared at its end, which keeps the two OnChange handlers from feeding back into each
 * other. CreateControls wires the handlers and the keyboard event; Clean removes them and stops
 * the keyboard coroutine.
 */
using System;
using System.Collections;

using Braredex.Vikings.Server.API.Dictionary;

using UnityEngine;

public class HospitalUnitItem : BaseBlock
{
    public event Parameter2Handler<UnitId, int> UnitsValueChanged;
    public event ParameterHandler<bool> ThumbPressChanged;

    /// <summary>
    /// When true, the next update keeps SelectedUnitsNumber and moves the slider to match;
    /// otherwise the count is derived from the slider.
    /// </summary>
    bool _isUpdateByInput;
    bool _isUpdateBySlider;
    /// <summary>
    /// Stays null when the unit id is missing from the dictionary; CreateControls then cleans the
    /// row instead of building it.
    /// </summary>
    protected readonly DictionaryInfo.Unit _unit;
    int _maxRecoverUnitsNumber;
    /// <summary>
    /// Handle of the running keyboard coroutine, kept so a later keyboard change or Clean can stop
    /// it.
    /// </summary>
    private IEnumerator _keyboardVisibleCoroutine;

    public HospitalUnitItem(UnitId unitId, int count)
        : base("BuildingsPanel/Hospital/HospitalHealUnitItem")
    {
        CoreBase.Game.Dictionary.Units.TryGetValue(unitId, out _unit);
        // Going through the property formats the max label and already runs one selection update,
        // before any control exists.
        MaxRecoverUnitsNumber = count;
    }

    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
    public EZData.Property<string> NameProperty { get { return _privateNameProperty; } }
    [DataField("name")]
    public string Name
    {
        get { return NameProperty.GetValue(); }
        set { NameProperty.SetValue(value); }
    }

    private readonly EZData.Property<Texture2D> _privateUnitIconProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> UnitIconProperty { get { return _privateUnitIconProperty; } }
    [DataField("unitIcon")]
    public Texture2D UnitIcon
    {
        get { return UnitIconProperty.GetValue(); }
        set { UnitIconProperty.SetValue(value); }
    }

    private readonly EZData.Property<string> _privateNamePriceWordProperty = new EZData.Property<string>();
    public EZData.Property<string> NamePriceWordProperty { get { return _privateNamePriceWordProperty; } }
    [DataField("namePriceWord")]
    public string NamePriceWord
    {
        get { return NamePriceWordProperty.GetValue(); }
        set { NamePriceWordProperty.SetValue(value); }
    }

    private readonly EZData.Property<int> _privatePriceProperty = new EZData.Property<int>();
    public EZData.Property<int> PriceProperty { get { return _privatePriceProperty; } }
    [DataField("penny")]
    public int Price
    {
        get { return PriceProperty.GetValue(); }
        set { PriceProperty.SetValue(value); }
    }

    private readonly EZData.Property<float> _privateSliderValueProperty = new EZData.Property<float>();
    public EZData.Property<float> SliderValueProperty { get { return _privateSliderValueProperty; } }
    [DataField("sliderValue")]
    public float SliderValue
    {
        get { return SliderValueProperty.GetValue(); }
        set { SliderValueProperty.SetValue(value); }
    }

    private readonly EZData.Property<float> _privateSliderStepsProperty = new EZData.Property<float>();
    public EZData.Property<float> SliderStepsProperty { get { return _privateSliderStepsProperty; } }
    [DataField("sliderSteps")]
    public float SliderSteps
    {
        get { return SliderStepsProperty.GetValue(); }
        set { SliderStepsProperty.SetValue(value); }
    }

    private readonly EZData.Property<int> _privateSelectedUnitsNumberProperty = new EZData.Property<int>();
    public EZData.Property<int> SelectedUnitsNumberProperty { get { return _privateSelectedUnitsNumberProperty; } }
    [DataField("selectedUnitsNumber")]
    public int SelectedUnitsNumber
    {
        get { return SelectedUnitsNumberProperty.GetValue(); }
        set { SelectedUnitsNumberProperty.SetValue(value); }
    }

    private readonly EZData.Property<string> _privateMaxUnitsNumberProperty = new EZData.Property<string>();
    public EZData.Property<string> MaxUnitsNumberProperty { get { return _privateMaxUnitsNumberProperty; } }
    [DataField("maxUnitsNumber")]
    public string MaxUnitsNumber
    {
        get { return MaxUnitsNumberProperty.GetValue(); }
        set { MaxUnitsNumberProperty.SetValue(value); }
    }

    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ImageProperty { get { return _privateImageProperty; } }
    [DataField("image")]
    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    private readonly EZData.Property<bool> _privateClickEffectEnableProperty = new EZData.Property<bool>();
    public EZData.Property<bool> ClickEffectEnableProperty { get { return _privateClickEffectEnableProperty; } }
    [DataField("clickEffectEnable")]
    public bool ClickEffectEnable
    {
        get { return ClickEffectEnableProperty.GetValue(); }
        set { ClickEffectEnableProperty.SetValue(value); }
    }

    private readonly EZData.Property<string> _privateSelectedUnitsTextProperty = new EZData.Property<string>();
    public EZData.Property<string> SelectedUnitsTextProperty { get { return _privateSelectedUnitsTextProperty; } }
    [DataField("selectedUnitsText")]
    public string SelectedUnitsText
    {
        get { return SelectedUnitsTextProperty.GetValue(); }
        set { SelectedUnitsTextProperty.SetValue(value); }
    }

    private readonly EZData.Property<string> _privateTierProperty = new EZData.Property<string>();
    public EZData.Property<string> TierProperty { get { return _privateTierProperty; } }
    [DataField("tier")]
    public string Tier
    {
        get { return TierProperty.GetValue(); }
        set { TierProperty.SetValue(value); }
    }

    public UnitId UnitId
    {
        get { return _unit.Id; }
    }

    public bool IsLimit { get; set; }

    /// <summary>
    /// Changing the max re-derives the selection; in slider mode a value of 0.5 with the max going
    /// from 10 to 6 yields 3.
    /// </summary>
    public int MaxRecoverUnitsNumber
    {
        get { return _maxRecoverUnitsNumber; }
        set
        {
            _maxRecoverUnitsNumber = value;
            MaxUnitsNumber = Helper.FormatNumberWithSeparator(_maxRecoverUnitsNumber, 0, ",");
            UpdateUnitsHireValues();
        }
    }

    /// <summary>
    /// Runs when the count property changes, such as from typed input, so the update keeps that
    /// number and moves the slider.
    /// </summary>
    private void SelectedUnitInputHandler()
    {
        _isUpdateByInput = true;
        UpdateUnitsHireValues();
    }

    /// <summary>
    /// An inactive row is left alone; otherwise the text field is emptied and the selection is
    /// re-evaluated in input mode.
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
    /// The owner receives false when the thumb is pressed and true when it is released.
    /// </summary>
    public void ThumbPressStart()
    {
        if (ThumbPressChanged != null)
        {
            ThumbPressChanged(false);
        }
    }

    public void ThumbPressEnd()
    {
        if (ThumbPressChanged != null)
        {
            ThumbPressChanged(true);
        }
    }

    
    /// <summary>
    /// The dialog gets the full wounded count of this unit, not the current selection.
    /// </summary>
    public void KillClick()
    {
        SoundManager.Instance.PlaySoundByName("lazareth_click_delete", string.Empty);
        var data = new PanelData {CityId = Data.CityId};

        data.Set("unitId", UnitId);
        data.Set("count", MaxRecoverUnitsNumber);

        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<HospitalKillDialog>(), data, -1f);
    }

    /// <summary>
    /// Maps the pointer x position to a 0..1 slider value using the bar's bounds. Example: screen
    /// width 1000, bar width 400 and centre x 0 give a left edge of 300, so a pointer at 500 yields
    /// 0.5.
    /// </summary>
    public void SliderClick()
    {
        float x;
        if (Application.isMobilePlatform)
        {
            x = UnityEngine.Input.GetTouch(0).position.x;
        }
        else
        {
            x = UnityEngine.Input.mousePosition.x;
        }

        var bounds = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform, UICamera.currentTouch.current.transform);
        var left = bounds.center.x + 0.5f*(Screen.width - bounds.size.x);
        var sliderBarWidth = bounds.size.x;

        SliderValue = (x - left)/sliderBarWidth;
        _isUpdateBySlider = false;
        UpdateUnitsHireValues();
    }

    /// <summary>
    /// Skips the recompute when the change came from the input path, which set the slider itself,
    /// then clears the flag so the next slider move updates normally.
    /// </summary>
    private void SliderValueOnChangeHandler()
    {
        if (!_isUpdateByInput)
            UpdateUnitsHireValues();
        _isUpdateByInput = false;
    }

    /// <summary>
    /// The step count is max + 1 so the slider covers 0 to max. Slider path: 0.75 with a max of 10
    /// floors to 7. Input path: a typed 15 is clamped to 10 with the slider at 1, and a typed 4
    /// puts the slider at 0.4. With a max of zero, 0/0 makes the slider NaN.
    /// </summary>
    private void UpdateUnitsHireValues()
    {
        SliderSteps = MaxRecoverUnitsNumber + 1;
        if (!_isUpdateByInput)
        {
            SelectedUnitsNumber = (SliderValue > 0
                ? (int) Math.Floor(SliderValue*MaxRecoverUnitsNumber)
                : 0);
        }
        else if (!_isUpdateBySlider)
        {
            if (SelectedUnitsNumber > MaxRecoverUnitsNumber)
            {
                SelectedUnitsNumber = MaxRecoverUnitsNumber;
                SliderValueProperty.SetValue(1);
            }
            SliderValue = (float) SelectedUnitsNumber/MaxRecoverUnitsNumber;
        }

        SelectedUnitsText = SelectedUnitsNumber == 0
            ? "0"
            : Helper.FormatNumberWithSeparator(SelectedUnitsNumber, 0, ",");
        // Flags are cleared before the event fires, so handlers that trigger another update start
        // from slider mode.
        _isUpdateByInput = false;
        _isUpdateBySlider = false;
        if (UnitsValueChanged != null)
            UnitsValueChanged(_unit.Id, SelectedUnitsNumber);
    }

    /// <summary>
    /// The count is set to 0 before the handlers are attached, and input mode is set before the
    /// first update, so that update keeps 0 and moves the slider to 0.
    /// </summary>
    protected override void CreateControls()
    {
        if (_unit == null)
        {
            Clean();
            return;
        }
        base.CreateControls();

		SetUnitImage(_unit);

		Name = (string)Language.Units.Name[(int)_unit.Id];
        SelectedUnitsNumber = 0;
        IsLimit = false;
        _isUpdateByInput = true;
        SliderValueProperty.OnChange += SliderValueOnChangeHandler;
        SelectedUnitsNumberProperty.OnChange += SelectedUnitInputHandler;
        KeyboardWrapper.Instance.VisibleChanged += KeyboardVisibleChangedHandler;
        UpdateUnitsHireValues();

        SelectedUnitsText = "0";

        // The tier label is filled only for units that have a tier; otherwise it keeps its
        // existing value.
        if (_unit.Tier != UnitTier.None)
        {
            Tier = ((int) _unit.Tier).ToString();
        }
    }

    /// <summary>
    /// Virtual so derived rows can choose a different image for the unit.
    /// </summary>
    protected virtual void SetUnitImage(DictionaryInfo.Unit unit) => SetImage(ImageProperty, unit.Icon);

    /// <summary>
    /// Also runs from CreateControls when the unit is unknown, where nothing was attached yet;
    /// removing a delegate that was never added has no effect. Clearing UnitsValueChanged detaches
    /// every outside subscriber.
    /// </summary>
    public override void Clean()
    {
        base.Clean();

        SliderValueProperty.OnChange -= SliderValueOnChangeHandler;
        SelectedUnitsNumberProperty.OnChange -= SelectedUnitInputHandler;
        UnitsValueChanged = null;
        if (_keyboardVisibleCoroutine != null)
            PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
        _keyboardVisibleCoroutine = null;
        KeyboardWrapper.Instance.VisibleChanged -= KeyboardVisibleChangedHandler;
    }

    /// <summary>
    /// Acts only for the row whose input currently has focus: the list may scroll to any position
    /// while the keyboard is shown, and any running reposition coroutine is stopped before a new
    /// one starts; on hide, the coroutine is only stopped.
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
        var list = this.FindParent<ListBox>();
        if (list == null)
        {
            CoreBase.LogWarning("Failed to find parent ListBox");
            return;
        }

        list.AllowAnyScrollPosition = v;
        if (_keyboardVisibleCoroutine != null)
            PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
        _keyboardVisibleCoroutine = null;
        if (!v)
            return;

		// Assigns and starts in one expression so the stored handle is the one that is running.
		PanelManager.Instance.StartCoroutine(_keyboardVisibleCoroutine = Helper.KeyboardShowCoroutine(list, input));
    }
}
