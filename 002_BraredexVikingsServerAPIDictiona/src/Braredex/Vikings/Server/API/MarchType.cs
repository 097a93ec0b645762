namespace Braredex.Vikings.Server.API
{
    /// <summary>
    /// Undefined (0) is the default. Attack to AttackOnTown take 1 to 12, so a new march type
    /// takes 13.
    /// </summary>
    public enum MarchType
    {
        Undefined = 0,
        Attack = 1,
        Spy = 2,
        Support = 3,
        SupportSend = 4,
        Reinforce = 5,
        Trade = 6,
        Recall = 7,
        ReturningHome = 8,
        Awake = 9,
        Monster = 10,
        CityBattle = 11,
        AttackOnTown = 12
    }
}
