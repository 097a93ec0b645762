/*
 * Speeds up an entry of the jewel craft queue, reading its time from
 * CoreBase.Game.User.JewelCraftQueue by QueueKey. It listens to the same Craft.SuccessSpeedUp
 * event as ordinary crafting, so either kind of success refreshes the marks. CreateControls sets
 * DontCleanPanel and steps back if the entry is already gone.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

// Панель для ускорения процесса крафта айтемов.
public class JewleryCraftSpeedupPanel : SpeedupPanel
{
    #region BindSpeedupPanel

    // Оставшееся время крафта выбранного предмета.
    protected override float RemainingTime
    {
        get
        {
            JewelCraftData craft = CoreBase.Game.User.JewelCraftQueue.ContainsKey(Data.QueueKey) ? CoreBase.Game.User.JewelCraftQueue[Data.QueueKey] : null;
            return craft != null ? craft.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        DontCleanPanel = true;
        CoreBase.Server.Craft.SuccessSpeedUp += CraftSuccessSpeedUp;
        // When the key is absent at creation, a deferred back navigation is scheduled;
        // RemainingTime is 0 in that case as well.
        if (!CoreBase.Game.User.JewelCraftQueue.ContainsKey(Data.QueueKey))
        {
            PanelManager.DelayedBack();
        }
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
        var speedupBlock = new JewelryCraftSpeedupBlock();
        _background.AddChild(speedupBlock);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        // The sound plays before the request is sent, whatever the server answers.
        SoundManager.Instance.PlaySoundByName("apply_subject", string.Empty);
        CoreBase.Server.Craft.SpeedupJewelCraft(Data.CityId, Data.QueueKey, data.Item.Id, data.Money);
        data.Result = true;
    }


    #endregion
}
