/*
 * A single error code; LandNotFound is 0, so default(WorldError) equals it.
 */
namespace Braredex.Vikings.Server.API
{
    public enum WorldError
    {
        LandNotFound = 0
    }
}
