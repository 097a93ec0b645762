namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Undefined (0) is the default. Footman to Scout take 1 to 6 in the order melee, ranged,
    /// cavalry, killer, siege, scout that CharacterType uses.
    /// </summary>
    public enum UnitType
    {
        Undefined = 0,
        Footman = 1,
        Archer = 2,
        Cavalry = 3,
        FootmanSpecial = 4,
        SiegeWeapon = 5,
        Scout = 6,
        /// <summary>
        /// Cat and SiegeTower are the client's names for the siege units in battle reports.
        /// </summary>
        Cat = SiegeWeapon,
        SiegeTower = SiegeWeapon
    }
}
