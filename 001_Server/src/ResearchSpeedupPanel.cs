/*
 * Speeds up a technology research entry found by QueueKey alone, with no city id in either the
 * lookup or the Research.SpeedUp request. Research.SuccessSpeedUp is subscribed in CreateControls
 * and removed in Clean, and each success re-marks the suitable item in the list.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

// Панель для ускорения процесса исследования технологий.
public class ResearchSpeedupPanel : SpeedupPanel
{
    #region BindSpeedupPanel

    // Оставшееся время исследования выбранной технологии
    protected override float RemainingTime
    {
        get
        {
            ResearchData data = DataHelper.GetResearchQueueData(Data.QueueKey);
            // A missing entry gives 0, which makes the base FrameUpdate close the panel.
            return data != null ? data.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Server.Research.SuccessSpeedUp += ResearchSuccessSpeedUp;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Research.SuccessSpeedUp -= ResearchSuccessSpeedUp;
    }

    void ResearchSuccessSpeedUp(UpdateTypes type, ResearchEventData data)
    {
        UpdateScroll();
    }

    protected override void AddSpeedupBlock()
    {
        var speedupBlock = new ResearchSpeedupBlock();
        _background.AddChild(speedupBlock);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        CoreBase.Server.Research.SpeedUp(Data.QueueKey, data.Item.Id, data.Money);
        data.Result = true;
    }

    #endregion
}
