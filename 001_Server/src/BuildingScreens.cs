using System.Collections.Generic;
using Data;

/// <summary>
/// The Info tab of a building: its description, the unmet requirements of the next level, the
/// running construction, the improve block and, once built, its demolition. The building is the
/// panel's "buildingData", or the unbuilt "building" (DictionaryInfo.Building) of NewBuildingPanel.
/// </summary>
public class BuildingInfoContent : BuildingContentControl
{
    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new VBorderSpacingControl(20));
        Scroll scroll = new Scroll();
        AddChild(scroll);
        scroll.IsFlexibleHeight = true;
        scroll.AddChild(new BuildingDescriptionBlock());
        scroll.AddChild(new VBorderSpacingControl(8));
        scroll.AddChild(new RequirementBlock());
        scroll.AddChild(new VBorderSpacingControl(8));
        scroll.AddChild(new BuildingProgressBlock());
        scroll.AddChild(new VBorderSpacingControl(8));
        scroll.AddChild(new BuildingImproveBlock());
        BuildingData building = Data.Get<BuildingData>("buildingData");
        if (DataHelper.IsBuilded(building))
        {
            TextWithOrnamentAndButton remove = new TextWithOrnamentAndButton(Language.BuildingInfo.YouCanRemoveBuilding, Language.BuildingInfo.Destroy);
            remove.Clicked += () =>
            {
                PanelData data = new PanelData { CityId = building.CityId };
                data.Set("building", building);
                PanelManager.Instance.OpenPanel(typeof(DeleteBuildingDialog), data);
            };
            scroll.AddChild(remove);
        }
        scroll.AddChild(new VBorderSpacingControl(20));
        AddChild(new VBorderSpacingControl(7));
    }
}

/// <summary>
/// The construction or demolition of the panel's building while it runs, with its speed-up.
/// </summary>
public class BuildingProgressBlock : ProgressBlock
{
    private string _queueKey;
    private bool _isDestroy;

    public override void BoostClick()
    {
        base.BoostClick();
        if (_queueKey != null)
        {
            PanelManager.ShowBuildingSpeedup(Data.CityId, _queueKey, _isDestroy);
        }
    }

    protected override void UpdateProgressTime()
    {
        BuildingData building = Data != null ? Data.Get<BuildingData>("buildingData") : null;
        CityData city = building != null ? CoreBase.Game.User.GetCity(Data.CityId) : null;
        BuildingData running = null;
        _queueKey = null;
        if (city != null)
        {
            _isDestroy = false;
            _queueKey = FindQueueKey(city.BuildingsQueue, building.Key, out running);
            if (_queueKey == null)
            {
                _isDestroy = true;
                _queueKey = FindQueueKey(city.DestroyQueue, building.Key, out running);
            }
        }
        Visible = running != null;
        if (running == null)
        {
            return;
        }
        Title = Language.Buildings.Name[running.Id];
        Description = _isDestroy ? Language.BuildingInfo.BuildingsRemovalInProgress : Language.BuildingInfo.BuildingLevel + " " + running.Level;
        TimeLeft = Helper.SecondsToString(running.RemainingTime, " ");
        ScrollValue = running.TotalTime > 0 ? (running.TotalTime - running.RemainingTime) / running.TotalTime : 1f;
    }

    private static string FindQueueKey(Dictionary<string, BuildingData> queue, string buildingKey, out BuildingData entry)
    {
        foreach (KeyValuePair<string, BuildingData> each in queue)
        {
            if (each.Value.Key == buildingKey)
            {
                entry = each.Value;
                return each.Key;
            }
        }
        entry = null;
        return null;
    }
}

/// <summary>
/// The buildings that can still go on an empty place of the town (PanelData: CityId,
/// PlacementId); a click on one opens its NewBuildingPanel.
/// </summary>
public class BuildingStorePanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Common.Build;
        Scroll scroll = AddChild<Scroll>();
        CityData city = CoreBase.Game.User.GetCity(Data.CityId);
        foreach (DictionaryInfo.Building building in CoreBase.Game.Dictionary.Buildings.Values)
        {
            if (building.CityType == city.Type && DataHelper.AvailableBuildingsForType(building.Type, Data.CityId) > 0)
            {
                DictionaryInfo.Building each = building;
                HeroIconListItem item = new HeroIconListItem(building.StoreIcon, Language.Buildings.Name[building.Id].Value,
                    Language.Buildings.Description_short[building.Id].Value, Language.Common.Select);
                item.Clicked += () => Choose(each);
                scroll.AddChild(item);
            }
        }
    }

    private void Choose(DictionaryInfo.Building building)
    {
        PanelData data = new PanelData { CityId = Data.CityId, PlacementId = Data.PlacementId };
        data.Set("building", building);
        PanelManager.Instance.OpenPanel(typeof(NewBuildingPanel), data);
    }
}

/// <summary>
/// A building not yet built, on the place it would go (PanelData: CityId, PlacementId, "building"):
/// its Info tab with the build price and request, or its lock.
/// </summary>
public class NewBuildingPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Buildings.Name[Data.Get<DictionaryInfo.Building>("building").Id].Value;
        AddChild(new BuildingInfoContent());
    }
}
