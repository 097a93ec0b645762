/*
 * Speeds up unit healing in a city. RemainingTime reads the recovery queue by city id alone, while
 * the speedup request also passes QueueKey. Recovery.SuccessSpeedUp re-marks the suitable item,
 * and Clean also calls an optional callback stored in the panel data.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

// Панель для ускорения процесса лечения юнитов.
public class HospitalSpeedupPanel : SpeedupPanel
{
    #region BindSpeedupPanel

    // Оставшееся время лечения юнитов
    protected override float RemainingTime
    {
        get
        {
            RecoveryData data = DataHelper.GetRecoveryQueueData(Data.CityId);
            return data != null ? data.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Server.Recovery.SuccessSpeedUp += RecoverySuccessSpeedUp;
    }

    public override void Clean()
    {
        base.Clean();
        // The callback runs only when the "changeVisibility" key exists and holds a non-null
        // handler, and only after the base cleanup has returned the list items to the pool.
        if (Data.Contain("changeVisibility"))
        {
            EmptyHandler handler = Data.Get<EmptyHandler>("changeVisibility");
            if (handler != null)
            {
                handler();
            }
        }
        CoreBase.Server.Recovery.SuccessSpeedUp -= RecoverySuccessSpeedUp;
    }

    void RecoverySuccessSpeedUp(UpdateTypes type, RecoveryEventData data)
    {
        UpdateScroll();
    }

    protected override void AddSpeedupBlock()
    {
        var speedupBlock = new HospitalSpeedupBlock();
        _background.AddChild(speedupBlock);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        CoreBase.Server.Recovery.Speedup(Data.CityId, Data.QueueKey, data.Item.Id, data.Money);
        data.Result = true;
    }

    #endregion
}
