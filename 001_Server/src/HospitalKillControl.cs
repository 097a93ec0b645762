/*
 * Hospital panel block for removing recovering units of one type. A slider and a number input both
 * choose how many units to remove, and UpdateValues keeps them in step while rereading the user's
 * current recovery count. Two flags record which side started a change so that the other side's
 * OnChange handler does not feed back into it. CreateControls sets the starting values and
 * subscribes to the property changes and to the units manager's recovery events, which Clean
 * removes. KillClick sends the chosen number to the server's recovery service for the panel's
 * city.
 */
using Data.DataController;
using EZData;
using GameManagement;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using static Language;
using System.Collections.Generic;

class HospitalKillControl : BaseBlock
{
    /// <summary>
    /// Dictionary entry for the unit; null when the id is undefined or has no entry.
    /// </summary>
    private readonly DictionaryInfo.Unit _unit;
    /// <summary>
    /// The number of units recovering; UpdateValues overwrites it with the live count from the
    /// user's RecoveryUnits.
    /// </summary>
    private int _count;
    /// <summary>
    /// Set while a slider change is being processed, so that the input handler ignores the
    /// resulting SelectedUnitsNumber change.
    /// </summary>
    private bool _isUpdateBySlider;
    /// <summary>
    /// Set while a typed change is being processed, so that the slider handler ignores the
    /// resulting SliderValue change.
    /// </summary>
    private bool _isUpdateByInput;

    private readonly Property<string> _privateMainDescriptionTextProperty = new Property<string>();

    private readonly Property<string> _privateKillDescriptionTextProperty = new Property<string>();

    private readonly Property<string> _privateUnitNameTextProperty = new Property<string>();

    private readonly Property<string> _privateTotalUnitTextProperty = new Property<string>();

    private readonly Property<string> _privateRedButtonTextProperty = new Property<string>();

    private readonly Property<string> _privateGreyButtonTextProperty = new Property<string>();

    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();

    private readonly Property<int> _privateSelectedUnitsNumberProperty = new Property<int>();

    private readonly Property<string> _privateSelectedUnitsTextProperty = new Property<string>();

    private readonly Property<float> _privateSliderValueProperty = new Property<float>();

    private readonly Property<int> _privateSliderStepsProperty = new Property<int>();

    private readonly Property<string> _privateTierProperty = new Property<string>();

    public HospitalKillControl(UnitId unitId, int count) : base("BuildingsPanel/Hospital/HospitalUnitRemove")
    {
        // For an undefined id or a missing dictionary entry, no texts are filled in.
        if (unitId == UnitId.undefined)
        {
            return;
        }

        _unit = CoreBase.Game.Dictionary.Units[unitId];
        _count = count;

        if (_unit == null)
        {
            return;
        }

        UnitNameText = _unit.Name;
        MainDescriptionText = Language.Lazaret_Dialog.RidText;
        KillDescriptionText = Language.Lazaret_Dialog.RidConfirmText;
        TotalUnitText = Helper.FormatNumberWithSeparator(_count);
        // SelectedUnitsText is set again in CreateControls after SelectedUnitsNumber has been set
        // to the full count.
        SelectedUnitsText = Helper.FormatNumberWithSeparator(SelectedUnitsNumber);

    }

    public Property<string> MainDescriptionTextProperty
    {
        get
        {
            return _privateMainDescriptionTextProperty;
        }
    }

    public string MainDescriptionText
    {
        get
        {
            return MainDescriptionTextProperty.GetValue();
        }
        set
        {
            MainDescriptionTextProperty.SetValue(value);
        }
    }

    public Property<string> KillDescriptionTextProperty
    {
        get
        {
            return _privateKillDescriptionTextProperty;
        }
    }

    public string KillDescriptionText
    {
        get
        {
            return KillDescriptionTextProperty.GetValue();
        }
        set
        {
            KillDescriptionTextProperty.SetValue(value);
        }
    }

    public Property<string> UnitNameTextProperty
    {
        get
        {
            return _privateUnitNameTextProperty;
        }
    }

    public string UnitNameText
    {
        get
        {
            return UnitNameTextProperty.GetValue();
        }
        set
        {
            UnitNameTextProperty.SetValue(value);
        }
    }

    public Property<string> TotalUnitTextProperty
    {
        get
        {
            return _privateTotalUnitTextProperty;
        }
    }

    public string TotalUnitText
    {
        get
        {
            return TotalUnitTextProperty.GetValue();
        }
        set
        {
            TotalUnitTextProperty.SetValue(value);
        }
    }

    public Property<string> RedButtonTextProperty
    {
        get
        {
            return _privateRedButtonTextProperty;
        }
    }

    public string RedButtonText
    {
        get
        {
            return RedButtonTextProperty.GetValue();
        }
        set
        {
            RedButtonTextProperty.SetValue(value);
        }
    }

    public Property<string> GreyButtonTextProperty
    {
        get
        {
            return _privateGreyButtonTextProperty;
        }
    }

    public string GreyButtonText
    {
        get
        {
            return GreyButtonTextProperty.GetValue();
        }
        set
        {
            GreyButtonTextProperty.SetValue(value);
        }
    }

    public Property<Texture2D> ImageProperty
    {
        get
        {
            return _privateImageProperty;
        }
    }

    public Texture2D Image
    {
        get
        {
            return ImageProperty.GetValue();
        }
        set
        {
            ImageProperty.SetValue(value);
        }
    }

    public Property<int> SelectedUnitsNumberProperty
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

    public Property<string> SelectedUnitsTextProperty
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

    public Property<float> SliderValueProperty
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

    public Property<int> SliderStepsProperty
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

    public Property<string> TierProperty
    {
        get
        {
            return _privateTierProperty;
        }
    }

    public string Tier
    {
        get
        {
            return TierProperty.GetValue();
        }
        set
        {
            TierProperty.SetValue(value);
        }
    }

    public void CloseClick()
    {
        SoundManager.Instance.PlaySoundByName("window_close", false);
        PanelManager.Back();
    }

    public void KillClick()
    {
        // Nothing is sent when the unit is no longer recovering, when none are left, or when fewer
        // remain than are selected; for example, with 12 recovering and 15 selected the click does
        // nothing.
        if (!CoreBase.Game.User.RecoveryUnits.ContainsKey(_unit.Id))
        {
            return;
        }

        if (CoreBase.Game.User.RecoveryUnits[_unit.Id] == 0 || CoreBase.Game.User.RecoveryUnits[_unit.Id] < SelectedUnitsNumber)
        {
            return;
        }

        SoundManager.Instance.PlaySoundByName("lazareth_delete_apply", false);
        // The city comes from the panel's Data, not from the user's current city.
        CoreBase.Server.Recovery.RemoveUnit(Data.CityId, _unit.Id, SelectedUnitsNumber);

        PanelManager.Back();
    }

    /// <summary>
    /// After the reset, UpdateValues recomputes SelectedUnitsNumber; unless _isUpdateByInput is
    /// set, it is taken from SliderValue × count.
    /// </summary>
    public void ClearInput()
    {
        SelectedUnitsNumber = 0;
        SelectedUnitsText = string.Empty;
        UIInputEx input = Instance.GetComponentInChildren<UIInputEx>();
        if (input)
        {
            input.value = string.Empty;
        }
        UpdateValues();
    }

    public void SliderClick()
    {
        // On mobile the first touch is used, elsewhere the mouse position.
        float mouseX = Application.isMobilePlatform ? Input.GetTouch(0).position.x : Input.mousePosition.x;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform, UICamera.currentTouch.current.transform);
        // Converts the widget's centre-relative bounds into a screen-space left edge; for example,
        // with a 1280-wide screen, centre 0 and width 400, minX is 440.
        float minX = b.center.x + 0.5f * (Screen.width - b.size.x);
        float size = b.size.x;

        // The fraction across the widget: a click at x = 640 in that example gives (640 - 440) /
        // 400 = 0.5. The result is not clamped to 0..1 here.
        SliderValue = (mouseX - minX) / size;
        _isUpdateBySlider = false;
        UpdateValues();
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // The icon goes through a virtual method so that a subclass can show a different image.
        SetUnitImage(_unit);

        if (_unit.Tier != UnitTier.undefined)
        {
            // The tier shows as the enum's integer value; for an undefined tier it stays unset.
            Tier = ((int)_unit.Tier).ToString();
        }

        IsFlexibleWidth = IsFlexibleHeight = true;

        RedButtonText = Language.Common.Yes;
        GreyButtonText = Language.Common.Noo;
        // The block starts with every recovering unit selected and the slider at its maximum.
        SelectedUnitsNumber = _count;
        SliderValue = 1;
        SelectedUnitsText = Helper.FormatNumberWithSeparator(SelectedUnitsNumber);

        // Subscribing after the initial assignments keeps those assignments from reaching the
        // handlers.
        SliderValueProperty.OnChange += SliderValuePropertyOnChange;
        SelectedUnitsNumberProperty.OnChange += SelectedUnitInputHandler;
        CoreBase.Game.UnitsManager.RecoveryChanged += RecoveryChangedHandler;
        CoreBase.Game.UnitsManager.RecoveryQueueChanged += RecoveryQueueChangedHandler;
    }

    protected virtual void SetUnitImage(DictionaryInfo.Unit unit)
    {
        SetImage(ImageProperty, unit.Icon);
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.UnitsManager.RecoveryChanged -= RecoveryChangedHandler;
        CoreBase.Game.UnitsManager.RecoveryQueueChanged -= RecoveryQueueChangedHandler;
    }

    private void RecoveryChangedHandler(UpdateTypes type, int cityId, List<UnitId> unitsList)
    {
        // Events arrive for every city, so events without panel Data or for another city are
        // ignored.
        if (Data == null)
        {
            return;
        }

        if (cityId != Data.CityId)
        {
            return;
        }
        UpdateValues();
    }

    private void RecoveryQueueChangedHandler(UpdateTypes type, int cityId, List<string> queueList)
    {
        if (Data == null)
        {
            return;
        }

        if (cityId != Data.CityId)
        {
            return;
        }
        UpdateValues();
    }

    private void SliderValuePropertyOnChange()
    {
        // This change came from UpdateValues writing SliderValue after typed input, so it must not
        // be reprocessed.
        if (_isUpdateByInput)
        {
            return;
        }
        _isUpdateBySlider = true;
        UpdateValues();
    }

    private void SelectedUnitInputHandler()
    {
        // This change came from UpdateValues writing the number after a slider move, so it is
        // ignored.
        if (_isUpdateBySlider)
        {
            return;
        }
        _isUpdateByInput = true;
        // A typed or cleared value of 0 is raised to 1, so the input's minimum is one unit.
        if (SelectedUnitsNumber == 0)
        {
            SelectedUnitsNumber = 1;
        }
        UpdateValues();
    }

    private void UpdateValues()
    {
        // Once the unit has left recovery, there is nothing left to remove and the panel is
        // closed.
        if (!CoreBase.Game.User.RecoveryUnits.ContainsKey(_unit.Id))
        {
            PanelManager.Back();
            return;
        }

        _count = CoreBase.Game.User.RecoveryUnits[_unit.Id];
        TotalUnitText = Helper.FormatNumberWithSeparator(_count);

        // One step for each value from 0 to the count; for example, 12 units give 13 slider steps.
        SliderSteps = _count + 1;

        if (!_isUpdateByInput)
        {
            // The slider drives the number; for example, a slider at 0.25 with 12 units selects 3.
            SelectedUnitsNumber = Mathf.RoundToInt(SliderValue * _count);
        }
        else if (!_isUpdateBySlider)
        {
            // Typed input drives the slider; for example, 3 of 12 units puts it at 0.25.
            SliderValue = (float)SelectedUnitsNumber / _count;
        }

        SelectedUnitsText = Helper.FormatNumberWithSeparator(SelectedUnitsNumber);
        // Both flags are cleared so the next change, from either side, is handled fresh.
        _isUpdateByInput = false;
        _isUpdateBySlider = false;
    }
}
