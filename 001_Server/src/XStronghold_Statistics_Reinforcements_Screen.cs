/// <summary>
/// Supplies captions for the reinforcement statistics screen. Every property returns the
/// Language.listId entry under its fixed key, fetched anew on each read, so the class holds no
/// state and its properties can be read in any order.
/// </summary>
public class XStronghold_Statistics_Reinforcements_Screen {
    public string BattlesOfYourReinforcements {
        get { return Language.listId["id2830"]; }
    }

    public string RatioOfKillsLossesInReinforcements {
        get { return Language.listId["id2827"]; }
    }

    public string DefeatsOfYourReinforcements {
        get { return Language.listId["id2832"]; }
    }

    public string LostForcesInReinforcements {
        get { return Language.listId["id2825"]; }
    }

    public string ReceivedReinforcements {
        get { return Language.listId["id2829"]; }
    }

    /// <summary>
    /// This is caption text only; the win to defeat ratio itself is not derived here.
    /// </summary>
    public string RatioOfWinsDefeatsOfYourReinforcements {
        get { return Language.listId["id2833"]; }
    }

    public string SentReinforcements {
        get { return Language.listId["id2828"]; }
    }

    public string KilledEnemyForcesByYourReinforcements {
        get { return Language.listId["id2826"]; }
    }

    public string WinsOfYourReinforcements {
        get { return Language.listId["id2831"]; }
    }
}
