/*
 * Constructed with the server controller, but registers no listeners and exposes nothing.
 */
using SimpleJson;
using Data;

namespace Server
{
    public class GlobalEventPlugin
    {
        public GlobalEventPlugin(ServerController server)
        {
        }
    }
}
