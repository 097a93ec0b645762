/// <summary>
/// The player's contacts. Nothing in the client reads more of it than the manager itself yet.
/// </summary>
public class ContactsManager : BaseManager
{
}
