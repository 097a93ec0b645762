/*
 * Speeds up a building queue entry, either construction or demolition, chosen by the "isDestroy"
 * flag in the panel data. That flag picks both the queue RemainingTime reads and the server call
 * UseClickHandler sends. Building.SuccessSpeedUp is subscribed in CreateControls and removed in
 * Clean, so each confirmed speedup re-marks the suitable item in the list.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

// Панель ускорения для постройки и улучшения зданий.
public class BuildingSpeedupPanel : SpeedupPanel
{
    #region BindSpeedupPanel

    // Оставшееся время
    protected override float RemainingTime
    {
        get
        {
            var isDestroy = Data.Get<bool>("isDestroy");
            BuildingData building = isDestroy ? DataHelper.GetBuildingDestroyData(Data.QueueKey, Data.CityId) : DataHelper.GetBuildingQueueData(Data.QueueKey, Data.CityId);
            // A missing queue entry gives 0, and the base FrameUpdate then closes the panel.
            return building != null ? building.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Server.Building.SuccessSpeedUp += BuildingSuccessSpeedUp;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Building.SuccessSpeedUp -= BuildingSuccessSpeedUp;
    }

    void BuildingSuccessSpeedUp(UpdateTypes type, BuildingEventData data)
    {
        UpdateScroll();
    }

    protected override void AddSpeedupBlock()
    {
        var speedupBlock = new BuildingSpeedupBlock();
        _background.AddChild(speedupBlock);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        var isDestroy = Data.Get<bool>("isDestroy");
        if (isDestroy)
        {
            CoreBase.Server.Building.DestroySpeedUp(Data.CityId, Data.QueueKey, data.Item.Id, data.Money);
        }
        else
        {
            CoreBase.Server.Building.SpeedUp(Data.CityId, Data.QueueKey, data.Item.Id, data.Money);
        }
        // Result is set as soon as the request is sent; the list marks change later through the
        // success event.
        data.Result = true;
    }

    #endregion
}
