namespace Braredex.Vikings.Server.API
{
    /// <summary>
    /// The hero's sex, sent with a skin change.
    /// </summary>
    public enum HeroSexType
    {
        Undefined = 0,
        Male = 1,
        Female = 2,
    }
}
