/*
 * Builds the collapsible detail section of a report mail and animates its height. CreateControls
 * starts the section closed at height 0. It then lays out one of two views: a two-column battle
 * view, whose columns depend on who the viewer was and the report type, or a monster view of hero
 * skill and research bonuses. The battle path first sets _isLeftVisible and _isRightVisible; the
 * type-specific adders then fill the columns with user, hero, unit and bonus rows and read those
 * flags. Toggle measures the content and flips direction, and FrameUpdate then grows or shrinks
 * the widget step by step, asking the parent to relayout each frame.
 */
using System.Collections.Generic;

using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

using UnityEngine;

public class ReportMailDetailsInformation : DynamicControl
{
    /// <summary>
    /// One summed bonus row: a bonus kind and its total, after entries of the same kind from every
    /// source were added together.
    /// </summary>
    internal struct CommonBonusData
    {
        public DataHelper.CommonBonus Type;
        public float Value;
    }

    /// <summary>
    /// Divisor for the per-frame height step, so the content height is covered in fifths; e.g. a
    /// height of 230 gives 230 / 5 = 46 pixels a frame, and integer division drops any remainder.
    /// </summary>
    private const int StepCoefficient = 5;

    /// <summary>
    /// True while FrameUpdate is animating; set by Toggle, cleared once the height passes its bound
    /// and is clamped.
    /// </summary>
    private bool _collapsing;
    /// <summary>
    /// Direction of the animation: true grows towards _targetSize, false shrinks towards 0.
    /// </summary>
    protected bool _forward;
    /// <summary>
    /// Content height captured at the last Toggle; both the step size and the upper bound come from
    /// it.
    /// </summary>
    private int _targetSize;
    protected readonly Data.ReportMailData _mail;
    /// <summary>
    /// Column visibility decided in AddBattleBlocks before any type-specific adder runs, and read
    /// by all of them; a hidden column holds an empty spacer instead of party details.
    /// </summary>
    protected bool _isLeftVisible;
    protected bool _isRightVisible;

    public ReportMailDetailsInformation(Data.ReportMailData mail)
        : base("Mail/Report/Block/DetailsInformation")
    {
        _mail = mail;
    }

    public override Point PreferableSize
    {
        // Reports the widget's current size, so while FrameUpdate changes the height the parent
        // lays out around the partly open section.
        get { return new Point(UIWidget.width, UIWidget.height, 0); }
    }

    public override Transform ContentTransform
    {
        get
        {
            // Null when the prefab instance doesn't exist yet, or when view or view/content is
            // missing under it.
            if (!Instance)
            {
                return null;
            }

            var view = Instance.transform.Find("view");
            return view ? view.Find("content") : null;
        }
    }

    public bool Forward
    {
        get { return _forward; }
    }

    public virtual void Toggle()
    {
        // Measures the content at toggle time, so rows added since the last toggle count; the cast
        // truncates the height to whole pixels.
        _targetSize = (int)NGUIMath.CalculateRelativeWidgetBounds(ContentTransform).size.y;
        // Flipping mid-animation reverses from the current height, since FrameUpdate starts from
        // UIWidget.height rather than from 0 or the target.
        _forward = !_forward;
        _collapsing = true;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Resetting here makes every rebuild start closed, so the first Toggle after it expands.
        _collapsing = false;
        _forward = false;
        _targetSize = 0;
        AddUpSpacing();

        // A report with battle data gets the two-column battle view; otherwise the monster view is
        // built from _mail.Monster.
        if (_mail.Battle != null)
        {
            AddBattleBlocks();
        }
        else
        {
            AddMonsterBlocks();
        }

        // Set after the children are added so the section starts fully closed; Toggle measures
        // ContentTransform, not this height.
        UIWidget.height = 0;
    }

    protected virtual void AddUpSpacing()
    {
        AddChild(new VBorderSpacingControl(10));
    }

    /// <summary>
    /// Worked example with _targetSize 230 and a step of 46: expanding goes 46, 92, 138, 184, 230,
    /// and since 230 is not greater than the target, one more frame computes 276, clamps to 230 and
    /// stops. Collapsing likewise ends on the frame that goes below 0 and clamps to 0.
    /// </summary>
    protected override void FrameUpdate()
    {
        if (!_collapsing)
        {
            return;
        }

        var height = UIWidget.height;
        if (!_forward)
        {
            // Both directions use the same step, so opening and closing take the same number of
            // frames.
            height -= _targetSize / StepCoefficient;

            if (height < 0)
            {
                height = 0;
                _collapsing = false;
            }
        }
        else
        {
            height += _targetSize / StepCoefficient;

            if (height > _targetSize)
            {
                height = _targetSize;
                _collapsing = false;
            }
        }

        UIWidget.height = height;
        // The parent relayouts on every step because PreferableSize follows the changing height.
        Parent.Update();
    }

    /// <summary>
    /// Hook called once both columns exist and before any rows go into them; the base version adds
    /// nothing.
    /// </summary>
    protected virtual void AddUpSpacing(DynamicControl left, DynamicControl right)
    {
    }

    private void AddBattleBlocks()
    {
        var horisontal = AddChild(new HorizontalLayout(HorizontalAnchor.Center));
        var report = _mail.Battle;

        // Victory is from the attacker's side; columns showing the other party receive !victory.
        var victory = report.ResultType == BattleResultType.AttackerWin;

        // The left column shows the viewer's party. It checks the attacker's location when the
        // attacker is the viewer and the defender's otherwise, and hides the column when that
        // location is LOCATION_FREE_ORE.
        _isLeftVisible = true;
        if ((_mail.IsAttackerMine && report.Attacker.User.Location.Type == LocationType.LOCATION_FREE_ORE)
            || (!_mail.IsAttackerMine && report.Defender.User.Location.Type == LocationType.LOCATION_FREE_ORE))
        {
            _isLeftVisible = false;
        }

        // A hidden column still takes its slot in the horizontal layout, as the spacer from
        // CreateEmptyBlock.
        var left = _isLeftVisible ? horisontal.AddChild(new UserDetailsBlock(victory, true, true)) : horisontal.AddChild(CreateEmptyBlock());

        // The right column is hidden whenever the defender's location is LOCATION_FREE_ORE: every
        // clause requires that, and the first two cover both values of IsAttackerMine. A viewer
        // who defended at such a location therefore gets two spacers.
        _isRightVisible = true;
        if ((!_mail.IsAttackerMine && report.Defender.User.Location.Type == LocationType.LOCATION_FREE_ORE
          || (_mail.IsAttackerMine && report.Defender.User.Location.Type == LocationType.LOCATION_FREE_ORE)
          || (report.Defender.User.Location.Type == LocationType.LOCATION_FREE_ORE && _mail.Battle.Defender.User.Alliance.Id == 0)))
        {
            _isRightVisible = false;
        }

        var right = _isRightVisible ? horisontal.AddChild(new UserDetailsBlock(!victory, false, true)) : horisontal.AddChild(CreateEmptyBlock());

        AddUpSpacing(left, right);

        // Alliance mails map report types as the else branch does, but an unmatched type falls
        // back to AllianceType: ClanMail4 and ClanMail6 build attack rows, ClanMail5 and ClanMail7
        // defence rows. Any other combination leaves the columns as they are after the spacing
        // hook.
        if (_mail.IsAlliance)
        {
            switch (report.Type)
            {
                case BattleMailType.Type1:
                    AddBattleAttack(_mail, left, right, victory);
                    break;
                case BattleMailType.Type2:
                    AddBattleDefence(left, right, victory);
                    break;
                case BattleMailType.Type6:
                    AddAssaultAttack(_mail, left, right, victory);
                    break;
                case BattleMailType.Type7:
                    AddAssaultDefenceAttack(_mail, left, right, victory);
                    break;
                case BattleMailType.Type3:
                    AddSpyAttack(left, right, victory);
                    break;
                case BattleMailType.Type4:
                    AddSpyDefence(left, right, victory);
                    break;
                default:
                    switch (_mail.AllianceType)
                    {
                        case MessageType.ClanMail4:
                            AddBattleAttack(_mail, left, right, victory);
                            break;
                        case MessageType.ClanMail5:
                            AddBattleDefence(left, right, victory);
                            break;
                        case MessageType.ClanMail6:
                            AddBattleAttack(_mail, left, right, victory);
                            break;
                        case MessageType.ClanMail7:
                            AddBattleDefence(left, right, victory);
                            break;
                    }
                    break;
            }
        }
        else
        {
            switch (report.Type)
            {
                case BattleMailType.Type1:
                    AddBattleAttack(_mail, left, right, victory);
                    break;
                case BattleMailType.Type2:
                    AddBattleDefence(left, right, victory);
                    break;
                case BattleMailType.Type6:
                    AddAssaultAttack(_mail, left, right, victory);
                    break;
                case BattleMailType.Type7:
                    AddAssaultDefenceAttack(_mail, left, right, victory);
                    break;
                case BattleMailType.Type3:
                    AddSpyAttack(left, right, victory);
                    break;
                case BattleMailType.Type4:
                    AddSpyDefence(left, right, victory);
                    break;
            }
        }

        // Relayout once the columns are filled.
        horisontal.Update();
    }

    /// <summary>
    /// Monster reports show one container with up to two groups, hero skill bonuses and research
    /// bonuses of the attacker. Each group is added only when at least one row remains after
    /// summing and dropping zero totals.
    /// </summary>
    private void AddMonsterBlocks()
    {
        var horisontal = AddChild(new HorizontalLayout(HorizontalAnchor.Center));
        // Both bonus groups go into this one container.
        var horBlock = horisontal.AddChild<ReportMonsterDetailedContainer>();

        var attacker = _mail.Monster.Attacker.Hero;
        var commonBonus = new Dictionary<DataHelper.CommonBonus, float>();

        // Skills missing from the dictionary, and levels missing for a known skill, are skipped
        // rather than shown.
        foreach (var skill in attacker.Skills)
        {
            DictionaryInfo.HeroSkill heroSkillDictionary;
            if (!CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.Key, out heroSkillDictionary))
            {
                continue;
            }

            DictionaryInfo.HeroLevel heroLevelDictionary;
            if (!heroSkillDictionary.Levels.TryGetValue(skill.Value, out heroLevelDictionary))
            {
                continue;
            }

            // Monster mails map a skill by its Id, while GetPartyCommonBonuses maps battle skills
            // by their Type.
            DataHelper.AppendBonus(commonBonus, DataHelper.GetHeroMonsterMailAttackBonus(heroSkillDictionary.Id), heroLevelDictionary.Value);
        }

        var list = new List<CommonBonusData>();
        foreach (var pair in commonBonus)
        {
            // Totals that cancel out, e.g. +10 and -10 of one kind, are dropped; Approximately
            // tolerates float rounding.
            if (Mathf.Approximately(pair.Value, 0))
            {
                continue;
            }

            list.Add(new CommonBonusData { Type = pair.Key, Value = pair.Value });
        }

        // Ascending by the enum's numeric value, so rows keep a fixed order whatever the
        // dictionary's iteration order.
        list.Sort((it1, it2) => it1.Type - it2.Type);
        if (list.Count > 0)
        {
            var group = horBlock.AddChild<ReportMonsterBonusGroup>();
            group.Title = Language.ReportsMoreDetailed_Dialogs.HeroSkills;
            foreach (var data in list)
            {
                group.AddChild(new ReportMonsterBonusItem(data.Type, data.Value));
            }
        }

        // A fresh dictionary keeps the hero skill totals out of the research totals.
        commonBonus = new Dictionary<DataHelper.CommonBonus, float>();
        var bonus = _mail.Monster.Attacker.Bonuses.List;
        for (var i = 0; i < bonus.Count; i++)
        {
            var b = bonus[i];
            DataHelper.AppendBonus(commonBonus, DataHelper.GetBonusMonsterMailBonus(b.Id), b.Value);
        }

        list = new List<CommonBonusData>();
        foreach (var pair in commonBonus)
        {
            // These types are excluded from the research list, so they don't make its group
            // appear either.
            if (Mathf.Approximately(pair.Value, 0) || pair.Key == DataHelper.CommonBonus.Train3
                || pair.Key == DataHelper.CommonBonus.LazaretRecoverSpeedup || pair.Key == DataHelper.CommonBonus.AttackUnits)
            {
                continue;
            }

            list.Add(new CommonBonusData { Type = pair.Key, Value = pair.Value });
        }

        list.Sort((it1, it2) => it1.Type - it2.Type);
        if (list.Count > 0)
        {
            var group = horBlock.AddChild<ReportMonsterBonusGroup>();
            group.Title = Language.ReportsMoreDetailed_Dialogs.Researches;
            foreach (var data in list)
            {
                if (data.Type == DataHelper.CommonBonus.Train3 || data.Type == DataHelper.CommonBonus.LazaretRecoverSpeedup
                    || data.Type == DataHelper.CommonBonus.AttackUnits)
                {
                    continue;
                }

                group.AddChild(new ReportMonsterBonusItem(data.Type, data.Value));
            }
        }

        horisontal.Update();
    }

    /// <summary>
    /// Spacer 368 wide and 0 high; an override changes every hidden slot, since both the columns
    /// and the unit rows use it.
    /// </summary>
    protected virtual SpacingControl CreateEmptyBlock()
    {
        return new SpacingControl(368, 0);
    }

    /// <summary>
    /// Attack view: each visible column gets user and hero rows for its party, viewer on the left,
    /// then units and Battle-filtered bonuses. Units and bonuses go wherever GetLeftAndRightBlocks
    /// points.
    /// </summary>
    private void AddBattleAttack(Data.ReportMailData mail, DynamicControl leftBlock, DynamicControl rightBlock, bool victory)
    {
        var isAttackerMine = mail.IsAttackerMine;
        if (_isLeftVisible)
        {
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUser>(isAttackerMine, "UserDetails"));
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(isAttackerMine, victory));
        }
        if (_isRightVisible)
        {
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUser>(!isAttackerMine, "UserDetails"));
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(!isAttackerMine, !victory));
        }

        var blocks = GetLeftAndRightBlocks(leftBlock, rightBlock);
        leftBlock = blocks.Key;
        rightBlock = blocks.Value;

        AddReportMailUserUnitsDetails(leftBlock, rightBlock, isAttackerMine, victory);
        AddBonuses(isAttackerMine, leftBlock, rightBlock, DataHelper.CommonBonusFilterType.Battle, victory);
    }

    /// <summary>
    /// The default keeps the original columns. An override can return other containers, and units
    /// and bonuses then land there while user and hero rows stay where they were added.
    /// </summary>
    protected virtual KeyValuePair<DynamicControl, DynamicControl> GetLeftAndRightBlocks(DynamicControl oldLeft, DynamicControl oldRight)
    {
        return new KeyValuePair<DynamicControl, DynamicControl>(oldLeft, oldRight);
    }

    /// <summary>
    /// Each visible column gets its party's units, the left with IsAttackerMine and victory, the
    /// right with both negated; a hidden column gets another empty spacer.
    /// </summary>
    protected virtual void AddReportMailUserUnitsDetails(DynamicControl leftBlock, DynamicControl rightBlock, bool isAttackerMine, bool victory)
    {
        if (_isLeftVisible)
        {
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUserUnitsDetails>(isAttackerMine, victory));
        }
        else
        {
            leftBlock.AddChild(CreateEmptyBlock());
        }

        if (_isRightVisible)
        {
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUserUnitsDetails>(!isAttackerMine, !victory));
        }
        else
        {
            rightBlock.AddChild(CreateEmptyBlock());
        }
    }

    /// <summary>
    /// Same layout as AddBattleAttack, with the Assault bonus filter.
    /// </summary>
    private void AddAssaultAttack(Data.ReportMailData mail, DynamicControl leftBlock, DynamicControl rightBlock, bool victory)
    {
        var isAttackerMine = mail.IsAttackerMine;
        if (_isLeftVisible)
        {
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUser>(isAttackerMine, "UserDetails"));
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(isAttackerMine, victory));
        }

        if (_isRightVisible)
        {
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUser>(!isAttackerMine, "UserDetails"));
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(!isAttackerMine, !victory));
        }

        var blocks = GetLeftAndRightBlocks(leftBlock, rightBlock);
        leftBlock = blocks.Key;
        rightBlock = blocks.Value;

        AddReportMailUserUnitsDetails(leftBlock, rightBlock, isAttackerMine, victory);
        AddBonuses(isAttackerMine, leftBlock, rightBlock, DataHelper.CommonBonusFilterType.Assault, victory);
    }

    /// <summary>
    /// Defence-style layout: no user rows, and hero rows with fixed flags (false on the left, true
    /// on the right) rather than IsAttackerMine. When the left column is hidden and the viewer
    /// defended at a LOCATION_FREE_ORE location, reinforcements whose user Id matches the current
    /// user are listed in the left column instead, each followed by a 6-high spacer.
    /// </summary>
    private void AddAssaultDefenceAttack(Data.ReportMailData mail, DynamicControl leftBlock, DynamicControl rightBlock, bool victory)
    {
        var isAttackerMine = _mail.IsAttackerMine;
        var reinforces = new List<Data.BattlePartyData>();
        if (_isLeftVisible)
        {
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(false, victory));
        }
        else if (!_mail.IsAttackerMine
            && _mail.Battle.Defender.User.Location.Type == LocationType.LOCATION_FREE_ORE
            && _mail.Battle.Reinforces.Count > 0)
        {
            for (var i = 0; i < _mail.Battle.Reinforces.Count; i++)
            {
                if (CoreBase.Game.User.Id == _mail.Battle.Reinforces[i].User.Id)
                {
                    reinforces.Add(_mail.Battle.Reinforces[i]);
                }
            }
        }

        if (reinforces.Count > 0)
        {
            for (var i = 0; i < reinforces.Count; i++)
            {
                leftBlock.AddChild(IoCSetup.Resolve<UserReinforceDetails>(isAttackerMine, victory, reinforces[i]));
                leftBlock.AddChild(new VBorderSpacingControl(6));
            }
        }

        if (_isRightVisible)
        {
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(true, !victory));
        }

        var blocks = GetLeftAndRightBlocks(leftBlock, rightBlock);
        leftBlock = blocks.Key;
        rightBlock = blocks.Value;

        AddReportMailUserUnitsDetails(leftBlock, rightBlock, isAttackerMine, victory);
        AddBonuses(isAttackerMine, leftBlock, rightBlock, DataHelper.CommonBonusFilterType.Assault, victory);
    }

    /// <summary>
    /// Same layout as AddAssaultDefenceAttack, with the Battle bonus filter.
    /// </summary>
    private void AddBattleDefence(DynamicControl leftBlock, DynamicControl rightBlock, bool victory)
    {
        var isAttackerMine = _mail.IsAttackerMine;
        var reinforces = new List<Data.BattlePartyData>();
        if (_isLeftVisible)
        {
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(false, victory));
        }
        else if (!_mail.IsAttackerMine
            && _mail.Battle.Defender.User.Location.Type == LocationType.LOCATION_FREE_ORE
            && _mail.Battle.Reinforces.Count > 0)
        {
            for (var i = 0; i < _mail.Battle.Reinforces.Count; i++)
            {
                if (CoreBase.Game.User.Id == _mail.Battle.Reinforces[i].User.Id)
                {
                    reinforces.Add(_mail.Battle.Reinforces[i]);
                }
            }
        }

        if (reinforces.Count > 0)
        {
            for (var i = 0; i < reinforces.Count; i++)
            {
                leftBlock.AddChild(IoCSetup.Resolve<UserReinforceDetails>(isAttackerMine, victory, reinforces[i]));
                leftBlock.AddChild(new VBorderSpacingControl(6));
            }
        }

        if (_isRightVisible)
        {
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(true, !victory));
        }

        var blocks = GetLeftAndRightBlocks(leftBlock, rightBlock);
        leftBlock = blocks.Key;
        rightBlock = blocks.Value;

        AddReportMailUserUnitsDetails(leftBlock, rightBlock, isAttackerMine, victory);
        AddBonuses(isAttackerMine, leftBlock, rightBlock, DataHelper.CommonBonusFilterType.Battle, victory);
    }

    /// <summary>
    /// Spy attack: hero rows only, with fixed flags (true on the left, false on the right), then
    /// units and Spy-filtered bonuses.
    /// </summary>
    private void AddSpyAttack(DynamicControl leftBlock, DynamicControl rightBlock, bool victory)
    {
        var isAttackerMine = _mail.IsAttackerMine;

        if (_isLeftVisible)
        {
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(true, victory));
        }
        if (_isRightVisible)
        {
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(false, !victory));
        }

        var blocks = GetLeftAndRightBlocks(leftBlock, rightBlock);
        leftBlock = blocks.Key;
        rightBlock = blocks.Value;

        AddReportMailUserUnitsDetails(leftBlock, rightBlock, isAttackerMine, victory);
        AddBonuses(isAttackerMine, leftBlock, rightBlock, DataHelper.CommonBonusFilterType.Spy, victory);
    }

    /// <summary>
    /// Same layout as AddBattleDefence, with the Spy bonus filter.
    /// </summary>
    private void AddSpyDefence(DynamicControl leftBlock, DynamicControl rightBlock, bool victory)
    {
        var isAttackerMine = _mail.IsAttackerMine;
        var reinforces = new List<Data.BattlePartyData>();
        if (_isLeftVisible)
        {
            leftBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(false, victory));
        }
        else if (!_mail.IsAttackerMine
            && _mail.Battle.Defender.User.Location.Type == LocationType.LOCATION_FREE_ORE
            && _mail.Battle.Reinforces.Count > 0)
        {
            for (var i = 0; i < _mail.Battle.Reinforces.Count; i++)
            {
                if (CoreBase.Game.User.Id == _mail.Battle.Reinforces[i].User.Id)
                {
                    reinforces.Add(_mail.Battle.Reinforces[i]);
                }
            }
        }

        if (reinforces.Count > 0)
        {
            for (var i = 0; i < reinforces.Count; i++)
            {
                leftBlock.AddChild(IoCSetup.Resolve<UserReinforceDetails>(isAttackerMine, victory, reinforces[i]));
                leftBlock.AddChild(new VBorderSpacingControl(6));
            }
        }

        if (_isRightVisible)
        {
            rightBlock.AddChild(IoCSetup.Resolve<ReportMailUserHero>(true, !victory));
        }

        var blocks = GetLeftAndRightBlocks(leftBlock, rightBlock);
        leftBlock = blocks.Key;
        rightBlock = blocks.Value;

        AddReportMailUserUnitsDetails(leftBlock, rightBlock, isAttackerMine, victory);
        // This spacer goes into this control itself, below the horizontal layout, not into a
        // column.
        AddChild(new VBorderSpacingControl(6));
        AddBonuses(isAttackerMine, leftBlock, rightBlock, DataHelper.CommonBonusFilterType.Spy, victory);
    }

    /// <summary>
    /// The left side is the viewer's party and the right side the other one. With the viewer as
    /// defender, for example, the left gets Defender with attackTypeFilter | BonusToEnemy, and the
    /// right gets Attacker with attackTypeFilter | BonusToSelf. Hidden columns get no bonus block.
    /// </summary>
    protected virtual void AddBonuses(bool isAttackerMine, DynamicControl leftBlock, DynamicControl rightBlock,
        DataHelper.CommonBonusFilterType attackTypeFilter, bool victory)
    {
        var attacker = isAttackerMine ? _mail.Battle.Attacker : _mail.Battle.Defender;
        var defender = isAttackerMine ? _mail.Battle.Defender : _mail.Battle.Attacker;

        if (_isLeftVisible)
        {
            AddBonusesToSide(leftBlock, attacker, isAttackerMine, true,
                attackTypeFilter | (isAttackerMine ? DataHelper.CommonBonusFilterType.BonusToSelf : DataHelper.CommonBonusFilterType.BonusToEnemy),
                victory);
        }

        if (_isRightVisible)
        {
            AddBonusesToSide(rightBlock, defender, !isAttackerMine, false,
                attackTypeFilter | (isAttackerMine ? DataHelper.CommonBonusFilterType.BonusToEnemy : DataHelper.CommonBonusFilterType.BonusToSelf),
                victory);
        }
    }

    /// <summary>
    /// Nothing is added when the party has no nonzero bonus. victory is taken as the left side's
    /// result, so a right-side block receives its negation.
    /// </summary>
    protected void AddBonusesToSide(DynamicControl control, Data.BattlePartyData party, bool isAttackerMine,
        bool left, DataHelper.CommonBonusFilterType filter, bool victory)
    {
        var list = GetPartyCommonBonuses(party, filter);

        if (list.Count == 0)
        {
            return;
        }

        var block = control.AddChild(new ReportMailUserBonusesBlock(isAttackerMine) { Victory = left ? victory : !victory });
        foreach (var data in list)
        {
            block.AddChild(new ReportMailBonusItem(data.Type, data.Value));
        }
    }

    /// <summary>
    /// Sums a party's bonuses from its bonus list, VIP boosts, hero skills, hero armor and wall
    /// defence into one total per kind, mapping each through DataHelper. It then drops near-zero
    /// totals and sorts ascending by kind, using only its arguments and the game dictionaries.
    /// </summary>
    internal static List<CommonBonusData> GetPartyCommonBonuses(Data.BattlePartyData party, DataHelper.CommonBonusFilterType filter)
    {
        var commonBonus = new Dictionary<DataHelper.CommonBonus, float>();

        var bonus = party.Bonuses.List;
        if (bonus.Count > 0)
        {
            for (var i = 0; i < bonus.Count; i++)
            {
                var b = bonus[i];
                DataHelper.AppendBonus(commonBonus, DataHelper.GetBonusMailBonus(b.Id, filter), b.Value);
            }
        }

        // VIP level 0 adds nothing; otherwise every boost listed for that level is added.
        if (party.User.VipLevel != 0)
        {
            foreach (var kvp in CoreBase.Game.Dictionary.VipLevels[party.User.VipLevel].Boosts)
            {
                DataHelper.AppendBonus(commonBonus, DataHelper.GetBoostAttackBonus(kvp.Key), kvp.Value.BoostValue);
            }
        }

        // A party without a hero contributes no skill or armor bonuses.
        var hero = party.Hero;
        if (hero != null)
        {
            foreach (var skill in hero.Skills)
            {
                DictionaryInfo.HeroSkill heroSkillDictionary;
                if (!CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.Key, out heroSkillDictionary))
                {
                    continue;
                }

                DictionaryInfo.HeroLevel heroLevelDictionary;
                if (!heroSkillDictionary.Levels.TryGetValue(skill.Value, out heroLevelDictionary))
                {
                    continue;
                }

                DataHelper.AppendBonus(commonBonus, DataHelper.GetHeroSkillMailAttackBonus(heroSkillDictionary.Type, filter),
                    heroLevelDictionary.Value);
            }

            // One armor piece can give several bonuses, each mapped and added on its own.
            for (var i = 0; i < hero.Armors.List.Count; i++)
            {
                var skill = hero.Armors.List[i];
                var bonuses = DataHelper.GetArmorBonuses(skill);

                foreach (var kvp in bonuses)
                {
                    DataHelper.AppendBonus(commonBonus, DataHelper.GetHeroArmorMailAttackBonus(kvp.Key, filter), kvp.Value);
                }
            }
        }

        // Wall defence adds directly to DefenceAll; e.g. 5 already summed plus a wall of 10 gives
        // 15.
        if (party.WallDefence > 0)
        {
            Append(commonBonus, DataHelper.CommonBonus.DefenceAll, party.WallDefence);
        }

        var list = new List<CommonBonusData>();
        foreach (var pair in commonBonus)
        {
            if (Mathf.Approximately(pair.Value, 0))
            {
                continue;
            }

            list.Add(new CommonBonusData { Type = pair.Key, Value = pair.Value });
        }

        list.Sort((it1, it2) => it1.Type - it2.Type);

        return list;
    }

    /// <summary>
    /// Adds value to the running total for type, or starts a new entry with it when the kind isn't
    /// there yet.
    /// </summary>
    private static void Append(Dictionary<DataHelper.CommonBonus, float> commonBonus, DataHelper.CommonBonus type, float value)
    {
        if (commonBonus.ContainsKey(type))
        {
            commonBonus[type] += value;
        }
        else
        {
            commonBonus[type] = value;
        }
    }
}
