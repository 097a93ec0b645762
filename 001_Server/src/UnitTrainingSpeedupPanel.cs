/*
 * Speeds up unit production in a city, reading the queue entry by city id and QueueKey.
 * Unit.SuccessSpeedUp re-marks the suitable item while the panel lives, and Clean raises the
 * Created event for any subscribers after unsubscribing.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

// Панель для ускорения процесса производства юнитов.
public class UnitTrainingSpeedupPanel : SpeedupPanel
{
    #region BindSpeedupPanel

    // Оставшееся время производства юнитов
    protected override float RemainingTime
    {
        get
        {
            UnitData data = DataHelper.GetUnitQueueData(Data.CityId, Data.QueueKey);
            return data != null ? data.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Server.Unit.SuccessSpeedUp += UnitsSuccessSpeedUp;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Unit.SuccessSpeedUp -= UnitsSuccessSpeedUp;
        // Raised after the base cleanup and the unsubscription, and only when a handler is
        // attached.
        if (Created != null)
            Created();
    }

    void UnitsSuccessSpeedUp(UpdateTypes type, UnitEventData data)
    {
        UpdateScroll();
    }

    protected override void AddSpeedupBlock()
    {
        var speedupBlock = new UnitTrainingSpeedupBlock();
        _background.AddChild(speedupBlock);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        CoreBase.Server.Unit.Speedup(Data.CityId, Data.QueueKey, data.Item.Id, data.Money);
        // Result is set right after the request is sent, without waiting for the success event.
        data.Result = true;
    }

    #endregion

    #region Fields

    /// <summary>
    /// Among the members shown, only Clean raises this event.
    /// </summary>
    public event EmptyHandler Created;

    #endregion
}
