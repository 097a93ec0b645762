/*
 * Quest kinds numbered 0 to 24, with no gaps and no aliases, so each number maps to exactly one
 * name. The crafting kinds are split: CraftArmor is 16 and CraftMaterial is 17, but CraftJewelry
 * is 24.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum QuestType
    {
        Undefined = 0,
        Train = 1,
        BuildingBuild = 2,
        BuildingUpgrade = 3,
        BuildingMultiUpgrade = 4,
        TaskComplete = 5,
        HeroLevel = 6,
        AllianceJoin = 7,
        CityRename = 8,
        HeroRename = 9,
        RouletteUse = 10,
        BattleWinCity = 11,
        BattleSpyCity = 12,
        BattleUnitsKill = 13,
        ResearchLevel = 14,
        ResourceProduction = 15,
        CraftArmor = 16,
        CraftMaterial = 17,
        AttackLocation = 18,
        CompleteQuest = 19,
        CollectResources = 20,
        CollectResourcesFromUser = 21,
        AttackAnyLocation = 22,
        ClientQuest = 23,
        CraftJewelry = 24
    }
}
