using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// Keeps the towns' buildings, build queues and demolition queues up to date from the "bld.*",
/// "bqe.*" and "bde.*" pushes.
/// </summary>
public class BuildingManager : BaseManager
{
    public BuildingManager()
    {
        CoreBase.Server.Building.BuildingChanged += (type, data) =>
        {
            Apply(City(data.CityId).Buildings, type, data.List, b => b.Key);
            BaseBlock.OnBuildingsUpdated();
        };
        CoreBase.Server.Building.QueueChanged += (type, data) =>
        {
            Apply(City(data.CityId).BuildingsQueue, type, data.List, b => b.Key);
            BaseBlock.OnBuildingsUpdated();
        };
        CoreBase.Server.Building.DestroyQueueChanged += (type, data) => Apply(City(data.CityId).DestroyQueue, type, data.List, b => b.Key);
    }

    /// <summary>
    /// True while the town view places or moves a building; the town view sets it.
    /// </summary>
    public bool IsBuildingMode { get; set; }

    /// <summary>
    /// True when the town has a free builder: one, or two while the AutoBuildQueue boost runs.
    /// Otherwise it tells the player that a process is already running and returns false.
    /// </summary>
    public bool CheckBuildingTask(int cityId)
    {
        BoostData boost;
        int builders = User.Boosts.TryGetValue(BoostType.AutoBuildQueue, out boost) && boost.RemainingTime > 0 ? 2 : 1;
        if (City(cityId).BuildingsQueue.Count < builders)
        {
            return true;
        }

        PanelManager.OpenWarningDialog(Language.Message.AtThisMomentThereAreAlreadyRunningProcessesYouCanPerformAnotherActionForGoldOrSpeedUpCurrentProcess);
        return false;
    }

    protected override IEnumerable<string> ExpiredKeys()
    {
        foreach (CityData city in User.Cities.Values)
        {
            foreach (string key in Expired(city.BuildingsQueue))
            {
                yield return key;
            }
            foreach (string key in Expired(city.DestroyQueue))
            {
                yield return key;
            }
        }
    }
}
