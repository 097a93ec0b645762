/*
 * Renders one row of the embassy reinforcement list for a single ReinforceData: fixed captions,
 * the sender's avatar and name, surviving unit count and total power. Tapping raises Clicked with
 * that data. The wonder flag switches the units caption and is exposed as a bindable property.
 * After CreateControls the row listens to MarchManager.DefenceChanged. Changes that name this
 * row's key in the panel's city either refresh the values or, on removal, clean the row.
 * PressStart and PressEnd toggle a bound click-effect flag.
 */
using System;
using EZData;
using UnityEngine;
using Zenject;

public class EmbassyClassListItem : DynamicControl
{
    /// <summary>
    /// The reinforcement shown by this row; its Key is matched against keys in change
    /// notifications.
    /// </summary>
    private readonly Data.ReinforceData _data;
    private readonly bool _isWonder;

    private readonly Property<string> _privateNameTextProperty = new Property<string>();

    private readonly Property<string> _privateNameValueProperty = new Property<string>();

    private readonly Property<Texture2D> _privateAvatarProperty = new Property<Texture2D>();

    private readonly Property<string> _privateUnitsTextProperty = new Property<string>();

    private readonly Property<string> _privateUnitsValueProperty = new Property<string>();

    private readonly Property<string> _privateMightTextProperty = new Property<string>();

    private readonly Property<string> _privateMightValueProperty = new Property<string>();

    private readonly Property<bool> _privateClickEffectEnableProperty = new Property<bool>();

    private readonly Property<bool> _privateIsWonderDefenderListProperty = new Property<bool>();

    /// <summary>
    /// Only stores the arguments; bindings are filled later in CreateControls.
    /// </summary>
    public EmbassyClassListItem(Data.ReinforceData defence, bool isWonder = false) : base("BuildingsPanel/Embassy/EmbassyListItem")
    {
        _data = defence;
        _isWonder = isWonder;
    }

    public event ParameterHandler<Data.ReinforceData> Clicked;

    public Property<string> NameTextProperty
    {
        get { return _privateNameTextProperty; }
    }

    public string NameText
    {
        get { return NameTextProperty.GetValue(); }
        set { NameTextProperty.SetValue(value); }
    }

    public Property<string> NameValueProperty
    {
        get { return _privateNameValueProperty; }
    }

    public string NameValue
    {
        get { return NameValueProperty.GetValue(); }
        set { NameValueProperty.SetValue(value); }
    }

    public Property<Texture2D> AvatarProperty
    {
        get { return _privateAvatarProperty; }
    }

    public Texture2D Avatar
    {
        get { return AvatarProperty.GetValue(); }
        set { AvatarProperty.SetValue(value); }
    }

    public Property<string> UnitsTextProperty
    {
        get { return _privateUnitsTextProperty; }
    }

    public string UnitsText
    {
        get { return UnitsTextProperty.GetValue(); }
        set { UnitsTextProperty.SetValue(value); }
    }

    public Property<string> UnitsValueProperty
    {
        get { return _privateUnitsValueProperty; }
    }

    public string UnitsValue
    {
        get { return UnitsValueProperty.GetValue(); }
        set { UnitsValueProperty.SetValue(value); }
    }

    public Property<string> MightTextProperty
    {
        get { return _privateMightTextProperty; }
    }

    public string MightText
    {
        get { return MightTextProperty.GetValue(); }
        set { MightTextProperty.SetValue(value); }
    }

    public Property<string> MightValueProperty
    {
        get { return _privateMightValueProperty; }
    }

    public string MightValue
    {
        get { return MightValueProperty.GetValue(); }
        set { MightValueProperty.SetValue(value); }
    }

    public Property<bool> ClickEffectEnableProperty
    {
        get { return _privateClickEffectEnableProperty; }
    }

    public bool ClickEffectEnable
    {
        get { return ClickEffectEnableProperty.GetValue(); }
        set { ClickEffectEnableProperty.SetValue(value); }
    }

    public Property<bool> IsWonderDefenderListProperty
    {
        get { return _privateIsWonderDefenderListProperty; }
    }

    public bool IsWonderDefenderList
    {
        get { return IsWonderDefenderListProperty.GetValue(); }
        set { IsWonderDefenderListProperty.SetValue(value); }
    }

    /// <summary>
    /// Does nothing when no handler is attached.
    /// </summary>
    public void Click()
    {
        if (Clicked != null)
        {
            Clicked(_data);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        IsWonderDefenderList = _isWonder;
        NameText = Language.Embassy_Dialog.Player;
        // The wonder flag swaps the units caption between the total-troops label and the warriors
        // label.
        UnitsText = _isWonder
            ? Language.PlaceOfPower_Title_Dialog.TotalTroopsHeadcount
            : Language.Embassy_Dialog.Warriors;
        MightText = Language.Embassy_Dialog.Power;
        // The avatar is loaded from the sender's photo straight into AvatarProperty, so the image
        // appears whenever the helper delivers it.
        Helper.LoadUserAvatar(_data.User.Photo, AvatarProperty);
        UpdateValues();

        // Paired with the unsubscribe in Clean; the row keeps reacting to defence changes until it
        // is cleaned.
        CoreBase.Game.MarchManager.DefenceChanged += DefenceChangedHandler;
    }

    /// <summary>
    /// Sets the bound click-effect flag while pressed; PressEnd clears it.
    /// </summary>
    public void PressStart()
    {
        ClickEffectEnable = true;
    }

    public void PressEnd()
    {
        ClickEffectEnable = false;
    }

    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.MarchManager.DefenceChanged -= DefenceChangedHandler;
    }

    private void DefenceChangedHandler(UpdateTypes type, int cityId, System.Collections.Generic.List<string> list)
    {
        // Ignores events when the row has no panel data or the change belongs to another city.
        if (Data == null || cityId != Data.CityId)
        {
            return;
        }

        // The list carries the keys of the changed reinforcements; changes to other rows are
        // ignored.
        if (!list.Contains(_data.Key))
        {
            return;
        }

        if (type == UpdateTypes.Update)
        {
            UpdateValues();
        }

        if (type == UpdateTypes.Remove)
        {
            // A removal cleans the row, which also drops this subscription. Update types other
            // than Update and Remove are ignored.
            Clean();
        }
    }

    private void UpdateValues()
    {
        NameValue = DataHelper.GetUserName(_data.User);
        // The surviving unit count and the user's total power both go through the same number
        // formatter with 0 and ",".
        UnitsValue = Helper.FormatNumberWithSeparator(_data.SurvivedUnitCount, 0, ",");
        MightValue = Helper.FormatNumberWithSeparator(_data.User.PowerTotal, 0, ",");
    }
}
