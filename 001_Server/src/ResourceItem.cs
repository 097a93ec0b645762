using Braredex.Vikings.Server.API.Dictionary;
using EZData;

/// <summary>
/// Card of the resource, material and speed-up lists (State RESOURCE_STATE): Use while the player
/// owns one, otherwise buy-and-use for its price. Collection items are never sold.
/// </summary>
public class ResourceItem : BuyableItem
{
    private readonly Property<bool> _privateBuyAndUseButtonVisibleProperty = new Property<bool>();
    private readonly Property<bool> _privateUseButtonVisibleProperty = new Property<bool>();

    public ResourceItem(string prefabName = "GameItem") : base(prefabName)
    {
    }

    public Property<bool> BuyAndUseButtonVisibleProperty
    {
        get { return _privateBuyAndUseButtonVisibleProperty; }
    }

    public bool BuyAndUseButtonVisible
    {
        get { return BuyAndUseButtonVisibleProperty.GetValue(); }
        set { BuyAndUseButtonVisibleProperty.SetValue(value); }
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
        State = RESOURCE_STATE;
        base.CreateControls();
    }

    /// <summary>
    /// The buy parts follow the item each time it is set; a panel may hide them afterwards.
    /// </summary>
    protected override void UpdateData()
    {
        base.UpdateData();
        bool sold = Item != null && Item.RealMoney > 0 && Item.AccessType != ItemAccessTypes.Collection;
        BuyAndUseButtonVisible = sold;
        PriceVisible = sold;
    }

    protected override void UpdateUserData()
    {
        base.UpdateUserData();
        UseButtonVisible = Item != null && Count > 0;
        ItemCompetitionBonus.Apply(this);
    }
}
