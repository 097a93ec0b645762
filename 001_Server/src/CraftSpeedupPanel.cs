/*
 * Speeds up an entry of the user's craft queue, found by QueueKey in
 * CoreBase.Game.User.CraftQueue. An item use sends Craft.SpeedupCraft with the city, queue key,
 * item id and money flag, and Craft.SuccessSpeedUp re-marks the suitable item while the panel
 * lives.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

// Панель для ускорения процесса крафта айтемов.
public class CraftSpeedupPanel : SpeedupPanel
{
    #region BindSpeedupPanel

    // Оставшееся время крафта выбранного предмета.
    protected override float RemainingTime
    {
        get
        {
            // ContainsKey guards the indexer; a missing key gives null and then 0, which makes the
            // base FrameUpdate close the panel.
            CraftData craft = CoreBase.Game.User.CraftQueue.ContainsKey(Data.QueueKey) ? CoreBase.Game.User.CraftQueue[Data.QueueKey] : null;
            return craft != null ? craft.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Server.Craft.SuccessSpeedUp += CraftSuccessSpeedUp;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Craft.SuccessSpeedUp -= CraftSuccessSpeedUp;
    }

    void CraftSuccessSpeedUp(UpdateTypes type, CraftEventData data)
    {
        UpdateScroll();
    }

    protected override void AddSpeedupBlock()
    {
        var speedupBlock = new CraftSpeedupBlock();
        _background.AddChild(speedupBlock);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        CoreBase.Server.Craft.SpeedupCraft(Data.CityId, Data.QueueKey, data.Item.Id, data.Money);
        data.Result = true;
    }

    #endregion
}
