/*
 * Gives a screen its display text by looking up fixed keys in Language.listId. Most members are
 * read-only string properties that repeat the lookup and cast on every access, so each read
 * reflects what listId holds at that moment. Three members instead gather ordered runs of keys
 * into SimpleJson JSONArray objects. Each array is built on its first read, stored in a private
 * backing field and returned as the same instance afterwards. Members do not depend on one another
 * and can be read in any order.
 */
using SimpleJson;

/// <summary>
/// Has no constructor logic and its only state is the three cached arrays, so separate instances
/// each build and keep their own copies.
/// </summary>
public class XDailyCompetitions_Dialog
{	
	/// <summary>
	/// Like every string property in this class, the lookup runs on each read and the (string) cast
	/// throws InvalidCastException if the stored value is some other type.
	/// </summary>
	public string Tasks { get { return (string)Language.listId["id5568"]; } }

	public string Completed { get { return (string)Language.listId["id5555"]; } }

	public string Points { get { return (string)Language.listId["id5567"]; } }	

	/// <summary>
	/// Lists 37 task texts in a fixed order. Index i holds the text from the i-th Add call below,
	/// so index 0 is the id5589 entry and index 36 is the id11920 entry.
	/// </summary>
	public JSONArray TasksForCompetition
	{		
		get
		{
			// Returning the cached array means the lookups run only once per instance. Changes a
			// caller makes to the returned array are seen by every later reader, and later changes
			// to listId are not picked up.
			if(_TasksForCompetition != null) return _TasksForCompetition;
			// The field is set before the entries are added, so from this point on the null check
			// above treats the array as built.
			_TasksForCompetition = new JSONArray();
			// Entries are added as the raw objects from listId, without the (string) cast the
			// properties use, so the array holds whatever type the table stores.
			_TasksForCompetition.Add(Language.listId["id5589"]); 
			_TasksForCompetition.Add(Language.listId["id5590"]); 
			_TasksForCompetition.Add(Language.listId["id5591"]); 
			_TasksForCompetition.Add(Language.listId["id5592"]); 
			_TasksForCompetition.Add(Language.listId["id5593"]); 
			_TasksForCompetition.Add(Language.listId["id5594"]); 
			_TasksForCompetition.Add(Language.listId["id5595"]); 
			_TasksForCompetition.Add(Language.listId["id5596"]); 
			_TasksForCompetition.Add(Language.listId["id5597"]); 
			_TasksForCompetition.Add(Language.listId["id5598"]); 
			_TasksForCompetition.Add(Language.listId["id5599"]); 
			_TasksForCompetition.Add(Language.listId["id5600"]); 
			_TasksForCompetition.Add(Language.listId["id5601"]); 
			_TasksForCompetition.Add(Language.listId["id5602"]); 
			_TasksForCompetition.Add(Language.listId["id5603"]); 
			_TasksForCompetition.Add(Language.listId["id5604"]); 
			_TasksForCompetition.Add(Language.listId["id5605"]); 
			_TasksForCompetition.Add(Language.listId["id5606"]); 
			_TasksForCompetition.Add(Language.listId["id5607"]); 
			_TasksForCompetition.Add(Language.listId["id5608"]); 
			_TasksForCompetition.Add(Language.listId["id5609"]); 
			// Keys jump here from id5609 to id6120, and later to id8226 and id11682. Only the
			// order of the Add calls sets the index, not the key number, so this entry is index
			// 21.
			_TasksForCompetition.Add(Language.listId["id6120"]); 
			_TasksForCompetition.Add(Language.listId["id6121"]); 
			_TasksForCompetition.Add(Language.listId["id6122"]); 
			_TasksForCompetition.Add(Language.listId["id6123"]); 
			_TasksForCompetition.Add(Language.listId["id6124"]); 
			_TasksForCompetition.Add(Language.listId["id6125"]); 
			_TasksForCompetition.Add(Language.listId["id6126"]); 
			_TasksForCompetition.Add(Language.listId["id8226"]); 
			_TasksForCompetition.Add(Language.listId["id8227"]); 
			_TasksForCompetition.Add(Language.listId["id8228"]); 
			_TasksForCompetition.Add(Language.listId["id8229"]); 
			_TasksForCompetition.Add(Language.listId["id8230"]); 
			_TasksForCompetition.Add(Language.listId["id8231"]);
			// This entry is index 34. Appending new entries at the end keeps every existing index
			// unchanged, while inserting one in the middle shifts all later entries by one.
			_TasksForCompetition.Add(Language.listId["id11682"]); 
			_TasksForCompetition.Add(Language.listId["id11683"]);
			_TasksForCompetition.Add(Language.listId["id11920"]);
			
			return _TasksForCompetition;
		}		
	}
	
	/// <summary>
	/// Stays null until TasksForCompetition is first read. Only that getter assigns it.
	/// </summary>
	private JSONArray _TasksForCompetition;
		
	/// <summary>
	/// Reads a key unrelated to the one used by XChest_Dialog.Win_Name. The key, not the property
	/// name, decides which text is returned.
	/// </summary>
	public string Win_Name { get { return (string)Language.listId["id5547"]; } }
	
	public string New { get { return (string)Language.listId["id5554"]; } }

	public string Expected { get { return (string)Language.listId["id5553"]; } }

	public string Active { get { return (string)Language.listId["id7542"]; } } 
	
	public string Ended { get { return (string)Language.listId["id7543"]; } } 

	public string Upcoming { get { return (string)Language.listId["id7544"]; } } 
	
	public string Tab_Info { get { return (string)Language.listId["id5559"]; } } 
	
	public string Tab_Points { get { return (string)Language.listId["id11558"]; } } 
	
	public string Tab_Rating { get { return (string)Language.listId["id5560"]; } } 

	public string Clan { get { return (string)Language.listId["id5551"]; } } 
	
	public string Personal { get { return (string)Language.listId["id5552"]; } } 
	
	public string Global { get { return (string)Language.listId["id11580"]; } } 
	
	public string Reward { get { return (string)Language.listId["id5569"]; } } 
	
	public string NPoints { get { return (string)Language.listId["id5570"]; } }

	public string BeCompletedIn { get { return (string)Language.listId["id5556"]; } }  

	public string YourLeague { get { return (string)Language.listId["id5571"]; } }  

	public string CompetitionWillStartIn { get { return (string)Language.listId["id5563"]; } }   
	
	public string CompetitionCompleted { get { return (string)Language.listId["id5558"]; } }
	
	public string WillStartIn { get { return (string)Language.listId["id5557"]; } } 
	
	public string TillEndOfCompetitionLeft { get { return (string)Language.listId["id5562"]; } } 
	
	public string UntilEndOfCompetition { get { return (string)Language.listId["id6116"]; } } 

	public string UntilBeginingOfCompetition { get { return (string)Language.listId["id6117"]; } } 

	public string ToParticipateInThisKindOfCompetitionYouHaveToJoinClan { get { return (string)Language.listId["id6118"]; } } 
	
	public string Leagues { get { return (string)Language.listId["id6119"]; } } 
	
	public string Elite { get { return (string)Language.listId["id5550"]; } } 
	
	/// <summary>
	/// Uses the same lazy pattern as TasksForCompetition, with 21 entries whose keys run
	/// consecutively from id5812 to id5832. Index n therefore holds key id(5812 + n); for example,
	/// index 4 is id5816 and index 20 is id5832.
	/// </summary>
	public JSONArray TasksForCompetitionName
	{		
		get
		{
			// Because of this check, the 21 lookups happen only on the first read of each
			// instance.
			if(_TasksForCompetitionName != null) return _TasksForCompetitionName;
			_TasksForCompetitionName = new JSONArray();
			_TasksForCompetitionName.Add(Language.listId["id5812"]); 
			_TasksForCompetitionName.Add(Language.listId["id5813"]); 
			_TasksForCompetitionName.Add(Language.listId["id5814"]); 
			_TasksForCompetitionName.Add(Language.listId["id5815"]); 
			_TasksForCompetitionName.Add(Language.listId["id5816"]); 
			_TasksForCompetitionName.Add(Language.listId["id5817"]); 
			_TasksForCompetitionName.Add(Language.listId["id5818"]); 
			_TasksForCompetitionName.Add(Language.listId["id5819"]); 
			_TasksForCompetitionName.Add(Language.listId["id5820"]); 
			_TasksForCompetitionName.Add(Language.listId["id5821"]); 
			_TasksForCompetitionName.Add(Language.listId["id5822"]); 
			_TasksForCompetitionName.Add(Language.listId["id5823"]); 
			_TasksForCompetitionName.Add(Language.listId["id5824"]); 
			_TasksForCompetitionName.Add(Language.listId["id5825"]); 
			_TasksForCompetitionName.Add(Language.listId["id5826"]); 
			_TasksForCompetitionName.Add(Language.listId["id5827"]); 
			_TasksForCompetitionName.Add(Language.listId["id5828"]); 
			_TasksForCompetitionName.Add(Language.listId["id5829"]); 
			_TasksForCompetitionName.Add(Language.listId["id5830"]); 
			_TasksForCompetitionName.Add(Language.listId["id5831"]); 
			_TasksForCompetitionName.Add(Language.listId["id5832"]); 
			return _TasksForCompetitionName;
		}		
	}
	
	/// <summary>
	/// Backing store for TasksForCompetitionName. It is filled once, on first read, and never
	/// reset.
	/// </summary>
	private JSONArray _TasksForCompetitionName;	
	
	/// <summary>
	/// Holds seven entries at indices 0 to 6, for keys id5582 to id5588 in order; an index of 7 or
	/// more is past the end.
	/// </summary>
	public JSONArray LeagueName 
	{	
		get		
		{
			// Returns the already built array, so listId is read at most once per instance for
			// these seven keys.
			if(_LeagueName != null) return _LeagueName;
			
			_LeagueName = new JSONArray();
			_LeagueName.Add(Language.listId["id5582"]);
			_LeagueName.Add(Language.listId["id5583"]);
			_LeagueName.Add(Language.listId["id5584"]);
			_LeagueName.Add(Language.listId["id5585"]);
			_LeagueName.Add(Language.listId["id5586"]);
			_LeagueName.Add(Language.listId["id5587"]);
			_LeagueName.Add(Language.listId["id5588"]);

			return _LeagueName;
		}
	}
	
	/// <summary>
	/// Stays null until LeagueName is first read. Only that getter assigns it.
	/// </summary>
	private JSONArray _LeagueName;
	
	/// <summary>
	/// Long member names like this one return longer explanatory texts. They are read the same way
	/// as the short labels and are not cached.
	/// </summary>
	public string ParticipateInDailyCompetitionsAndGetForThisVariousItemsResourcesGoldAndOtherValuablePrizesWhichWillProvideYouWithAdditionalAdvantageOverEnemy  { get { return (string)Language.listId["id5548"]; } }
	
	public string InThisDailyCompetitionWithinAllottedTimeClansAreFightingAmongThemselvesForRightToOccupyHighestLevelRankingCompetitionsAndGetYourRewardYouWillAlsoReceiveSpecialPrizesForAchievementOfEachCheckpoint { get { return (string)Language.listId["id5841"]; } }
	
	/// <summary>
	/// Key id11598 sits far from its neighbours. The order of properties in this class has no
	/// effect on which key each one reads.
	/// </summary>
	public string MyClanInRanking { get { return (string)Language.listId["id11598"]; } }
	
	public string JarlsTakingTheTopPlacesInTheQuestWillGetTheirWell_earnedReward  { get { return (string)Language.listId["id5575"]; } }
	
	public string YouCanViewListOfAllLeaguesInCompetition  { get { return (string)Language.listId["id6263"]; } }
	
	public string ShowFullList { get { return (string)Language.listId["id5574"]; } }
	
	public string YouClanHasnotYetEarnedPointsInThisCompetition  { get { return (string)Language.listId["id5867"]; } }

	public string PlaceInRating { get { return (string)Language.listId["id5564"]; } }
	
	public string PointsJarlsWhoJoinedTheClanAfterCompetitionNotCountTheTotalClanPoints { get { return (string)Language.listId["id11672"]; } }
	
	public string ShowAllRewards	{ get { return (string)Language.listId["id11882"]; } }
	
	public string ShowMore { get { return (string)Language.listId["id8254"]; } }
	
	public string Bonus { get { return (string)Language.listId["id7918"]; } }
	
	public string TimeLimitBonus  { get { return (string)Language.listId["id7919"]; } }

	public string ThisClanCompetitionConductedAmongAllClansMeaningOfCompetitionIsSimpleAllClansAreCompetingWithEachOtherTakeAppropriateActionAndGettingPaidForItACertainNumberOfPointsPleaseNoteThatThisCompetitionMayParticipateOnlyClan  { get { return (string)Language.listId["id5577"]; } }
	
	public string ThisIsAPersonalCompetitionConductedBetweenAllJarlsMeaningOfCompetitionIsSimpleAllJarlsCompetingWithEachOtherTakeAppropriateActionAndGettingPaidForItACertainNumberOfPoints { get { return (string)Language.listId["id5576"]; } }
	
	public string ClanAchievements { get { return (string)Language.listId["id5847"]; } }

	public string Achievements { get { return (string)Language.listId["id5566"]; } }

	public string ClanPoints { get { return (string)Language.listId["id5866"]; } }

	public string EarnPointsByCompletingQuestsSizeOfAwardsWillDependOnTotalPointsEarnedByAllParticipantsOfYourClanInCourseOfTheCompetition { get { return (string)Language.listId["id5865"]; } }

	public string Tab_Clan { get { return (string)Language.listId["id11639"]; } }
	
	/// <summary>
	/// Returns the stored text as is. This class does not insert any values into the text.
	/// </summary>
	public string Points_Parameter { get { return (string)Language.listId["id11599"]; } } 
	
	/// <summary>
	/// Uses key id660, much lower than the other keys here. Changing the key is the only way to
	/// change which entry this property returns.
	/// </summary>
	public string Connected_Win_Name_PointsMemberClan { get { return (string)Language.listId["id660"]; } }
	
	public string EarnPointsByCompletingFollowingTasksDependingOnNumberOfCompletedTasksAndAsResultScoredPointsWillChangeSizeOfRewardYouGetAfterCompletionOfCompetition { get { return (string)Language.listId["id5565"]; } }

	public string AllJarlsTakingTopPlacesInTheResultsTableOfTheQuestWillBeRightfullyRewardedForTheirCourageAndDetermination { get { return (string)Language.listId["id5580"]; } }
	
	public string NoDailyQuests   { get { return (string)Language.listId["id5579"]; } }

	public string InThisDailyCompetitionWithinFixedTimeJarlsfightAmongEachOtherForRightToTakeHighestRankingStepAndGetTheirRewardYouAlsoReceiveSpecialPrizesForAchievementOfEachCheckpoint { get { return (string)Language.listId["id5561"]; } }

	public string KingdomN { get { return (string)Language.listId["id5573"]; } }

	/// <summary>
	/// This property and the next two read three separate keys (id11611, id11612, id11613). Their
	/// similar names do not link them in the code.
	/// </summary>
	public string ThisCompetitionBetweenKingdomsWhichAnyJarl_Text { get { return (string)Language.listId["id11611"]; } }
	
	public string ThisCompetitionBetweenKingdomsWhichAnyJarl_Task_Text { get { return (string)Language.listId["id11612"]; } }
	
	public string ThisCompetitionBetweenKingdomsWhichAnyJarl_Text1 { get { return (string)Language.listId["id11613"]; } }
	
	public string VictoryInKingdomsCompetition { get { return (string)Language.listId["id11616"]; } }
	
	public string VictoryInKingdomsCompetition_Text { get { return (string)Language.listId["id11617"]; } }
	
	/// <summary>
	/// Returns the text unchanged, so anything that needs filling in happens wherever the text is
	/// used.
	/// </summary>
	public string TypeN { get { return (string)Language.listId["id5549"]; } } 
	
	public string Return { get { return (string)Language.listId["id7920"]; } }
	
	public string TabName { get { return (string)Language.listId["id11883"]; } }
	
	public string Tab_Kingdoms { get { return (string)Language.listId["id11596"]; } }
	
	public string Tab_Clansmen { get { return (string)Language.listId["id11597"]; } }
	
	public string TabInvadersAndBonus { get { return (string)Language.listId["id11884"]; } }

	/// <summary>
	/// Reads id7876, which is one above the key read by InvadersDisappear below, so adjacent key
	/// numbers do not mean adjacent properties.
	/// </summary>
	public string JarlsMustDefeatInvaders { get { return (string)Language.listId["id7876"]; } } 	
	
	/// <summary>
	/// Last member of the class. Like the others it has no setter, so its text can change only
	/// through the id7875 entry in listId.
	/// </summary>
	public string InvadersDisappear { get { return (string)Language.listId["id7875"]; } }

}
