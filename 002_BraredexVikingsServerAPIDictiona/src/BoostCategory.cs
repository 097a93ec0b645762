/*
 * Boost categories 0 to 5; Skin is an alias of CitySkin, so both equal 4.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum BoostCategory
    {
        Undefined = 0,
        Boost = 1,
        Vip = 2,
        Dignity = 3,
        CitySkin = 4,
        Military = 5,
        Skin = CitySkin
    }
}
