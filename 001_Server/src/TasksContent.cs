/*
 * Shows the player's tasks in three tabs, one TaskKindBlock per task kind. Each block finds its
 * running task through TaskManager's active-task properties, and then fills bindable EZData
 * properties with the title, time left, running flag, message and the time until the list is
 * renewed. It fills them once when its controls are created and again every frame. SpeedupClick
 * passes the task's key to TaskSpeedupPanel as QueueKey. TaskSpeedupBlock reads that key back from
 * its panel data and looks the task up again through DataHelper.
 */
using Data;

/// <summary>
/// The task list: one tab per kind of task (regular, alliance, VIP). Each shows its running task
/// with the time left and a speed-up, or why there is none; the head shows the time until the
/// list is renewed. Everything is re-read every frame from TaskManager.
/// </summary>
public class TasksContent : DynamicControl
{
    public TasksContent()
        : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        IsFlexibleWidth = IsFlexibleHeight = true;
        TabControl tabs = (TabControl)AddChild(new TabControl());
        // Each tab gets its own block built with one of TaskManager's kind constants, so the three
        // tabs differ only in which running task they look up and which missing-task message they
        // can show.
        tabs.AddTab(new TaskKindBlock(TaskManager.SimpleTask), "tab_icon_tasks_regular").Text = Language.Tasks_Dialog.Tab_Regular;
        tabs.AddTab(new TaskKindBlock(TaskManager.AllianceTask), "tab_icon_tasks_alliance").Text = Language.Tasks_Dialog.Tab_Alliance;
        tabs.AddTab(new TaskKindBlock(TaskManager.VipTask), "tab_icon_tasks_vip").Text = Language.Tasks_Dialog.Tab_VIP;
        tabs.SetSelectedIndex(0, false);
    }
}

/// <summary>
/// The tasks of one kind (TaskManager.SimpleTask, AllianceTask or VipTask).
/// </summary>
public class TaskKindBlock : DynamicControl
{
    /// <summary>
    /// Decides which TaskManager property Task reads. Any value other than AllianceTask or VipTask
    /// falls through to the simple-task property.
    /// </summary>
    private readonly int _kind;

    /// <summary>
    /// Backing stores for the bindable properties below. Each public XxxProperty getter hands out
    /// the same instance, and the plain string or bool property reads and writes through it.
    /// </summary>
    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateMessageProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateRemainingTimeProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateUpdateTimeProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateIsRunningProperty = new EZData.Property<bool>();

    public EZData.Property<string> TitleProperty
    {
        get
        {
            return _privateTitleProperty;
        }
    }

    public string Title
    {
        get
        {
            return TitleProperty.GetValue();
        }
        set
        {
            TitleProperty.SetValue(value);
        }
    }

    public EZData.Property<string> MessageProperty
    {
        get
        {
            return _privateMessageProperty;
        }
    }

    public string Message
    {
        get
        {
            return MessageProperty.GetValue();
        }
        set
        {
            MessageProperty.SetValue(value);
        }
    }

    public EZData.Property<string> RemainingTimeProperty
    {
        get
        {
            return _privateRemainingTimeProperty;
        }
    }

    public string RemainingTime
    {
        get
        {
            return RemainingTimeProperty.GetValue();
        }
        set
        {
            RemainingTimeProperty.SetValue(value);
        }
    }

    public EZData.Property<string> UpdateTimeProperty
    {
        get
        {
            return _privateUpdateTimeProperty;
        }
    }

    public string UpdateTime
    {
        get
        {
            return UpdateTimeProperty.GetValue();
        }
        set
        {
            UpdateTimeProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> IsRunningProperty
    {
        get
        {
            return _privateIsRunningProperty;
        }
    }

    public bool IsRunning
    {
        get
        {
            return IsRunningProperty.GetValue();
        }
        set
        {
            IsRunningProperty.SetValue(value);
        }
    }

    public TaskKindBlock(int kind)
        : base("TasksPanel/TaskKindBlock")
    {
        _kind = kind;
    }

    /// <summary>
    /// The running task of this kind, or null.
    /// </summary>
    public TaskData Task
    {
        get
        {
            // Every read of Task scans the user's tasks again through TaskManager.ActiveTask. For
            // example, kind 1 or any unknown kind gives activeTaskSimple.
            switch (_kind)
            {
                case TaskManager.AllianceTask:
                    return CoreBase.Game.TaskManager.activeTaskAlliance;
                case TaskManager.VipTask:
                    return CoreBase.Game.TaskManager.activeTaskVip;
                default:
                    return CoreBase.Game.TaskManager.activeTaskSimple;
            }
        }
    }

    /// <summary>
    /// Speeds up the running task (TaskSpeedupPanel with its key).
    /// </summary>
    public void SpeedupClick()
    {
        // Task is read once into a local so that the null check and the key passed on come from
        // the same scan. A second read could find a different task or null.
        TaskData task = Task;
        if (task != null)
        {
            // The key goes through as QueueKey. TaskSpeedupBlock uses it with
            // DataHelper.GetTaskData to find the task again, instead of holding the TaskData
            // object.
            PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<TaskSpeedupPanel>(), new PanelData { QueueKey = task.Key });
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Filling the properties here means the block already shows values before its first
        // FrameUpdate.
        Refresh();
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        // Refresh runs every frame because RemainingTime and TaskManager.tasksTime change as the
        // clock runs, not through any event this block receives.
        Refresh();
    }

    private void Refresh()
    {
        TaskData task = Task;
        IsRunning = task != null;
        // Title and RemainingTime become empty strings when no task runs, so old values are not
        // left behind after a task ends.
        Title = task != null ? (string)Language.Tasks.Title[task.Id] : string.Empty;
        RemainingTime = task != null ? Helper.SecondsToString(task.RemainingTime) : string.Empty;
        // The renewal line is set whether or not a task runs. tasksTime is clamped at 0, so once
        // the announced time has passed it shows zero seconds rather than a negative time.
        UpdateTime = Language.Tasks_Dialog.TimeLeftTillUpdateTaskList + " " + Helper.SecondsToString(CoreBase.Game.TaskManager.tasksTime);
        // The messages are checked in priority order: a running task, then missing VIP (VIP tab
        // only), then missing alliance (alliance tab only), then no tasks. For example, a VIP tab
        // with VIP active but no running task shows NoAvailableTasks.
        if (task != null)
        {
            Message = Language.Tasks_Dialog.Performed;
        }
        else if (_kind == TaskManager.VipTask && CoreBase.Game.User.VipStatus != VipStatusType.Active)
        {
            // This is reached only when no VIP task is running. A VIP status other than Active
            // counts as not having VIP.
            Message = Language.Tasks_Dialog.ToPerformThisTaskYouHaveToBuyVIP;
        }
        else if (_kind == TaskManager.AllianceTask && (CoreBase.Game.User.Alliance == null || CoreBase.Game.User.Alliance.Id == 0))
        {
            // A null alliance and an alliance with Id 0 both count as not being in an alliance.
            Message = Language.Tasks_Dialog.ToPerformThisTaskYouNeedAllianceJoinOneOrCreate;
        }
        else
        {
            Message = Language.Tasks_Dialog.NoAvailableTasks;
        }
    }
}

/// <summary>
/// The head of the task speed-up: the task's title, time left and progress.
/// </summary>
public class TaskSpeedupBlock : SpeedupBlock
{
    protected override void Refresh()
    {
        // If the task can no longer be found, for example because it finished, Show is not called
        // and the head keeps whatever it showed last.
        TaskData task = DataHelper.GetTaskData(Data.QueueKey);
        if (task != null)
        {
            Show(Language.Tasks.Title[task.Id], null, task);
        }
    }
}
