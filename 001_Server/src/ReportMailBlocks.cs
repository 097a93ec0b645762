using System.Collections.Generic;
using Data;
using EZData;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

/// <summary>
/// A block of a battle report. The report comes from the panel's data ("mail"), unless one is set
/// on the block itself.
/// </summary>
public class ReportMailBattleBlock : DynamicControl
{
    private ReportMailData _mail;

    public ReportMailBattleBlock(string prefab) : base(prefab)
    {
    }

    public ReportMailData Mail
    {
        get { return _mail ?? GetData<ReportMailData>("mail"); }
        set { _mail = value; }
    }

    public BattleReportData Battle
    {
        get { return Mail != null ? Mail.Battle : null; }
    }
}

/// <summary>
/// A report block about one side of the battle (attacker true: the side that attacked): its
/// header text and victory mark, the player's name, place, power and avatar, and the hero.
/// </summary>
public class ReportMailBattlePartyBlock : ReportMailBattleBlock
{
    protected readonly bool _attacker;
    protected UserData _user;
    protected HeroData _hero;

    public ReportMailBattlePartyBlock(bool attacker, string prefab) : base(prefab)
    {
        _attacker = attacker;
    }

    public Property<string> ActionTextProperty { get; } = new Property<string>();
    public string ActionText
    {
        get { return ActionTextProperty.GetValue(); }
        set { ActionTextProperty.SetValue(value); }
    }

    public Property<bool> VictoryProperty { get; } = new Property<bool>();
    public bool Victory
    {
        get { return VictoryProperty.GetValue(); }
        set { VictoryProperty.SetValue(value); }
    }

    public Property<string> MessageProperty { get; } = new Property<string>();
    public string Message
    {
        get { return MessageProperty.GetValue(); }
        set { MessageProperty.SetValue(value); }
    }

    public Property<string> NicknameProperty { get; } = new Property<string>();
    public string Nickname
    {
        get { return NicknameProperty.GetValue(); }
        set { NicknameProperty.SetValue(value); }
    }

    /// <summary>
    /// The place as "X:x Y:y" in PositionText.
    /// </summary>
    public Property<string> PositionTextProperty { get; } = new Property<string>();
    public Point Position
    {
        get { return _position; }
        set
        {
            _position = value;
            PositionTextProperty.SetValue(value != null ? string.Format("X:{0} Y:{1}", value.X, value.Y) : string.Empty);
        }
    }
    private Point _position;

    public Property<string> PowerLabelProperty { get; } = new Property<string>();
    public string PowerLabel
    {
        get { return PowerLabelProperty.GetValue(); }
        set { PowerLabelProperty.SetValue(value); }
    }

    public Property<string> PowerProperty { get; } = new Property<string>();
    public string Power
    {
        get { return PowerProperty.GetValue(); }
        set { PowerProperty.SetValue(value); }
    }

    public Property<Texture2D> AvatarProperty { get; } = new Property<Texture2D>();
    public Property<Texture2D> HeroAvatarProperty { get; } = new Property<Texture2D>();

    /// <summary>
    /// The report's record of this side, or null outside a battle report.
    /// </summary>
    public BattlePartyData Party
    {
        get { return Battle == null ? null : _attacker ? Battle.Attacker : Battle.Defender; }
    }

    /// <summary>
    /// True when this side won the battle. The report's result is the mail owner's (Win: the owner
    /// won), as the details and the unit rows read it.
    /// </summary>
    public bool IsWon
    {
        get { return Battle != null && (Battle.ResultType == BattleResultType.Win) == (_attacker == Mail.IsAttackerMine); }
    }

    protected void AddAvatar()
    {
        SetImage(AvatarProperty, _user == null || string.IsNullOrEmpty(_user.Photo) ? ControlWithAvatar.DefaultAvatar : _user.Photo);
    }

    protected void AddHeroAvatar()
    {
        DictionaryInfo.HeroSkin skin;
        if (_hero != null && CoreBase.Game.Dictionary.HeroSkins.TryGetValue(_hero.SkinId, out skin))
        {
            SetImage(HeroAvatarProperty, skin.Icon);
        }
    }
}

/// <summary>
/// A battle report block of one side's units: rows of lineCount unit cells (the side's own units,
/// plus the reinforcements' when ShowReinforces or ShowAttackers), padded to full rows, and a
/// lost/total line.
/// </summary>
public class ReportMailUserUnitsBase : ReportMailBattlePartyBlock
{
    protected readonly int _lineCount;
    protected readonly bool _unitViewIsSimple;

    public ReportMailUserUnitsBase(bool attacker, string prefab, int lineCount, bool unitViewIsSimple) : base(attacker, prefab)
    {
        _lineCount = lineCount > 0 ? lineCount : 3;
        _unitViewIsSimple = unitViewIsSimple;
    }

    public Property<string> LostTextProperty { get; } = new Property<string>();
    public string LostText
    {
        get { return LostTextProperty.GetValue(); }
        set { LostTextProperty.SetValue(value); }
    }

    /// <summary>
    /// The defending side also counts the reinforcements that defended with it (not in assaults).
    /// </summary>
    public bool ShowReinforces
    {
        get { return !_attacker && Battle != null && !IsAssault; }
    }

    /// <summary>
    /// In an assault the reinforcements joined the attacking side.
    /// </summary>
    public bool ShowAttackers
    {
        get { return _attacker && Battle != null && IsAssault; }
    }

    private bool IsAssault
    {
        get { return Battle.Type == BattleMailType.Type6 || Battle.Type == BattleMailType.Type7; }
    }

    public List<UnitData> GetUnits()
    {
        BattlePartyData party = Party;
        return party != null && party.Units != null ? party.Units.List : null;
    }

    public void AddReinforceUnits(List<UnitData> units)
    {
        AddPartiesUnits(units);
    }

    public void AddAttackerReinforcesUnits(List<UnitData> units)
    {
        AddPartiesUnits(units);
    }

    public HorizontalLayout CreateLine()
    {
        HorizontalLayout line = new HorizontalLayout(HorizontalAnchor.Center);
        AddChild(line);
        return line;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        List<UnitData> own = GetUnits();
        List<UnitData> units = own != null ? new List<UnitData>(own) : new List<UnitData>();
        if (ShowReinforces)
        {
            AddReinforceUnits(units);
        }
        else if (ShowAttackers)
        {
            AddAttackerReinforcesUnits(units);
        }
        units.RemoveAll(unit => !IsUnitShown(unit));
        units.Sort((a, b) => b.Lost - a.Lost);

        int lost = 0;
        int total = 0;
        int added = 0;
        HorizontalLayout line = CreateLine();
        foreach (UnitData unit in units)
        {
            if (added >= _lineCount)
            {
                line = CreateLine();
                added = 0;
            }
            line.AddChild(IoCSetup.Resolve<ReportMailUserUnitsItem>(unit, _attacker, _unitViewIsSimple, -1, -1, IsMine));
            added++;
            lost += unit.Lost;
            total += unit.Total;
        }
        AddEmptyUnits(units.Count, added, line);
        UpdateTexts(units.Count, lost, total);
    }

    /// <summary>
    /// Pads the last row; the battle block fills it with empty cells.
    /// </summary>
    protected virtual void AddEmptyUnits(int unitsCount, int added, HorizontalLayout layout)
    {
    }

    protected virtual void UpdateTexts(int unitsCount, int lost, int total)
    {
        LostText = string.Format("{0}/{1}", Helper.FormatNumberWithSeparator(lost), Helper.FormatNumberWithSeparator(total));
    }

    /// <summary>
    /// The units the block lists: the same rule as the battle block's height. Tower battles leave
    /// out siege towers; the defender of a nomad attack shows only them and the defender of a
    /// field attack all but them.
    /// </summary>
    protected virtual bool IsUnitShown(UnitData unit)
    {
        if (Battle == null)
        {
            return true;
        }
        bool tower = unit.Unit != null && unit.Unit.Type == UnitType.SiegeTower;
        switch (Battle.Type)
        {
            case BattleMailType.TowerAttack:
            case BattleMailType.TowerDefence:
                return !tower;
            case BattleMailType.NomadAttackVsAttacker:
            case BattleMailType.NomadAttackVsDefender:
                return _attacker || tower;
            case BattleMailType.FieldAttackVsAttacker:
            case BattleMailType.FieldAttackVsDefender:
                return _attacker || !tower;
            default:
                return true;
        }
    }

    private bool IsMine
    {
        get { return Mail != null && Mail.IsAttackerMine == _attacker; }
    }

    /// <summary>
    /// Adds the reinforcement parties' units, summed per unit kind with the ones already listed.
    /// </summary>
    private void AddPartiesUnits(List<UnitData> units)
    {
        if (Battle == null || Battle.Reinforces == null)
        {
            return;
        }
        foreach (BattlePartyData party in Battle.Reinforces)
        {
            foreach (UnitData unit in party.Units.List)
            {
                int index = units.FindIndex(u => u.Id == unit.Id);
                UnitData sum = new UnitData { Id = unit.Id, Count = unit.Count, Lost = unit.Lost };
                if (index >= 0)
                {
                    sum.Count += units[index].Count;
                    sum.Lost += units[index].Lost;
                    units[index] = sum;
                }
                else
                {
                    units.Add(sum);
                }
            }
        }
    }
}

/// <summary>
/// The player header of one side of a battle report: attacked/defended, avatar, name, place and
/// power.
/// </summary>
public class ReportMailUser : ReportMailBattlePartyBlock
{
    public ReportMailUser(bool attacker, string prefab = "UserDetails") : base(attacker, prefab)
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Victory = IsWon;
        ActionText = _attacker ? Language.ReportsMoreDetailed_Dialogs.Attacked : Language.ReportsMoreDetailed_Dialogs.Defended;
        _user = Party != null ? Party.User : null;
        if (_user == null)
        {
            return;
        }
        AddAvatar();
        Nickname = DataHelper.GetUserName(_user);
        Position = _user.Location != null ? _user.Location.Point : null;
        PowerLabel = Language.ReportsMoreDetailed_Dialogs.Power;
        Power = Helper.FormatNumberWithSeparator(_user.PowerTotal, 0, ",");
    }
}

/// <summary>
/// The hero of one side of a battle report: name, level and experience with the gain, or "hero is
/// missing".
/// </summary>
public class ReportMailUserHero : ReportMailBattlePartyBlock
{
    public ReportMailUserHero(bool attacker, bool victory) : base(attacker, "UserHero")
    {
        Victory = victory;
    }

    public Property<bool> HeroExistsProperty { get; } = new Property<bool>();
    public bool HeroExists
    {
        get { return HeroExistsProperty.GetValue(); }
        set { HeroExistsProperty.SetValue(value); }
    }

    public Property<string> HeroNameProperty { get; } = new Property<string>();
    public string HeroName
    {
        get { return HeroNameProperty.GetValue(); }
        set { HeroNameProperty.SetValue(value); }
    }

    public Property<string> HeroLevelProperty { get; } = new Property<string>();
    public string HeroLevel
    {
        get { return HeroLevelProperty.GetValue(); }
        set { HeroLevelProperty.SetValue(value); }
    }

    public Property<string> XpProperty { get; } = new Property<string>();
    public string Xp
    {
        get { return XpProperty.GetValue(); }
        set { XpProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        ActionText = Language.ReportsMoreDetailed_Dialogs.Hero;
        _hero = Party != null ? Party.Hero : null;
        HeroExists = _hero != null;
        if (_hero == null)
        {
            Message = Language.ReportsMoreDetailed_Dialogs.HeroIsMissing;
            return;
        }
        AddHeroAvatar();
        HeroName = _hero.Name;
        HeroLevel = Language.ReportsMoreDetailed_Dialogs.Level + _hero.Level;
        Xp = Helper.FormatNumberWithSeparator(_hero.Xp, 0, ",")
            + (_hero.ReceiveXp > 0 ? " (+" + Helper.FormatNumberWithSeparator(_hero.ReceiveXp, 0, ",") + ")" : string.Empty);
    }
}

/// <summary>
/// The losses grid of one side of a battle report.
/// </summary>
public class ReportMailUserUnitsDetails : ReportMailUserUnitsBattle
{
    public ReportMailUserUnitsDetails(bool attacker, bool victory) : base(attacker)
    {
        Victory = victory;
    }
}

/// <summary>
/// One column of the report details (368 wide): the blocks of one side, top down. It is a
/// SpacingControl so that the details can put it or an empty spacing of the same width in one
/// conditional expression.
/// </summary>
public class UserDetailsBlock : SpacingControl
{
    public UserDetailsBlock(bool victory, bool left, bool withBackground)
        : base(368, 0, withBackground ? "Mail/Report/Block/UserDetailsBlock" : DynamicPanelsConstants.EmptyControlPrefab)
    {
        Victory = victory;
        Left = left;
    }

    public bool Victory { get; private set; }

    public bool Left { get; private set; }

    public override Point PreferableSize
    {
        get
        {
            int height = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                DynamicControl child = GetChild(i);
                if (child.IsCreated && child.Visible && !child.ExcludeFromLayout)
                {
                    height += child.PreferableSize.Y;
                }
            }
            return new Point(368, height);
        }
    }
}

/// <summary>
/// The details of a battle or monster report ("mail"): the "more details" button and the panel it
/// opens and closes, then a battle's reinforcing parties.
/// </summary>
public class ReportMailPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        ReportMailData mail = Data.Get<ReportMailData>("mail");
        Caption = Language.ReportsMoreDetailed_Dialogs.Results;
        Scroll scroll = new Scroll { IsFlexibleWidth = true, IsFlexibleHeight = true };
        AddChild(scroll);
        ReportMailDetails details = new ReportMailDetails(false, mail.Battle == null);
        ReportMailDetailsInformation information = IoCSetup.Resolve<ReportMailDetailsInformation>(mail);
        details.StateChanged += expanded =>
        {
            if (information.Forward != expanded)
            {
                information.Toggle();
            }
        };
        scroll.AddChild(details);
        scroll.AddChild(new DetailsHolder(information));
        // On free ore the details show the player's own reinforcement in place of the hidden column.
        if (mail.Battle != null && (mail.IsAttackerMine ? mail.Battle.Attacker : mail.Battle.Defender).User.Location.Type != LocationType.LOCATION_FREE_ORE)
        {
            AddReinforces(scroll, mail);
        }
    }

    /// <summary>
    /// Each reinforcing party on its side (left: the mail owner's), with its units and its army
    /// bonuses. Reinforcements defend with the defender, and in assaults attack with the attacker.
    /// </summary>
    private static void AddReinforces(DynamicControl scroll, ReportMailData mail)
    {
        bool attacker = mail.Battle.Type == BattleMailType.Type6 || mail.Battle.Type == BattleMailType.Type7;
        bool victory = (mail.Battle.ResultType == BattleResultType.Win) == (attacker == mail.IsAttackerMine);
        foreach (BattlePartyData party in mail.Battle.Reinforces)
        {
            DynamicControl block = scroll.AddChild(new ReinforcesDetailsBlock(victory, attacker == mail.IsAttackerMine));
            block.AddChild(IoCSetup.Resolve<UserReinforceDetails>(attacker, victory, party));
            DynamicControl background = block.AddChild(new ArmyInformationBackground());
            foreach (ReportMailDetailsInformation.CommonBonusData bonus in ReportMailDetailsInformation.GetPartyCommonBonuses(party, attacker
                ? DataHelper.CommonBonusFilterType.AssaultAttacker : DataHelper.CommonBonusFilterType.BattleDefender))
            {
                background.AddChild(new ArmyBonusItem(bonus.Type, bonus.Value));
            }
        }
    }

    /// <summary>
    /// Holds the details at the height they animate to (at least 1, since a list fills the
    /// controls that ask for 0) and lays the list out again when it changes.
    /// </summary>
    private class DetailsHolder : DynamicControl
    {
        private readonly DynamicControl _details;

        public DetailsHolder(DynamicControl details) : base(DynamicPanelsConstants.EmptyControlPrefab)
        {
            _details = details;
        }

        public override Point PreferableSize
        {
            get { return new Point(0, System.Math.Max(1, _details.UIWidget != null ? _details.UIWidget.height : 0)); }
        }

        protected override void CreateControls()
        {
            base.CreateControls();
            AddChild(_details);
        }

        protected override void UpdateControls()
        {
            if (_details.UIWidget != null)
            {
                _details.SetRect(UIWidget.width, _details.UIWidget.height);
            }
            if (Parent != null)
            {
                Parent.Update();
            }
        }
    }
}
