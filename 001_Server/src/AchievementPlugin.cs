/*
 * Relays achievement traffic with the server. The constructor registers AchievementUpdateHandler
 * for "ach.upd" events; the handler wraps each payload in AchievementData and raises
 * AchievenentUpdate. UpdateAchievement sends an "act.ach" request that carries the achievement id
 * as "gid".
 */
using Server;
using SimpleJson;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class AchievementPlugin : BasePlugin
{
    public const string ACHIEVEMENT_UPDATE = "ach.upd";
    public const string ACHIEVEMENT_SUCCESS = "act.ach";

    public AchievementPlugin(ServerController server) : base()
    {
        server.AddServerEventListener(ACHIEVEMENT_UPDATE, AchievementUpdateHandler);
    }

    public event ParameterHandler<AchievementData> AchievenentUpdate;

    public void UpdateAchievement(string achievement)
    {
        this.Send(RequestBuilder.Build(ACHIEVEMENT_SUCCESS).AddParam("gid", achievement));
    }

    void AchievementUpdateHandler(SocketEventData data)
    {
        // With no subscribers, the incoming update is dropped and no AchievementData is built.
        if (this.AchievenentUpdate != null)
        {
            this.AchievenentUpdate(new AchievementData(data.Data));
        }
    }
}
