/*
 * Shows the competition pair the user has open, with the player's kingdom on the left.
 * CreateControls reads CompetitionOpened.InfoPair and first assumes the player is side 2. It swaps
 * when side 1 matches the current city's kingdom, or the phantom's Point.Z when the city has a
 * phantom. Icons, names, rounded points and the split value then come from the resolved sides.
 * Click handlers open the location dialog for either kingdom, and press handlers toggle a bound
 * flag while a side is held.
 */
using System;
using Data;
using EZData;
using UnityEngine;

public class KingdomsCompetitionPointsBlock : DynamicControl
{
    /// <summary>
    /// Set in CreateControls; both click handlers return early while it is null.
    /// </summary>
    private CompetitionData _competitionData;
    /// <summary>
    /// The player's side after the swap check; Id keys KingdomsById and Points feeds the display.
    /// </summary>
    private KingdomData _myKingdom;
    private KingdomData _enemyKingdom;

    public KingdomsCompetitionPointsBlock() : base("Competitions/Kingdom/KingdomsCompetitionPointsBlock")
    {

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

    private readonly Property<bool> _privateClickEffectEnable1Property = new Property<bool>();

    public Property<bool> ClickEffectEnable1Property
    {
        get { return _privateClickEffectEnable1Property; }
    }

    public bool ClickEffectEnable1
    {
        get { return ClickEffectEnable1Property.GetValue(); }

        set { ClickEffectEnable1Property.SetValue(value); }
    }

    private readonly Property<bool> _privateClickEffectEnable2Property = new Property<bool>();

    public Property<bool> ClickEffectEnable2Property
    {
        get { return _privateClickEffectEnable2Property; }
    }

    public bool ClickEffectEnable2
    {
        get { return ClickEffectEnable2Property.GetValue(); }

        set { ClickEffectEnable2Property.SetValue(value); }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Opens the player's kingdom location; KingdomsById is indexed without a ContainsKey check, so
    /// the player's id must be present.
    /// </summary>
    public void KingdomClick1()
    {
        if (_competitionData == null)
        {
            return;
        }

        var kingdomData = CoreBase.Game.KingdomManager.KingdomsById[_myKingdom.Id];
        PanelManager.ShowKingdomLocationDialog(kingdomData);
    }

    /// <summary>
    /// True from the start of a press on side 1 until OnPressEnd1; the view reads it through the
    /// bound property.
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
    /// Opens the opponent's location. The click is ignored when the id is missing from KingdomsById.
    /// </summary>
    public void KingdomClick2()
    {
        if (_competitionData == null || !CoreBase.Game.KingdomManager.KingdomsById.ContainsKey(_enemyKingdom.Id))
        {
            return;
        }

        var kingdomData = CoreBase.Game.KingdomManager.KingdomsById[_enemyKingdom.Id];
        PanelManager.ShowKingdomLocationDialog(kingdomData);
    }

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
        // CompetitionOpened must be set before this runs, since InfoPair is read from it without a
        // null check.
        _competitionData = CoreBase.Game.User.CompetitionOpened;
        // Default sides: the player is kingdom 2 and the enemy kingdom 1, replaced below when
        // kingdom 1 is the player's.
        _myKingdom = new KingdomData{Id = _competitionData.InfoPair.KingdomId2, Points = _competitionData.InfoPair.KingdomPoints2};
        _enemyKingdom = new KingdomData { Id = _competitionData.InfoPair.KingdomId1, Points = _competitionData.InfoPair.KingdomPoints1 };
        
        // The player's kingdom is the city's KingdomId without a phantom, or the phantom's Point.Z
        // with one. E.g. KingdomId 12 with ids 12 and 30 swaps so 12 is the player's; ids 30 and
        // 12 keep the defaults.
        if ((CoreBase.Game.User.CurrentCity.CityPhantom == null && _competitionData.InfoPair.KingdomId1 == CoreBase.Game.User.CurrentCity.KingdomId) ||
            ((CoreBase.Game.User.CurrentCity.CityPhantom != null) && (_competitionData.InfoPair.KingdomId1 == CoreBase.Game.User.CurrentCity.CityPhantom.Point.Z)))
        {
            // KingdomData is a struct held in fields, so these assignments change the stored
            // fields themselves.
            _myKingdom.Id = _competitionData.InfoPair.KingdomId1;
            _myKingdom.Points = _competitionData.InfoPair.KingdomPoints1;
            _enemyKingdom.Id = _competitionData.InfoPair.KingdomId2;
            _enemyKingdom.Points = _competitionData.InfoPair.KingdomPoints2;
        }

        // The player's kingdom is indexed directly, while the enemy is looked up only if present;
        // a missing enemy leaves its icon and name unset.
        SetImage(KingdomIcon1Property, DataHelper.GetWonderById(CoreBase.Game.KingdomManager.KingdomsById[_myKingdom.Id].WonderType).WonderMapIcon);
        KingdomName1 = CoreBase.Game.KingdomManager.KingdomsById[_myKingdom.Id].Name + " #" + _myKingdom.Id;

        if (CoreBase.Game.KingdomManager.KingdomsById.ContainsKey(_enemyKingdom.Id))
        {
            SetImage(KingdomIcon2Property, DataHelper.GetWonderById(CoreBase.Game.KingdomManager.KingdomsById[_enemyKingdom.Id].WonderType).WonderMapIcon);
            KingdomName2 = CoreBase.Game.KingdomManager.KingdomsById[_enemyKingdom.Id].Name + " #" + _enemyKingdom.Id;
        }

        KingdomPoints1 = Helper.FormatNumberWithSeparator(Math.Round(_myKingdom.Points), 0, ",");
        KingdomPoints2 = Helper.FormatNumberWithSeparator(Math.Round(_enemyKingdom.Points), 0, ",");

        // Share of the player's kingdom, rounded to two decimals: 120 against 80 gives 0.6. A zero
        // total shows 0.5 instead of 0/0, and the second value is fixed at 1.
        var totalPoints = _myKingdom.Points + _enemyKingdom.Points;
        ScrollValueSecond = 1;
        if (totalPoints > 0)
        {
            var value = Math.Round(_myKingdom.Points / totalPoints, 2);
            ScrollValueFirst = (float)value;
        }
        else
        {
            ScrollValueFirst = 0.5f;
        }

    }

    #endregion

    /// <summary>
    /// Holds one side's id and points so the swap above can rewrite both sides.
    /// </summary>
    private struct KingdomData
    {
        public int Id;
        public double Points;
    }
}
