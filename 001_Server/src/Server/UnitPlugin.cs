using Braredex.Vikings.Server.API.Dictionary;
using Data;

namespace Server
{
    /// <summary>
    /// Units of the player's towns and their training queue.
    /// Requests (each answered by a reply with its own key): "act.ubu" Buy {cid, uid unit id, c
    /// count, o ObtainType}; "act.urm" Remove {cid, uid, c}; "act.usp" Speedup {cid, k queue key,
    /// iid item, m money 1/0}, whose reply raises SuccessSpeedUp.
    /// Pushes: "unt.add" / "unt.upd" / "unt.del" {cid, lst [{id unit, c}]} raise UnitsChanged;
    /// "uqe.add" / "uqe.upd" / "uqe.del" {cid, lst [queue entries]} raise QueueChanged.
    /// </summary>
    public class UnitPlugin : BasePlugin
    {
        public const string BUY = "act.ubu";
        public const string REMOVE = "act.urm";
        public const string SPEEDUP = "act.usp";

        public const string UNITS_ADD = "unt.add";
        public const string UNITS_UPDATE = "unt.upd";
        public const string UNITS_DELETE = "unt.del";
        public const string QUEUE_ADD = "uqe.add";
        public const string QUEUE_UPDATE = "uqe.upd";
        public const string QUEUE_DELETE = "uqe.del";

        public UnitPlugin(ServerController server)
        {
            server.AddServerEventListener(UNITS_ADD, d => UnitsChanged?.Invoke(UpdateTypes.Add, new UnitEventData(d.Data)));
            server.AddServerEventListener(UNITS_UPDATE, d => UnitsChanged?.Invoke(UpdateTypes.Update, new UnitEventData(d.Data)));
            server.AddServerEventListener(UNITS_DELETE, d => UnitsChanged?.Invoke(UpdateTypes.Remove, new UnitEventData(d.Data)));
            server.AddServerEventListener(QUEUE_ADD, d => QueueChanged?.Invoke(UpdateTypes.Add, new UnitEventData(d.Data)));
            server.AddServerEventListener(QUEUE_UPDATE, d => QueueChanged?.Invoke(UpdateTypes.Update, new UnitEventData(d.Data)));
            server.AddServerEventListener(QUEUE_DELETE, d => QueueChanged?.Invoke(UpdateTypes.Remove, new UnitEventData(d.Data)));
            server.AddServerEventListener(SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new UnitEventData(d.Data)));
        }

        public event UpdateHandler<UnitEventData> UnitsChanged;
        public event UpdateHandler<UnitEventData> QueueChanged;
        public event UpdateHandler<UnitEventData> SuccessSpeedUp;

        public void Buy(int cityId, UnitId unitId, int count, ObtainType obtainType)
        {
            SendAndWait(RequestBuilder.Build(BUY).AddParam("cid", cityId).AddParam("uid", (int)unitId).AddParam("c", count).AddParam("o", (int)obtainType));
        }

        public void Remove(int cityId, UnitId unitId, int count)
        {
            SendAndWait(RequestBuilder.Build(REMOVE).AddParam("cid", cityId).AddParam("uid", (int)unitId).AddParam("c", count));
        }

        public void Speedup(int cityId, string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(SPEEDUP).AddParam("cid", cityId).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }
    }
}
