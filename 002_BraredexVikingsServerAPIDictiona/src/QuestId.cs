namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Quest ids the client names. The quest list never shows the tutorial quest (1).
    /// </summary>
    public enum QuestId
    {
        Undefined = 0,
        Tutorial = 1,
    }
}
