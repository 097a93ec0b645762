using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using DictionaryInfo;

/// <summary>
/// The openers of the item shop's screens and of the dialogs that item cards ask.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// Asks before an item replaces the active boost of its type; Yes closes the question and runs
    /// yesClicked.
    /// </summary>
    public static void ShowActivateBoostDialog(DictionaryInfo.Item item, BoostType boostType, Action yesClicked)
    {
        string boostName = (int)boostType < Language.Boosts.BoostsName.Count ? (string)Language.Boosts.BoostsName[(int)boostType] : string.Empty;
        OpenAlertDialog(Language.Message.Attention,
            string.Format("{0} ({1}). {2}?", Language.Boosts.YouHaveActiveBoostOfThisCategory, boostName, Language.Boosts.YouSureYouWantToActivateNewBoost),
            () =>
            {
                Back();
                if (yesClicked != null)
                {
                    yesClicked();
                }
            },
            Language.Common.Yes, Back, Language.Common.Noo);
    }

    /// <summary>
    /// Asks before replacing the active city skin with item; Yes runs yesClicked.
    /// </summary>
    public static void ShowHasAlreadyActivatedBoostDialog(DictionaryInfo.Item item, Action yesClicked)
    {
        PanelData data = new PanelData();
        data.Set("item", item);
        data.Set("yesClicked", yesClicked);
        Instance.OpenPanel(IoCSetup.ResolveType<HasAlreadyActivatedCitySkinDialog>(), data);
    }

    /// <summary>
    /// What still keeps the current town from moving; once nothing does, its Relocate button runs
    /// onReady with point (the place asked for, or an empty point for a random or home move).
    /// </summary>
    public static void OpenCityRelocationConditionsDialog(Point point, Action<Point> onReady)
    {
        PanelData data = new PanelData { CityId = CoreBase.Game.User.CurrentCityId };
        data.Set("caption", Language.Message.Attention);
        data.Set("point", point);
        data.Set("action", onReady);
        Instance.OpenPanel(IoCSetup.ResolveType<CityRelocationConditionsDialog>(), data);
    }

    /// <summary>
    /// The shop list of the items like the one a price asks for (same type, within its group).
    /// </summary>
    public static void OpenRequirementItemShop(ItemPrice price)
    {
        DictionaryInfo.Item item = DataHelper.GetItemInfo(price.ItemId);
        if (item == null)
        {
            return;
        }
        PanelData data = new PanelData { CityId = CoreBase.Game.User.CurrentCityId };
        data.Set("captionName", (string)Language.Items.Name[item.Id]);
        data.Set("itemType", item.Type);
        data.Set("itemGroup", item.ItemGroup);
        Instance.OpenPanel(IoCSetup.ResolveType<RequirementItemPanel>(), data);
    }

    /// <summary>
    /// The resource shop for the first resource (or material) that the city lacks for obtains
    /// (count times, each price times costBonus); nothing opens when nothing is missing.
    /// </summary>
    public static void OpenResourceBuyPanel(int cityId, Obtains obtains, int count = 1, float costBonus = 1f)
    {
        Condition problems = obtains != null ? DataHelper.GetUpgradeProblems(cityId, obtains, count, costBonus) : null;
        if (problems == null || problems.Prices == null)
        {
            return;
        }
        foreach (PriceBase price in problems.Prices)
        {
            ResourcePrice resource = price as ResourcePrice;
            if (resource != null)
            {
                OpenResourceShop(cityId, ResourceItemType(resource.ResourceType));
                return;
            }
            if (price is MaterialPrice)
            {
                OpenResourceShop(cityId, ItemType.Materials);
                return;
            }
        }
    }

    private static void OpenResourceShop(int cityId, ItemType itemType)
    {
        PanelData data = new PanelData { CityId = cityId };
        data.Set("itemType", itemType);
        Instance.OpenPanel(IoCSetup.ResolveType<SimpleResourcesShopPanel>(), data);
    }

    private static ItemType ResourceItemType(ResourceType type)
    {
        switch (type)
        {
            case ResourceType.Food:
                return ItemType.ResourceFood;
            case ResourceType.Wood:
                return ItemType.ResourceWood;
            case ResourceType.Stone:
                return ItemType.ResourceStone;
            case ResourceType.Metal:
                return ItemType.ResourceMetal;
            case ResourceType.Silver:
                return ItemType.ResourceSilver;
            default:
                return ItemType.Undefined;
        }
    }

    /// <summary>
    /// The item shop of the city, at its first tab.
    /// </summary>
    public static void OpenItemShop(int cityId)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<ItemShopPanel>(), new PanelData { CityId = cityId });
    }

    /// <summary>
    /// The active boosts; the town's skin row opens the skin's boosts.
    /// </summary>
    public static void OpenActiveBoosts()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<ActiveBoostsPanel>(), new PanelData());
    }
}
