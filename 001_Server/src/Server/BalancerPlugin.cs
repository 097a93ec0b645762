namespace Server
{
    /// <summary>
    /// Logs in at the balancer. Authenticate sends
    /// [{"e":"bal.atn","lid":LoginId,"bid":BaseLoginId,"fid":FacebookUID}] on the balancer
    /// connection; the balancer answers with "bal.lgn" (user id, token, server id, Facebook id,
    /// avatar flag and the game server list), which is raised as LoginSuccess.
    /// </summary>
    public class BalancerPlugin : BasePlugin
    {
        public const string AUTHENTICATE = "bal.atn";
        public const string LOGIN = "bal.lgn";

        private readonly ServerController _server;

        public BalancerPlugin(ServerController server)
        {
            _server = server;
            server.AddServerEventListener(LOGIN, LoginHandler);
        }

        public event ParameterHandler<BalancerLoginData> LoginSuccess;

        /// <summary>
        /// Sends the login ids from CoreBase.Params. Returns false, sending nothing, when the
        /// balancer is not connected.
        /// </summary>
        public bool Authenticate()
        {
            if (CoreBase.Socket == null ||
                !CoreBase.Socket.IsBalancerConnected ||
                CoreBase.Params == null)
            {
                return false;
            }

            RequestBuilder request = RequestBuilder.Build(AUTHENTICATE)
                .AddParam("lid", CoreBase.Params.LoginId)
                .AddParam("bid", CoreBase.Params.BaseLoginId)
                .AddParam("fid", CoreBase.Params.FacebookUID);
            _server.SendBalancerMessage(request.ToMessage());
            return true;
        }

        private void LoginHandler(SocketEventData data)
        {
            if (LoginSuccess != null)
            {
                LoginSuccess(new BalancerLoginData(data.Data));
            }
        }
    }
}
