/*
 * Renders one match-up between two kingdoms from a CompetitionKingdomsPair. It fills icons from
 * each kingdom's wonder, points rounded and formatted with a comma separator, names with their
 * ids, and a split value for the first kingdom's share. The constructor picks one of two layouts
 * by comparing the points. CreateControls fills every bound property from the pair and the kingdom
 * manager. Both ids must be in KingdomsById, because each lookup indexes it directly.
 */
using System;
using Data;
using EZData;
using UnityEngine;

public class KingdomsCompetitionOtherWarsBlock : DynamicControl
{

    /// <summary>
    /// Kept from the constructor, which runs before CreateControls needs it.
    /// </summary>
    private readonly CompetitionKingdomsPair _pair;

    /// <summary>
    /// Ties go to layout Type1 because the test is &gt;=; Type2 is chosen only when the second
    /// kingdom has strictly more points, e.g. 40 against 60.
    /// </summary>
    public KingdomsCompetitionOtherWarsBlock(CompetitionKingdomsPair pair) : base(pair.KingdomPoints1 >= pair.KingdomPoints2 ? "Competitions/Kingdom/KingdomsCompetitionOtherWarsBlockType1" : "Competitions/Kingdom/KingdomsCompetitionOtherWarsBlockType2")
    {
        _pair = pair;
    }

    #region BindableProperties
    private readonly Property<Texture2D> _privateKingdomIcon1Property = new Property<Texture2D>();

    public Property<Texture2D> KingdomIcon1Property
    {
        get { return _privateKingdomIcon1Property; }
    }

    public Texture2D KingdomIcon1
    {
        get { return KingdomIcon1Property.GetValue(); }

        set { KingdomIcon1Property.SetValue(value); }
    }

    private readonly Property<Texture2D> _privateKingdomIcon2Property = new Property<Texture2D>();

    public Property<Texture2D> KingdomIcon2Property
    {
        get { return _privateKingdomIcon2Property; }
    }

    public Texture2D KingdomIcon2
    {
        get { return KingdomIcon2Property.GetValue(); }

        set { KingdomIcon2Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomPoints1Property = new Property<string>();

    public Property<string> KingdomPoints1Property
    {
        get { return _privateKingdomPoints1Property; }
    }

    public string KingdomPoints1
    {
        get { return KingdomPoints1Property.GetValue(); }

        set { KingdomPoints1Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomPoints2Property = new Property<string>();

    public Property<string> KingdomPoints2Property
    {
        get { return _privateKingdomPoints2Property; }
    }

    public string KingdomPoints2
    {
        get { return KingdomPoints2Property.GetValue(); }

        set { KingdomPoints2Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomName1Property = new Property<string>();

    public Property<string> KingdomName1Property
    {
        get { return _privateKingdomName1Property; }
    }

    public string KingdomName1
    {
        get { return KingdomName1Property.GetValue(); }

        set { KingdomName1Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomDescription1Property = new Property<string>();

    public Property<string> KingdomDescription1Property
    {
        get { return _privateKingdomDescription1Property; }
    }

    public string KingdomDescription1
    {
        get { return KingdomDescription1Property.GetValue(); }

        set { KingdomDescription1Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomName2Property = new Property<string>();

    public Property<string> KingdomName2Property
    {
        get { return _privateKingdomName2Property; }
    }

    public string KingdomName2
    {
        get { return KingdomName2Property.GetValue(); }

        set { KingdomName2Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomDescription2Property = new Property<string>();

    public Property<string> KingdomDescription2Property
    {
        get { return _privateKingdomDescription2Property; }
    }

    public string KingdomDescription2
    {
        get { return KingdomDescription2Property.GetValue(); }

        set { KingdomDescription2Property.SetValue(value); }
    }

    private readonly Property<float> _privateScrollValueFirstProperty = new Property<float>();

    public Property<float> ScrollValueFirstProperty
    {
        get { return _privateScrollValueFirstProperty; }
    }

    public float ScrollValueFirst
    {
        get { return ScrollValueFirstProperty.GetValue(); }

        set { ScrollValueFirstProperty.SetValue(value); }
    }

    private readonly Property<float> _privateScrollValueSecondProperty = new Property<float>();

    public Property<float> ScrollValueSecondProperty
    {
        get { return _privateScrollValueSecondProperty; }
    }

    public float ScrollValueSecond
    {
        get { return ScrollValueSecondProperty.GetValue(); }

        set { ScrollValueSecondProperty.SetValue(value); }
    }
    #endregion

    #region Overrides of Control
    protected override void CreateControls()
    {
        base.CreateControls();

        // Each icon is the map icon of the wonder type of that kingdom, resolved through
        // DataHelper.
        SetImage(KingdomIcon1Property, DataHelper.GetWonderById(CoreBase.Game.KingdomManager.KingdomsById[_pair.KingdomId1].WonderType).WonderMapIcon);
        SetImage(KingdomIcon2Property, DataHelper.GetWonderById(CoreBase.Game.KingdomManager.KingdomsById[_pair.KingdomId2].WonderType).WonderMapIcon);

        // Points are rounded to whole numbers and then formatted with zero decimals, so 1234.6 is
        // formatted as 1235.
        KingdomPoints1 = Helper.FormatNumberWithSeparator(Math.Round(_pair.KingdomPoints1), 0, ",");
        KingdomPoints2 = Helper.FormatNumberWithSeparator(Math.Round(_pair.KingdomPoints2), 0, ",");

        // The first value is the first kingdom's share of the combined points, rounded to two
        // decimals, and the second is fixed at 1. E.g. 300 and 100 points give 300 / 400 = 0.75.
        var totalPoints = _pair.KingdomPoints1 + _pair.KingdomPoints2;
        ScrollValueSecond = 1;
        // With no points on either side the share would be 0/0, so an even 0.5 is shown instead.
        if (totalPoints > 0)
        {
            var value = Math.Round(_pair.KingdomPoints1 / totalPoints, 2);
            ScrollValueFirst = (float)value;
        }
        else
        {
            ScrollValueFirst = 0.5f;
        }

        // Names get the kingdom id appended, e.g. a kingdom named North with id 7 shows as "North
        // #7".
        KingdomName1 = CoreBase.Game.KingdomManager.KingdomsById[_pair.KingdomId1].Name + " #" + _pair.KingdomId1;
        KingdomName2 = CoreBase.Game.KingdomManager.KingdomsById[_pair.KingdomId2].Name + " #" + _pair.KingdomId2;
    }

    #endregion
}
