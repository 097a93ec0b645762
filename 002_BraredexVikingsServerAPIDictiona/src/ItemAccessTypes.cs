namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Undefined (0) is the default. NotSell, Shop and Alliance take 1 to 3.
    /// </summary>
    public enum ItemAccessTypes
    {
        Undefined = 0,
        NotSell = 1,
        Shop = 2,
        Alliance = 3,
        Trade = 4,
        SpecialEvent = 5,
        /// <summary>
        /// OnlyBild and Collection items are not sold: the client lists them only
        /// when the user already owns one.
        /// </summary>
        OnlyBild = NotSell,
        Collection = NotSell,
    }
}
