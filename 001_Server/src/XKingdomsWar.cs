/// <summary>
/// Exposes a set of texts as read-only string properties. Each property indexes Language.listId
/// with a fixed key and casts the result with (string) on every read, so nothing is cached and each
/// read reflects the table at that moment. The properties are independent and can be read in any
/// order, and the class has no fields, so every instance behaves the same. If a stored value is not
/// a string, the cast throws InvalidCastException. To change a text, change the listId entry for
/// its key; renaming a property does not change what it returns.
/// </summary>
public class XKingdomsWar
{
	
	public string YourKingdom { get { return (string)Language.listId["id11559"]; } }
	
	public string YourOpponentInCompetition { get { return (string)Language.listId["id11562"]; } }
	
	public string YouCantLongerSendMessagesChat { get { return (string)Language.listId["id11564"]; } }
	
	public string YouCannotRelocateYourTownHereBattleEndsOneMinute { get { return (string)Language.listId["id12024"]; } }

	public string ArrivedFrom { get { return (string)Language.listId["id11568"]; } }
		
	public string CompetitionStatistics { get { return (string)Language.listId["id11569"]; } }
	
	public string WithHelpOfItemNYouAtAnyMomentKindomsWarYouCanTransferTown { get { return (string)Language.listId["id11573"]; } }
	
	public string RelocateToChangeKingdom { get { return (string)Language.listId["id11574"]; } }
	
	public string RelocateForDurationOfCompetition { get { return (string)Language.listId["id11572"]; } }
	
	public string LocationNotOccupiedSelectOneOptions { get { return (string)Language.listId["id11571"]; } }
	
	public string ItemAllowsReturnYourTownInYourKingdom { get { return (string)Language.listId["id11570"]; } }
	
	public string NewLocationsGoldOfTheGods_BonusScreen { get { return (string)Language.listId["id11661"]; } }
	
	public string KingdomsCompetitionEndsIn { get { return (string)Language.listId["id11555"]; } }
	
	public string YouGetItemsForTakingPartInTheCompetition { get { return (string)Language.listId["id11673"]; } }
	
	public string CompetitionEndsIn { get { return (string)Language.listId["id11557"]; } }
	
	public string JarlsWithoutPoints { get { return (string)Language.listId["id11566"]; } }
		
	public string CompetitionEndedAt { get { return (string)Language.listId["id11563"]; } }

	public string LocationOccupiedCaption { get { return (string)Language.listId["id11577"]; } }

	public string LocationOccupiedCaption_Text { get { return (string)Language.listId["id11578"]; } }

	public string YourTownsEchoCaption { get { return (string)Language.listId["id11579"]; } }
	
	public string OtherOppositions { get { return (string)Language.listId["id11561"]; } }

	public string OpponentKingdom { get { return (string)Language.listId["id11560"]; } }

	public string ScreenRelocatedToAnotherKingdom_Text { get { return (string)Language.listId["id11575"]; } }

	public string ScreenRelocatedToYourHomeKingdom_Text { get { return (string)Language.listId["id11576"]; } }
	
	public string ArrivedFromKingdomPlayerScreen { get { return (string)Language.listId["id11631"]; } }
	
	public string TheLocationYourTownBeforeItWasRelocatedAnotherKingdom { get { return (string)Language.listId["id11620"]; } } 

	public string KingdomsBattle_Plashka { get { return (string)Language.listId["id11662"]; } }

	public string ScreenBonusKingdomsCompetition_Text { get { return (string)Language.listId["id11627"]; } }
	
	public string AreYouSureWantReturnYourTownBackYourHomeKingdom { get { return (string)Language.listId["id11630"]; } }
	
	public string VictoryInCompetitionMessages_Text { get { return (string)Language.listId["id11623"]; } }

	public string YouCannotCapturePlaceOfPowerInEnemyKingdom_Text { get { return (string)Language.listId["id11663"]; } }

	public string YouCannotUseItemWhileAnotherKingdom { get { return (string)Language.listId["id11554"]; } }
	
	public string YouCannotHelpThisJarlBecauseInAnotherKingdom { get { return (string)Language.listId["id11656"]; } }
	
	public string ItemMovingBeginner_Text { get { return (string)Language.listId["id11604"]; } }
	
	public string ConditionsOfReturnFromAnotherKingdom { get { return (string)Language.listId["id11583"]; } }
	
	public string ItemUsedRelocateYourTownToAnEnemyKingdom_Text { get { return (string)Language.listId["id11585"]; } }
	
	public string RelocateWithHelpOfItemAvailableForClanMembers { get { return (string)Language.listId["id11581"]; } }
	
	public string RelocateCannotWithHelpOfItemAvailableForClanMembers { get { return (string)Language.listId["id11582"]; } }
	
	public string YouWantToGoCoordinatesYourTownsEcho { get { return (string)Language.listId["id11584"]; } }
	
	public string AreYouSureWantRelocateYourTownAnEnemyKingdom { get { return (string)Language.listId["id11629"]; } }
	
	public string KingdomsBattleEndYouCannotRelocateYourTownHere { get { return (string)Language.listId["id11640"]; } }
	
	public string RankingBtn { get { return (string)Language.listId["id11624"]; } }
	
	public string YouCannotPerformActionWhileBeingInYourHomeKingdom { get { return (string)Language.listId["id11642"]; } }
	
	public string YouCannotCreateClanInAnotherKingdom_Text { get { return (string)Language.listId["id11654"]; } }
	
	public string YouCannotTakePartOnslaughtThatIsTakingPlaceInAnotherKingdom { get { return (string)Language.listId["id11614"]; } }
	
	public string YouCannotJoinOnslaughtInAnotherKingdom { get { return (string)Language.listId["id11615"]; } }
	
	public string YouCannotQuitClanWhileAnotherKingdom { get { return (string)Language.listId["id11565"]; } }
	
	public string YouCannotCreateClanInAnotherKingdom { get { return (string)Language.listId["id11653"]; } }
	
	public string YourKingdomNotTakePartInCompetitionBecouseYoursKingdomYoung { get { return (string)Language.listId["id11677"]; } }
	
	public string YouCannotAttackJarlsInEnemyKingdomIfHeNoClan { get { return (string)Language.listId["id11676"]; } }
	
	public string SystemMessageChat { get { return (string)Language.listId["id11618"]; } }

	public string SystemMessageChat_Text { get { return (string)Language.listId["id11619"]; } }

	public string JarlInAnotherKingdomYouCannotSendReinforcements { get { return (string)Language.listId["id11605"]; } }

	public string MessagesInChatCanViewOnlyJarlsInEnemyKingdom { get { return (string)Language.listId["id11660"]; } }
	
}
