using Data;

namespace Server
{
    /// <summary>
    /// Alliances: the player's own alliance, other alliances' info and statistics, membership
    /// requests, the alliance store and the alliance's assaults.
    /// Requests (each answered by a reply with its own key): "act.ain" GetAllianceInfo {aid}
    /// (answer pushed as "aln.inf"); "act.arq" GetAllianceRequests (answer "arq.inf"); "act.ast"
    /// RequestAllianceStatistics {aid} (answer "aln.stt"); "act.arh" RequestResearchHelp {k
    /// research queue key}; "act.aio" AllianceItemOrder and "act.aib" AllianceItemBuy {iid item, c
    /// count}; "act.asl" RequestAssaultList (answer "ast.add").
    /// Pushes: "aln.inf" (an alliance) raises AllianceInfo; "aln.stt" raises Statistics;
    /// "arq.inf" / "arq.del" / "arq.rmv" {lst [requests]} (the list; requests the player handled;
    /// requests others handled) raise RequestsInfo / RequestsRemove / RequestsByRemove;
    /// "aln.add" / "aln.upd" / "aln.del" {lst [the player's alliance, with its members "mb"]} raise AllianceChanged;
    /// "ami.upd" {lst [{id, c}]} (store stock) raises AllianceItemsChanged; "ast.add" {lst
    /// [assaults]} raises AssaultAdd; "ast.del" {asid} raises AssaultDelete.
    /// The wall: "act.awl" GetWallMessages {aid}, "act.aww" WriteWallMessage {aid, msg} and "act.awr"
    /// RemoveWallMessages {aid, lst [keys]}; pushes "awl.inf" {aid, lst [messages]} raise WallMessages
    /// and "awl.del" {aid, lst [keys]} raise WallMessagesRemoved.
    /// </summary>
    public class AlliancePlugin : BasePlugin
    {
        public const string GET_INFO = "act.ain";
        public const string GET_REQUESTS = "act.arq";
        public const string GET_STATISTICS = "act.ast";
        public const string RESEARCH_HELP = "act.arh";
        public const string ITEM_ORDER = "act.aio";
        public const string ITEM_BUY = "act.aib";
        public const string GET_ASSAULTS = "act.asl";
        public const string GET_WALL = "act.awl";
        public const string WALL_WRITE = "act.aww";
        public const string WALL_REMOVE = "act.awr";

        public const string INFO = "aln.inf";
        public const string STATISTICS = "aln.stt";
        public const string REQUESTS_INFO = "arq.inf";
        public const string REQUESTS_REMOVE = "arq.del";
        public const string REQUESTS_BY_REMOVE = "arq.rmv";
        public const string ALLIANCE_ADD = "aln.add";
        public const string ALLIANCE_UPDATE = "aln.upd";
        public const string ALLIANCE_DELETE = "aln.del";
        public const string ITEMS_UPDATE = "ami.upd";
        public const string ASSAULT_ADD = "ast.add";
        public const string ASSAULT_DELETE = "ast.del";
        public const string WALL_INFO = "awl.inf";
        public const string WALL_DELETE = "awl.del";

        public AlliancePlugin(ServerController server)
        {
            server.AddServerEventListener(INFO, d => AllianceInfo?.Invoke(new AllianceData(d.Data)));
            server.AddServerEventListener(STATISTICS, d => Statistics?.Invoke(new AllianceStatisticsData(d.Data)));
            server.AddServerEventListener(REQUESTS_INFO, d => RequestsInfo?.Invoke(new AllianceRequestEventData(d.Data)));
            server.AddServerEventListener(REQUESTS_REMOVE, d => RequestsRemove?.Invoke(new AllianceRequestEventData(d.Data)));
            server.AddServerEventListener(REQUESTS_BY_REMOVE, d => RequestsByRemove?.Invoke(new AllianceRequestEventData(d.Data)));
            server.AddServerEventListener(ALLIANCE_ADD, d => AllianceChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(ALLIANCE_UPDATE, d => AllianceChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(ALLIANCE_DELETE, d => AllianceChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(ITEMS_UPDATE, d => AllianceItemsChanged?.Invoke(d));
            server.AddServerEventListener(ASSAULT_ADD, d => AssaultAdd?.Invoke(d));
            server.AddServerEventListener(ASSAULT_DELETE, d => AssaultDelete?.Invoke(d.GetString("asid")));
            server.AddServerEventListener(WALL_INFO, d => WallMessages?.Invoke(d.GetInt("aid"), Json.ToList(d.Data["lst"], n => new AllianceWallMessageData(n))));
            server.AddServerEventListener(WALL_DELETE, d => WallMessagesRemoved?.Invoke(d.GetInt("aid"), Json.ToList(d.Data["lst"], n => n.Value)));
        }

        public event ParameterHandler<AllianceData> AllianceInfo;
        public event ParameterHandler<AllianceStatisticsData> Statistics;
        public event ParameterHandler<AllianceRequestEventData> RequestsInfo;
        public event ParameterHandler<AllianceRequestEventData> RequestsRemove;
        public event ParameterHandler<AllianceRequestEventData> RequestsByRemove;
        public event UpdateHandler<SocketEventData> AllianceChanged;
        public event ParameterHandler<SocketEventData> AllianceItemsChanged;
        public event ParameterHandler<SocketEventData> AssaultAdd;
        public event ParameterHandler<string> AssaultDelete;

        /// <summary>
        /// An alliance's wall messages ("awl.inf" {aid, lst [{k, usr, t, msg}]}), the whole wall or
        /// the new messages.
        /// </summary>
        public event Parameter2Handler<int, System.Collections.Generic.List<AllianceWallMessageData>> WallMessages;

        /// <summary>
        /// Keys of wall messages removed from an alliance's wall ("awl.del" {aid, lst [keys]}).
        /// </summary>
        public event Parameter2Handler<int, System.Collections.Generic.List<string>> WallMessagesRemoved;

        public void GetAllianceInfo(int allianceId)
        {
            SendAndWait(RequestBuilder.Build(GET_INFO).AddParam("aid", allianceId));
        }

        public void GetAllianceRequests()
        {
            SendAndWait(RequestBuilder.Build(GET_REQUESTS));
        }

        public void RequestAllianceStatistics(int allianceId)
        {
            SendAndWait(RequestBuilder.Build(GET_STATISTICS).AddParam("aid", allianceId));
        }

        public void RequestResearchHelp(string queueKey)
        {
            SendAndWait(RequestBuilder.Build(RESEARCH_HELP).AddParam("k", queueKey));
        }

        public void AllianceItemOrder(int itemId, int count)
        {
            SendAndWait(RequestBuilder.Build(ITEM_ORDER).AddParam("iid", itemId).AddParam("c", count));
        }

        public void AllianceItemBuy(int itemId, int count)
        {
            SendAndWait(RequestBuilder.Build(ITEM_BUY).AddParam("iid", itemId).AddParam("c", count));
        }

        public void RequestAssaultList()
        {
            SendAndWait(RequestBuilder.Build(GET_ASSAULTS));
        }

        /// <summary>
        /// "act.awl" {aid}: the alliance's wall, answered by "awl.inf".
        /// </summary>
        public void GetWallMessages(int allianceId)
        {
            SendAndWait(RequestBuilder.Build(GET_WALL).AddParam("aid", allianceId));
        }

        /// <summary>
        /// "act.aww" {aid, msg}: writes on the alliance's wall; the message comes back in "awl.inf".
        /// </summary>
        public void WriteWallMessage(int allianceId, string message)
        {
            SendAndWait(RequestBuilder.Build(WALL_WRITE).AddParam("aid", allianceId).AddParam("msg", message));
        }

        /// <summary>
        /// "act.awr" {aid, lst [keys]}: removes messages from the wall; answered by "awl.del".
        /// </summary>
        public void RemoveWallMessages(int allianceId, System.Collections.Generic.IEnumerable<string> keys)
        {
            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            foreach (string key in keys)
            {
                list.Add(key);
            }
            SendAndWait(RequestBuilder.Build(WALL_REMOVE).AddParam("aid", allianceId).AddParam("lst", (SimpleJson.JSONNode)list));
        }
    }
}
