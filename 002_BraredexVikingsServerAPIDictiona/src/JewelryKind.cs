/*
 * The values are implicit: Stone is 1 and Rune is 2, after Undefined at 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum JewelryKind
    {
        Undefined = 0,
        Stone,
        Rune,
    }
}
