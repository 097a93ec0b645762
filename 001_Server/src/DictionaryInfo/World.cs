using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    /// <summary>
    /// A wonder of the world; a kingdom's WonderType is its id.
    /// </summary>
    public class Wonder
    {
        internal Wonder(JSONNode node)
        {
            Id = node["id"].AsInt;
            EmailIconSmall = node["emailIconSmall"].Value;
            WonderMapIcon = node["mapIcon"].Value;
        }

        public int Id { get; private set; }

        public string EmailIconSmall { get; private set; }

        public string WonderMapIcon { get; private set; }
    }

    /// <summary>
    /// The map icons of a location kind, per level; EmptyLocationIcon is for an empty field.
    /// </summary>
    public class Location
    {
        internal Location(JSONNode node)
        {
            Type = Data.Json.ToEnum<LocationType>(node["type"]);
            EmptyLocationIcon = node["emptyIcon"].Value;
            Levels = JsonRead.IntMap(node["levels"], v => new LocationLevel(v.Value));
        }

        public LocationType Type { get; private set; }

        public string EmptyLocationIcon { get; private set; }

        public Dictionary<int, LocationLevel> Levels { get; private set; }
    }

    public class LocationLevel
    {
        internal LocationLevel(string icon)
        {
            Icon = icon;
        }

        public string Icon { get; private set; }
    }

    /// <summary>
    /// An alliance crest symbol, or a crest form of a colour.
    /// </summary>
    public class CrestAsset
    {
        internal CrestAsset(JSONNode node)
        {
            Id = node["id"].AsInt;
            AssetId = node["asset"].Value;
        }

        public int Id { get; private set; }

        public string AssetId { get; private set; }
    }

    /// <summary>
    /// An alliance crest colour with the crest forms drawn in it.
    /// </summary>
    public class CrestColor
    {
        internal CrestColor(JSONNode node)
        {
            Id = node["id"].AsInt;
            Forms = new Dictionary<int, CrestAsset>();
            JsonRead.Fill(Forms, node["forms"], f => new CrestAsset(f), f => f.Id);
        }

        public int Id { get; private set; }

        public Dictionary<int, CrestAsset> Forms { get; private set; }
    }

    /// <summary>
    /// Limits the client itself applies.
    /// </summary>
    public class ClientSettings
    {
        internal ClientSettings(JSONNode node)
        {
            MaxBuildingLevel = node["maxBuildingLevel"].AsInt;
            MaxResiurceLocationLevel = node["maxResourceLocationLevel"].AsInt;
            PromoAwardIllustration = node["promoAwardIllustration"].Value;
        }

        public int MaxBuildingLevel { get; private set; }

        /// <summary>
        /// The highest level of resource and monster locations.
        /// </summary>
        public int MaxResiurceLocationLevel { get; private set; }

        public string PromoAwardIllustration { get; private set; }
    }

    /// <summary>
    /// A quest. The user's quest list sorts these by category and the server's status of each.
    /// </summary>
    public class QuestBase
    {
        internal QuestBase(JSONNode node)
        {
            Id = node["id"].AsInt;
            Category = Data.Json.ToEnum<QuestCategory>(node["category"]);
            Presents = Data.Json.ToList(node["presents"], p => new Data.PresentData(p));
        }

        public int Id { get; private set; }

        public QuestCategory Category { get; private set; }

        /// <summary>
        /// The award of the quest ("presents": [{tp, v, id, cl}]); empty when the row has none.
        /// </summary>
        public List<Data.PresentData> Presents { get; private set; }
    }
}
