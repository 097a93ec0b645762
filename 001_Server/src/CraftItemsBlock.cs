/// <summary>
/// The forge's list of the items of one category that can be crafted. The jewellery's inlay tab,
/// copied from the forge's craft tab, keeps a field of this type that it never fills.
/// </summary>
public class CraftItemsBlock : DynamicControl
{
    public CraftItemsBlock() : base("BuildingsPanel/Blacksmith/CraftItems")
    {
    }
}
