namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Undefined (0) is the default. Combat units attack; Scout units spy.
    /// </summary>
    public enum UnitClass
    {
        Undefined = 0,
        Combat = 1,
        Scout = 2
    }
}
