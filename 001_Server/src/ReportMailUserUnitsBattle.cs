/*
 * Lays out the unit grid of a battle report for one side: it counts which units will be shown,
 * sizes the block from that count, pads the last row with empty placeholder items, and fills the
 * loss text and loss bar. PreferableSize copies the units from GetUnits and adds reinforcement or
 * attacker-reinforcement units before counting. Which units count depends on the battle type and
 * on the side given by the attacker flag. Rows hold _lineCount items, so both the height and the
 * padding round up to whole rows. The sizes and the text format sit in virtual methods so
 * subclasses can change them.
 */
using System.Collections.Generic;
using Data;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

public class ReportMailUserUnitsBattle : ReportMailUserUnitsBase
{
    public ReportMailUserUnitsBattle(bool attacker, int lineCount = 3, bool unitViewIsSimple = true) : base(attacker, "UserUnitsBattle", lineCount, unitViewIsSimple)
    {
    }

    /// <summary>
    /// Bound backing field for the loss bar; UpdateTexts sets it to lost divided by total, or to 0
    /// when the total is hidden.
    /// </summary>
    private readonly EZData.Property<float> _privateScrollValueProperty = new EZData.Property<float>();
    public EZData.Property<float> ScrollValueProperty 
    {
        get { return _privateScrollValueProperty; }
    }
    public float ScrollValue 
    {
        get { return ScrollValueProperty.GetValue(); }
        set { ScrollValueProperty.SetValue(value); }
    }

    /// <summary>
    /// Bound backing field for the loss bar's visibility; UpdateTexts sets it to whether the unit
    /// count is above zero.
    /// </summary>
    private readonly EZData.Property<bool> _privateProgressIsVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> ProgressIsVisibleProperty 
    {
        get { return _privateProgressIsVisibleProperty; }
    }
    public bool ProgressIsVisible 
    {
        get { return ProgressIsVisibleProperty.GetValue(); }
        set { ProgressIsVisibleProperty.SetValue(value); }
    }

    public override Point PreferableSize
    {
        get
        {
            List<UnitData> data = GetUnits();

            if (data == null)
            {
                return new Point(GetBaseWidth(), 0, 0);
            }

            // Works on a new list so the reinforcement units added below go into it rather than
            // into the list GetUnits returned.
            List<UnitData> result = new List<UnitData>();
            foreach (UnitData unit in data)
            {
                result.Add(unit);
            }

            // Reinforcements take precedence: attacker reinforcements are added only when
            // ShowReinforces is false.
            if(ShowReinforces)
            {
                AddReinforceUnits(result);
            }
            else if(ShowAttackers)
            {
                AddAttackerReinforcesUnits(result);
            }

            // With no Battle both keep these start values, so the block gets zero rows and only
            // the additional height.
            int unitsCount = 0;
            bool war = false;
            if(Battle != null)
            {
                // Tower battles count every unit except siege towers, on either side.
                if(Battle.Type == BattleMailType.TowerAttack || Battle.Type == BattleMailType.TowerDefence)
                {
                    foreach (UnitData unit in result)
                    {
                        if (unit.Unit.Type == UnitType.SiegeTower)
                        {
                            continue;
                        }

                        ++unitsCount;
                    }
                }
                else if (_attacker)
                {
                    // For any other battle type the attacker side counts every unit in the
                    // combined list, through the war flag below.
                    war = true;
                }
                else if(Battle.Type == BattleMailType.NomadAttackVsAttacker || Battle.Type == BattleMailType.NomadAttackVsDefender)
                {
                    // A defender in a nomad battle counts only siege towers.
                    foreach(UnitData unit in result)
                    {
                        if (unit.Unit.Type != UnitType.SiegeTower)
                        {
                            continue;
                        }

                        ++unitsCount;
                    }
                }
                else if (Battle != null && !_attacker)
                {
                    // Reached for a defender in a battle that is neither a tower nor a nomad type,
                    // so in practice only the field check below skips units, and it skips siege
                    // towers.
                    foreach (UnitData unit in result)
                    {
                        if ((Battle.Type == BattleMailType.NomadAttackVsAttacker 
                            || Battle.Type == BattleMailType.NomadAttackVsDefender) 
                            && unit.Unit.Type != UnitType.SiegeTower) 
                        {
                            continue;
                        }
                        if ((Battle.Type == BattleMailType.FieldAttackVsAttacker 
                            || Battle.Type == BattleMailType.FieldAttackVsDefender) 
                            && unit.Unit.Type == UnitType.SiegeTower)
                        {
                            continue;
                        }
                        if (Battle.Type == BattleMailType.TowerAttack && unit.Unit.Type == UnitType.SiegeTower)
                        {
                            continue;
                        }
                        if (Battle.Type == BattleMailType.TowerDefence && unit.Unit.Type == UnitType.SiegeTower)
                        {
                            continue;
                        }

                        ++unitsCount;
                    }
                }
                else
                {
                    war = true;
                }
            }

            // war counts every unit in the combined list, reinforcements included.
            if (war)
            {
                unitsCount = result.Count;
            }

            // Rounds up to whole rows: 7 units with _lineCount 3 give 2 rows plus 1 for the
            // remainder, so 3 rows and a height of 3*166 + 145 = 643 with the default sizes.
            int count = unitsCount/_lineCount;
            if (unitsCount%_lineCount != 0)
            {
                ++count;
            }

            return new Point(GetBaseWidth(), count*GetItemHeight() + GetAdditionalHeight(), 0);
        }
    }

    /// <summary>
    /// Pads the last row with placeholder items so it is full. For example, 7 units and _lineCount
    /// 3 raise count to 9, so 2 empty items are added; a count that is already a multiple,
    /// including 0, adds none.
    /// </summary>
    protected override void AddEmptyUnits(int unitsCount, int added, HorizontalLayout layout)
    {
        int count = unitsCount;
        for (; count%_lineCount != 0; ++count) { }

        for (int i = 0; i < count - unitsCount; ++i)
        {
            // added is how many items the current row holds; once it reaches _lineCount, a new row
            // from CreateLine takes the next placeholder.
            if (added >= _lineCount)
            {
                layout = CreateLine();
                added = 0;
            }

            // A null unit makes the item use its empty layout and skip filling values; the -1
            // counts mean no override.
            layout.AddChild(IoCSetup.Resolve<ReportMailUserUnitsItem>(null, _attacker, true, -1, -1, true));
            ++added;
        }
    }

    protected override void UpdateTexts(int unitsCount, int lost, int total)
    {
        // The base text update runs first; the lines below then set ActionText, LostText, the bar
        // and Victory.
        base.UpdateTexts(unitsCount, lost, total);

        ActionText = Language.ReportsMoreDetailed_Dialogs.Losses;

        // With nothing to show, the no-losses text is used and ScrollValue is left unchanged.
        if (unitsCount == 0)
        {
            SetNoLostText();
        }
        else if (Mail.IsAlliance)
        {
            // In these cases the battle was not won and the total for the listed side stays
            // hidden: the text shows lost over '?' and the bar is reset to 0. Which side hides its
            // total depends on the battle type.
            if (Battle.Type == BattleMailType.TowerAttack && Battle.ResultType != BattleResultType.Win && !_attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else if (Battle.Type == BattleMailType.TowerDefence && Battle.ResultType != BattleResultType.Win && _attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else if((Battle.Type == BattleMailType.FieldAttackVsAttacker || Battle.Type == BattleMailType.NomadAttackVsAttacker) 
                && Battle.ResultType != BattleResultType.Win && !_attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else if ((Battle.Type == BattleMailType.FieldAttackVsDefender || Battle.Type == BattleMailType.NomadAttackVsDefender) 
                && Battle.ResultType != BattleResultType.Win && _attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else
            {
                // Both numbers are known here: with lost 25 and total 100 the bar is 25/100 =
                // 0.25. A total of 0 leaves ScrollValue as it was.
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), Helper.FormatNumberWithSeparator(total));

                if (total > 0)
                {
                    ScrollValue = (float)lost/total;
                }
            }
        }
        else
        {
            // Non-alliance mail hides the total for the same side and type combinations as the
            // alliance branch, checked in another order.
            if ((Battle.Type == BattleMailType.FieldAttackVsAttacker || Battle.Type == BattleMailType.NomadAttackVsAttacker) 
                && Battle.ResultType != BattleResultType.Win && !_attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else if (Battle.Type == BattleMailType.TowerAttack && Battle.ResultType != BattleResultType.Win && !_attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else if (Battle.Type == BattleMailType.TowerDefence && Battle.ResultType != BattleResultType.Win && _attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else if ((Battle.Type == BattleMailType.FieldAttackVsDefender || Battle.Type == BattleMailType.NomadAttackVsDefender) 
                && Battle.ResultType != BattleResultType.Win && _attacker)
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), "?");
                ScrollValue = 0;
            }
            else
            {
                LostText = string.Format(GetLostTextFormat(), Helper.FormatNumberWithSeparator(lost), Helper.FormatNumberWithSeparator(total));
                if (total > 0)
                {
                    ScrollValue = (float)lost/total;
                }
            }
        }

        // Bar visibility depends only on unitsCount, even when the total is hidden.
        ProgressIsVisible = unitsCount > 0;

        Victory = IsWon;
    }

    protected virtual string GetLostTextFormat()
    {
        // NGUI colour markup: {0} is the lost count in red and {1} the total in a second colour;
        // each [-] ends a colour.
        return "[FF0000]{0}/[-][81c422]{1}[-]";
    }

    protected virtual void SetNoLostText()
    {
        LostText = Language.ReportsMoreDetailed_Dialogs.NoLosses;
    }

    /// <summary>
    /// Block width; PreferableSize adds GetItemHeight for each row and GetAdditionalHeight once to
    /// get the height.
    /// </summary>
    protected virtual int GetBaseWidth()
    {
        return 368;
    }

    protected virtual int GetItemHeight()
    {
        // Same value as ReportMailUserUnitsItem.HEIGHT.
        return 166;
    }

    protected virtual int GetAdditionalHeight()
    {
        return 145;
    }
}
