/*
 * Turns the server's building pushes into typed events and sends the building requests. The
 * constructor attaches one listener per push key; each wraps the payload's Data in a
 * BuildingEventData and raises the matching event with Add, Update or Remove, chosen by the key's
 * suffix. The four request methods all go through SendAndWait, so each adds its key to the shared
 * pending list in BasePlugin and keeps IsWaitCommand true until that wait is ended. The two
 * speed-up keys are also listened to here, so their replies reach subscribers through
 * SuccessSpeedUp.
 */
using Braredex.Vikings.Server.API.Dictionary;
using Data;

namespace Server
{
    /// <summary>
    /// Buildings of the player's towns, their build and demolition queues.
    /// Requests (each answered by a reply with its own key): "act.bbd" Build {cid, bid building id,
    /// pid placement, l level, o ObtainType}; "act.bup" Upgrade {cid, k building key, o};
    /// "act.bsp" SpeedUp and "act.bds" DestroySpeedUp {cid, k queue key, iid item, m money 1/0},
    /// whose replies raise SuccessSpeedUp.
    /// Pushes, each {cid, lst [buildings]}: "bld.add" / "bld.upd" / "bld.del" raise
    /// BuildingChanged; "bqe.add" / "bqe.upd" / "bqe.del" (build queue) raise QueueChanged;
    /// "bde.add" / "bde.upd" / "bde.del" (demolition queue) raise DestroyQueueChanged.
    /// </summary>
    public class BuildingPlugin : BasePlugin
    {
        /// <summary>
        /// These are the request keys; SPEEDUP and DESTROY_SPEEDUP are also the keys that their
        /// replies arrive under.
        /// </summary>
        public const string BUILD = "act.bbd";
        public const string UPGRADE = "act.bup";
        public const string SPEEDUP = "act.bsp";
        public const string DESTROY_SPEEDUP = "act.bds";

        /// <summary>
        /// Push keys come in three families of add, update and delete: the prefix picks the event
        /// and the suffix picks the UpdateTypes value.
        /// </summary>
        public const string BUILDING_ADD = "bld.add";
        public const string BUILDING_UPDATE = "bld.upd";
        public const string BUILDING_DELETE = "bld.del";
        public const string QUEUE_ADD = "bqe.add";
        public const string QUEUE_UPDATE = "bqe.upd";
        public const string QUEUE_DELETE = "bqe.del";
        public const string DESTROY_ADD = "bde.add";
        public const string DESTROY_UPDATE = "bde.upd";
        public const string DESTROY_DELETE = "bde.del";

        /// <summary>
        /// Each lambda raises its event through ?., so a push that arrives while nothing is
        /// subscribed is dropped instead of throwing.
        /// </summary>
        public BuildingPlugin(ServerController server)
        {
            server.AddServerEventListener(BUILDING_ADD, d => BuildingChanged?.Invoke(UpdateTypes.Add, new BuildingEventData(d.Data)));
            server.AddServerEventListener(BUILDING_UPDATE, d => BuildingChanged?.Invoke(UpdateTypes.Update, new BuildingEventData(d.Data)));
            server.AddServerEventListener(BUILDING_DELETE, d => BuildingChanged?.Invoke(UpdateTypes.Remove, new BuildingEventData(d.Data)));
            server.AddServerEventListener(QUEUE_ADD, d => QueueChanged?.Invoke(UpdateTypes.Add, new BuildingEventData(d.Data)));
            server.AddServerEventListener(QUEUE_UPDATE, d => QueueChanged?.Invoke(UpdateTypes.Update, new BuildingEventData(d.Data)));
            server.AddServerEventListener(QUEUE_DELETE, d => QueueChanged?.Invoke(UpdateTypes.Remove, new BuildingEventData(d.Data)));
            server.AddServerEventListener(DESTROY_ADD, d => DestroyQueueChanged?.Invoke(UpdateTypes.Add, new BuildingEventData(d.Data)));
            server.AddServerEventListener(DESTROY_UPDATE, d => DestroyQueueChanged?.Invoke(UpdateTypes.Update, new BuildingEventData(d.Data)));
            server.AddServerEventListener(DESTROY_DELETE, d => DestroyQueueChanged?.Invoke(UpdateTypes.Remove, new BuildingEventData(d.Data)));
            // Both speed-up replies are raised as Update on the same event, so a subscriber cannot
            // tell from the event alone whether the build queue or the demolition queue was sped
            // up.
            server.AddServerEventListener(SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new BuildingEventData(d.Data)));
            server.AddServerEventListener(DESTROY_SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new BuildingEventData(d.Data)));
        }

        public event UpdateHandler<BuildingEventData> BuildingChanged;
        public event UpdateHandler<BuildingEventData> QueueChanged;
        public event UpdateHandler<BuildingEventData> DestroyQueueChanged;
        public event UpdateHandler<BuildingEventData> SuccessSpeedUp;

        /// <summary>
        /// The enum goes out as its int value under "o"; level and placement are sent as given,
        /// with no range checks here.
        /// </summary>
        public void Build(int cityId, int buildingId, int placementId, int level, ObtainType obtainType)
        {
            SendAndWait(RequestBuilder.Build(BUILD)
                .AddParam("cid", cityId)
                .AddParam("bid", buildingId)
                .AddParam("pid", placementId)
                .AddParam("l", level)
                .AddParam("o", (int)obtainType));
        }

        public void Upgrade(int cityId, string key, ObtainType obtainType)
        {
            SendAndWait(RequestBuilder.Build(UPGRADE).AddParam("cid", cityId).AddParam("k", key).AddParam("o", (int)obtainType));
        }

        public void SpeedUp(int cityId, string queueKey, int itemId, bool money)
        {
            // money is passed to AddParam as a bool, so its encoding on the wire is up to
            // RequestBuilder.
            SendAndWait(RequestBuilder.Build(SPEEDUP).AddParam("cid", cityId).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }

        public void DestroySpeedUp(int cityId, string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(DESTROY_SPEEDUP).AddParam("cid", cityId).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }
    }
}
