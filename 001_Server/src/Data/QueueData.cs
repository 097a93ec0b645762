using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// A research in progress: "k" queue key, "id" ResearchType, "l" level being reached, "fd" free
    /// completion refused by the server, "st"/"et".
    /// </summary>
    public class ResearchData : BaseData
    {
        public string QueueKey;
        public ResearchType Type;
        public int Level;
        private bool _freeAccelerateDisabled;

        public ResearchData(JSONNode node) : base(node)
        {
            QueueKey = node["k"].Value;
            Type = Json.ToEnum<ResearchType>(node["id"]);
            Level = node["l"].AsInt;
            _freeAccelerateDisabled = node["fd"].AsBool;
        }

        public DictionaryInfo.Research Research
        {
            get
            {
                DictionaryInfo.Research r;
                return CoreBase.Game.Dictionary.Research.TryGetValue(Type, out r) ? r : null;
            }
        }

        public bool FreeAccelerateDisabled()
        {
            return _freeAccelerateDisabled;
        }
    }

    /// <summary>
    /// Wounded units healing (or being raised) in a town: "k", "cid", "un" [{"id","c"}], "st"/"et".
    /// </summary>
    public class RecoveryData : BaseData
    {
        public string Key;
        public int CityId;
        public Dictionary<UnitId, int> Units;

        public RecoveryData(JSONNode node) : base(node)
        {
            Key = node["k"].Value;
            CityId = node["cid"].AsInt;
            Units = Json.Counts<UnitId>(node["un"]);
        }
    }

    /// <summary>
    /// An armour being forged: "k", "id" dictionary armour, "cl" class, "st"/"et".
    /// </summary>
    public class CraftData : BaseData
    {
        public string Key;
        public int Id;
        public MaterialClassType ClassType;

        public CraftData(JSONNode node) : base(node)
        {
            Key = node["k"].Value;
            Id = node["id"].AsInt;
            ClassType = Json.ToEnum<MaterialClassType>(node["cl"]);
        }
    }

    /// <summary>
    /// A gem being fused: "k", "id" jewel type, "cl" target class, "st"/"et".
    /// </summary>
    public class JewelCraftData : CraftData
    {
        public JewelCraftData(JSONNode node) : base(node)
        {
        }
    }

    /// <summary>
    /// A task (daily, alliance or VIP): "k", "id" task id, "tp" kind, "st"/"et" while it runs.
    /// </summary>
    public class TaskData : BaseData
    {
        public string Key;
        public int Id;
        public int Type;

        public TaskData(JSONNode node) : base(node)
        {
            Key = node["k"].Value;
            Id = node["id"].AsInt;
            Type = node["tp"].AsInt;
        }
    }

    /// <summary>
    /// An active boost: "id" BoostType, "v" value, "iid" item that gave it, "st"/"et".
    /// </summary>
    public class BoostData : BaseData
    {
        public BoostType Id;
        public int Value;
        public int BoostItemId;

        public BoostData(JSONNode node) : base(node)
        {
            Id = Json.ToEnum<BoostType>(node["id"]);
            Value = node["v"].AsInt;
            BoostItemId = node["iid"].AsInt;
        }

        /// <summary>
        /// The end in server seconds.
        /// </summary>
        public double Time
        {
            get
            {
                return EndSeconds;
            }
        }
    }

    /// <summary>
    /// The VIP status: "id" VIP level, "st"/"et".
    /// </summary>
    public class VipStatusData : BaseData
    {
        public int Id;

        public VipStatusData(JSONNode node) : base(node)
        {
            Id = node["id"].AsInt;
        }
    }

    /// <summary>
    /// An item the player owns: "id", "c" count.
    /// </summary>
    public class ItemData
    {
        public int Id;
        public int Count;

        public ItemData(JSONNode node)
        {
            Id = node["id"].AsInt;
            Count = node["c"].AsInt;
        }
    }

    /// <summary>
    /// The dignity (title) given to the player: "id" DignityId, "st"/"et".
    /// </summary>
    public class AssignedDignityData : BaseData
    {
        public DignityId DignityId;

        public AssignedDignityData(JSONNode node) : base(node)
        {
            DignityId = Json.ToEnum<DignityId>(node["id"]);
        }
    }

    /// <summary>
    /// The daily gift timer ("lct.add"): "t" seconds left when the push arrived, "d" day.
    /// </summary>
    public class DailyBonusData : BaseData
    {
        public int Day;

        public DailyBonusData(JSONNode node, DateTime receiveTime)
        {
            Day = node["d"].AsInt;
            EndSeconds = Now - (DateTime.Now - receiveTime).TotalSeconds + node["t"].AsDouble;
        }
    }

    /// <summary>
    /// The daily gift taken ("lcp.rew"): "d" day and "prs" presents.
    /// </summary>
    public class DailyBonusPresentData
    {
        public int Day;
        public readonly List<PresentData> Presents;

        public DailyBonusPresentData(JSONNode node)
        {
            Day = node["d"].AsInt;
            Presents = Json.ToList(node["prs"], n => new PresentData(n));
        }
    }

    /// <summary>
    /// A reward: "tp" PresentType, "v" amount, "id" what (item, unit, material, jewel or resource,
    /// by type), "cl" material class.
    /// </summary>
    public class PresentData
    {
        public PresentType Type;
        public int Value;
        public int Id;
        public MaterialClassType MaterialClassType;

        public PresentData(JSONNode node)
        {
            Type = Json.ToEnum<PresentType>(node["tp"]);
            Value = node["v"].AsInt;
            Id = node["id"].AsInt;
            MaterialClassType = Json.ToEnum<MaterialClassType>(node["cl"]);
        }

        public int ItemId
        {
            get
            {
                return Id;
            }
        }

        public int MaterialId
        {
            get
            {
                return Id;
            }
        }

        public int JewelryId
        {
            get
            {
                return Id;
            }
        }

        public UnitId UnitId
        {
            get
            {
                return (UnitId)Id;
            }
        }

        public ResourceType Resource
        {
            get
            {
                return (ResourceType)Id;
            }
        }
    }

    public class PresentListData
    {
        public readonly List<PresentData> List;

        public PresentListData(JSONNode array)
        {
            List = Json.ToList(array, n => new PresentData(n));
        }

        public int Count
        {
            get
            {
                return List.Count;
            }
        }
    }

    /// <summary>
    /// A bank offer: "id" proposal id, "pid" store product id, "tp" ProposalType, "m" gold, "am"
    /// extra gold, "ap" extra percent, "ic" ProposalIconId, "img" banner, "pr" order (higher first),
    /// "prs" presents, "st"/"et" for timed offers.
    /// </summary>
    public class ProposalData : BaseData
    {
        public int ProposalId;
        public string ProductId;
        public ProposalType Type;
        public int Money;
        public float AdditionalMoney;
        public int AdditionalPercentage;
        public ProposalIconId IconId;
        public string ImgUrl;
        public int Proposal;
        public PresentListData Presents;

        public ProposalData(JSONNode node) : base(node)
        {
            ProposalId = node["id"].AsInt;
            ProductId = node["pid"].Value;
            Type = Json.ToEnum<ProposalType>(node["tp"]);
            Money = node["m"].AsInt;
            AdditionalMoney = node["am"].AsFloat;
            AdditionalPercentage = node["ap"].AsInt;
            IconId = Json.ToEnum<ProposalIconId>(node["ic"]);
            ImgUrl = node["img"].Value;
            Proposal = node["pr"].AsInt;
            Presents = new PresentListData(node["prs"]);
        }

        /// <summary>
        /// The gold the extra percent adds.
        /// </summary>
        public int AdditionalPercentageMoney
        {
            get
            {
                return Money * AdditionalPercentage / 100;
            }
        }

        public float FullMoney
        {
            get
            {
                return Money + AdditionalMoney + AdditionalPercentageMoney;
            }
        }
    }
}
