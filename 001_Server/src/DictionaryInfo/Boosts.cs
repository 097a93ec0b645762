using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    /// <summary>
    /// A VIP level: the points it takes (on top of the levels below) and the boosts it gives.
    /// </summary>
    public class VipLevel
    {
        internal VipLevel(JSONNode node)
        {
            Id = node["id"].AsInt;
            Points = node["points"].AsInt;
            Boosts = Dignity.ReadBoosts(node["boosts"]);
        }

        public int Id { get; private set; }

        public int Points { get; private set; }

        public Dictionary<BoostType, VipLevelBoostData> Boosts { get; private set; }
    }

    /// <summary>
    /// A title a king gives out, with its image and boosts.
    /// </summary>
    public class Dignity
    {
        internal Dignity(JSONNode node)
        {
            Id = Data.Json.ToEnum<DignityId>(node["id"]);
            Image = node["image"].Value;
            Boosts = ReadBoosts(node["boosts"]);
        }

        public DignityId Id { get; private set; }

        public string Image { get; private set; }

        public Dictionary<BoostType, VipLevelBoostData> Boosts { get; private set; }

        internal static Dictionary<BoostType, VipLevelBoostData> ReadBoosts(JSONNode node)
        {
            var boosts = new Dictionary<BoostType, VipLevelBoostData>();
            foreach (string key in node.Keys)
            {
                var type = (BoostType)int.Parse(key);
                boosts[type] = new VipLevelBoostData(type, node[key].AsFloat);
            }
            return boosts;
        }
    }

    /// <summary>
    /// How the client shows a boost kind: its category (which list it goes in) and icon.
    /// </summary>
    public class BoostTypeInfo
    {
        internal BoostTypeInfo(JSONNode node)
        {
            Type = Data.Json.ToEnum<BoostType>(node["type"]);
            Category = Data.Json.ToEnum<BoostCategory>(node["category"]);
            IconPath = node["icon"].Value;
        }

        public BoostType Type { get; private set; }

        public BoostCategory Category { get; private set; }

        public string IconPath { get; private set; }
    }

    /// <summary>
    /// A city skin: its model and preview, the icon of its boost category, and its boosts (a
    /// BoostType number to the value).
    /// </summary>
    public class CityBoostSkin
    {
        internal CityBoostSkin(JSONNode node)
        {
            Id = node["id"].AsInt;
            Model = node["model"].Value;
            Preview = node["preview"].Value;
            CategoryIcon = node["categoryIcon"].Value;
            Boosts = JsonRead.IntMap(node["boosts"], v => v.AsDouble);
        }

        public int Id { get; private set; }

        public string Model { get; private set; }

        public string Preview { get; private set; }

        public string CategoryIcon { get; private set; }

        public Dictionary<int, double> Boosts { get; private set; }
    }
}
