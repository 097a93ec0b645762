namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// The resource a statistics screen is about. Food to Silver take 1 to 5, the numbers of
    /// ResourceType.
    /// </summary>
    public enum StatisticsItemType
    {
        Undefined = 0,
        Food = 1,
        Wood = 2,
        Metal = 3,
        Stone = 4,
        Silver = 5,
    }
}
