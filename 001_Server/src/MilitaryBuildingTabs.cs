using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Data;
using DictionaryInfo;

/// <summary>
/// The building-screen tabs of this part of the game: the Info tab (description, requirements,
/// construction, improve) of every building type that no other part registers, and the own tabs
/// of the barracks, embassy, command centre and military block. Runs once when the program loads.
/// </summary>
public static class MilitaryBuildingTabs
{
    public const string InfoIcon = "tab_icon_info";

    private static bool _registered;

    [ModuleInitializer]
    public static void Register()
    {
        if (_registered)
        {
            return;
        }
        _registered = true;
        foreach (BuildingType type in Enum.GetValues(typeof(BuildingType)))
        {
            if (type != BuildingType.Undefined && type != BuildingType.Academy && type != BuildingType.Hospital && type != BuildingType.Jewelry)
            {
                AddTab(type, InfoIcon, building => new BuildingInfoContent());
            }
        }
        // Forces (1) and Training (2); the train block returns to Training after a purchase.
        AddTab(BuildingType.Barracks, "tab_icon_army", building => new BarrackUnitsContent(building.CityId));
        AddTab(BuildingType.Barracks, "tab_icon_training", building => new BarrackTrainingContent(building.CityId));
        AddTab(BuildingType.Embassy, "tab_icon_reinforcements", building => new EmbassyContent(null));
        AddTab(BuildingType.Embassy, "tab_icon_onslaught", building => new EmbassyAssaultContent(null));
        // Forces in the town (1), garrisons (2) and marches (3, which the march speed-up opens).
        AddTab(BuildingType.CommandCenter, "tab_icon_army", building => new CommandCenterForcesContent(building.CityId, false));
        AddTab(BuildingType.CommandCenter, "tab_icon_garrisons", building => new CommandCenterForcesContent(building.CityId, true));
        AddTab(BuildingType.CommandCenter, "tab_icon_marches", building => new CommandCenterMarchesContent(building.CityId));
        AddTab(BuildingType.MilitaryBlock, "tab_icon_onslaught", building => new UnityEngine.MilitaryBlockAssaultListContent());
    }

    private static void AddTab(BuildingType type, string icon, Func<BuildingData, DynamicControl> content)
    {
        List<KeyValuePair<string, Func<BuildingData, DynamicControl>>> tabs;
        if (!BuildingPanel.Tabs.TryGetValue(type, out tabs))
        {
            BuildingPanel.Tabs[type] = tabs = new List<KeyValuePair<string, Func<BuildingData, DynamicControl>>>();
        }
        tabs.Add(new KeyValuePair<string, Func<BuildingData, DynamicControl>>(icon, content));
    }
}
