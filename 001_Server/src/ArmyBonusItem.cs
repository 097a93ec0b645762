/*
 * A report row for one common bonus. The constructor turns the bonus type into a translated label
 * and the value into a signed percentage, and keeps both in bindable properties.
 */
using EZData;
using UnityEngine;

public class ArmyBonusItem : DynamicControl
{
    public ArmyBonusItem(DataHelper.CommonBonus bonus, float value) : base("Mail/Report/Block/ArmyBonusItem")
    {
      this.BonusLabel = LanguageHelper.GetCommonBonusTranlation(bonus);
      // The sections pick "+" for zero and positive values and "-" for negative ones, with at most
      // two decimals. For example, 12.345 gives "+12.35%" and -5 gives "-5%".
      this.BonusValue = string.Format("{0:+0.##;-0.##}%", value);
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
