using Braredex.Vikings.Server.API;

namespace Server
{
    /// <summary>
    /// The handler of BasePlugin.Waiting: the request's action key, its new state and the server's
    /// error id (0 unless the request failed).
    /// </summary>
    public delegate void CommandWaitingHandler(string message, CommandWaitingType type, int error);
}
