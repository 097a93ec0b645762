using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using SimpleJson;

namespace Server
{
    /// <summary>
    /// Marches of the player's towns and the troops standing in and sent from them.
    /// Requests (each answered by a reply with its own key): "act.mrd" ReturnDefence {cid, k
    /// reinforcement key} (sends a reinforcement home); "act.msr" SendSupport {cid, x, y, z target
    /// point, r [{t ResourceType, c count}]}; "act.msp" Speedup {cid, k march key, iid item, m money
    /// 1/0}, whose reply raises SuccessSpeedUp; "act.msd" Send {cid, tp MarchType, x, y, z target
    /// point, h hero 1/0, un [{id UnitId, c count}]} (sends a march from the town to the point).
    /// Pushes: "mrc.add" / "mrc.upd" / "mrc.del" {cid, lst [own marches], flst [foreign marches
    /// toward the town]} raise MarchChanged; "dfc.add" / "dfc.upd" / "dfc.del" {cid, lst [the town's
    /// troops standing elsewhere]} raise DefenceChanged; "rnf.add" / "rnf.upd" / "rnf.del" {cid, lst
    /// [other players' troops standing in the town]} raise ReinforceChanged.
    /// </summary>
    public class MarchPlugin : BasePlugin
    {
        public const string RETURN_DEFENCE = "act.mrd";
        public const string SEND_SUPPORT = "act.msr";
        public const string SPEEDUP = "act.msp";
        public const string SEND = "act.msd";

        public const string MARCH_ADD = "mrc.add";
        public const string MARCH_UPDATE = "mrc.upd";
        public const string MARCH_DELETE = "mrc.del";
        public const string DEFENCE_ADD = "dfc.add";
        public const string DEFENCE_UPDATE = "dfc.upd";
        public const string DEFENCE_DELETE = "dfc.del";
        public const string REINFORCE_ADD = "rnf.add";
        public const string REINFORCE_UPDATE = "rnf.upd";
        public const string REINFORCE_DELETE = "rnf.del";

        public MarchPlugin(ServerController server)
        {
            server.AddServerEventListener(MARCH_ADD, d => MarchChanged?.Invoke(UpdateTypes.Add, new MarchEventData(d.Data)));
            server.AddServerEventListener(MARCH_UPDATE, d => MarchChanged?.Invoke(UpdateTypes.Update, new MarchEventData(d.Data)));
            server.AddServerEventListener(MARCH_DELETE, d => MarchChanged?.Invoke(UpdateTypes.Remove, new MarchEventData(d.Data)));
            server.AddServerEventListener(DEFENCE_ADD, d => DefenceChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(DEFENCE_UPDATE, d => DefenceChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(DEFENCE_DELETE, d => DefenceChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(REINFORCE_ADD, d => ReinforceChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(REINFORCE_UPDATE, d => ReinforceChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(REINFORCE_DELETE, d => ReinforceChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new MarchEventData(d.Data)));
        }

        public event UpdateHandler<MarchEventData> MarchChanged;
        public event UpdateHandler<SocketEventData> DefenceChanged;
        public event UpdateHandler<SocketEventData> ReinforceChanged;
        public event UpdateHandler<MarchEventData> SuccessSpeedUp;

        public void ReturnDefence(int cityId, string key)
        {
            SendAndWait(RequestBuilder.Build(RETURN_DEFENCE).AddParam("cid", cityId).AddParam("k", key));
        }

        public void SendSupport(int cityId, Point point, Dictionary<ResourceType, int> resources)
        {
            JSONArray list = new JSONArray();
            foreach (KeyValuePair<ResourceType, int> resource in resources)
            {
                JSONClass item = new JSONClass();
                item["t"] = (int)resource.Key;
                item["c"] = resource.Value;
                list.Add(item);
            }

            SendAndWait(RequestBuilder.Build(SEND_SUPPORT)
                .AddParam("cid", cityId)
                .AddParam("x", point.X)
                .AddParam("y", point.Y)
                .AddParam("z", point.Z)
                .AddParam("r", (JSONNode)list));
        }

        public void Send(int cityId, Braredex.Vikings.Server.API.MarchType type, Point point, bool hero, Dictionary<UnitId, int> units)
        {
            JSONArray list = new JSONArray();
            foreach (KeyValuePair<UnitId, int> unit in units)
            {
                JSONClass item = new JSONClass();
                item["id"] = (int)unit.Key;
                item["c"] = unit.Value;
                list.Add(item);
            }

            SendAndWait(RequestBuilder.Build(SEND)
                .AddParam("cid", cityId)
                .AddParam("tp", (int)type)
                .AddParam("x", point.X)
                .AddParam("y", point.Y)
                .AddParam("z", point.Z)
                .AddParam("h", hero)
                .AddParam("un", (JSONNode)list));
        }

        public void Speedup(int cityId, string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(SPEEDUP).AddParam("cid", cityId).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }
    }
}
