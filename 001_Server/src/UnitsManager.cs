using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// Keeps the towns' units and training queues, the wounded and dead units, and the recovery and
/// resurrection queues up to date from the "unt.*", "uqe.*", "rcv.*", "rqe.*", "sun.*" and
/// "sqe.*" pushes.
/// </summary>
public class UnitsManager : BaseManager
{
    public UnitsManager()
    {
        CoreBase.Server.Unit.UnitsChanged += (type, data) =>
        {
            Apply(City(data.CityId).Units, type, data.List, u => u.Id);
            BaseBlock.OnUnitsUpdated();
        };
        CoreBase.Server.Unit.QueueChanged += (type, data) =>
        {
            Apply(City(data.CityId).UnitsQueue, type, data.List, u => u.Key);
            BaseBlock.OnUnitsUpdated();
        };
        CoreBase.Server.Recovery.RecoveryChanged += (type, data) => CountsChanged(User.RecoveryUnits, type, data);
        CoreBase.Server.Resurrection.UnitsChanged += (type, data) => CountsChanged(User.ResurrectionUnits, type, data);
        CoreBase.Server.Recovery.QueueChanged += (type, data) => QueueChanged(User.RecoveryQueue, type, data);
        CoreBase.Server.Resurrection.QueueChanged += (type, data) => QueueChanged(User.ResurrectionQueue, type, data);
    }

    /// <summary>
    /// Wounded or dead units changed: the kind of change, the town and the unit kinds.
    /// </summary>
    public event Parameter3Handler<UpdateTypes, int, List<UnitId>> RecoveryChanged;

    /// <summary>
    /// A recovery or resurrection queue changed: the kind of change, the town and the queue keys.
    /// </summary>
    public event Parameter3Handler<UpdateTypes, int, List<string>> RecoveryQueueChanged;

    protected override IEnumerable<string> ExpiredKeys()
    {
        foreach (CityData city in User.Cities.Values)
        {
            foreach (string key in Expired(city.UnitsQueue))
            {
                yield return key;
            }
        }
        foreach (string key in Expired(User.RecoveryQueue))
        {
            yield return key;
        }
        foreach (string key in Expired(User.ResurrectionQueue))
        {
            yield return key;
        }
    }

    private void CountsChanged(Dictionary<UnitId, int> counts, UpdateTypes type, UnitEventData data)
    {
        List<UnitId> ids = new List<UnitId>();
        foreach (UnitData unit in data.List)
        {
            ids.Add(unit.Id);
            if (type == UpdateTypes.Remove || unit.Count <= 0)
            {
                counts.Remove(unit.Id);
            }
            else
            {
                counts[unit.Id] = unit.Count;
            }
        }

        if (RecoveryChanged != null)
        {
            RecoveryChanged(type, data.CityId, ids);
        }
    }

    private void QueueChanged(Dictionary<string, RecoveryData> queue, UpdateTypes type, RecoveryEventData data)
    {
        List<string> keys = Apply(queue, type, data.List, r => r.Key);
        if (RecoveryQueueChanged != null)
        {
            RecoveryQueueChanged(type, data.CityId, keys);
        }
    }
}
