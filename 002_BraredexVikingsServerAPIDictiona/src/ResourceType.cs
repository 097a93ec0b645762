namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// None (0) names no resource; the client also uses it as the "no candidate" mark. Food to
    /// Silver take 1 to 5 in the order of the Production boosts. The client's other names for the
    /// same five resources are aliases.
    /// </summary>
    public enum ResourceType
    {
        None = 0,
        Food = 1,
        Wood = 2,
        Metal = 3,
        Stone = 4,
        Silver = 5,
        Iron = Metal,
        Crop = Food,
        /// <summary>
        /// Honey, Mithril and Gold are the client's names for the fifth resource, Silver.
        /// </summary>
        Honey = Silver,
        Mithril = Silver,
        Gold = Silver
    }
}
