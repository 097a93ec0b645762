using Data;

/// <summary>
/// Keeps the daily gift's timer from the "lct.add" push.
/// </summary>
public class DailyBonusManager : BaseManager
{
    public DailyBonusManager()
    {
        CoreBase.Server.Game.DailyBonusUpdated += DailyBonusUpdatedHandler;
    }

    public DailyBonusData DailyBonus { get; private set; }

    private void DailyBonusUpdatedHandler(DailyBonusData data)
    {
        DailyBonus = data;
    }
}
