namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// What happened to a quest when the quest manager raises Changed. The quest list rebuilds on
    /// any of them.
    /// </summary>
    public enum QuestChangedType
    {
        Undefined = 0,
        Added = 1,
        Updated = 2,
        Removed = 3,
    }
}
