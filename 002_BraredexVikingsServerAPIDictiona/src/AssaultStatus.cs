/*
 * Assault states; the values are implicit, so Joining is 1 and Attack is 2, and inserting a member
 * shifts them.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum AssaultStatus
    {
        Undefined = 0,
        Joining,
        Attack
    }
}
