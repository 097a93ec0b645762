/// <summary>
/// Supplies the tutorial's texts as read-only properties, each reading a fixed key from
/// Language.listId and casting it to string on every read. The class itself enforces no step order,
/// so any property can be read at any time, independent of the others.
/// </summary>
public class XTutorial
{
	public XTutorial()
	{
	}

    /// <summary>
    /// Declaration order follows neither the name prefixes nor the keys. Here id2962 comes first,
    /// while N1_1Greeting reads id2924 near the end.
    /// </summary>
    public string N9_27WatchYourArmyMoveOnMap { get { return (string)Language.listId["id2962"]; } }
    public string N7_7BuildBarrack { get { return (string)Language.listId["id2954"]; } }
    public string N9_28SpeedUpYourArmy { get { return (string)Language.listId["id2963"]; } }
    /// <summary>
    /// Reads id6380, one of the three keys outside the id2924 to id2970 range that most of this
    /// class uses. The other two are id1803 and id1799.
    /// </summary>
    public string LordGodsFavorYouForSuccessfulCompletionOfInitialTasksYouGetASpecialGiftVIPStatusFor1DayUseItWisely { get { return (string)Language.listId["id6380"]; } }
    public string N3_23ComplimentNowThereIsLumber { get { return (string)Language.listId["id2951"]; } }
    public string N10_14ExamineAndAnalyseYourReports { get { return (string)Language.listId["id2969"]; } }
    public string N10_6ReportsAreDisplayedInMail { get { return (string)Language.listId["id2968"]; } }
    public string N9_21ChooseWarriorsAndSendAttack { get { return (string)Language.listId["id2961"]; } }
    public string N8_12BlockedWillBeAvailableAfterResearchUpgrade { get { return (string)Language.listId["id2956"]; } }
    public string N4_21SpeedUpResearchForFree { get { return (string)Language.listId["id2953"]; } }
    public string N10_26PlunderIsWayToGetResources { get { return (string)Language.listId["id2970"]; } }
    public string N8_17YouCanChooseNumberOfWarriorsToTrain { get { return (string)Language.listId["id2957"]; } }
    public string N2_16TakeYourReward { get { return (string)Language.listId["id2928"]; } }
    public string N2_12SpeedUpFarmConstructionForFree { get { return (string)Language.listId["id2926"]; } }
    public string BeforeAcquaintanceWithPlayerDialog { get { return (string)Language.listId["id1803"]; } }
    public string N8_1TrainWarriors { get { return (string)Language.listId["id2955"]; } }
    public string N2_1BuildFarm { get { return (string)Language.listId["id2925"]; } }
    public string N3_14SpeedUpLumberConstructionForFree { get { return (string)Language.listId["id2950"]; } }
    /// <summary>
    /// N2_23CompleteRecommendedQuests reads id2949, after the N3_14 key id2950's neighbour rather
    /// than beside the other N2 keys id2925 to id2928. The prefixes do not predict the keys.
    /// </summary>
    public string N2_23CompleteRecommendedQuests { get { return (string)Language.listId["id2949"]; } }
    public string N4_7AdvantagesOfResearches { get { return (string)Language.listId["id2952"]; } }
    public string N9_36SuccessfulAttackCollectingResources { get { return (string)Language.listId["id2964"]; } }
    public string N9_1AttackToGetResources { get { return (string)Language.listId["id2959"]; } }
    public string N9_12TapOnObjectToGetInformation { get { return (string)Language.listId["id2960"]; } }
    public string N9_46ResourcesWillBeAddedAfterReturnOfYourArmy { get { return (string)Language.listId["id2966"]; } }
    public string N9_41YouCanWithdrawYourArmy { get { return (string)Language.listId["id2965"]; } }
    public string N8_23WatchProgressOfProcessAndSpeedUpItIfYouWant { get { return (string)Language.listId["id2958"]; } }
    public string N1_1Greeting { get { return (string)Language.listId["id2924"]; } }
    public string N10_1YouGetReportRightAwayAfterBattle { get { return (string)Language.listId["id2967"]; } }
    /// <summary>
    /// FinalStep reads id1799, the lowest key in the class, so its position at the end of the list
    /// says nothing about where its entry sits in the table.
    /// </summary>
    public string FinalStep { get { return (string)Language.listId["id1799"]; } }

}
