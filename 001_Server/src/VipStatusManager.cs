/// <summary>
/// The VIP status (kept in User by UserManager from the "vs" field of usr.upd). Nothing in the client reads more of it than the manager itself yet.
/// </summary>
public class VipStatusManager : BaseManager
{
}
