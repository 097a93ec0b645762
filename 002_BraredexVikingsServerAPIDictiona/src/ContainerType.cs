/*
 * Container kinds: Simple is 1, AutoOpen is 2, and Undefined is 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum ContainerType
    {
        Undefined = 0,
        Simple = 1,
        AutoOpen = 2,
    }
}
