/*
 * Castle kinds; City is an alias of Castle, so both are 1, and Undefined is 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CityType
    {
        Undefined = 0,
        Castle = 1,
        City = Castle,
    }
}
