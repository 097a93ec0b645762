using Data;

/// <summary>
/// Asks for other players' statistics ("act.stt") and passes on the answer ("usr.stt").
/// </summary>
public class EnemyManager : BaseManager
{
    public EnemyManager()
    {
        CoreBase.Server.Enemy.UserStatisticReceivedEvent += UserStatisticReceivedHandler;
    }

    public event ParameterHandler<UserStatistic> StatisticReceived;

    public void RequestStatistic(int userId)
    {
        CoreBase.Server.Enemy.RequestUserStatistic(userId);
    }

    private void UserStatisticReceivedHandler(UserStatistic statistic)
    {
        if (StatisticReceived != null)
        {
            StatisticReceived(statistic);
        }
    }
}
