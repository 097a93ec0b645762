/*
 * Quality1 to Quality6 each have a named alias, running from Simple to Legendary; for example,
 * Epic equals Quality5, which is 5. Undefined is 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum MaterialClassType
    {
        Undefined = 0,
        Quality1 = 1,
        Quality2 = 2,
        Quality3 = 3,
        Quality4 = 4,
        Quality5 = 5,
		Quality6 = 6,
        Simple = Quality1,
        Usual = Quality2,
        Unusual = Quality3,
        Magic = Quality4,
        Epic = Quality5,
        Legendary = Quality6,
    }
}
