/*
 * Dignity1 to Dignity16 equal their own numbers 1 to 16, so casting a DignityId to int gives its
 * index. None aliases Undefined at 0, the default.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum DignityId
    {
        Undefined = 0,
        Dignity1 = 1,
        Dignity2 = 2,
        Dignity3 = 3,
        Dignity4 = 4,
        Dignity5 = 5,
        Dignity6 = 6,
        Dignity7 = 7,
        Dignity8 = 8,
        Dignity9 = 9,
        Dignity10 = 10,
        Dignity11 = 11,
        Dignity12 = 12,
        Dignity13 = 13,
        Dignity14 = 14,
        Dignity15 = 15,
        Dignity16 = 16,
        None = Undefined
    }
}
