namespace Server
{
    /// <summary>
    /// Competitions (events with bonuses, kingdoms battles).
    /// Requests: "act.kbp" KingdomsBattleTakePresents {tid competition timer id}, answered by a
    /// reply with its own key.
    /// Pushes, each {lst [competitions]}: "cmp.add" / "cmp.upd" / "cmp.del" raise
    /// CompetitionChanged; "cmp.prs" (presents changed) raises PresentsChanged; "cmp.sts" (status
    /// changed) raises StatusChanged.
    /// </summary>
    public class CompetitionsPlugin : BasePlugin
    {
        public const string TAKE_PRESENTS = "act.kbp";

        public const string COMPETITION_ADD = "cmp.add";
        public const string COMPETITION_UPDATE = "cmp.upd";
        public const string COMPETITION_DELETE = "cmp.del";
        public const string PRESENTS = "cmp.prs";
        public const string STATUS = "cmp.sts";

        public CompetitionsPlugin(ServerController server)
        {
            server.AddServerEventListener(COMPETITION_ADD, d => CompetitionChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(COMPETITION_UPDATE, d => CompetitionChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(COMPETITION_DELETE, d => CompetitionChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(PRESENTS, d => PresentsChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(STATUS, d => StatusChanged?.Invoke(UpdateTypes.Update, d));
        }

        public event UpdateHandler<SocketEventData> CompetitionChanged;
        public event UpdateHandler<SocketEventData> PresentsChanged;
        public event UpdateHandler<SocketEventData> StatusChanged;

        public void KingdomsBattleTakePresents(int timerId)
        {
            SendAndWait(RequestBuilder.Build(TAKE_PRESENTS).AddParam("tid", timerId));
        }
    }
}
