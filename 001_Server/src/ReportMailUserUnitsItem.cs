/*
 * One cell of a battle report's unit grid: it shows a unit's icon and its losses as text and a
 * bar, or an empty placeholder when built with a null unit. CreateControls picks alliance or plain
 * mail handling. Both resolve the lost and total counts from the constructor overrides and fall
 * back to the unit's own figures when an override is -1. In the listed cases where the battle
 * wasn't won, the total shows as '?'. Press handlers drive the click-effect flag, and Click opens
 * the unit details panel.
 */
using Data;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class ReportMailUserUnitsItem : ReportMailBattleBlock
{
    /// <summary>
    /// Row height of one item; the battle block's GetItemHeight returns the same value for sizing.
    /// </summary>
    public const int HEIGHT = 166;

    protected readonly UnitData _unit;
    protected readonly bool _attacker;
    protected readonly bool _unitViewIsSimple;
    /// <summary>
    /// A value of -1 in either count means the unit's own Total or Lost is used instead.
    /// </summary>
    protected readonly int _unitTotal;
    protected readonly int _unitLost;
    protected readonly bool _isMyUnit;

    /// <summary>
    /// A null unit selects the empty layout, and CreateControls then fills nothing.
    /// </summary>
    public ReportMailUserUnitsItem(UnitData unit, bool attacker, bool unitViewIsSimple, int unitTotal = -1, int unitLost = -1, bool isMyUnit = false) 
        :  base(unit != null ? "UserUnitsItem" : "UserUnitsItemEmpty")
    {
        _unit = unit;
        _attacker = attacker;
        _unitViewIsSimple = unitViewIsSimple;
        _unitTotal = unitTotal;
        _unitLost = unitLost;
        _isMyUnit = isMyUnit;
    }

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

    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ImageProperty 
    {
        get { return _privateImageProperty; }
    }
    public Texture2D Image 
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    private readonly EZData.Property<string> _privateValueProperty = new EZData.Property<string>();
    public EZData.Property<string> ValueProperty 
    {
        get { return _privateValueProperty; }
    }
    public string Value 
    {
        get { return ValueProperty.GetValue(); }
        set { ValueProperty.SetValue(value); }
    }

    /// <summary>
    /// Bound flag set when the item shows a single number (survivors or the spy count) instead of
    /// lost over total.
    /// </summary>
    private readonly EZData.Property<bool> _privateExtendedViewProperty = new EZData.Property<bool>();
    public EZData.Property<bool> ExtendedViewProperty 
    {
        get { return _privateExtendedViewProperty; }
    }
    public bool ExtendedView 
    {
        get { return ExtendedViewProperty.GetValue(); }
        set { ExtendedViewProperty.SetValue(value); }
    }

    private readonly EZData.Property<bool> _privateClickEffectEnableProperty = new EZData.Property<bool>();
    public EZData.Property<bool> ClickEffectEnableProperty 
    {
        get { return _privateClickEffectEnableProperty; }
    }
    public bool ClickEffectEnable 
    {
        get { return ClickEffectEnableProperty.GetValue(); }
        set { ClickEffectEnableProperty.SetValue(value); }
    }

    /// <summary>
    /// Bound flag set only in the hidden-total branches, from the lost override.
    /// </summary>
    private readonly EZData.Property<bool> _privateUnknownTypeProperty = new EZData.Property<bool>();
    public EZData.Property<bool> UnknownTypeProperty 
    {
        get { return _privateUnknownTypeProperty; }
    }
    public bool UnknownType 
    {
        get { return UnknownTypeProperty.GetValue(); }
        set { UnknownTypeProperty.SetValue(value); }
    }

    public void Click()
    {
        // Passes the survivors (total minus lost) to the details panel; a count left at -1 is taken
        // from the unit itself.
        PanelManager.OpenUnitDetails(CoreBase.Game.User.CurrentCityId, _unit.Id, _isMyUnit, true, false, false, 
            (_unitTotal != -1 ? _unitTotal : _unit.Total) - (_unitLost != -1 ? _unitLost : _unit.Lost));
    }

    public void PressStart()
    {
        // The pressed state is exposed for binding; PressEnd clears it.
        ClickEffectEnable = true;
    }

    public void PressEnd()
    {
        ClickEffectEnable = false;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // Placeholder items stop here, after the base controls are built, so no icon or text is
        // set.
        if (_unit == null)
        {
            return;
        }

        if (Mail.IsAlliance)
        {
            AllianceBattleMail();
        }
        else
        {
            SimpleBattleMail();
        }

        // The icon and the base Update run after the text, for filled items only.
        SetUnitIcon();

        Update();
    }

    /// <summary>
    /// Virtual so subclasses can show a different image; the default takes the icon from the unit's
    /// definition.
    /// </summary>
    protected virtual void SetUnitIcon()
    {
        SetImage(ImageProperty, _unit.Unit.Icon);
    }

    /// <summary>
    /// NGUI colour tags for the lost count and the total; each use is closed by [-].
    /// </summary>
    protected virtual string GetFirstColor()
    {
        return "[ff1c04]";
    }

    protected virtual string GetSecondColor()
    {
        return "[81c422]";
    }

    private void AllianceBattleMail()
    {
        // Lost comes from the override when one is given, otherwise from the unit.
        int lost = _unitLost != -1 ? _unitLost : _unit.Lost;

        // Totals are hidden only when lost differs from the unit's own Total; if they match, the
        // full text is shown even in a lost battle.
        if (_unit.Total != lost)
        {
            // Each check below shows lost over '?' with the bar at 0 for a battle not won. The
            // cases differ by battle type and side, and for tower battles also by the alliance
            // role of the mail.
            if (Battle != null && (Battle.Type == BattleMailType.NomadAttackVsAttacker || Battle.Type == BattleMailType.FieldAttackVsAttacker) 
                && _attacker == false && Battle.ResultType != BattleResultType.Win)
            {
                Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() + "/?[-]";
                ScrollValue = 0;
                // UnknownType tests the override field, not the resolved lost, so it is true only
                // when 0 losses were passed in explicitly.
                UnknownType = _unitLost == 0;
                return;
            }

            if (Battle != null && (Battle.Type == BattleMailType.TowerAttack 
                || Battle.Type == BattleMailType.TowerDefence) && 
                (Mail.AllianceType == MessageType.SenderAllianceAttacker || Mail.AllianceType == MessageType.SenderAllianceAttackerReinforcement) && 
                Battle.ResultType != BattleResultType.Win && _attacker == false)
            {
                Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() + "/?[-]";
                ScrollValue = 0;
                UnknownType = _unitLost == 0;
                return;
            }

            if (Battle != null && (Battle.Type == BattleMailType.TowerAttack 
                || Battle.Type == BattleMailType.TowerDefence) 
                && (Mail.AllianceType == MessageType.SenderAllianceDefenderReinforcement || Mail.AllianceType == MessageType.SenderAllianceDefender)
                && Battle.ResultType != BattleResultType.Win && _attacker == true)
            {
                Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() + "/?[-]";
                ScrollValue = 0;
                UnknownType = _unitLost == 0;
                return;
            }

            if (Battle != null && (Battle.Type == BattleMailType.FieldAttackVsDefender || Battle.Type == BattleMailType.NomadAttackVsDefender) 
                && _attacker == true && Battle.ResultType != BattleResultType.Win)
                {
                    Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() + "/?[-]";
                    ScrollValue = 0;
                    UnknownType = _unitLost == 0;
                    return;
                }  
        }

        // The extended view shows survivors: a total of 200 with 50 lost gives 150.
        if (!_unitViewIsSimple)
        {
            ExtendedView = true;
            // Uses the lost override only when the unit's own Total is not -1 as well.
            int unitLost = _unit.Total != -1 && _unitLost != -1 ? _unitLost : _unit.Lost;
            Value = Helper.FormatNumberWithSeparator((_unitTotal != -1 ? _unitTotal : _unit.Total) - unitLost);
        }
        else
        {
            Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() 
                + "/" + Helper.ConvertIntNumberToString(_unitTotal != -1 ? _unitTotal : _unit.Total) + "[-]";
            int unitLost = _unit.Total != -1 && _unitLost != -1 ? _unitLost : _unit.Lost;
            // The bar ratio divides by the unit's own Total, not the override: 50 lost of 200
            // gives 0.25, and a Total of 0 or less gives 0.
            ScrollValue = _unit.Total > 0 ? (float)unitLost/_unit.Total : 0;
        }
    }

    private void SimpleBattleMail()
    {
        // Plain mail follows the same pattern as the alliance branch, but tower battles here don't
        // check the mail's alliance role.
        int lost = _unitLost != -1 ? _unitLost : _unit.Lost;

        if (_unit.Total != lost)
        {
            if (Battle != null && (Battle.Type == BattleMailType.NomadAttackVsAttacker || Battle.Type == BattleMailType.FieldAttackVsAttacker) 
                && _attacker == false && Battle.ResultType != BattleResultType.Win)
            {
                Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() + "/?[-]";
                ScrollValue = 0;
                // Here UnknownType is also true when no override was passed (-1).
                UnknownType = _unitLost <= 0;
                return;
            }

            if (Battle != null && Battle.Type == BattleMailType.TowerAttack 
                && Battle.ResultType != BattleResultType.Win && _attacker == false)
            {
                Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() + "/?[-]";
                ScrollValue = 0;
                UnknownType = _unitLost <= 0;
                return;
            }

            if (Battle != null && (Battle.Type == BattleMailType.FieldAttackVsDefender 
                || Battle.Type == BattleMailType.NomadAttackVsDefender || Battle.Type == BattleMailType.TowerDefence) 
                && Battle.ResultType != BattleResultType.Win && _attacker == true)
                {
                    Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor() + "/?[-]";
                    ScrollValue = 0;
                    UnknownType = _unitLost <= 0;
                    return;
                }

        }

        int unitLost = 0;
        if (!_unitViewIsSimple)
        {
            ExtendedView = true;
            unitLost = _unit.Total != -1 && _unitLost != -1 ? _unitLost : _unit.Lost;
            Value = Helper.FormatNumberWithSeparator((_unitTotal != -1 ? _unitTotal : _unit.Total) - unitLost);
        }
        else if(Mail.Type == MailType.Spy)
        {
            // Spy reports show only the count, prefixed with 'x', and leave the bar untouched.
            ExtendedView = true;
            Value = "x" + Helper.FormatNumberWithSeparator(_unitTotal != -1 ? _unitTotal : _unit.Total);
        }
        else
        {
            Value = GetFirstColor() + FormatLost(lost) + "[-]" + GetSecondColor()
                + "/" + Helper.ConvertIntNumberToString(_unitTotal != -1 ? _unitTotal : _unit.Total) + "[-]";
            unitLost = _unit.Total != -1 && _unitLost != -1 ? _unitLost : _unit.Lost;
            ScrollValue = _unit.Total > 0 ? (float)unitLost/_unit.Total : 0;
        }
    }

    private string FormatLost(int lost) 
    {
        // Counts up to 10000 use separator formatting; larger ones go through
        // ConvertIntNumberToString, the same call used for totals.
        return lost <= 10000 ? Helper.FormatNumberWithSeparator(lost) : Helper.ConvertIntNumberToString(lost);
    }
}
