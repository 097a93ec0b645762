/*
 * Shows the player's own competition pairing from CompetitionRating, with the player's kingdom on
 * the left and the opponent on the right. OwnKingdomsPair is read as two entries, one per side.
 * _myId picks the player's entry, and 1 - _myId picks the opponent's. CreateControls resolves
 * _myId from the current city or its phantom, then fills icons, rounded points, the split value,
 * names and fixed descriptions. Click handlers open a side's location dialog, and press handlers
 * toggle a highlight flag.
 */
using System;
using Data;
using EZData;
using UnityEngine;

public class KingdomsCompetitionRatingInfoBlock : DynamicControl
{
    /// <summary>
    /// Set in CreateControls; while null, both click handlers return without doing anything.
    /// </summary>
    private CompetitionData _competitionData;
    /// <summary>
    /// Index, 0 or 1, of the player's entry in OwnKingdomsPair; the opponent's entry is always 1 -
    /// _myId.
    /// </summary>
    private int _myId;

	public KingdomsCompetitionRatingInfoBlock() : base("Competitions/Kingdom/KingdomsCompetitionRatingInfoBlock")
    {
    }

    #region BindableProperties
    private readonly Property<Texture2D> _privateKingdomIcon1Property = new Property<Texture2D>();

    public Property<Texture2D> KingdomIcon1Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomIcon1Property; }
    }

    public Texture2D KingdomIcon1
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomIcon1Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomIcon1Property.SetValue(value); }
    }

    private readonly Property<Texture2D> _privateKingdomIcon2Property = new Property<Texture2D>();

    public Property<Texture2D> KingdomIcon2Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomIcon2Property; }
    }

    public Texture2D KingdomIcon2
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomIcon2Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomIcon2Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomPoints1Property = new Property<string>();

    public Property<string> KingdomPoints1Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomPoints1Property; }
    }

    public string KingdomPoints1
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomPoints1Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomPoints1Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomPoints2Property = new Property<string>();

    public Property<string> KingdomPoints2Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomPoints2Property; }
    }

    public string KingdomPoints2
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomPoints2Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomPoints2Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomName1Property = new Property<string>();

    public Property<string> KingdomName1Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomName1Property; }
    }

    public string KingdomName1
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomName1Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomName1Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomDescription1Property = new Property<string>();

    public Property<string> KingdomDescription1Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomDescription1Property; }
    }

    public string KingdomDescription1
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomDescription1Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomDescription1Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomName2Property = new Property<string>();

    public Property<string> KingdomName2Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomName2Property; }
    }

    public string KingdomName2
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomName2Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomName2Property.SetValue(value); }
    }

    private readonly Property<string> _privateKingdomDescription2Property = new Property<string>();

    public Property<string> KingdomDescription2Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateKingdomDescription2Property; }
    }

    public string KingdomDescription2
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return KingdomDescription2Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { KingdomDescription2Property.SetValue(value); }
    }

    private readonly Property<bool> _privateClickEffectEnable1Property = new Property<bool>();

    public Property<bool> ClickEffectEnable1Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateClickEffectEnable1Property; }
    }

    public bool ClickEffectEnable1
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return ClickEffectEnable1Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { ClickEffectEnable1Property.SetValue(value); }
    }

    private readonly Property<bool> _privateClickEffectEnable2Property = new Property<bool>();

    public Property<bool> ClickEffectEnable2Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateClickEffectEnable2Property; }
    }

    public bool ClickEffectEnable2
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return ClickEffectEnable2Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { ClickEffectEnable2Property.SetValue(value); }
    }

    private readonly Property<float> _privateScrollValueFirstProperty = new Property<float>();

    public Property<float> ScrollValueFirstProperty
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateScrollValueFirstProperty; }
    }

    public float ScrollValueFirst
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return ScrollValueFirstProperty.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { ScrollValueFirstProperty.SetValue(value); }
    }

    private readonly Property<float> _privateScrollValueSecondProperty = new Property<float>();

    public Property<float> ScrollValueSecondProperty
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateScrollValueSecondProperty; }
    }

    public float ScrollValueSecond
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return ScrollValueSecondProperty.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { ScrollValueSecondProperty.SetValue(value); }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Opens the player's kingdom location; KingdomsById is indexed directly, so the player's id
    /// must be present.
    /// </summary>
    public void KingdomClick1()
    {
        if (_competitionData == null)
        {
            return;
        }

        var kingdomData = CoreBase.Game.KingdomManager.KingdomsById[_competitionData.OwnKingdomsPair[_myId].KingdomId1];
        PanelManager.ShowKingdomLocationDialog(kingdomData);
    }

    /// <summary>
    /// True while side 1 is held and cleared by OnPressEnd1; the view reads it through the bound
    /// property.
    /// </summary>
    public void OnPressStart1()
    {
        ClickEffectEnable1 = true;
    }

    public void OnPressEnd1()
    {
        ClickEffectEnable1 = false;
    }
    /// <summary>
    /// Skips the click when nothing is built or the opponent is missing from KingdomsById, the same
    /// check CreateControls makes before drawing the opponent.
    /// </summary>
    public void KingdomClick2()
    {
        if (_competitionData == null || !CoreBase.Game.KingdomManager.KingdomsById.ContainsKey(_competitionData.OwnKingdomsPair[1-_myId].KingdomId1))
        {
            return;
        }

        // The opponent is read as KingdomId1 of the other entry, its own side, the same way
        // CreateControls reads it.
        var kingdomData = CoreBase.Game.KingdomManager.KingdomsById[_competitionData.OwnKingdomsPair[1-_myId].KingdomId1];
        PanelManager.ShowKingdomLocationDialog(kingdomData);
    }

    /// <summary>
    /// Mirrors OnPressStart1 for the opponent's side, and OnPressEnd2 clears it.
    /// </summary>
    public void OnPressStart2()
    {
        ClickEffectEnable2 = true;
    }

    public void OnPressEnd2()
    {
        ClickEffectEnable2 = false;
    }
    #endregion
    #region Overrides of Control

    protected override void CreateControls()
    {
        base.CreateControls();
        // CompetitionRating must be set and OwnKingdomsPair must hold at least two entries,
        // because indices 0 and 1 are both read without checks.
        _competitionData = CoreBase.Game.User.CompetitionRating;
        // Entry 1 is the default; it switches to 0 only when entry 0 matches. E.g. city KingdomId
        // 5 and entry 0 holding 5 give _myId 0. If entry 0 holds 9, entry 1 is used unchecked.
        _myId = 1;
        // The player's kingdom is the city's KingdomId when there is no phantom, otherwise the
        // phantom's Point.Z.
        if ((CoreBase.Game.User.CurrentCity.CityPhantom == null && _competitionData.OwnKingdomsPair[0].KingdomId1 == CoreBase.Game.User.CurrentCity.KingdomId) ||
            ((CoreBase.Game.User.CurrentCity.CityPhantom != null) && (_competitionData.OwnKingdomsPair[0].KingdomId1 == CoreBase.Game.User.CurrentCity.CityPhantom.Point.Z)))
        {
            _myId = 0;
        }

        var myPair = _competitionData.OwnKingdomsPair[_myId];
        var enemyPair = _competitionData.OwnKingdomsPair[1 - _myId];
        // The player's kingdom is indexed directly; the opponent's icon and name depend on the
        // ContainsKey checks below.
        SetImage(KingdomIcon1Property, DataHelper.GetWonderById(CoreBase.Game.KingdomManager.KingdomsById[myPair.KingdomId1].WonderType).WonderMapIcon);

        if (CoreBase.Game.KingdomManager.KingdomsById.ContainsKey(enemyPair.KingdomId1))
        {
            SetImage(KingdomIcon2Property, DataHelper.GetWonderById(CoreBase.Game.KingdomManager.KingdomsById[enemyPair.KingdomId1].WonderType).WonderMapIcon);
        }

        // Each side's points are KingdomPoints1 of its own entry.
        KingdomPoints1 = Helper.FormatNumberWithSeparator(Math.Round(myPair.KingdomPoints1), 0, ",");
        KingdomPoints2 = Helper.FormatNumberWithSeparator(Math.Round(enemyPair.KingdomPoints1), 0, ",");

        // The player's share of combined points, rounded to two decimals: 250 against 750 gives
        // 0.25. The second value is fixed at 1, and a zero total shows 0.5 instead of 0/0.
        var totalPoints = myPair.KingdomPoints1 + enemyPair.KingdomPoints1;
        ScrollValueSecond = 1;
        if (totalPoints > 0)
        {
           var value = Math.Round(myPair.KingdomPoints1 / totalPoints, 2);
           ScrollValueFirst = (float)value;
        }
        else
        {
            ScrollValueFirst = 0.5f;
        }

        // Names get the id appended, e.g. "North #7"; the player's name is looked up without a
        // check.
        KingdomName1 = CoreBase.Game.KingdomManager.KingdomsById[myPair.KingdomId1].Name + " #" + myPair.KingdomId1;
        // An opponent missing from KingdomsById gets an empty name, and its icon stays unset.
        KingdomName2 = CoreBase.Game.KingdomManager.KingdomsById.ContainsKey(enemyPair.KingdomId1) ? CoreBase.Game.KingdomManager.KingdomsById[enemyPair.KingdomId1].Name + " #" + enemyPair.KingdomId1 : string.Empty;

        // The descriptions are fixed labels, because the left side always holds the player's
        // kingdom.
        KingdomDescription1 = Language.KingdomsWar.YourKingdom;
        KingdomDescription2 = Language.KingdomsWar.OpponentKingdom;
    }

    #endregion
}
