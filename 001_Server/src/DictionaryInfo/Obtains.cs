/*
 * Parses what it takes to obtain something into two Conditions, one read from virtual and one from
 * real. Each Condition holds a time and two lists whose elements are built by PriceBase.Read and
 * RequirementBase.Read. Both read a type number, pick the subclass that holds the fields for that
 * type, then set the shared fields on it. A type with no case gives the base class, so code that
 * reads prices or requirements downcasts and skips what does not match, as RecoveryUnitObtainsData
 * does with ResourcePrice.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    /// <summary>
    /// What it takes to get something (a building level, units, a research or skill level): the
    /// Virtual condition is paid with resources, items or materials over time, the Real one with
    /// gold.
    /// </summary>
    public class Obtains
    {
        internal Obtains(JSONNode node)
        {
            Virtual = new Condition(node["virtual"]);
            Real = new Condition(node["real"]);
        }

        public Condition Virtual { get; private set; }

        public Condition Real { get; private set; }
    }

    /// <summary>
    /// A duration in seconds, prices and requirements. DataHelper also builds one to hand back the
    /// prices and requirements that are not met.
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// Stores the lists it is given, not copies, so later changes to them show through Prices
        /// and Requirements.
        /// </summary>
        public Condition(int time, List<PriceBase> prices, List<RequirementBase> requirements)
        {
            Time = time;
            Prices = prices;
            Requirements = requirements;
        }

        internal Condition(JSONNode node)
            : this(node["time"].AsInt, Data.Json.ToList(node["prices"], PriceBase.Read), Data.Json.ToList(node["requirements"], RequirementBase.Read))
        {
        }

        public int Time { get; private set; }

        public List<PriceBase> Prices { get; private set; }

        public List<RequirementBase> Requirements { get; private set; }
    }

    public class PriceBase
    {
        public PriceType Type { get; private set; }

        public long Value { get; private set; }

        /// <summary>
        /// Type and Value have private setters, so they are set here after the switch, once for
        /// every branch.
        /// </summary>
        internal static PriceBase Read(JSONNode node)
        {
            PriceType type = Data.Json.ToEnum<PriceType>(node["type"]);
            PriceBase price;
            switch (type)
            {
                case PriceType.Item:
                    price = new ItemPrice { ItemId = node["item"].AsInt };
                    break;
                case PriceType.Money:
                    price = new MoneyPrice();
                    break;
                case PriceType.Resource:
                    price = new ResourcePrice { ResourceType = Data.Json.ToEnum<ResourceType>(node["resource"]) };
                    break;
                case PriceType.Material:
                    price = new MaterialPrice { MaterialId = node["material"].AsInt, Class = Data.Json.ToEnum<MaterialClassType>(node["class"]) };
                    break;
                // Undefined, and any number without a case, end here with only Type and Value.
                default:
                    price = new PriceBase();
                    break;
            }
            price.Type = type;
            // Read as a double and truncated toward zero, so 12.7 gives 12, and amounts above the
            // int range still fit.
            price.Value = (long)node["value"].AsDouble;
            return price;
        }
    }

    public class ItemPrice : PriceBase
    {
        /// <summary>
        /// Internal setters let Read fill these in its object initializers, while code outside the
        /// assembly can only read them.
        /// </summary>
        public int ItemId { get; internal set; }
    }

    public class MoneyPrice : PriceBase
    {
    }

    public class ResourcePrice : PriceBase
    {
        public ResourceType ResourceType { get; internal set; }
    }

    public class MaterialPrice : PriceBase
    {
        public int MaterialId { get; internal set; }

        public MaterialClassType Class { get; internal set; }
    }

    /// <summary>
    /// Its numbers are the type values of requirement rows in the export.
    /// </summary>
    public enum RequirementType
    {
        Undefined = 0,
        Building = 1,
        Research = 2,
        HeroSkill = 3,
    }

    public class RequirementBase
    {
        public RequirementType Type { get; private set; }

        public int Level { get; private set; }

        /// <summary>
        /// Same pattern as PriceBase.Read: the subclass follows the type, then Type and Level are
        /// set on whichever object was made.
        /// </summary>
        internal static RequirementBase Read(JSONNode node)
        {
            RequirementType type = Data.Json.ToEnum<RequirementType>(node["type"]);
            RequirementBase requirement;
            switch (type)
            {
                case RequirementType.Building:
                    // Reads building and cityType only for this type; the other branches ignore
                    // those keys.
                    requirement = new BuildingRequirement { BuildingId = node["building"].AsInt, CityType = Data.Json.ToEnum<CityType>(node["cityType"]) };
                    break;
                case RequirementType.Research:
                    requirement = new ResearchRequirement { ResearchType = Data.Json.ToEnum<ResearchType>(node["research"]) };
                    break;
                case RequirementType.HeroSkill:
                    requirement = new HeroSkillRequirement { SkillId = node["skill"].AsInt };
                    break;
                default:
                    requirement = new RequirementBase();
                    break;
            }
            requirement.Type = type;
            // Level is read for every type, including one that falls to the base class.
            requirement.Level = node["level"].AsInt;
            return requirement;
        }
    }

    /// <summary>
    /// A building of this id at least at Level in a city of this type.
    /// </summary>
    public class BuildingRequirement : RequirementBase
    {
        public int BuildingId { get; internal set; }

        public CityType CityType { get; internal set; }
    }

    public class ResearchRequirement : RequirementBase
    {
        public ResearchType ResearchType { get; internal set; }
    }

    public class HeroSkillRequirement : RequirementBase
    {
        public int SkillId { get; internal set; }
    }
}
