/*
 * Reads the armour, gem, gem-slot and material entries of the game dictionary from JSON nodes into
 * objects with private setters. Armor groups its boosts by characteristic while reading them. Its
 * two lookups filter those groups by class: one lists the matching boosts, the other sums them for
 * one characteristic. Jewel keeps its icons and boosts per class in maps built by JsonRead.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    /// <summary>
    /// A piece of hero armour. Its boosts depend on the class (quality) it was crafted in.
    /// </summary>
    public class Armor
    {
        internal Armor(JSONNode node)
        {
            Id = node["id"].AsInt;
            ProtectionType = Data.Json.ToEnum<ProtectionType>(node["protection"]);
            Category = Data.Json.ToEnum<ArmorCategory>(node["category"]);
            IconURL = node["icon"].Value;
            MaterialBoosts = new Dictionary<CharacterType, List<ArmorBoost>>();
            // Each boost goes into the list for its characteristic, which is created the first
            // time that characteristic appears. Boosts keep their JSON order, and repeated type
            // and class pairs are all kept.
            foreach (JSONNode b in node["boosts"])
            {
                var boost = new ArmorBoost(b);
                List<ArmorBoost> list;
                if (!MaterialBoosts.TryGetValue(boost.Type, out list))
                {
                    MaterialBoosts[boost.Type] = list = new List<ArmorBoost>();
                }
                list.Add(boost);
            }
        }

        public int Id { get; private set; }

        public ProtectionType ProtectionType { get; private set; }

        public ArmorCategory Category { get; private set; }

        public string IconURL { get; private set; }

        /// <summary>
        /// Per characteristic, its value for each class.
        /// </summary>
        public Dictionary<CharacterType, List<ArmorBoost>> MaterialBoosts { get; private set; }

        /// <summary>
        /// This is lazy: each enumeration walks every characteristic's list again and yields the
        /// boosts of one class. No match gives an empty sequence.
        /// </summary>
        public IEnumerable<ArmorBoost> GetBoostsByMaterialClassType(MaterialClassType classType)
        {
            foreach (List<ArmorBoost> list in MaterialBoosts.Values)
            {
                foreach (ArmorBoost boost in list)
                {
                    if (boost.ClassType == classType)
                    {
                        yield return boost;
                    }
                }
            }
        }

        /// <summary>
        /// Sums the values of one characteristic in one class and returns 0 when either is missing;
        /// boosts of 2.5 and 1.5 with the same type and class give 4.
        /// </summary>
        public float GetBoostsValue(MaterialClassType classType, CharacterType type)
        {
            float value = 0f;
            List<ArmorBoost> list;
            if (MaterialBoosts.TryGetValue(type, out list))
            {
                foreach (ArmorBoost boost in list)
                {
                    if (boost.ClassType == classType)
                    {
                        value += boost.Value;
                    }
                }
            }
            return value;
        }
    }

    /// <summary>
    /// One entry of an armour's "boosts" array: the characteristic, the class it applies in, and
    /// its value.
    /// </summary>
    public class ArmorBoost
    {
        internal ArmorBoost(JSONNode node)
        {
            Type = Data.Json.ToEnum<CharacterType>(node["type"]);
            ClassType = Data.Json.ToEnum<MaterialClassType>(node["class"]);
            Value = node["value"].AsFloat;
        }

        public CharacterType Type { get; private set; }

        public MaterialClassType ClassType { get; private set; }

        public float Value { get; private set; }
    }

    /// <summary>
    /// A gem kind (Id is the jewel type). Each class of it has its own icon and boosts.
    /// </summary>
    public class Jewel
    {
        private readonly Dictionary<int, string> _icons;

        internal Jewel(JSONNode node)
        {
            Id = node["id"].AsInt;
            Name = node["name"].Value;
            // Maps integer keys read from "icons" to icon strings; only GetIconByLevel reads this
            // map.
            _icons = JsonRead.IntMap(node["icons"], v => v.Value);
            // Per class, the gem's boosts as characteristic and value pairs built from each
            // entry's "type" and "value".
            JewelsBoosts = JsonRead.Map<MaterialClassType, List<Data.JewelBoost>>(node["boosts"],
                list => Data.Json.ToList(list, b => new Data.JewelBoost(Data.Json.ToEnum<CharacterType>(b["type"]), b["value"].AsFloat)));
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public Dictionary<MaterialClassType, List<Data.JewelBoost>> JewelsBoosts { get; private set; }

        /// <summary>
        /// The icon of the gem in a class (the class number is the level); empty when there is none.
        /// </summary>
        public string GetIconByLevel(int level)
        {
            string icon;
            // A missing class gives an empty string rather than null.
            return _icons.TryGetValue(level, out icon) ? icon : string.Empty;
        }
    }

    /// <summary>
    /// How many gem slots armour of a class has.
    /// </summary>
    public class JewelAmount
    {
        internal JewelAmount(JSONNode node)
        {
            ClassType = Data.Json.ToEnum<MaterialClassType>(node["class"]);
            StoneSlotCount = node["stones"].AsInt;
        }

        public MaterialClassType ClassType { get; private set; }

        public int StoneSlotCount { get; private set; }
    }

    /// <summary>
    /// A material entry: its id and the icon read from "icon".
    /// </summary>
    public class Material
    {
        internal Material(JSONNode node)
        {
            Id = node["id"].AsInt;
            Icon = node["icon"].Value;
        }

        public int Id { get; private set; }

        public string Icon { get; private set; }
    }
}
