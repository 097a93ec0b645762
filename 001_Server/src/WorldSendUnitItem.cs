/*
 * Drives one row of a troop-sending list: a unit type with a slider, plus and minus buttons, a
 * text input and bindable count texts. Buttons, input and slider each change SelectedUnitsNumber
 * or SliderValue and then call UpdateCount. UpdateCount uses three source flags to decide which of
 * the two is recomputed from the other. It then recomputes carrying capacity and raises Changed
 * with the difference since its previous run. CreateControls attaches the property and keyboard
 * handlers, and Clean detaches them and stops any keyboard coroutine started on PanelManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EZData;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class WorldSendUnitItem : DynamicControl
{
    /// <summary>
    /// When false, IconClick and the icon press effect do nothing.
    /// </summary>
    private readonly bool _isClickable;
    /// <summary>
    /// Source flags read by UpdateCount. With the buttons or input flag set, the count is
    /// authoritative and the slider follows; with none set, the slider is authoritative.
    /// UpdateCount clears all three at its end.
    /// </summary>
    private bool _isUpdateByButtons;
    private bool _isUpdateBySlider;
    private bool _isUpdateByInput;
    /// <summary>
    /// Keyboard-show coroutine run on PanelManager; there is at most one per row, and it is stopped
    /// before a new one starts and in Clean.
    /// </summary>
    private IEnumerator _keyboardVisibleCoroutine;

    public WorldSendUnitItem(Data.UnitData unit, bool isClickable = false, bool isHeroSelected = false) : base("World/SendUnitItem")
    {
        Unit = unit;
        _isClickable = isClickable;
        IsHeroSelected = isHeroSelected;
    }

    /// <summary>
    /// Carries the unit id, the change in selected count and the matching change in capacity since
    /// the previous UpdateCount, so listeners can keep running totals across rows.
    /// </summary>
    public event Parameter3Handler<UnitId, int, int> Changed = null;
    /// <summary>
    /// Raised with false when the thumb is pressed and with true when it is released.
    /// </summary>
    public event ParameterHandler<bool> ThumbPressChanged = null;

    public Data.UnitData Unit { get; private set; }
    public DictionaryInfo.Unit UnitInfo { get; private set; }

    /// <summary> Selected units </summary>
    public int SelectedCount { get; private set; }

    /// <summary> Selected units and Hero bonus </summary>
    public int SelectedCapacity { get; private set; }

    /// <summary> Selected units and Hero bonus without competition bonuse </summary>
    public int SelectedCapacityWithoutCompetitionBonuse { get; private set; }

    /// <summary> Is Hero selected </summary>
    public bool IsHeroSelected { get; set; }

    private readonly Property<string> _privateNameProperty = new Property<string>();
    /// <summary> Name </summary>
    public Property<string> NameProperty { get { return _privateNameProperty; } }
    /// <summary> Name </summary>
    public string Name
    {
        get { return NameProperty.GetValue(); }
        set { NameProperty.SetValue(value); }
    }

    private readonly Property<string> _privateCountProperty = new Property<string>();
    /// <summary> Description Count </summary>
    public Property<string> CountProperty { get { return _privateCountProperty; } }
    /// <summary> Description Count </summary>
    public string Count
    {
        get { return CountProperty.GetValue(); }
        set { CountProperty.SetValue(value); }
    }

    private readonly Property<float> _privateSliderValueProperty = new Property<float>();
    /// <summary> Slider position </summary>
    public Property<float> SliderValueProperty { get { return _privateSliderValueProperty; } }
    /// <summary> Slider position </summary>
    public float SliderValue
    {
        get { return SliderValueProperty.GetValue(); }
        set { SliderValueProperty.SetValue(value); }
    }

    private readonly Property<int> _privateSliderStepsProperty = new Property<int>();
    /// <summary> Количество шагов слайдера. Равно общему количеству юнитов (plus ноль) </summary>
    public Property<int> SliderStepsProperty { get { return _privateSliderStepsProperty; } }
    /// <summary> Количество шагов слайдера. Равно общему количеству юнитов (plus ноль) </summary>
    public int SliderSteps
    {
        get { return SliderStepsProperty.GetValue(); }
        set { SliderStepsProperty.SetValue(value); }
    }

    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();
    /// <summary> Unit image </summary>
    public Property<Texture2D> ImageProperty { get { return _privateImageProperty; } }
    /// <summary> Unit image </summary>
    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    private readonly Property<string> _privateUnitTypeTextProperty = new Property<string>();
    /// <summary> Описание юнита </summary>
    public Property<string> UnitTypeTextProperty { get { return _privateUnitTypeTextProperty; } }
    /// <summary> Описание юнита </summary>
    public string UnitTypeText
    {
        get { return UnitTypeTextProperty.GetValue(); }
        set { UnitTypeTextProperty.SetValue(value); }
    }

    private readonly Property<int> _privateSelectedUnitsNumberProperty = new Property<int>();
    /// <summary> Выбранное количества юнитов отряда </summary>
    public Property<int> SelectedUnitsNumberProperty { get { return _privateSelectedUnitsNumberProperty; } }
    /// <summary> Выбранное количества юнитов отряда </summary>
    public int SelectedUnitsNumber
    {
        get { return SelectedUnitsNumberProperty.GetValue(); }
        set { SelectedUnitsNumberProperty.SetValue(value); }
    }

    private readonly Property<string> _privateSelectedUnitsTextProperty = new Property<string>();
    /// <summary> Выбранное количество юнитов </summary>
    public Property<string> SelectedUnitsTextProperty { get { return _privateSelectedUnitsTextProperty; } }
    /// <summary> Выбранное количество юнитов </summary>
    public string SelectedUnitsText
    {
        get { return SelectedUnitsTextProperty.GetValue(); }
        set { SelectedUnitsTextProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateIconClickEffectEnableProperty = new Property<bool>();
    /// <summary> Icon click effect </summary>
    public Property<bool> IconClickEffectEnableProperty { get { return _privateIconClickEffectEnableProperty; } }
    /// <summary> Icon click effect </summary>
    public bool IconClickEffectEnable
    {
        get { return IconClickEffectEnableProperty.GetValue(); }
        set { IconClickEffectEnableProperty.SetValue(value); }
    }

    /// <summary>
    /// Кнопка минуса: уменьшить количество юнитов
    /// </summary>
    public void MinusClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base", string.Empty);
        // Clamped at 0; the sound plays and UpdateCount runs even when nothing changes.
        if (SelectedUnitsNumber > 0)
        {
            SelectedUnitsNumber--;
        }

        _isUpdateByButtons = true;
        UpdateCount();
    }

    /// <summary>
    /// Кнопка плюса: увеличить количество юнитов
    /// </summary>
    public void PlusClick()
    {
        // Capped at Unit.Count.
        if (SelectedUnitsNumber < Unit.Count)
        {
            SelectedUnitsNumber++;
        }

        SoundManager.Instance.PlaySoundByName("click_base", string.Empty);

        _isUpdateByButtons = true;
        UpdateCount();
    }

    /// <summary>
    /// Сброс значения инпута
    /// </summary>
    public void ClearInput()
    {
        // Does nothing while the row has no instance or is inactive.
        if (!Instance || !Instance.activeInHierarchy)
            return;

        var input = Instance.GetComponentInChildren<UIInputEx>();
        if (!input)
            return;

        input.value = string.Empty;

        // This method does not set SelectedUnitsNumber itself; UpdateCount with the input flag
        // moves the slider to match the current count.
        _isUpdateByInput = true;
        UpdateCount();
    }

    /// <summary>
    /// Кнопка вызова информации о юните
    /// </summary>
    public void IconClick()
    {
        if (!_isClickable)
            return;

        PanelManager.OpenUnitDetails(CoreBase.Game.User.CurrentCityId, Unit.Id, true);
    }

    public void SliderClick()
    {
        // On mobile the first touch is used and elsewhere the mouse position, both in screen
        // pixels.
        float x = (Application.isMobilePlatform ? Input.GetTouch(0).position.x : Input.mousePosition.x);

        Bounds bs = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform, UICamera.currentTouch.current.transform);

        // Example: bounds centred at 0 and 200 wide on a 1000-pixel screen give 400, and a touch
        // at x 450 then sets SliderValue to 0.25. The value is not clamped here, so positions
        // outside the widget give values below 0 or above 1.
        float right = bs.center.x + 0.5f * (Screen.width - bs.size.x);
        float width = bs.size.x;

        SliderValue = (x - right) / width;

        // With no flag set, UpdateCount derives the count from this slider value.
        _isUpdateBySlider = false;

        UpdateCount();
    }

    public void IconOnPressStart()
    {
        if (_isClickable)
            IconClickEffectEnable = true;
    }

    public void IconOnPressEnd()
    {
        if (_isClickable)
            IconClickEffectEnable = false;
    }

    /// <summary>
    /// Actions that must be done before/after touching unit thumb. Used to hide sideScroll. 
    /// Can be reworked and used for more generic cases (but f.e. hiding scroll indicators is quite specific)
    /// </summary>
    public void ThumbPressStart()
    {
        if (ThumbPressChanged != null)
            ThumbPressChanged(false);
    }

    public void ThumbPressEnd()
    {
        if (ThumbPressChanged != null)
            ThumbPressChanged(true);
    }

    /// <summary>
    /// Select all units 
    /// </summary>
    public void ChooseAll()
    {
        // Selects Unit.Count, and the buttons flag makes UpdateCount move the slider to 1.
        _isUpdateByButtons = true;
        SelectedUnitsNumber = Unit.Count;

        UpdateCount();
    }

    /// <summary>
    /// Deselect all units 
    /// </summary>
    public void UnselectAll()
    {
        _isUpdateByButtons = true;
        SelectedUnitsNumber = 0;

        UpdateCount();
    }

    /// <summary>
    /// Выбранное количество войск
    /// </summary>
    public void SelectUnits(int count)
    {
        // count is not range-checked here; UpdateCount moves the slider to count divided by
        // Unit.Count.
        _isUpdateByInput = true;
        SelectedUnitsNumber = count;

        UpdateCount();
    }

    public override void Clean()
    {
        // Clears listeners and detaches every handler attached in CreateControls. The coroutine is
        // stopped on PanelManager because it was started there.
        base.Clean();

        Changed = null;

        SliderValueProperty.OnChange -= SliderValueChangeHandler;
        SelectedUnitsNumberProperty.OnChange -= SelectedUnitInputHandler;

        if (_keyboardVisibleCoroutine != null)
            PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);

        _keyboardVisibleCoroutine = null;

        KeyboardWrapper.Instance.VisibleChanged -= KeyboardVisibleChangedHandler;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // An id missing from the dictionary returns before UnitInfo is set and before any handler
        // is attached.
        if (!CoreBase.Game.Dictionary.Units.ContainsKey(Unit.Id))
            return;

        UnitInfo = CoreBase.Game.Dictionary.Units[Unit.Id];

        Name = UnitInfo.Name;
        // The unit type's enum value indexes the localized type names.
        UnitTypeText = (string) Language.Units_Dialog.UnitTypes[(int) UnitInfo.Type];

        SetUnitImage(UnitInfo);

        SliderValueProperty.OnChange += SliderValueChangeHandler;
        SelectedUnitsNumberProperty.OnChange += SelectedUnitInputHandler;

        UpdateCount();

        SelectedUnitsText = "0";

        KeyboardWrapper.Instance.VisibleChanged += KeyboardVisibleChangedHandler;
    }

    protected virtual void SetUnitImage(DictionaryInfo.Unit unit)
    {
        SetImage(ImageProperty, unit.Icon);
    }

    /// <summary>
    /// Update unit count
    /// </summary>
    public virtual void UpdateCount()
    {
        // The have-count text and the slider steps are rebuilt from Unit.Count on every call.
        Count = Language.BuildingInfo.YouHave + " " + Helper.FormatNumberWithSeparator(Unit.Count);

        // One step per possible count, including zero: 12 units give 13 steps.
        SliderSteps = Unit.Count + 1;

        // Example with 7 units: when slider-driven, a SliderValue of 0.4 gives RoundToInt(2.8) =
        // 3. When button-driven, a count of 3 sets SliderValue to 3/7, about 0.43.
        if (!_isUpdateByButtons && !_isUpdateByInput)
            SelectedUnitsNumber = Mathf.RoundToInt(SliderValue * Unit.Count);
        else if (!_isUpdateBySlider)
            SliderValue = (float) SelectedUnitsNumber / Unit.Count;

        SelectedUnitsText = SelectedUnitsNumber == 0 ? "0" : Helper.FormatNumberWithSeparator(SelectedUnitsNumber);

        // The delta is measured against the count stored by the previous call. A repeated or
        // nested call with no change therefore reports 0, and listeners summing deltas never count
        // the same units twice.
        var detaCount = SelectedUnitsNumber - SelectedCount;
        SelectedCount = SelectedUnitsNumber;
        // The bonus is a percentage. Example: delta 3, Capacity 20 and bonus 10 give RoundToInt(3
        // * 20 * 1.1) = 66.
        var competitionBonus = DataHelper.GetUnitsCapacityBonus(IsHeroSelected);
        var deltaCapacity = Mathf.RoundToInt(detaCount*UnitInfo.Capacity*(1f + competitionBonus / 100f));

        SelectedCapacity = Mathf.RoundToInt(SelectedUnitsNumber * UnitInfo.Capacity * (1f + competitionBonus / 100f));

        // Same total, but using the bonus returned when the second argument is false.
        var troopMagnetBonus = DataHelper.GetUnitsCapacityBonus(IsHeroSelected, false);

        SelectedCapacityWithoutCompetitionBonuse = Mathf.RoundToInt(SelectedUnitsNumber*UnitInfo.Capacity*(1f + troopMagnetBonus/100f));

        if (Changed != null)
            Changed(Unit.Id, detaCount, deltaCapacity);

        // Resetting here makes the next call slider-driven unless its caller sets a flag again.
        _isUpdateByButtons = false;
        _isUpdateByInput = false;
        _isUpdateBySlider = false;
    }

    /// <summary>
    /// Acts only when this row's input holds the selection, so only the focused row adjusts the
    /// list.
    /// </summary>
    private void KeyboardVisibleChangedHandler(bool v)
    {
        if (!Instance || !Instance.activeInHierarchy)
            return;

        var activeInput = Instance.GetComponentInChildren<UIInputEx>();
        if (activeInput == null)
        {
            CoreBase.LogWarning("Failed to fint UIInputEx");
            return;
        }

        if (UIInputBase.selection != activeInput)
            return;

        var parentListBox = this.FindParent<ListBox>();
        if (parentListBox == null)
        {
            CoreBase.LogWarning("Failed to find parent ListBox");
            return;
        }

        // AllowAnyScrollPosition follows keyboard visibility.
        parentListBox.AllowAnyScrollPosition = v;

        // Any previous coroutine is stopped first, so hiding the keyboard only stops it and
        // showing it starts a fresh one.
        if (_keyboardVisibleCoroutine != null)
            PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);

        _keyboardVisibleCoroutine = null;

        if (!v)
            return;

        PanelManager.Instance.StartCoroutine(_keyboardVisibleCoroutine = Helper.KeyboardShowCoroutine(parentListBox, activeInput));
    }

    /// <summary>
    /// A count change from the bound property is treated as input, so the slider follows the count.
    /// </summary>
    private void SelectedUnitInputHandler()
    {
        _isUpdateByInput = true;

        UpdateCount();
    }

    /// <summary>
    /// A slider change runs UpdateCount with no flags, so the count follows the slider.
    /// </summary>
    private void SliderValueChangeHandler()
    {
        UpdateCount();
    }
}
