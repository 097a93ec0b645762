namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Resources (1) and Money (2) are the two ways to pay; FromHospital (3) marks units brought
    /// back from the hospital. 0 is Undefined.
    /// </summary>
    public enum ObtainType
    {
        Undefined = 0,
        Resources = 1,
        Money = 2,
        FromHospital = 3,
        Regular = Resources,
        Donate = Money,
    }
}
