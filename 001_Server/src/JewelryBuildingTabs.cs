using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Data;
using DictionaryInfo;

/// <summary>
/// The tabs of the jewellery's BuildingPanel: inlay, combination (index 1, which the gem
/// dialog's Fuse button selects) and the gem store. Register puts them into BuildingPanel.Tabs
/// when the program loads.
/// </summary>
public static class JewelryBuildingTabs
{
    public const string InlayIcon = "tab_icon_inlay";
    public const string CombineIcon = "tab_icon_combine";
    public const string SafeIcon = "tab_icon_safe";

    [ModuleInitializer]
    public static void Register()
    {
        BuildingPanel.Tabs[BuildingType.Jewelry] = new List<KeyValuePair<string, Func<BuildingData, DynamicControl>>>
        {
            new KeyValuePair<string, Func<BuildingData, DynamicControl>>(InlayIcon, building => new JewelryInlayContent()),
            new KeyValuePair<string, Func<BuildingData, DynamicControl>>(CombineIcon, building => new JewelryCombintionContent()),
            new KeyValuePair<string, Func<BuildingData, DynamicControl>>(SafeIcon, building => new JewelrySafeContent()),
        };
    }
}
