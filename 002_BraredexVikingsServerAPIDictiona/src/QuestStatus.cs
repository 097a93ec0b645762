/*
 * Quest states: Active is 1, Completed 2 and Closed 3; Undefined is 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum QuestStatus
    {
        Undefined = 0,
        Active = 1,
        Completed = 2,
        Closed = 3,
    }
}
