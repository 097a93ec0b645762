namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// Head to Accessories take 1 to 5. An unset slot reads as Undefined (0).
    /// </summary>
    public enum ProtectionType
    {
        Undefined = 0,
        Head = 1,
        Armor = 2,
        Boots = 3,
        Weapon = 4,
        Accessories = 5,
        Helmet = Head,
        Armour = Armor,
        Amulet = Accessories,
        /// <summary>
        /// The jewellery screen shows Bracers as its fifth slot, beside Head, Armor,
        /// Weapon and Boots.
        /// </summary>
        Bracers = Accessories
    }
}
