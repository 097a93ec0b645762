namespace Social
{
    /// <summary>
    /// The game's social manager. Game resolves it through IoCSetup and keeps it; the tree calls
    /// nothing on it.
    /// </summary>
    public class SocialManager
    {
    }
}
