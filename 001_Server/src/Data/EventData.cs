using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using Server;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// Payload of a push that adds, changes or removes objects of one kind: "cid" the town (0 for
    /// user-wide ones) and "lst" the objects (for a removal, objects with only their key/id).
    /// </summary>
    public abstract class ListEventData<T>
    {
        public int CityId;
        public readonly List<T> List;

        protected ListEventData(JSONNode node, Func<JSONNode, int, T> make)
        {
            CityId = node["cid"].AsInt;
            List = Json.ToList(node["lst"], item => make(item, CityId));
        }
    }

    public class BuildingEventData : ListEventData<BuildingData>
    {
        public BuildingEventData(JSONNode node) : base(node, (n, c) => new BuildingData(n, c))
        {
        }
    }

    public class UnitEventData : ListEventData<UnitData>
    {
        public UnitEventData(JSONNode node) : base(node, (n, c) => new UnitData(n, c))
        {
        }
    }

    public class CityResourceEventData : ListEventData<CityResourceData>
    {
        public CityResourceEventData(JSONNode node) : base(node, (n, c) => new CityResourceData(n))
        {
        }
    }

    public class ResearchEventData : ListEventData<ResearchData>
    {
        public ResearchEventData(JSONNode node) : base(node, (n, c) => new ResearchData(n))
        {
        }
    }

    public class RecoveryEventData : ListEventData<RecoveryData>
    {
        public RecoveryEventData(JSONNode node) : base(node, (n, c) => new RecoveryData(n))
        {
        }
    }

    public class CraftEventData : ListEventData<CraftData>
    {
        public CraftEventData(JSONNode node) : base(node, (n, c) => new CraftData(n))
        {
        }
    }

    public class TaskEventData : ListEventData<TaskData>
    {
        public TaskEventData(JSONNode node) : base(node, (n, c) => new TaskData(n))
        {
        }
    }

    public class AllianceRequestEventData : ListEventData<AllianceRequestData>
    {
        public AllianceRequestEventData(JSONNode node) : base(node, (n, c) => new AllianceRequestData(n))
        {
        }
    }

    public class ItemEventData : ListEventData<ItemData>
    {
        public ItemEventData(SocketEventData data) : base(data.Data, (n, c) => new ItemData(n))
        {
        }
    }

    /// <summary>
    /// Own marches in "lst", foreign ones toward the town in "flst".
    /// </summary>
    public class MarchEventData : ListEventData<MarchData>
    {
        public readonly List<ForeignMarchData> ForeignList;

        public MarchEventData(JSONNode node) : base(node, (n, c) => new MarchData(n, c))
        {
            ForeignList = Json.ToList(node["flst"], n => new ForeignMarchData(n, CityId));
        }
    }

    /// <summary>
    /// Quest statuses: "lst" [{"id","s" QuestStatus}].
    /// </summary>
    public class QuestEventData : ListEventData<KeyValuePair<int, QuestStatus>>
    {
        public QuestEventData(JSONNode node)
            : base(node, (n, c) => new KeyValuePair<int, QuestStatus>(n["id"].AsInt, Json.ToEnum<QuestStatus>(n["s"])))
        {
        }
    }

    /// <summary>
    /// A hero push ("her.*"): "cid" and the hero fields that changed, applied with HeroData.Update.
    /// </summary>
    public class HeroEventData
    {
        public int CityId;
        public readonly JSONNode Node;

        public HeroEventData(JSONNode node)
        {
            CityId = node["cid"].AsInt;
            Node = node;
        }
    }

    /// <summary>
    /// A hero-set push ("set.*"): "cid", "lst" sets, "stp" set points, "sl" selected set.
    /// </summary>
    public class HeroSetEventData : ListEventData<HeroSetData>
    {
        public float SetsPoints;
        public int SelectedSlot;

        public HeroSetEventData(SocketEventData data) : base(data.Data, (n, c) => new HeroSetData(n))
        {
            SetsPoints = data.GetFloat("stp");
            SelectedSlot = data.GetInt("sl");
        }
    }

    /// <summary>
    /// A Facebook link answer: "fid" Facebook id, "uid" the game account, "n" its name.
    /// </summary>
    public class FacebookEventData
    {
        public string FacebookId;
        public int UserId;
        public string UserName;

        public FacebookEventData(SocketEventData data)
        {
            FacebookId = data.GetString("fid");
            UserId = data.GetInt("uid");
            UserName = data.GetString("n");
        }
    }
}
