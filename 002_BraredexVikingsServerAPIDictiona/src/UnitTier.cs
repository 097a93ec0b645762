namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// A unit's tier; the client shows the number. None (0) and undefined are the same value.
    /// </summary>
    public enum UnitTier
    {
        None = 0,
        Tier1 = 1,
        Tier2 = 2,
        Tier3 = 3,
        Tier4 = 4,
        undefined = None,
    }
}
