/*
 * Help kinds; Research is an alias of Explore, so both are 2.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum HelpType
    {
        Undefined = 0,
        Construct = 1,
        Explore = 2,
        LazaretRecover = 3,
        Research = Explore
    }
}
