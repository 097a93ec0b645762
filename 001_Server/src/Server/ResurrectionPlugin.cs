using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using SimpleJson;

namespace Server
{
    /// <summary>
    /// Resurrection of dead units for gold.
    /// Requests: "act.rsr" Resurrect {cid, u [{uid unit id, c count}], o ObtainType}, answered by a
    /// reply with its own key.
    /// Pushes: "sun.add" / "sun.upd" / "sun.del" {cid, lst [{id unit, c}]} (dead units) raise
    /// UnitsChanged; "sqe.add" / "sqe.upd" / "sqe.del" {cid, lst [queue entries]} raise
    /// QueueChanged.
    /// </summary>
    public class ResurrectionPlugin : BasePlugin
    {
        public const string RESURRECT = "act.rsr";

        public const string QUEUE_ADD = "sqe.add";
        public const string QUEUE_UPDATE = "sqe.upd";
        public const string QUEUE_DELETE = "sqe.del";
        public const string UNITS_ADD = "sun.add";
        public const string UNITS_UPDATE = "sun.upd";
        public const string UNITS_DELETE = "sun.del";

        public ResurrectionPlugin(ServerController server)
        {
            server.AddServerEventListener(UNITS_ADD, d => UnitsChanged?.Invoke(UpdateTypes.Add, new UnitEventData(d.Data)));
            server.AddServerEventListener(UNITS_UPDATE, d => UnitsChanged?.Invoke(UpdateTypes.Update, new UnitEventData(d.Data)));
            server.AddServerEventListener(UNITS_DELETE, d => UnitsChanged?.Invoke(UpdateTypes.Remove, new UnitEventData(d.Data)));
            server.AddServerEventListener(QUEUE_ADD, d => QueueChanged?.Invoke(UpdateTypes.Add, new RecoveryEventData(d.Data)));
            server.AddServerEventListener(QUEUE_UPDATE, d => QueueChanged?.Invoke(UpdateTypes.Update, new RecoveryEventData(d.Data)));
            server.AddServerEventListener(QUEUE_DELETE, d => QueueChanged?.Invoke(UpdateTypes.Remove, new RecoveryEventData(d.Data)));
        }

        public event UpdateHandler<UnitEventData> UnitsChanged;
        public event UpdateHandler<RecoveryEventData> QueueChanged;

        public void Resurrect(int cityId, Dictionary<UnitId, int> units, ObtainType obtainType)
        {
            SendAndWait(RequestBuilder.Build(RESURRECT).AddParam("cid", cityId).AddParam("u", (JSONNode)DataHelper.CreateUnitsJson(units)).AddParam("o", (int)obtainType));
        }
    }
}
