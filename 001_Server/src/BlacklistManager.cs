/// <summary>
/// The players the player blocked. Nothing in the client reads more of it than the manager itself yet.
/// </summary>
public class BlacklistManager : BaseManager
{
}
