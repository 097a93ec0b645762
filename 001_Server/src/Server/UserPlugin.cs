namespace Server
{
    /// <summary>
    /// The player's own account.
    /// Requests: "act.bkl" RequestBookmarks (no wait; the answer is "bkm.add"; asked for as the
    /// bookmarks list opens).
    /// Pushes: "usr.upd" (the user's fields, Data.User.Update) raises UserUpdated; "usr.rgt" {t
    /// registration time, Unix seconds} raises RegisterTime; "usr.inv" {c inventory size} raises
    /// InventoryUpdate; "bst.add" / "bst.upd" / "bst.del" {lst [boosts]} raise BoostsChanged;
    /// "bkm.add" / "bkm.del" {lst [bookmarks]} raise BookmarksChanged.
    /// </summary>
    public class UserPlugin : BasePlugin
    {
        public const string USER_UPDATE = "usr.upd";
        public const string REGISTER_TIME = "usr.rgt";
        public const string INVENTORY_UPDATE = "usr.inv";
        public const string BOOST_ADD = "bst.add";
        public const string BOOST_UPDATE = "bst.upd";
        public const string BOOST_DELETE = "bst.del";
        public const string REQUEST_BOOKMARKS = "act.bkl";
        public const string BOOKMARKS_ADD = "bkm.add";
        public const string BOOKMARKS_DELETE = "bkm.del";

        public UserPlugin(ServerController server)
        {
            server.AddServerEventListener(USER_UPDATE, d => UserUpdated?.Invoke(d));
            server.AddServerEventListener(REGISTER_TIME, d => RegisterTime?.Invoke((uint)d.Data["t"].AsDouble));
            server.AddServerEventListener(INVENTORY_UPDATE, d => InventoryUpdate?.Invoke(d.GetInt("c")));
            server.AddServerEventListener(BOOST_ADD, d => BoostsChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(BOOST_UPDATE, d => BoostsChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(BOOST_DELETE, d => BoostsChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(BOOKMARKS_ADD, d => BookmarksChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(BOOKMARKS_DELETE, d => BookmarksChanged?.Invoke(UpdateTypes.Remove, d));
        }

        public event ParameterHandler<SocketEventData> UserUpdated;
        public event ParameterHandler<uint> RegisterTime;
        public event ParameterHandler<int> InventoryUpdate;
        public event UpdateHandler<SocketEventData> BoostsChanged;
        public event UpdateHandler<SocketEventData> BookmarksChanged;

        public void RequestBookmarks()
        {
            Send(RequestBuilder.Build(REQUEST_BOOKMARKS));
        }
    }
}
