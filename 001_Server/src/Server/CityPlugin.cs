using Data;

namespace Server
{
    /// <summary>
    /// The player's towns and their resources.
    /// Requests: "act.crk" ReturnKingdomCityBattle {cid, tid competition timer id, m money 1/0}
    /// (moves the town back to its home kingdom after a kingdoms battle), answered by a reply with
    /// its own key.
    /// Pushes: "cty.add" / "cty.upd" / "cty.del" {lst [towns]} raise CityChanged; "cty.res" {cid,
    /// lst [resources]} raises CityResourceChanged.
    /// </summary>
    public class CityPlugin : BasePlugin
    {
        public const string RETURN_KINGDOM = "act.crk";

        public const string CITY_ADD = "cty.add";
        public const string CITY_UPDATE = "cty.upd";
        public const string CITY_DELETE = "cty.del";
        public const string CITY_RESOURCES = "cty.res";

        public CityPlugin(ServerController server)
        {
            server.AddServerEventListener(CITY_ADD, d => CityChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(CITY_UPDATE, d => CityChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(CITY_DELETE, d => CityChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(CITY_RESOURCES, d => CityResourceChanged?.Invoke(new CityResourceEventData(d.Data)));
        }

        public event UpdateHandler<SocketEventData> CityChanged;
        public event ParameterHandler<CityResourceEventData> CityResourceChanged;

        public void ReturnKingdomCityBattle(int cityId, int competitionId, bool money)
        {
            SendAndWait(RequestBuilder.Build(RETURN_KINGDOM).AddParam("cid", cityId).AddParam("tid", competitionId).AddParam("m", money));
        }
    }
}
