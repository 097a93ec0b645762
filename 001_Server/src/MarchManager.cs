using System.Collections.Generic;
using Data;

/// <summary>
/// Keeps the towns' marches (own and foreign ones toward the town), the troops standing in other
/// towns and the reinforcements standing in the town up to date from the "mrc.*", "dfc.*" and
/// "rnf.*" pushes.
/// </summary>
public class MarchManager : BaseManager
{
    public MarchManager()
    {
        CoreBase.Server.March.MarchChanged += MarchChangedHandler;
        CoreBase.Server.March.DefenceChanged += (type, data) => DefenceChangedHandler(City(data.GetInt("cid")).DefenceMarch, type, data);
        CoreBase.Server.March.ReinforceChanged += (type, data) => DefenceChangedHandler(City(data.GetInt("cid")).ReinforceMarch, type, data);
    }

    /// <summary>
    /// Marches of a town changed: the kind of change, the town and the march keys.
    /// </summary>
    public event Parameter3Handler<UpdateTypes, int, List<string>> QueueChanged;

    /// <summary>
    /// Troops standing in or sent from a town changed: the kind of change, the town and the keys.
    /// </summary>
    public event Parameter3Handler<UpdateTypes, int, List<string>> DefenceChanged;

    protected override IEnumerable<string> ExpiredKeys()
    {
        foreach (CityData city in User.Cities.Values)
        {
            foreach (string key in Expired(city.March))
            {
                yield return key;
            }
        }
    }

    private void MarchChangedHandler(UpdateTypes type, MarchEventData data)
    {
        CityData city = City(data.CityId);
        List<string> keys = Apply(city.March, type, data.List, m => m.Key);
        keys.AddRange(Apply(city.ForeignMarch, type, data.ForeignList, m => m.Key));
        if (QueueChanged != null)
        {
            QueueChanged(type, city.Id, keys);
        }
    }

    private void DefenceChangedHandler(Dictionary<string, ReinforceData> target, UpdateTypes type, Server.SocketEventData data)
    {
        List<string> keys = Apply(target, type, Items(data, n => new ReinforceData(n)), r => r.Key);
        if (DefenceChanged != null)
        {
            DefenceChanged(type, City(data.GetInt("cid")).Id, keys);
        }
    }
}
