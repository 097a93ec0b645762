using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    /// <summary>
    /// A unit kind: training cost (Obtains) and healing cost in the hospital (LazaretCosts).
    /// </summary>
    public class Unit
    {
        internal Unit(JSONNode node)
        {
            Id = Data.Json.ToEnum<UnitId>(node["id"]);
            Type = Data.Json.ToEnum<UnitType>(node["type"]);
            Tier = Data.Json.ToEnum<UnitTier>(node["tier"]);
            Class = Data.Json.ToEnum<UnitClass>(node["class"]);
            Name = node["name"].Value;
            Icon = node["icon"].Value;
            Capacity = node["capacity"].AsInt;
            Upkeep = node["upkeep"].AsFloat;
            Obtains = new Obtains(node["obtains"]);
            LazaretCosts = new Obtains(node["lazaret"]);
        }

        public UnitId Id { get; private set; }

        public UnitType Type { get; private set; }

        public UnitTier Tier { get; private set; }

        public UnitClass Class { get; private set; }

        public string Name { get; private set; }

        public string Icon { get; private set; }

        /// <summary>
        /// Resources one unit carries on a march.
        /// </summary>
        public int Capacity { get; private set; }

        /// <summary>
        /// Food one unit eats per second.
        /// </summary>
        public float Upkeep { get; private set; }

        public Obtains Obtains { get; private set; }

        public Obtains LazaretCosts { get; private set; }
    }

    /// <summary>
    /// The resources that healing count units of a kind in the hospital takes.
    /// </summary>
    public class RecoveryUnitObtainsData
    {
        public RecoveryUnitObtainsData(Unit unit, int count)
        {
            Resources = new Dictionary<ResourceType, long>();
            foreach (PriceBase price in unit.LazaretCosts.Virtual.Prices)
            {
                var resource = price as ResourcePrice;
                if (resource != null)
                {
                    long value;
                    Resources.TryGetValue(resource.ResourceType, out value);
                    Resources[resource.ResourceType] = value + resource.Value * count;
                }
            }
        }

        public Dictionary<ResourceType, long> Resources { get; private set; }
    }
}
