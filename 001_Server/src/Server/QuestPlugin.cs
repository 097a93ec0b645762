/*
 * Turns the server's quest pushes into QuestChanged events. Each of the three push keys maps to
 * one UpdateTypes value, and the pushed object is wrapped in a QuestEventData. The plugin sends no
 * requests; ServerController creates it once and routes these keys here.
 */
using Data;

namespace Server
{
    /// <summary>
    /// Quests.
    /// Requests: none.
    /// Pushes: "qst.add" / "qst.upd" / "qst.del" {lst [{id quest, s QuestStatus}]} raise
    /// QuestChanged.
    /// </summary>
    public class QuestPlugin : BasePlugin
    {
        public const string QUEST_ADD = "qst.add";
        public const string QUEST_UPDATE = "qst.upd";
        public const string QUEST_DELETE = "qst.del";

        public QuestPlugin(ServerController server)
        {
            // With no subscriber, the ?. skips the call, so no QuestEventData is built.
            server.AddServerEventListener(QUEST_ADD, d => QuestChanged?.Invoke(UpdateTypes.Add, new QuestEventData(d.Data)));
            server.AddServerEventListener(QUEST_UPDATE, d => QuestChanged?.Invoke(UpdateTypes.Update, new QuestEventData(d.Data)));
            server.AddServerEventListener(QUEST_DELETE, d => QuestChanged?.Invoke(UpdateTypes.Remove, new QuestEventData(d.Data)));
        }

        public event UpdateHandler<QuestEventData> QuestChanged;
    }
}
