/*
 * Price kinds numbered 0 to 6 with no aliases; Undefined, at 0, is the default.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum PriceType
    {
        Undefined = 0,
        Item = 1,
        Money = 2,
        Resource = 3,
        Material = 4,
        Jewelry = 5,
        LoyaltyPoint = 6
    }
}
