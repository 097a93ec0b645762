/// <summary>
/// Line of an offer with the extra gold it gives on top of its price in gold, e.g. "+1,500".
/// </summary>
public class BankAdditionalGoldBlock : DynamicControl
{
    /// <summary>
    /// Backing stores of the two shown texts. Title and Value only read and write them through
    /// GetValue and SetValue, and TitleProperty and ValueProperty hand out these same objects.
    /// </summary>
    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateValueProperty = new EZData.Property<string>();

    public EZData.Property<string> TitleProperty
    {
        get
        {
            return _privateTitleProperty;
        }
    }

    public string Title
    {
        get
        {
            return TitleProperty.GetValue();
        }
        set
        {
            TitleProperty.SetValue(value);
        }
    }

    public EZData.Property<string> ValueProperty
    {
        get
        {
            return _privateValueProperty;
        }
    }

    public string Value
    {
        get
        {
            return ValueProperty.GetValue();
        }
        set
        {
            ValueProperty.SetValue(value);
        }
    }

    public BankAdditionalGoldBlock(float additionalMoney)
        : base("BankPanel/BankAdditionalGoldBlock")
    {
        Title = Language.Bank_Dialog.BonusGold;
        // The cast to long cuts off the fraction instead of rounding, so an amount of 1500.9 is
        // shown as "+1,500".
        Value = "+" + Helper.FormatNumberWithSeparator((long)additionalMoney);
    }
}
