/// <summary>
/// The alliance chat. Nothing in the client reads more of it than the manager itself yet.
/// </summary>
public class ChatManager : BaseManager
{
}
