/// <summary>
/// The game news. Nothing in the client reads more of it than the manager itself yet.
/// </summary>
public class NewsManager : BaseManager
{
}
