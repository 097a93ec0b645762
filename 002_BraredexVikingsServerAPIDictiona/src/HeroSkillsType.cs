namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Numbers differ from the same-named CharacterType members: MarchSpeed is 16 here and 13
    /// there, so convert by name. DamageAllUnits (13) has no CharacterType counterpart.
    /// </summary>
    public enum HeroSkillsType
    {
        Undefined = 0,
        ProductionFood = 1,
        ProductionWood = 2,
        ProductionMetal = 3,
        ProductionStone = 4,
        Construction = 5,
        Explore = 6,
        DamageMelee = 7,
        DamageRange = 8,
        DamageKiller = 9,
        DamageSiege = 10,
        DamageCavalry = 11,
        DamageSpy = 12,
        DamageAllUnits = 13,      
        DefenceAllUnits = 14,
        HealthAllUnits = 15,       
        MarchSpeed = 16,
        MarchLoad = 17,
        MarchMiningResources = 18,
        Train = 19,
        Craft = 20,
        ProductionSilver = 21,
        MonstrDefenceDecrease = 22,
        RestoreSpellPower = 23,
        ConsumptionSpellPower = 24,
        AttackIncreasekMonstr = 25,
        MaximumSpellPower = 26,
        AttackSeriesCount = 27,
        UnitConsumptionDecr = 28,
        ResourceProduction = 29,
        ConstructionCost = 30, 
        ResearchCost = 31,     
        StorageCapacity = 32,  
        TrainQueue = 33,
        TrainCost = 34,
		/// <summary>
		/// The Defence (35-40) and Health (41-46) groups put Cavalry before Killer. The Damage
		/// group (7-11) puts Killer first, so the groups do not line up by offset.
		/// </summary>
		DefenceMelee = 35,    
        DefenceRange = 36,    
        DefenceCavalry = 37,  
        DefenceKiller = 38,   
        DefenceSiege = 39,     
        DefenceSpy = 40,
        HealthMelee = 41,     
        HealthRange = 42,     
        HealthCavalry = 43,   
        HealthKiller = 44,    
        HealthSiege = 45,      
        HealthSpy = 46,        
        EnemyDefenceDecr = 47,
        EnemyAttackDecr = 48,
        EnemyHealthDecr = 49,
        AssaultAttack = 50,
        AssaultCapacity = 51,
        MarchMiningGold = 52,
    }
}
