/*
 * Keeps the texts, prices and flags of a build, upgrade or training block in EZData properties
 * that the prefab binds to. Each value is stored once in its private Property field: the public
 * XProperty getter hands that object to the binding, and the plain X property reads and writes
 * through GetValue and SetValue, so a value set from code shows in the prefab. Subclasses fill the
 * prices with GetPriceValue and override the click methods.
 */
using Braredex.Vikings.Server.API.Dictionary;
using EZData;

/// <summary>
/// Base of the blocks that build, upgrade or train for resources (left button, ImproveClick) or
/// for gold (right button, DonateImproveClick): the prices, time and texts that the subclass fills
/// in and the prefab binds.
/// </summary>
public class ImproveBlock : BaseBlock
{
    /// <summary>
    /// Each of these fields stores one bound value and is created with the block, so the XProperty
    /// getters never return null and a binding made early sees later sets.
    /// </summary>
    private readonly Property<string> _privateImproveButtonTextProperty = new Property<string>();
    private readonly Property<string> _privateDonateImproveButtonTextProperty = new Property<string>();
    private readonly Property<string> _privateImproveTextProperty = new Property<string>();
    private readonly Property<string> _privateLeftTextProperty = new Property<string>();
    private readonly Property<string> _privateRightTextProperty = new Property<string>();
    private readonly Property<string> _privateImproveTimeProperty = new Property<string>();
    private readonly Property<string> _privateDonatePriceProperty = new Property<string>();
    private readonly Property<string> _privateFoodPriceProperty = new Property<string>();
    private readonly Property<string> _privateWoodPriceProperty = new Property<string>();
    private readonly Property<string> _privateMetalPriceProperty = new Property<string>();
    private readonly Property<string> _privateStonePriceProperty = new Property<string>();
    private readonly Property<string> _privateHoneyPriceProperty = new Property<string>();
    private readonly Property<bool> _privateCanImproveProperty = new Property<bool>();
    /// <summary>
    /// A flag and its text are kept as two separate values, so a subclass sets both to show or hide
    /// the competition bonus time.
    /// </summary>
    private readonly Property<bool> _privateCompetitionBonusTimeProperty = new Property<bool>();
    private readonly Property<string> _privateCompetitionBonusTimeValueProperty = new Property<string>();

    public ImproveBlock(string prefabName) : base(prefabName)
    {
        // Set here so the resources button starts enabled; a subclass clears it when the action
        // cannot start.
        CanImprove = true;
    }

    public Property<string> ImproveButtonTextProperty
    {
        get { return _privateImproveButtonTextProperty; }
    }

    public string ImproveButtonText
    {
        get { return ImproveButtonTextProperty.GetValue(); }
        set { ImproveButtonTextProperty.SetValue(value); }
    }

    public Property<string> DonateImproveButtonTextProperty
    {
        get { return _privateDonateImproveButtonTextProperty; }
    }

    public string DonateImproveButtonText
    {
        get { return DonateImproveButtonTextProperty.GetValue(); }
        set { DonateImproveButtonTextProperty.SetValue(value); }
    }

    public Property<string> ImproveTextProperty
    {
        get { return _privateImproveTextProperty; }
    }

    public string ImproveText
    {
        get { return ImproveTextProperty.GetValue(); }
        set { ImproveTextProperty.SetValue(value); }
    }

    public Property<string> LeftTextProperty
    {
        get { return _privateLeftTextProperty; }
    }

    public string LeftText
    {
        get { return LeftTextProperty.GetValue(); }
        set { LeftTextProperty.SetValue(value); }
    }

    public Property<string> RightTextProperty
    {
        get { return _privateRightTextProperty; }
    }

    public string RightText
    {
        get { return RightTextProperty.GetValue(); }
        set { RightTextProperty.SetValue(value); }
    }

    public Property<string> ImproveTimeProperty
    {
        get { return _privateImproveTimeProperty; }
    }

    public string ImproveTime
    {
        get { return ImproveTimeProperty.GetValue(); }
        set { ImproveTimeProperty.SetValue(value); }
    }

    public Property<string> DonatePriceProperty
    {
        get { return _privateDonatePriceProperty; }
    }

    public string DonatePrice
    {
        get { return DonatePriceProperty.GetValue(); }
        set { DonatePriceProperty.SetValue(value); }
    }

    public Property<string> FoodPriceProperty
    {
        get { return _privateFoodPriceProperty; }
    }

    public string FoodPrice
    {
        get { return FoodPriceProperty.GetValue(); }
        set { FoodPriceProperty.SetValue(value); }
    }

    public Property<string> WoodPriceProperty
    {
        get { return _privateWoodPriceProperty; }
    }

    public string WoodPrice
    {
        get { return WoodPriceProperty.GetValue(); }
        set { WoodPriceProperty.SetValue(value); }
    }

    public Property<string> MetalPriceProperty
    {
        get { return _privateMetalPriceProperty; }
    }

    public string MetalPrice
    {
        get { return MetalPriceProperty.GetValue(); }
        set { MetalPriceProperty.SetValue(value); }
    }

    public Property<string> StonePriceProperty
    {
        get { return _privateStonePriceProperty; }
    }

    public string StonePrice
    {
        get { return StonePriceProperty.GetValue(); }
        set { StonePriceProperty.SetValue(value); }
    }

    public Property<string> HoneyPriceProperty
    {
        get { return _privateHoneyPriceProperty; }
    }

    public string HoneyPrice
    {
        get { return HoneyPriceProperty.GetValue(); }
        set { HoneyPriceProperty.SetValue(value); }
    }

    /// <summary>
    /// False greys out the resources button (another construction or research is queued).
    /// </summary>
    public Property<bool> CanImproveProperty
    {
        get { return _privateCanImproveProperty; }
    }

    public bool CanImprove
    {
        get { return CanImproveProperty.GetValue(); }
        set { CanImproveProperty.SetValue(value); }
    }

    public Property<bool> CompetitionBonusTimeProperty
    {
        get { return _privateCompetitionBonusTimeProperty; }
    }

    public bool CompetitionBonusTime
    {
        get { return CompetitionBonusTimeProperty.GetValue(); }
        set { CompetitionBonusTimeProperty.SetValue(value); }
    }

    public Property<string> CompetitionBonusTimeValueProperty
    {
        get { return _privateCompetitionBonusTimeValueProperty; }
    }

    public string CompetitionBonusTimeValue
    {
        get { return CompetitionBonusTimeValueProperty.GetValue(); }
        set { CompetitionBonusTimeValueProperty.SetValue(value); }
    }

    /// <summary>
    /// The base versions only play the click sound, so an override that calls base keeps the sound,
    /// and one that does not loses it.
    /// </summary>
    public virtual void ImproveClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
    }

    public virtual void DonateImproveClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
    }

    /// <summary>
    /// A click on the prices; subclasses open the resource shop when something is short.
    /// </summary>
    public virtual void PriceHolderClick()
    {
    }

    /// <summary>
    /// The price as shown: red when the city holds less of the resource, else the normal colour;
    /// nothing for a zero price.
    /// </summary>
    protected string GetPriceValue(ResourceType type, long value)
    {
        // A zero or negative price gives an empty text, so a resource the action does not need
        // shows a blank label instead of "0".
        if (value <= 0)
        {
            return string.Empty;
        }
        // Without panel data, the resource count is taken for city id 0.
        int cityId = Data != null ? Data.CityId : 0;
        // The result is the bracketed colour code, the converted number and the closing [-] tag.
        // Only a price strictly above the city's stock turns red: a price of 1500 with 1200 in
        // stock gives "FF0000", while 1500 with 1500 in stock keeps "FFE49C".
        return string.Format("[{1}]{0}[-]", Helper.ConvertIntNumberToString(value),
            value > DataHelper.GetResourceCount(type, cityId) ? "FF0000" : "FFE49C");
    }
}
