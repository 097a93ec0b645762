/// <summary>
/// Supplies the daily entrance reward dialog's labels. Each property returns the Language.listId
/// entry for its own key, looked up again on every read with nothing stored in the instance.
/// </summary>
public class XRewardForDailyEntranceToGame_Dialog {
    public string EnterGameTomorrowAndGet {
        get { return Language.listId["id2978"]; }
    }

    public string Win_Name {
        get { return Language.listId["id2974"]; }
    }

    public string RewardForToday {
        get { return Language.listId["id2977"]; }
    }

    public string EnterGameEveryDayAndGetGiftsForLoyaltyToOdin {
        get { return Language.listId["id2975"]; }
    }

    public string VipPoints {
        get { return Language.listId["id5803"]; }
    }

    public string RewardForDaysInTheGame {
        get { return Language.listId["id5806"]; }
    }
}
