/*
 * Dignity states 0 to 3 with no aliases; Undefined, at 0, is the default.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum DignityState
    {
        Undefined = 0,
        Free = 1,
        NotFree = 2,
        NotApplicable = 3
    }
}
