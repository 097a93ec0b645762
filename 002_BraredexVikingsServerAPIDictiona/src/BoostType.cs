namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Values 1 to 65 are explicit and contiguous, but the prefix groups are not single ranges. Vip
    /// runs 13-30 plus 53 and 54, Dignity 37-51, and CitySkin 55-63 plus 65. Test group membership
    /// by listing values, not by a numeric range.
    /// </summary>
    public enum BoostType
    {
        Undefined = 0,
        ProductionFood = 1,
        ProductionWood = 2,
        ProductionMetal = 3,
        ProductionStone = 4,
        ProductionSilver = 5,
        NonAggression = 6,
        AttackIncrease = 7,
        DefenceIncrease = 8,
        /// <summary>
        /// Names shared with ItemType carry other numbers there: NonAggression is 6 here and 32 in
        /// ItemType, AttackIncrease 7 here and 33 there. Map between them by name.
        /// </summary>
        UsageReduceFood = 9,
        HeroXp = 10,
        MarchUnitsQuantity = 11,
        ProductionResources = 12,
        VipTaskSimpleCount = 13,
        VipTaskSimpleAutoComplete = 14,
        VipTaskAllianceCount = 15,
        VipTaskAllianceAutoComplete = 16,
        VipTaskVipCount = 17,
        VipCraftSpeedup = 18,
        VipFreeComplete = 19,
        VipHealthIncrease = 20,
        VipProductionFood = 21,
        VipProductionWood = 22,
        VipProductionMetal = 23,
        VipProductionStone = 24,
        VipProductionSilver = 25,
        VipDefenceIncrease = 26,
        VipMarchSpeed = 27,
        VipMarchUnitsQuantity = 28,
        VipAttackIncrease = 29,
		VipIcon = 30,
        ExploreIncrese = 31,
        MarchSpeed = 32,
        TrainSpeed = 33,
        ConstructSpeed = 34,
        ConstructQuantityIncrease = 35,
        ExploreQuantityIncrease = 36,
        DignityAttackIncrease = 37,
        DignityDefenceIncrease = 38,
        DignityMarchSpeed = 39,
        DignityProductionResources = 40,
        DignityProductionSilver = 41,
        DignityExploreIncrese = 42,
        DignityConstructSpeed = 43,
        DignityProductionSilverDecrease = 44,
        DignityTrainSpeedDecrease = 45,
        DignityProductionFoodDecrease = 46,
        DignityMarchSpeedDecrease = 47,
        DignityAttackDecrease = 48,
        DignityDefenceDecrease = 49,
        DignityConstructSpeedDecrease = 50,
        DignityProductionResourcesDecrease = 51,
        HeroFantom = 52,
        VipUsageReduceFood = 53,
        VipTaskVipAutoComplete = 54,
        CitySkinConstructSpeed = 55,
        CitySkinExploreIncrese = 56,
        CitySkinTrainSpeed = 57,
        CitySkinAttackIncrease = 58,
        CitySkinDefenceIncrease = 59,
        CitySkinMarchSpeed = 60,
        CitySkinMaximumSpellPower = 61,
        CitySkinRestoreSpellPower = 62,
        CitySkinProductionResources = 63,
        AttackIncreaseMonster = 64,
        /// <summary>
        /// CitySkin (65) is a separate value from the CitySkin-prefixed effects at 55-63, with
        /// AttackIncreaseMonster (64) in between.
        /// </summary>
        CitySkin = 65,
    }
}
