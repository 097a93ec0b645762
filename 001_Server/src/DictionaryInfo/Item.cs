using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    /// <summary>
    /// An item of the shop, the alliance market or a chest. Value is what using it gives (seconds,
    /// an amount, a skin id...), as its Type says.
    /// </summary>
    public class Item
    {
        internal Item(JSONNode node)
        {
            Id = node["id"].AsInt;
            Type = Data.Json.ToEnum<ItemType>(node["type"]);
            Value = node["value"].AsInt;
            ItemGroup = Data.Json.ToEnum<ItemGroup>(node["group"]);
            AccessType = Data.Json.ToEnum<ItemAccessTypes>(node["access"]);
            IsUseShop = node["useShop"].AsBool;
            RealMoney = node["realMoney"].AsInt;
            SortId = node["sortId"].AsInt;
            LoyaltyPoints = node["loyaltyPoints"].AsInt;
            ValourPoints = node["valourPoints"].AsInt;
            IconURL = node["icon"].Value;
            Name = node["name"].Value;
            MaxMaterialClassType = Data.Json.ToEnum<MaterialClassType>(node["maxClass"]);
            ChestItems = Data.Json.ToList(node["chest"], p => new Data.PresentData(p));
        }

        public int Id { get; private set; }

        public ItemType Type { get; private set; }

        public int Value { get; private set; }

        public ItemGroup ItemGroup { get; private set; }

        public ItemAccessTypes AccessType { get; private set; }

        /// <summary>
        /// Listed in the resource and material shops.
        /// </summary>
        public bool IsUseShop { get; private set; }

        /// <summary>
        /// Price in gold.
        /// </summary>
        public int RealMoney { get; private set; }

        public int SortId { get; private set; }

        /// <summary>
        /// Price in the alliance market.
        /// </summary>
        public int LoyaltyPoints { get; private set; }

        /// <summary>
        /// Price in the alliance catalog.
        /// </summary>
        public int ValourPoints { get; private set; }

        public string IconURL { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The best jewel class a jewel-removal charm works on.
        /// </summary>
        public MaterialClassType MaxMaterialClassType { get; private set; }

        /// <summary>
        /// What a chest item holds, in the format of the server's presents.
        /// </summary>
        public List<Data.PresentData> ChestItems { get; private set; }
    }
}
