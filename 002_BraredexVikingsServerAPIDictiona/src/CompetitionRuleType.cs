/*
 * Competition scoring rules numbered 0 to 35 with no aliases; Undefined is 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CompetitionRuleType
    {
        Undefined = 0,
        TrainTier1 = 1,
        TrainTier2 = 2,
        TrainTier3 = 3,
        TrainTier4 = 4,
        GainPowerBuilding = 5,
        GainPowerResearch = 6,
        GainFoodFromLocations = 7,
        GainWoodFromLocations = 8,
        GainMetalFromLocations = 9,
        GainStoneFromLocations = 10,
        GainSilverFromLocations = 11,
        GainFoodFromUsers = 12,
        GainWoodFromUsers = 13,
        GainMetalFromUsers = 14,
        GainStoneFromUsers = 15,
        GainSilverFromUsers = 16,
        KillTier1 = 17,
        KillTier2 = 18,
        KillTier3 = 19,
        KillTier4 = 20,
        CompleteTask1 = 21,
        CompleteTask2 = 22,
        CompleteTask3 = 23,
        CompleteTask4 = 24,
        CompleteTask5 = 25,
        CompleteTask6 = 26,
        OpenDailyBonusChest = 27,
        AttackMonster1 = 28,
        AttackMonster2 = 29,
        AttackMonster3 = 30,
        AttackMonster4 = 31,
        AttackMonster5 = 32,
        AttackMonster6 = 33,
        /// <summary>
        /// The tier 5 rules come after the monster rules, so tier numbers are not contiguous:
        /// TrainTier1 to TrainTier4 are 1 to 4 but TrainTier5 is 34, and KillTier5 is 35 while
        /// KillTier4 is 20.
        /// </summary>
        TrainTier5 = 34,
        KillTier5 = 35,
    }
}
