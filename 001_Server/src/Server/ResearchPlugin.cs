using Braredex.Vikings.Server.API.Dictionary;
using Data;

namespace Server
{
    /// <summary>
    /// Researches and the research queue.
    /// Requests (each answered by a reply with its own key): "act.rln" Learn and "act.rup" Upgrade
    /// {rt ResearchType, o ObtainType}; "act.rcm" Complete {k queue key} (the free speed-up of the
    /// last minutes); "act.rsu" SpeedUp {k, iid item, m money 1/0}, whose reply raises
    /// SuccessSpeedUp.
    /// Pushes: "rsr.add" / "rsr.upd" / "rsr.del" {lst [{id ResearchType, l level}]} raise
    /// ResearchChanged; "rqu.add" / "rqu.upd" / "rqu.del" {lst [queue entries]} raise
    /// QueueChanged.
    /// </summary>
    public class ResearchPlugin : BasePlugin
    {
        public const string LEARN = "act.rln";
        public const string UPGRADE = "act.rup";
        public const string COMPLETE = "act.rcm";
        public const string SPEEDUP = "act.rsu";
        public const string CANCEL = "act.rcl";

        public const string RESEARCH_ADD = "rsr.add";
        public const string RESEARCH_UPDATE = "rsr.upd";
        public const string RESEARCH_DELETE = "rsr.del";
        public const string QUEUE_ADD = "rqu.add";
        public const string QUEUE_UPDATE = "rqu.upd";
        public const string QUEUE_DELETE = "rqu.del";

        public ResearchPlugin(ServerController server)
        {
            server.AddServerEventListener(RESEARCH_ADD, d => ResearchChanged?.Invoke(UpdateTypes.Add, new ResearchEventData(d.Data)));
            server.AddServerEventListener(RESEARCH_UPDATE, d => ResearchChanged?.Invoke(UpdateTypes.Update, new ResearchEventData(d.Data)));
            server.AddServerEventListener(RESEARCH_DELETE, d => ResearchChanged?.Invoke(UpdateTypes.Remove, new ResearchEventData(d.Data)));
            server.AddServerEventListener(QUEUE_ADD, d => QueueChanged?.Invoke(UpdateTypes.Add, new ResearchEventData(d.Data)));
            server.AddServerEventListener(QUEUE_UPDATE, d => QueueChanged?.Invoke(UpdateTypes.Update, new ResearchEventData(d.Data)));
            server.AddServerEventListener(QUEUE_DELETE, d => QueueChanged?.Invoke(UpdateTypes.Remove, new ResearchEventData(d.Data)));
            server.AddServerEventListener(SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new ResearchEventData(d.Data)));
        }

        public event UpdateHandler<ResearchEventData> ResearchChanged;
        public event UpdateHandler<ResearchEventData> QueueChanged;
        public event UpdateHandler<ResearchEventData> SuccessSpeedUp;

        public void Learn(ResearchType type, ObtainType obtainType)
        {
            SendAndWait(RequestBuilder.Build(LEARN).AddParam("rt", (int)type).AddParam("o", (int)obtainType));
        }

        public void Upgrade(ResearchType type, ObtainType obtainType)
        {
            SendAndWait(RequestBuilder.Build(UPGRADE).AddParam("rt", (int)type).AddParam("o", (int)obtainType));
        }

        public void Complete(string queueKey)
        {
            SendAndWait(RequestBuilder.Build(COMPLETE).AddParam("k", queueKey));
        }

        /// <summary>
        /// "act.rcl" {k queue key}: stops the queued research (its cost is not refunded).
        /// </summary>
        public void Cancel(string queueKey)
        {
            SendAndWait(RequestBuilder.Build(CANCEL).AddParam("k", queueKey));
        }

        public void SpeedUp(string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(SPEEDUP).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }
    }
}
