using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Data;
using DictionaryInfo;

/// <summary>
/// The hero area's tabs of the building screens, at the indexes the tree switches to: the palace
/// warrior's hero (1) and hero sets (2), and the forge's material combine (1) and armour list (2).
/// They go after the Info tab (0) of MilitaryBuildingTabs; a lower index no part fills is held by
/// an empty tab. Runs once when the program loads.
/// </summary>
public static class HeroBuildingTabs
{
    public const string SetsIcon = "tab_icon_hero_sets";
    public const string CraftIcon = "tab_icon_craft";

    private static bool _registered;

    [ModuleInitializer]
    public static void Register()
    {
        if (_registered)
        {
            return;
        }
        _registered = true;
        MilitaryBuildingTabs.Register();
        Put(BuildingType.PalaceWarrior, 1, TabButtonIcons.Hero, building => new HeroContent());
        Put(BuildingType.PalaceWarrior, 2, SetsIcon, building => new HeroSetContent());
        Put(BuildingType.Forge, 1, JewelryBuildingTabs.CombineIcon, building => new ForgeCombinationContent());
        Put(BuildingType.Forge, 2, CraftIcon, building => new CraftContent());
    }

    private static void Put(BuildingType type, int index, string icon, Func<BuildingData, DynamicControl> content)
    {
        while (!BuildingPanel.Tabs.ContainsKey(type) || BuildingPanel.Tabs[type].Count <= index)
        {
            BuildingPanel.AddTab(type, null, building => null);
        }
        BuildingPanel.Tabs[type][index] = new KeyValuePair<string, Func<BuildingData, DynamicControl>>(icon, content);
    }
}
