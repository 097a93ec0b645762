using System.Collections.Generic;
using Data;

/// <summary>
/// The Info tab of a building: its description, the unmet requirements of the next level, the
/// running construction and the improve block. The building is the panel's "buildingData".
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
