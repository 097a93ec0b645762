namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Only Resources (1) and Money (2) are defined. 0 is Undefined.
    /// </summary>
    public enum ObtainType
    {
        Undefined = 0,
        Resources = 1,
        Money = 2,
    }
}
