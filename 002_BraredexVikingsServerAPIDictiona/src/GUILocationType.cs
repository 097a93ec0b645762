namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// The view the player is in: the own city or the world map.
    /// </summary>
    public enum GUILocationType
    {
        Undefined = 0,
        City = 1,
        World = 2,
    }
}
