using System;
using System.Runtime.CompilerServices;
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
                BuildingPanel.AddTab(type, InfoIcon, building => new BuildingInfoContent());
            }
        }
        // Forces (1) and Training (2); the train block returns to Training after a purchase.
        BuildingPanel.AddTab(BuildingType.Barracks, "tab_icon_army", building => new BarrackUnitsContent(building.CityId));
        BuildingPanel.AddTab(BuildingType.Barracks, "tab_icon_training", building => new BarrackTrainingContent(building.CityId));
        BuildingPanel.AddTab(BuildingType.Embassy, "tab_icon_reinforcements", building => new EmbassyContent(null));
        BuildingPanel.AddTab(BuildingType.Embassy, "tab_icon_onslaught", building => new EmbassyAssaultContent(null));
        // Forces in the town (1), garrisons (2) and marches (3, which the march speed-up opens).
        BuildingPanel.AddTab(BuildingType.CommandCenter, "tab_icon_army", building => new CommandCenterForcesContent(building.CityId, false));
        BuildingPanel.AddTab(BuildingType.CommandCenter, "tab_icon_garrisons", building => new CommandCenterForcesContent(building.CityId, true));
        BuildingPanel.AddTab(BuildingType.CommandCenter, "tab_icon_marches", building => new CommandCenterMarchesContent(building.CityId));
        BuildingPanel.AddTab(BuildingType.MilitaryBlock, "tab_icon_onslaught", building => new UnityEngine.MilitaryBlockAssaultListContent());
    }
}
