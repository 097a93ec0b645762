using EZData;

/// <summary>
/// Item shop card (State SHOP_STATE): the price with Buy for an item sold for gold, and Use while
/// the player owns at least one.
/// </summary>
public class ShopItem : BuyableItem
{
    private readonly Property<bool> _privateBuyButtonVisibleProperty = new Property<bool>();
    private readonly Property<bool> _privateUseButtonVisibleProperty = new Property<bool>();

    public ShopItem(string prefabName = "GameItem") : base(prefabName)
    {
    }

    public Property<bool> BuyButtonVisibleProperty
    {
        get { return _privateBuyButtonVisibleProperty; }
    }

    public bool BuyButtonVisible
    {
        get { return BuyButtonVisibleProperty.GetValue(); }
        set { BuyButtonVisibleProperty.SetValue(value); }
    }

    public Property<bool> UseButtonVisibleProperty
    {
        get { return _privateUseButtonVisibleProperty; }
    }

    public bool UseButtonVisible
    {
        get { return UseButtonVisibleProperty.GetValue(); }
        set { UseButtonVisibleProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        State = SHOP_STATE;
        base.CreateControls();
    }

    /// <summary>
    /// Which of the buy parts the card shows for its item; runs each time the item is set.
    /// </summary>
    protected virtual void InitVisibility()
    {
        bool sold = Item != null && Item.RealMoney > 0;
        BuyButtonVisible = sold;
        PriceVisible = sold;
    }

    protected override void UpdateData()
    {
        base.UpdateData();
        InitVisibility();
    }

    protected override void UpdateUserData()
    {
        base.UpdateUserData();
        UseButtonVisible = Item != null && Count > 0;
        ItemCompetitionBonus.Apply(this);
    }
}
