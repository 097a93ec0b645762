using CoreBase.Game.GlobalEvents;
using SimpleJson;
using Server.Data;
using CoreBase.Game;
using CoreBase;
using CoreBase.Game.GlobalEvents.Actions;

namespace Server
{
    /// <summary>
    /// Its constructor registers no listeners, so this plugin currently handles no server events.
    /// </summary>
    public class GlobalEventPlugin
    {
        public GlobalEventPlugin(ServerController server)
        {
        }
    }
}
