using Data;

namespace Server
{
    /// <summary>
    /// Tasks (simple, alliance and VIP missions).
    /// Requests: "act.tsp" SpeedupTask {k task key, iid item, m money 1/0}, whose reply (same key)
    /// raises SuccessSpeedUp.
    /// Pushes: "tsk.add" / "tsk.upd" / "tsk.del" {lst [tasks]} raise TaskChanged; "tsk.tim" {t
    /// seconds until new tasks, c completed count, a available count} raises TasksTimeChanged.
    /// </summary>
    public class TaskPlugin : BasePlugin
    {
        public const string SPEEDUP = "act.tsp";

        public const string TASK_ADD = "tsk.add";
        public const string TASK_UPDATE = "tsk.upd";
        public const string TASK_DELETE = "tsk.del";
        public const string TASKS_TIME = "tsk.tim";

        public TaskPlugin(ServerController server)
        {
            server.AddServerEventListener(TASK_ADD, d => TaskChanged?.Invoke(UpdateTypes.Add, new TaskEventData(d.Data)));
            server.AddServerEventListener(TASK_UPDATE, d => TaskChanged?.Invoke(UpdateTypes.Update, new TaskEventData(d.Data)));
            server.AddServerEventListener(TASK_DELETE, d => TaskChanged?.Invoke(UpdateTypes.Remove, new TaskEventData(d.Data)));
            server.AddServerEventListener(SPEEDUP, d => SuccessSpeedUp?.Invoke(UpdateTypes.Update, new TaskEventData(d.Data)));
            server.AddServerEventListener(TASKS_TIME, d => TasksTimeChanged?.Invoke(d));
        }

        public event UpdateHandler<TaskEventData> TaskChanged;
        public event UpdateHandler<TaskEventData> SuccessSpeedUp;
        public event ParameterHandler<SocketEventData> TasksTimeChanged;

        public void SpeedupTask(string queueKey, int itemId, bool money)
        {
            SendAndWait(RequestBuilder.Build(SPEEDUP).AddParam("k", queueKey).AddParam("iid", itemId).AddParam("m", money));
        }
    }
}
