/// <summary>
/// Provides the espionage statistics screen's captions for totals, successes, failures, spy losses
/// and ratios. Each property reads its string from Language.listId by a fixed key on every call.
/// </summary>
public class XStronghold_Statistics_Espionage_Screen {
    /// <summary>
    /// The ratio captions carry text only; the numbers they label are not computed in this class.
    /// </summary>
    public string RatioOfSuccessfulUnsuccessfulDefensesAgainstEspionage {
        get { return Language.listId["id2735"]; }
    }

    public string RatioOfSuccessfulUnsuccessfulEspionages {
        get { return Language.listId["id2729"]; }
    }

    public string SpiesLost {
        get { return Language.listId["id2731"]; }
    }

    public string SpiesOfEnemyKilled {
        get { return Language.listId["id2730"]; }
    }

    public string TotalEspionages {
        get { return Language.listId["id2726"]; }
    }

    public string SuccessfulDefensesAgainstEnemyEspionage {
        get { return Language.listId["id2733"]; }
    }

    public string RatioOfKillsLossesOfSpies {
        get { return Language.listId["id2732"]; }
    }

    public string UnsuccessfulDefensesAgainstEnemyEspionage {
        get { return Language.listId["id2734"]; }
    }

    public string UnsuccessfulEspionages {
        get { return Language.listId["id2728"]; }
    }

    public string SuccessfulEspionages {
        get { return Language.listId["id2727"]; }
    }
}
