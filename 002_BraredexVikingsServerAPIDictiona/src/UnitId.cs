namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Unit ids come from the dictionary and are cast from int, so only the empty id has a name.
    /// None (0) and undefined are the same value.
    /// </summary>
    public enum UnitId
    {
        None = 0,
        undefined = None
    }
}
