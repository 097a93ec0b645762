/*
 * Builds the hero's characteristics list from a dictionary of bonus keys and values.
 * HeroCharacteristicsContent makes one HeroCharacteristicsItem per bonus, drops those whose value
 * is zero or whose name is empty, and groups the rest in a SortedDictionary keyed by
 * HeroHelper.GetBonusCategory, so categories come out in ascending number. Each category gets a
 * HeroSetCharacteristicsCategoryItem caption, then its rows sorted by name, all inside one Scroll.
 * A row fixes its sign and suffix in the constructor but formats its Value only once its controls
 * are created.
 */
using System;
using System.Collections.Generic;
using EZData;

/// <summary>
/// One bonus row of the hero's characteristics: the bonus name (Text) and its value, signed and
/// with "%" except for spell power points.
/// </summary>
public class HeroCharacteristicsItem : DynamicControl
{
    protected readonly double _value;
    protected readonly string _sign;
    protected readonly string _suffix;
    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<string> _privateValueProperty = new Property<string>();

    public HeroCharacteristicsItem(Enum key, double value, string prefab = "Hero/HeroCharacteristicsItem") : base(prefab)
    {
        _value = value;
        // Negative numbers already print their own minus sign, so only a positive value gets "+";
        // zero gets no sign at all.
        _sign = value > 0 ? "+" : string.Empty;
        // Points bonuses (the spell power ones in HeroHelper.IsPointsBonus) print as plain
        // numbers; every other key gets "%".
        _suffix = HeroHelper.IsPointsBonus(key) ? string.Empty : "%";
        Text = HeroHelper.GetBonusName(key);
        IsFlexibleWidth = true;
    }

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    public Property<string> ValueProperty
    {
        get { return _privateValueProperty; }
    }

    public string Value
    {
        get { return ValueProperty.GetValue(); }
        set { ValueProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // The 0.## format keeps at most two decimals and drops trailing zeros, so 12.345 as a
        // percentage gives "+12.35%" and -3 as a points bonus gives "-3".
        Value = string.Format("{0}{1:0.##}{2}", _sign, _value, _suffix);
    }
}

/// <summary>
/// The caption row of one bonus category in a characteristics list.
/// </summary>
public class HeroSetCharacteristicsCategoryItem : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();

    public HeroSetCharacteristicsCategoryItem(string caption) : base("Hero/Sets/HeroSetCharacteristicsCategoryItem")
    {
        Text = caption;
        IsFlexibleWidth = true;
    }

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }
}

/// <summary>
/// A scroll of bonus rows (HeroCharacteristicsItem) grouped under their category captions, the
/// categories in ascending order and the rows by name; bonuses without a name or of zero are left
/// out.
/// </summary>
public class HeroCharacteristicsContent : VerticalDynamicContent
{
    private readonly Dictionary<Enum, double> _bonuses;

    public HeroCharacteristicsContent(Dictionary<Enum, double> bonuses)
        : base(DynamicPanelsConstants.EmptyControlWithBackgroundPrefab, 768)
    {
        _bonuses = bonuses;
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    /// <summary>
    /// Refilled on each CreateControls with only the rows that were shown, in display order; it is
    /// null before the first call.
    /// </summary>
    public List<HeroCharacteristicsItem> Items { get; private set; }

    protected override void CreateControls()
    {
        base.CreateControls();
        Items = new List<HeroCharacteristicsItem>();
        SortedDictionary<int, List<HeroCharacteristicsItem>> categories = new SortedDictionary<int, List<HeroCharacteristicsItem>>();
        foreach (KeyValuePair<Enum, double> bonus in _bonuses)
        {
            // The row is built before the filter because its localized Text is what the empty-name
            // test checks; a skipped row is never added anywhere.
            HeroCharacteristicsItem item = new HeroCharacteristicsItem(bonus.Key, bonus.Value);
            // The test is an exact compare, so a tiny nonzero sum still gets a row.
            if (bonus.Value == 0 || string.IsNullOrEmpty(item.Text))
            {
                continue;
            }
            List<HeroCharacteristicsItem> items;
            int category = HeroHelper.GetBonusCategory(bonus.Key);
            if (!categories.TryGetValue(category, out items))
            {
                categories[category] = items = new List<HeroCharacteristicsItem>();
            }
            items.Add(item);
        }

        AddChild(new VBorderSpacingControl(11));
        Scroll scroll = AddChild<Scroll>();
        // With nothing left after filtering, the scroll holds only the empty-stats message and the
        // loop below adds nothing.
        if (categories.Count == 0)
        {
            scroll.AddChild(new TextInfoContent(Language.PalaceWarrior_Dialog.EmptyHeroSkillsStats));
        }
        foreach (KeyValuePair<int, List<HeroCharacteristicsItem>> category in categories)
        {
            scroll.AddChild(new HeroSetCharacteristicsCategoryItem(LanguageHelper.GetLocalizedHeroSkillCategory(category.Key)));
            // Ordinal comparison orders names by character code, not by the rules of the current
            // culture.
            category.Value.Sort((a, b) => string.CompareOrdinal(a.Text, b.Text));
            foreach (HeroCharacteristicsItem item in category.Value)
            {
                scroll.AddChild(new SpacingControl(0, 3));
                scroll.AddChild(item);
                Items.Add(item);
            }
            scroll.AddChild(new SpacingControl(0, 5));
        }
        AddChild(new VBottomBorderSpacingControl(12));
    }
}
