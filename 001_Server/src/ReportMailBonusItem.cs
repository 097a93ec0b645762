/*
 * A report row with a translated bonus label and a percentage whose sign is written explicitly in
 * front of a separator-formatted magnitude.
 */
using EZData;
using UnityEngine;

public class ReportMailBonusItem : DynamicControl
{
    public ReportMailBonusItem(DataHelper.CommonBonus bonus, float value) : base("Mail/Report/Block/BonusItem")
    {
      this.BonusLabel = LanguageHelper.GetCommonBonusTranlation(bonus);
      // Positive values get "+" and all others "-", then the absolute value goes through
      // Helper.FormatNumberWithSeparator. For example, -7.5 becomes "-" followed by the formatted
      // 7.5 and "%".
      this.BonusValue = string.Format("{0}{1}%", (double) value > 0.0 ? "+" : "-", Helper.FormatNumberWithSeparator((double) Mathf.Abs(value)));
    }

    public Property<string> BonusLabelProperty { get; } = new Property<string>();

    public string BonusLabel
    {
      get
      {
        return this.BonusLabelProperty.GetValue();
      }
      set
      {
        this.BonusLabelProperty.SetValue(value);
      }
    }

    public Property<string> BonusValueProperty { get; } = new Property<string>();

    public string BonusValue
    {
      get
      {
        return this.BonusValueProperty.GetValue();
      }
      set
      {
        this.BonusValueProperty.SetValue(value);
      }
    }
}
