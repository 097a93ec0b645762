namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Lairs 12-17 repeat the resource order of 4-9, offset by 8: Wood is 4 and WoodLair 12.
    /// </summary>
    public enum LocationType
    {
        Undefined = 0,
        Empty = 1,
        Land = 2,
        City = 3,
        Wood = 4,
        Stone = 5,
        Metal = 6,
        Food = 7,
        Silver = 8,
        Gold = 9,
        Wonder = 10,
        Monstr = 11,
        WoodLair = 12,
        StoneLair = 13,
        MetalLair = 14,
        FoodLair = 15,
        SilverLair = 16,
        GoldLair = 17,
        CityPhantom = 18,
        GoldKb = 19,
        Kingdom = 20,
        LOCATION_FREE_ORE = 21,
        MonsterRestore = 22,
        MonsterGoblinCamp = 23,
        MonsterCyclops = 24,
        MonsterMagicCitadel = 25,
        MonsterTroll = 26,
        MonsterUndead = 27,
        MonsterGolem = 28,
        PlayerMerging = 29,
        GoodFarmField = Food,
        GoodLumberCamp = Wood,
        GoodMine = Metal,
        GoodStoneDepot = Stone,
        /// <summary>
        /// The client counts GoodCarry among the gold locations.
        /// </summary>
        GoodCarry = Gold,
        /// <summary>
        /// The sixth resource field; Food, Wood, Metal, Stone and Gold have their
        /// own Good names.
        /// </summary>
        GoodFortification = Silver,
        Monster = Monstr,
        User = City,
        /// <summary>
        /// The gold mine of the kingdoms battle.
        /// </summary>
        WorldGoldMine = GoldKb
    }
}
