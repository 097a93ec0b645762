/*
 * Turns one row of the export's buildings array into a Building, and each row of its levels array
 * into a BuildingLevel. The constructor reads the plain fields straight from the node, then hands
 * the levels array to JsonRead.Levels, which keys each BuildingLevel by its row's level. A
 * BuildingLevel holds its icon, a bonus table parsed from an object whose keys are
 * BuildingBonusType numbers, and the Obtains that says what reaching the level costs.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    /// <summary>
    /// A building kind. Id keys Dictionary.Buildings and the building texts; Type says what it does.
    /// </summary>
    public class Building
    {
        internal Building(JSONNode node)
        {
            Id = node["id"].AsInt;
            Type = Data.Json.ToEnum<BuildingType>(node["type"]);
            CityType = Data.Json.ToEnum<CityType>(node["cityType"]);
            Singleton = node["singleton"].AsBool;
            StoreIcon = node["storeIcon"].Value;
            // A level repeated in the array keeps its last row; levels need not start at 1 or be
            // contiguous.
            Levels = JsonRead.Levels(node["levels"], l => new BuildingLevel(l));
        }

        public int Id { get; private set; }

        public BuildingType Type { get; private set; }

        public CityType CityType { get; private set; }

        /// <summary>
        /// At most one of this kind per city.
        /// </summary>
        public bool Singleton { get; private set; }

        public string StoreIcon { get; private set; }

        public Dictionary<int, BuildingLevel> Levels { get; private set; }

        public int MaxLevel
        {
            // Scanned on each read. MaxKey starts from 0, so no levels gives 0, and levels 1, 2
            // and 5 give 5, not the count 3.
            get { return JsonRead.MaxKey(Levels); }
        }
    }

    /// <summary>
    /// One level of a building: what reaching it costs and what it gives.
    /// </summary>
    public class BuildingLevel
    {
        internal BuildingLevel(JSONNode node)
        {
            Icon = node["icon"].Value;
            // Each key is parsed as an int and turned into a BuildingBonusType, so "1": 250
            // becomes FoodProductionHour with 250. A key that is not a number makes int.Parse
            // throw.
            Bonuses = JsonRead.Map<BuildingBonusType, float>(node["bonuses"], v => v.AsFloat);
            Obtains = new Obtains(node["obtains"]);
        }

        public string Icon { get; private set; }

        public Dictionary<BuildingBonusType, float> Bonuses { get; private set; }

        public Obtains Obtains { get; private set; }
    }

    /// <summary>
    /// The numbers are what the export's type field holds, so renumbering them changes which
    /// building kind a row reads as.
    /// </summary>
    public enum BuildingType
    {
        Undefined = 0,
        Castle = 1,
        Food = 2,
        Wood = 3,
        Stone = 4,
        Metal = 5,
        Manor = 6,
        Storage = 7,
        Barracks = 8,
        Academy = 9,
        Market = 10,
        Embassy = 11,
        Wall = 12,
        Watchtower = 13,
        Forge = 14,
        Hospital = 15,
        CommandCenter = 16,
        PalaceWarrior = 17,
        MilitaryBlock = 18,
        Jewelry = 19,
    }

    /// <summary>
    /// What a building level gives. Production is per hour; capacities, counts and percents are as
    /// the UI shows them.
    /// </summary>
    public enum BuildingBonusType
    {
        /// <summary>
        /// These numbers are the keys of a level's bonuses object.
        /// </summary>
        Unknown = 0,
        FoodProductionHour = 1,
        WoodProductionHour = 2,
        StoneProductionHour = 3,
        MetalProductionHour = 4,
        SilverProductionHour = 5,
        FoodCapacity = 6,
        WoodCapacity = 7,
        StoneCapacity = 8,
        MetalCapacity = 9,
        SilverCapacity = 10,
        ResourceCapacityFood = 11,
        ResourceCapacityWood = 12,
        ResourceCapacityStone = 13,
        ResourceCapacityMetal = 14,
        ResourceCapacitySilver = 15,
        ProtectFromResourcesRobbery = 16,
        ResearchSpeed = 17,
        UnitsInMarch = 18,
        MarchesNumber = 19,
        MaxNumberOfReinforcements = 20,
        GiveMoreInfoAboutAttack = 21,
        IncreasedRadarRange = 22,
        DefenceCityBonus = 23,
        CraftSpeed = 24,
        MaxSizeOfResourcesHelp = 25,
        DecreaseOfMarketFee = 26,
        MarchSpeedup = 27,
        NumberOfUnitsInTraining = 28,
        UnitsTrainingSpeedUp = 29,
        HeroXpGainBonus = 30,
        HeroPoints = 31,
        HospitalCapacity = 32,
        AssaultMaxUnits = 33,
        JewelryMaxQuality = 34,
        JewelryGemFusingSpeed = 35,
    }
}
