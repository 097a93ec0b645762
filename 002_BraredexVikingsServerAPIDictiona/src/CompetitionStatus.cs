/*
 * Competition states 0 to 5; Active aliases Started (3) and Finishing aliases Closing (4).
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CompetitionStatus
    {
        Undefined = 0,
        NotStarted = 1,
        Preview = 2,
        Started = 3,
        Closing = 4,
        Deleted = 5,
        Active = Started,
        Finishing = Closing
    }
}
