namespace Braredex.Vikings.Server.API
{
    /// <summary>
    /// The values of an alliance's statistics. The number indexes the screen's text list, so it
    /// starts at 0. AverageIncome is worked out by the client as Income divided by Awayfrom.
    /// </summary>
    public enum AllianceStatisticsType
    {
        Income = 0,
        Awayfrom = 1,
        AverageIncome = 2,
    }
}
