namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// The groups of a resource's statistics screen, in the order the screen fills them.
    /// </summary>
    public enum StatisticGroupType
    {
        Undefined = 0,
        ResourcesCommon = 1,
        ResourcesBoosts = 2,
        ResourcesBuildings = 3,
        ResourcesUnits = 4,
    }
}
