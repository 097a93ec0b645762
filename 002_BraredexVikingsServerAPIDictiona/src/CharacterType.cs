/*
 * Skill and bonus types numbered 0 to 43, followed by alias names that reuse those numbers. An
 * alias is the same value, not a new kind: FoodProductionBonus, FoodProduction and ProductionFood
 * all equal 4. Because of this, a switch may list only one name per value, and ToString on a
 * shared value may return any of its names.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CharacterType
    {
        Undefined = 0,
        Explore = 1,
        Construction = 2,
        ProductionSilver = 3,
        ProductionFood = 4,
        MarchLoad = 5,
        DefenceAllUnits = 6,
        HealthAllUnits = 7,
        DamageMelee = 8,
        DamageRange = 9,
        DamageCavalry = 10,
        DamageKiller = 11,
        DamageSiege = 12,
        MarchSpeed = 13,
        MarchMiningResources = 14,
        MarchMiningGold = 15,
        DamageScout = 16,
        ProductionWood = 17,
        ProductionStone = 18,
        MaxHeroSpellPower = 19,
        RestoreSpellPower = 20,
        ProductionMetal = 21,
        Train = 22,
        HeroXp = 23,
		DefenceMelee = 24,
        DefenceRange = 25,
        DefenceKiller = 26,
        DefenceSiege = 27,
        DefenceCavalry = 28,
        HealthMelee = 29,
        HealthRange = 30,
        HealthKiller = 31,
        HealthSiege = 32,
        HealthCavalry = 33,
		DefenceSpy = 34,
	    HealthSpy = 35,
        BlockGoldLootPercent = 36,
        FireStorageLevel = 37,
        HospitalCapacity = 38,
        RecoverySpeed = 39,
        ResourceDefence = 40,
        Siege = 41,
        Troop = 42,
        UnitsUpkeep = 43,
        /// <summary>
        /// None, like Undefined, is 0, the value of an unset field.
        /// </summary>
        None = Undefined,
        /// <summary>
        /// Each Attack name equals the matching Damage value; for example, AttackMelee is
        /// DamageMelee, 8.
        /// </summary>
        AttackMelee = DamageMelee,
        AttackRange = DamageRange,
        AttackCavalry = DamageCavalry,
        AttackKiller = DamageKiller,
        AttackSiege = DamageSiege,
        /// <summary>
        /// The client converts AttackCity to the spy attack skill.
        /// </summary>
        AttackCity = DamageScout,
        DefenceAll = DefenceAllUnits,
        DefenceRaged = DefenceRange,
        HealthAll = HealthAllUnits,
        /// <summary>
        /// The client converts ArmourQuatermaster to the march load skill.
        /// </summary>
        ArmourQuatermaster = MarchLoad,
        /// <summary>
        /// BuildingSpeed and ConstructionTime both resolve to Construction, 2.
        /// </summary>
        BuildingSpeed = Construction,
        ConstructionTime = Construction,
        ResearchSpeed = Explore,
        /// <summary>
        /// TrainingSpeed and UnitsTrainingSpeedUp both resolve to Train, 22.
        /// </summary>
        TrainingSpeed = Train,
        UnitsTrainingSpeedUp = Train,
        /// <summary>
        /// The Production and ProductionBonus names map to the same base value; for example,
        /// WoodProduction and WoodProductionBonus are both 17.
        /// </summary>
        FoodProduction = ProductionFood,
        WoodProduction = ProductionWood,
        StoneProduction = ProductionStone,
        MetalProduction = ProductionMetal,
        SilverProduction = ProductionSilver,
        FoodProductionBonus = ProductionFood,
        WoodProductionBonus = ProductionWood,
        StoneProductionBonus = ProductionStone,
        MetalProductionBonus = ProductionMetal,
        /// <summary>
        /// The client names the silver production bonus Gold.
        /// </summary>
        GoldProductionBonus = ProductionSilver
    }
}
