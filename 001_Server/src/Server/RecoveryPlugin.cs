using Braredex.Vikings.Server.API.Dictionary;
using Data;

namespace Server
{
    /// <summary>
    /// The hospital: wounded units and the recovery queue.
    /// Requests (each answered by a reply with its own key): "act.rcc" CancelRecover {cid, k queue
    /// key}; "act.rru" RemoveUnit {cid, uid unit id, c count} (dismisses wounded units); "act.rsp"
    /// Speedup {cid, k, iid item, m money 1/0}, whose reply raises SuccessSpeedUp.
    /// Pushes: "rcv.add" / "rcv.upd" / "rcv.del" {cid, lst [{id unit, c}]} (wounded units) raise
    /// RecoveryChanged; "rqe.add" / "rqe.upd" / "rqe.del" {cid, lst [queue entries]} raise
    /// QueueChanged.
    /// </summary>
    public class RecoveryPlugin : BasePlugin
    {
        public const string CANCEL = "act.rcc";
        public const string REMOVE_UNIT = "act.rru";
        public const string SPEEDUP = "act.rsp";

        public const string RECOVERY_ADD = "rcv.add";
        public const string RECOVERY_UPDATE = "rcv.upd";
        public const string RECOVERY_DELETE = "rcv.del";
        public const string QUEUE_ADD = "rqe.add";
        public const string QUEUE_UPDATE = "rqe.upd";
        public const string QUEUE_DELETE = "rqe.del";

        public RecoveryPlugin(ServerController server)
        {
            server.AddServerEventListener(RECOVERY_ADD, d => RecoveryChanged?.Invoke(UpdateTypes.Add, new UnitEventData(d.Data)));
            server.AddServerEventListener(RECOVERY_UPDATE, d => RecoveryChanged?.Invoke(UpdateTypes.Update, new UnitEventData(d.Data)));
            server.AddServerEventListener(RECOVERY_DELETE, d => RecoveryChanged?.Invoke(UpdateTypes.Remove, new UnitEventData(d.Data)));
            server.AddServerEventListener(QUEUE_ADD, d => QueueChanged?.Invoke(UpdateTypes.Add, new RecoveryEventData(d.Data)));
            server.AddServerEventListener(QUEUE_UPDATE, d => QueueChanged?.Invoke(UpdateTypes.Update, new RecoveryEventData(d.Data)));
            server.AddServerEventListener(QUEUE_DELETE, d => QueueChanged?.Invoke(UpdateTypes.Remove, new RecoveryEventData(d.Data)));
            server.AddServerEventListener(SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new RecoveryEventData(d.Data)));
        }

        public event UpdateHandler<UnitEventData> RecoveryChanged;
        public event UpdateHandler<RecoveryEventData> QueueChanged;
        public event UpdateHandler<RecoveryEventData> SuccessSpeedUp;

        public void CancelRecover(int cityId, string queueKey)
        {
            SendAndWait(RequestBuilder.Build(CANCEL).AddParam("cid", cityId).AddParam("k", queueKey));
        }

        public void RemoveUnit(int cityId, UnitId unitId, int count)
        {
            SendAndWait(RequestBuilder.Build(REMOVE_UNIT).AddParam("cid", cityId).AddParam("uid", (int)unitId).AddParam("c", count));
        }

        public void Speedup(int cityId, string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(SPEEDUP).AddParam("cid", cityId).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }
    }
}
