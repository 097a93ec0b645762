namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// How a bonus row prints its number: General prints the next value alone, Percentage and Km
    /// add a unit and the gain. None (0) prints the bare value.
    /// </summary>
    public enum BonusValueType
    {
        None = 0,
        General = 1,
        Percentage = 2,
        Km = 3,
    }
}
