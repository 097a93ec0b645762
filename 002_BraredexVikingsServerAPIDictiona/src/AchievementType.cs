/*
 * Achievement kinds numbered 0 to 25, with no gaps and no aliases, so each number has exactly one
 * name. Undefined is 0, which is also what a default or unset value holds.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum AchievementType
    {
        Undefined = 0,
        Quests = 1,
        HeroLevel = 2,
        ResourceCollection = 3,
        FoodCollection = 4,
        WoodCollection = 5,
        StoneCollection = 6,
        MetalCollection = 7,
        SilverCollection = 8,
        WarriorTrain = 9,
        AssassinTrain = 10,
        ArcherTrain = 11,
        CavalryTrain = 12,
        SiegeTrain = 13,
        SpyTrain = 14,
        Construction = 15,
        Upgrade = 16,
        Win = 17,
        Spy = 18,
        Top10 = 19,
        RegularTasks = 20,
        ClanTasks = 21,
        Research = 22,
        Trade = 23,
        Gathering = 24,
        Crafting = 25
    }
}
