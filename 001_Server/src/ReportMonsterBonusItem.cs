/*
 * Shows one monster bonus as a translated title and a signed value, with a percent sign except for
 * the five bonus kinds listed below.
 */
using static DataHelper;
using UnityEngine;

public class ReportMonsterBonusItem : DynamicControl
{
    public ReportMonsterBonusItem(CommonBonus bonus, float value) : base("Mail/Report/Block/ReportMonsterBonusItem")
    {
        Title = LanguageHelper.GetCommonBonusTranlation(bonus);

        string percent = "%";
        // Zero takes the minus sign.
        string operation = value > 0 ? "+" : "-";

        if (bonus == CommonBonus.HeroMaximumSpellPower || bonus == CommonBonus.HeroAttackSeriesCount 
            || bonus == CommonBonus.MarchQuantity2 || bonus == CommonBonus.AttackSeriesCount || bonus == CommonBonus.MaximumSpellPower)
        {
            percent = string.Empty;
        }

        // The sign is written separately, so the absolute value is formatted: -12.5 on a percent
        // bonus gives '-', the formatted 12.5, then '%'.
        Value = string.Format("{0}{1}{2}", operation, Helper.FormatNumberWithSeparator(Mathf.Abs(value)), percent);
    }

    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();
    public EZData.Property<string> TitleProperty 
    {
        get { return _privateTitleProperty; }
    }
    public string Title 
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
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
}
