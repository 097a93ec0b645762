namespace Server
{
    /// <summary>
    /// Kingdoms of the world map.
    /// Requests: "act.kng" RequestKingdoms (no wait; the answer is "kng.add").
    /// Pushes: "kng.add" / "kng.upd" {lst [{id, n name, w wonder type}]} raise KingdomsChanged;
    /// "wld.add" {lst [locations]} (the places of the world map the player sees) raises
    /// LocationsChanged.
    /// </summary>
    public class KingdomPlugin : BasePlugin
    {
        public const string REQUEST_KINGDOMS = "act.kng";

        public const string KINGDOMS_ADD = "kng.add";
        public const string KINGDOMS_UPDATE = "kng.upd";
        public const string LOCATIONS_ADD = "wld.add";

        public KingdomPlugin(ServerController server)
        {
            server.AddServerEventListener(KINGDOMS_ADD, d => KingdomsChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(KINGDOMS_UPDATE, d => KingdomsChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(LOCATIONS_ADD, d => LocationsChanged?.Invoke(UpdateTypes.Add, d));
        }

        public event UpdateHandler<SocketEventData> KingdomsChanged;
        public event UpdateHandler<SocketEventData> LocationsChanged;

        public void RequestKingdoms()
        {
            Send(RequestBuilder.Build(REQUEST_KINGDOMS));
        }
    }
}
