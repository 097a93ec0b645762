/*
 * Listens for "act.err" messages and passes their "eid" integer to Error subscribers. It sends
 * nothing and does not derive from BasePlugin.
 */
namespace Server
{
    public class ErrorPlugin
    {
        public const string ErrorKey = "act.err";

        public ErrorPlugin(ServerController server)
        {
            server.AddServerEventListener(ErrorKey, ErrorHandler);
        }

        public event ParameterHandler<int> Error;

        void ErrorHandler(SocketEventData data)
        {
            if (Error != null)
            {
                Error(data.GetInt("eid"));
            }
        }
    }
}
