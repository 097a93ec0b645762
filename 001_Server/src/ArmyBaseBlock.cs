using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// An army as a block: its hero (when it may be shown), the total count and one cell per kind of
/// unit, three to a row. Subclasses say where the army comes from; _counterType says how exactly
/// the counts may be shown.
/// </summary>
public abstract class ArmyBaseBlock : DynamicControl
{
    private const int UnitsInRow = 3;

    protected ArmyUnit.UnitCounterType _counterType = ArmyUnit.UnitCounterType.Default;

    private readonly Property<string> _privateArmyTitleTextProperty = new Property<string>();
    private readonly Property<string> _privateArmyCountTextProperty = new Property<string>();
    private readonly Property<string> _privateUnitCountProperty = new Property<string>();
    private readonly Property<bool> _privateHeroVisibleProperty = new Property<bool>();
    private readonly Property<string> _privateHeroNameProperty = new Property<string>();
    private readonly Property<string> _privateHeroLevelProperty = new Property<string>();
    private readonly Property<bool> _privateFantomVisibleProperty = new Property<bool>();
    private readonly Property<Texture2D> _privateHeroImageProperty = new Property<Texture2D>();
    private DynamicControl _unitsTable;

    protected ArmyBaseBlock(string prefab) : base(string.IsNullOrEmpty(prefab) ? "Common/ArmyHeroBlock" : prefab)
    {
    }

    /// <summary>
    /// A unit kind and how many of it; the army's own list, apart from the model's unit data.
    /// </summary>
    public class UnitData
    {
        public UnitId Id;
        public int Count;
    }

    public Property<string> ArmyTitleTextProperty
    {
        get { return _privateArmyTitleTextProperty; }
    }

    public string ArmyTitleText
    {
        get { return ArmyTitleTextProperty.GetValue(); }
        set { ArmyTitleTextProperty.SetValue(value); }
    }

    public Property<string> ArmyCountTextProperty
    {
        get { return _privateArmyCountTextProperty; }
    }

    public string ArmyCountText
    {
        get { return ArmyCountTextProperty.GetValue(); }
        set { ArmyCountTextProperty.SetValue(value); }
    }

    public Property<string> UnitCountProperty
    {
        get { return _privateUnitCountProperty; }
    }

    public string UnitCount
    {
        get { return UnitCountProperty.GetValue(); }
        set { UnitCountProperty.SetValue(value); }
    }

    public Property<bool> HeroVisibleProperty
    {
        get { return _privateHeroVisibleProperty; }
    }

    public bool HeroVisible
    {
        get { return HeroVisibleProperty.GetValue(); }
        set { HeroVisibleProperty.SetValue(value); }
    }

    public Property<string> HeroNameProperty
    {
        get { return _privateHeroNameProperty; }
    }

    public string HeroName
    {
        get { return HeroNameProperty.GetValue(); }
        set { HeroNameProperty.SetValue(value); }
    }

    public Property<string> HeroLevelProperty
    {
        get { return _privateHeroLevelProperty; }
    }

    public string HeroLevel
    {
        get { return HeroLevelProperty.GetValue(); }
        set { HeroLevelProperty.SetValue(value); }
    }

    public Property<bool> FantomVisibleProperty
    {
        get { return _privateFantomVisibleProperty; }
    }

    public bool FantomVisible
    {
        get { return FantomVisibleProperty.GetValue(); }
        set { FantomVisibleProperty.SetValue(value); }
    }

    public Property<Texture2D> HeroImageProperty
    {
        get { return _privateHeroImageProperty; }
    }

    public Texture2D HeroImage
    {
        get { return HeroImageProperty.GetValue(); }
        set { HeroImageProperty.SetValue(value); }
    }

    protected abstract bool CanShowHero { get; }

    /// <summary>
    /// The march, reinforcement or party the army belongs to.
    /// </summary>
    protected abstract Data.BaseData ArmyData { get; }

    protected abstract int FantomId { get; }

    protected abstract Data.HeroData Hero { get; }

    protected abstract int UnitsCount { get; }

    protected abstract List<UnitData> Units { get; }

    protected abstract bool IsMyMarch { get; }

    protected abstract int UserId { get; }

    protected override void CreateControls()
    {
        base.CreateControls();
        ArmyTitleText = IsMyMarch ? Language.CommandCenter_MarchMoreDetailed_Screen.Troop : Language.CommandCenter_MarchMoreDetailed_Screen.TroopOfEnemy;
        ArmyCountText = Language.CommandCenter_MarchMoreDetailed_Screen.TotalNumberOfForces;
        _unitsTable = AddChild(new DynamicControl(DynamicPanelsConstants.EmptyControlPrefab));
        UpdateHero();
        UpdateUnits();
    }

    public override void Clean()
    {
        base.Clean();
        _unitsTable = null;
    }

    /// <summary>
    /// Shows the hero's name, level and picture, or hides the hero part when there is none or it
    /// may not be shown.
    /// </summary>
    protected void UpdateHero()
    {
        Data.HeroData hero = CanShowHero ? Hero : null;
        HeroVisible = hero != null;
        FantomVisible = hero != null && FantomId > 0;
        if (hero == null)
        {
            return;
        }
        HeroName = hero.Name;
        HeroLevel = Language.CommandCenter_MarchMoreDetailed_Screen.Hero + " " + hero.Level;
        DictionaryInfo.HeroSkin skin;
        if (CoreBase.Game.Dictionary.HeroSkins.TryGetValue(hero.SkinId, out skin))
        {
            SetImage(HeroImageProperty, skin.Icon);
        }
    }

    /// <summary>
    /// Shows the total and rebuilds the unit cells from Units.
    /// </summary>
    protected virtual void UpdateUnits()
    {
        UnitCount = _counterType == ArmyUnit.UnitCounterType.Invisible
            ? Language.CommandCenter_MarchMoreDetailed_Screen.Unknown
            : Helper.FormatNumberWithSeparator(UnitsCount, 0, ",");
        if (_unitsTable == null)
        {
            return;
        }
        _unitsTable.CleanChilds();
        DynamicControl row = null;
        foreach (UnitData unit in Units)
        {
            if (row == null || row.ChildCount == UnitsInRow)
            {
                row = _unitsTable.AddChild(new HorizontalLayout(HorizontalAnchor.Left));
            }
            row.AddChild(new ArmyUnit(unit.Id, unit.Count, _counterType));
        }
    }
}

/// <summary>
/// One cell of an army: the unit's picture, name and count, exact or only as much as the
/// watchtower lets the player know.
/// </summary>
public class ArmyUnit : DynamicControl
{
    private readonly UnitId _unitId;
    private readonly int _count;
    private readonly UnitCounterType _counterType;
    private readonly Property<string> _privateNameProperty = new Property<string>();
    private readonly Property<string> _privateCountProperty = new Property<string>();
    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();

    public ArmyUnit(UnitId unitId, int count, UnitCounterType counterType) : base("Common/ArmyUnit")
    {
        _unitId = unitId;
        _count = count;
        _counterType = counterType;
    }

    /// <summary>
    /// How a count is shown: not at all, as little / medium / many, or exactly.
    /// </summary>
    public enum UnitCounterType
    {
        Invisible,
        Near,
        Default,
    }

    public Property<string> NameProperty
    {
        get { return _privateNameProperty; }
    }

    public string Name
    {
        get { return NameProperty.GetValue(); }
        set { NameProperty.SetValue(value); }
    }

    public Property<string> CountProperty
    {
        get { return _privateCountProperty; }
    }

    public string Count
    {
        get { return CountProperty.GetValue(); }
        set { CountProperty.SetValue(value); }
    }

    public Property<Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }

    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    /// <summary>
    /// The count as the counter type allows; Near is little below 100, medium below 1000, else
    /// many.
    /// </summary>
    public static string FormatCount(int count, UnitCounterType counterType)
    {
        var texts = Language.CommandCenter_MarchMoreDetailed_Screen;
        switch (counterType)
        {
            case UnitCounterType.Invisible:
                return texts.Unknown;
            case UnitCounterType.Near:
                return count < 100 ? texts.Little : count < 1000 ? texts.Medium : texts.Many;
            default:
                return Helper.FormatNumberWithSeparator(count, 0, ",");
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Name = Language.Units.Name[(int)_unitId];
        Count = FormatCount(_count, _counterType);
        DictionaryInfo.Unit unit;
        if (CoreBase.Game.Dictionary.Units.TryGetValue(_unitId, out unit))
        {
            SetImage(ImageProperty, unit.Icon);
        }
    }
}
