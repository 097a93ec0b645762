/// <summary>
/// Панель со списком заданий.
/// </summary>
public class TasksPanel : CaptionPanel
{
    #region CaptionPanel

    /// <summary>
    /// Sets DontCleanPanel, the task list caption and a single TasksContent child beyond what the
    /// base creates.
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();
        DontCleanPanel = true;
        Caption = Language.Tasks_Dialog.Win_Name;
        AddChild(new TasksContent());
    }

    #endregion
}
