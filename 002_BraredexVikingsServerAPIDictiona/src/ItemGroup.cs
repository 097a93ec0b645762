namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Undefined (0) is the default. Treasure (5) is the last group.
    /// </summary>
    public enum ItemGroup
    {
        Undefined = 0,
        Bonus = 1,
        Resource = 2,
        SpeedUp = 3,
        Battle = 4,
        Treasure = 5,
        NONE = Undefined,
        None = Undefined,
        igMilitary = Battle,
        igBonus = Bonus,
        /// <summary>
        /// The store's Boost tab lists the SpeedUp group.
        /// </summary>
        igBoost = SpeedUp,
        igResource = Resource,
        iLootable = Treasure,
    }
}
