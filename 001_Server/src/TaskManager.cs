using System;
using System.Collections.Generic;
using Data;

/// <summary>
/// Keeps the player's tasks up to date from the "tsk.*" pushes, and the task counters and the
/// time until new tasks from "tsk.tim" {t seconds, c completed, a available}.
/// </summary>
public class TaskManager : BaseManager
{
    /// <summary>
    /// Task kinds ("tp" of a task).
    /// </summary>
    public const int SimpleTask = 1;
    public const int AllianceTask = 2;
    public const int VipTask = 3;

    private double _newTasksSeconds;

    public TaskManager()
    {
        CoreBase.Server.Task.TaskChanged += (type, data) => Apply(User.Tasks, type, data.List, t => t.Key);
        CoreBase.Server.Task.TasksTimeChanged += TasksTimeHandler;
    }

    public int CompletedTasksCount { get; private set; }

    public int AvailableTasksCount { get; private set; }

    /// <summary>
    /// Seconds until new tasks come; 0 when none are announced.
    /// </summary>
    public double tasksTime
    {
        get
        {
            return Math.Max(0d, _newTasksSeconds - BaseData.Now);
        }
    }

    public TaskData activeTaskSimple
    {
        get
        {
            return ActiveTask(SimpleTask);
        }
    }

    public TaskData activeTaskAlliance
    {
        get
        {
            return ActiveTask(AllianceTask);
        }
    }

    public TaskData activeTaskVip
    {
        get
        {
            return ActiveTask(VipTask);
        }
    }

    /// <summary>
    /// Forgets the counters and the new-tasks time when the game stops.
    /// </summary>
    public void Clear()
    {
        CompletedTasksCount = 0;
        AvailableTasksCount = 0;
        _newTasksSeconds = 0;
    }

    protected override IEnumerable<string> ExpiredKeys()
    {
        return Expired(User.Tasks);
    }

    /// <summary>
    /// The running task of a kind: the one with a time still going, or null.
    /// </summary>
    private TaskData ActiveTask(int type)
    {
        if (CoreBase.Game.User == null)
        {
            return null;
        }

        foreach (TaskData task in User.Tasks.Values)
        {
            if (task.Type == type && task.RemainingTime > 0)
            {
                return task;
            }
        }
        return null;
    }

    private void TasksTimeHandler(Server.SocketEventData data)
    {
        _newTasksSeconds = BaseData.Now + data.GetFloat("t");
        CompletedTasksCount = data.GetInt("c");
        AvailableTasksCount = data.GetInt("a");
    }
}
