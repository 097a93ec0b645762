using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The shop list of RequirementItemPanel: the items of one group, filtered by the panel's
/// "itemType", to buy or use the one an upgrade asks for.
/// </summary>
public class RequirementItemContent : ItemShopContent
{
    public void RebuildItems(ItemGroup group)
    {
        RebuildItems(false, group);
    }
}
