/*
 * Present kinds 0 to 12, plus aliases: Experience equals Xp (1), Gold equals Money (2),
 * VikingsPoints equals VipPoints (7), and Jewel equals Jewelry (10).
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum PresentType
    {
        Undefined = 0,
        Xp = 1,
        Money = 2,
        Item = 3,
        Resource = 4,
        Unit = 5,
        Material = 6,
        VipPoints = 7,
        LoyaltyPoints = 8,
        ValorPoints = 9,
        Jewelry = 10,
        SelfContainer = 11,
        AllyContainer = 12,
        Experience = Xp,
        Gold = Money,
        VikingsPoints = VipPoints,
        Jewel = Jewelry
    }
}
