/// <summary>
/// A shop card for a bank-only item: it loads its image once its controls exist and hides the buy
/// button and price.
/// </summary>
public class BankOnlyItem : ShopItem
{
    public BankOnlyItem() : base("BankOnlyItem")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        LoadImage();
    }

    protected override void InitVisibility()
    {
        BuyButtonVisible = false;
        PriceVisible = false;
    }
}
