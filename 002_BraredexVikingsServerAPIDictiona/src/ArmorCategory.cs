/*
 * Armor categories; Standart is a second name for Usual, and both are 0, the default value.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum ArmorCategory
    {
        Usual = 0,
        Monster = 1,
        Standart = Usual
    }
}
