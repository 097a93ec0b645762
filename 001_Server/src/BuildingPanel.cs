using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using DictionaryInfo;

/// <summary>
/// The screen of one building: its name as the caption and one tab for each content block that
/// its type shows (Tabs). PanelData: "building" (BuildingData), "tab" (the tab to open).
/// </summary>
public class BuildingPanel : CaptionPanel
{
    /// <summary>
    /// The tabs of each building type, in order: the tab icon and how its content is made from the
    /// building.
    /// </summary>
    public static readonly Dictionary<BuildingType, List<KeyValuePair<string, Func<BuildingData, DynamicControl>>>> Tabs =
        new Dictionary<BuildingType, List<KeyValuePair<string, Func<BuildingData, DynamicControl>>>>();

    private TabControl _tabControl;

    /// <summary>
    /// Adds a tab after those the building type already has.
    /// </summary>
    public static void AddTab(BuildingType type, string icon, Func<BuildingData, DynamicControl> content)
    {
        List<KeyValuePair<string, Func<BuildingData, DynamicControl>>> tabs;
        if (!Tabs.TryGetValue(type, out tabs))
        {
            Tabs[type] = tabs = new List<KeyValuePair<string, Func<BuildingData, DynamicControl>>>();
        }
        tabs.Add(new KeyValuePair<string, Func<BuildingData, DynamicControl>>(icon, content));
    }

    public BuildingData Building
    {
        get { return Data.Get<BuildingData>("building"); }
    }

    public void SetTab(int index)
    {
        _tabControl.SetSelectedIndex(index, false);
    }

    public DynamicControl GetTabByIndex(int index)
    {
        return _tabControl.GetContent(index);
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Buildings.Name[Building.Id].Value;
        // The tabs' blocks read the building as "buildingData" and the town as City.
        if (!Data.Contain("buildingData"))
        {
            Data.Set("buildingData", Building);
        }
        if (Data.City == null)
        {
            Data.City = CoreBase.Game.User.GetCity(Data.CityId);
        }
        _tabControl = new TabControl();
        List<KeyValuePair<string, Func<BuildingData, DynamicControl>>> tabs;
        if (Building.Building != null && Tabs.TryGetValue(Building.Building.Type, out tabs))
        {
            foreach (var tab in tabs)
            {
                _tabControl.AddTab(tab.Value(Building), tab.Key);
            }
        }
        AddChild(_tabControl);
        SetTab(Data.Get<int>("tab"));
    }

    public override void Clean()
    {
        base.Clean();
        _tabControl = null;
    }
}
