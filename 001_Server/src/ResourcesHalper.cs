/*
 * Builds sorted lists of shop items from the game dictionary and supplies a comparison that orders
 * city skins by ownership. GetResourceItems filters by type and the shop flag, then sorts with
 * whatever comparison the caller passes, such as CitySkinsComparison.
 */
using Data;
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

public class ResourcesHalper
{
    public static List<DictionaryInfo.Item> GetResourceItems(ItemType type, Comparison<DictionaryInfo.Item> comparison)
    {
        List<DictionaryInfo.Item> items = new List<DictionaryInfo.Item>();
        foreach (KeyValuePair<int, DictionaryInfo.Item> kvp in CoreBase.Game.Dictionary.Items)
        {
            if(kvp.Value.Type != type)
                continue;
            if(!kvp.Value.IsUseShop)
                continue;
            // OnlyBild items are listed only when the user already owns one; items with other
            // access types are listed whether owned or not.
            if(kvp.Value.AccessType == ItemAccessTypes.OnlyBild && !CoreBase.Game.User.Items.ContainsKey(kvp.Value.Id))
                continue;
            items.Add(kvp.Value);
        }
        // List.Sort is not stable, so items the comparison treats as equal may come out in any
        // order.
        items.Sort(comparison);
        return items;
    }

    public static int CitySkinsComparison(DictionaryInfo.Item it1, DictionaryInfo.Item it2)
    {
        ItemData data;
        CoreBase.Game.User.Items.TryGetValue(it1.Id, out data);
        ItemData data2;
        CoreBase.Game.User.Items.TryGetValue(it2.Id, out data2);
        if (data == null && data2 == null)
        {
            // Neither item is owned, so they compare as equal.
            return 0;
        }
        // Owned items sort before unowned ones.
        if (data != null && data2 == null)
        {
            return -1;
        }
        if (data == null && data2 != null)
        {
            return 1;
        }
        // When both are owned, an OnlyBild item goes first, so an owned OnlyBild skin precedes an
        // owned skin of any other access type.
        if (data != null && it1.AccessType == ItemAccessTypes.OnlyBild)
        {
            return -1;
        }
        if (it2.AccessType == ItemAccessTypes.OnlyBild)
        {
            return 1;
        }
        return 0;
    }
}
