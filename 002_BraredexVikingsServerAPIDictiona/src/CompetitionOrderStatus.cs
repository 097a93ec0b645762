/*
 * Competition order states 0 to 8 with no aliases; Undefined, at 0, is the default.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CompetitionOrderStatus
    {
        Undefined = 0,
        Started = 1,
        RefreshPlaces = 2,
        UpdateWinners = 3,
        Awards = 4,
        Close = 5,
        Deleted = 6,
        Preview = 7,
        Initialize = 8
    }
}
