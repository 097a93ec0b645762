/*
 * Reasons an assault fails, numbered 1 to 10 with no aliases; Undefined is 0, the value of an
 * unset field.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum AssaultFailReason
    {
        Undefined = 0,
        UserKicked = 1,
        UserLate = 2,
        NonAgressionPact = 3,
        EmptyLocation = 4,
        CityReplaced = 5,
        LocationLevel = 6,
        AllianceSame = 7,
        AllianceLeave = 8,
        AssaultCancel = 9,
        AssaultLost = 10,
    }
}
