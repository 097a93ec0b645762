/*
 * Speeds up a mission task found by QueueKey, with Task.SuccessSpeedUp subscribed while the panel
 * lives to re-mark the suitable item. The Task.SpeedupTask request carries the queue key, item id
 * and money flag, but no city.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

// Панель для ускорения выполнения задания миссии.
public class TaskSpeedupPanel : SpeedupPanel
{
    #region BindSpeedupPanel

    // Оставшееся время выполнения задания
    protected override float RemainingTime
    {
        get
        {
            // Without panel data the time is 0, the same as for a missing task, and the panel
            // closes.
            if (Data == null) return 0;

            TaskData data = DataHelper.GetTaskData(Data.QueueKey);
            return data != null ? data.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Server.Task.SuccessSpeedUp += TaskSuccessSpeedUp;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Task.SuccessSpeedUp -= TaskSuccessSpeedUp;
    }

    void TaskSuccessSpeedUp(UpdateTypes type, TaskEventData data)
    {
        UpdateScroll();
    }

    protected override void AddSpeedupBlock()
    {
        var speedupBlock = new TaskSpeedupBlock();
        _background.AddChild(speedupBlock);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        CoreBase.Server.Task.SpeedupTask(Data.QueueKey, data.Item.Id, data.Money);
        data.Result = true;
    }

    #endregion
}
