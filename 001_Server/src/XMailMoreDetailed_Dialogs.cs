/*
 * Supplies text from Language.listId. The string properties look up their key on every read and
 * cast it to string. MedalPlace builds a JSONArray once on first read and then returns that same
 * instance, so later reads neither repeat the lookups nor see changes to the table. A caller that
 * modifies the returned array modifies the shared cached copy.
 */
using SimpleJson;

public class XMailMoreDetailed_Dialogs
{
  /// <summary>
  /// Backing store for MedalPlace; null until that property is first read.
  /// </summary>
  private JSONArray _MedalPlace;

  public string WinName_YouLeftClan => (string) Language.listId["id2291"];

  public string WinName_SystemMessage => (string) Language.listId["id2281"];

  public string PlayerJoinedYourClan => (string) Language.listId["id2297"];

  public string YouEarnedNPointsInDailyCompetitionNAndGetReward => (string) Language.listId["id1849"];

  public string YourRequestForJoiningClanBeenRejected => (string) Language.listId["id2290"];

  public string InformationAboutPlayer => (string) Language.listId["id2295"];

  public string JarlNSentYouGift => (string) Language.listId["id220"];

  public string YourPositionInClanBeenChanged => (string) Language.listId["id2307"];

  public string PlayerBeenChosenNewLeaderOfYourClan => (string) Language.listId["id2299"];

  public string WinName_InvitationToClan => (string) Language.listId["id2282"];

  public string WinName_InvitationBeenDenied => (string) Language.listId["id2310"];

  public string PlayerSentMessageToAllClanParticipants => (string) Language.listId["id2313"];

  public string YouTookNPlaceInDailyCompetitionNAndGetReward => (string) Language.listId["id1850"];

  public string PlayerSentYouGift => (string) Language.listId["id2305"];

  public string PlayerDeniedInvitationToJoinYourClan => (string) Language.listId["id2311"];

  public string YouAreInvitedToJoinClan => (string) Language.listId["id2283"];

  /// <summary>
  /// Only ParticipantsOfOnslaught, Reward, ReputeProperties and Levy use keys in the id6445 to
  /// id6453 range; Reward here (id6446) is a different key from XGettingLevel_Dialog.Reward
  /// (id1687).
  /// </summary>
  public string ParticipantsOfOnslaught => (string) Language.listId["id6453"];

  public string Reward => (string) Language.listId["id6446"];

  public string WinName_MessageToAllClanParticipants => (string) Language.listId["id2312"];

  public string WinName_PlayerLeftClan => (string) Language.listId["id2293"];

  public string WinName_YourPositionInClanBeenChanged => (string) Language.listId["id2306"];

  public string WinName_VictoryInCompetition => (string) Language.listId["id1848"];

  public string YouAreAlreadyInThisClan => (string) Language.listId["id6011"];

  public string PlayerAcceptedInvitationToJoinYourClan => (string) Language.listId["id2309"];

  public string YouLeftClan => (string) Language.listId["id2292"];

  public string ReputeProperties => (string) Language.listId["id6445"];

  public string WinName_ChosenNewLeaderOfClan => (string) Language.listId["id2298"];

  public string WinName_InvitationAccepted => (string) Language.listId["id2308"];

  public string WinName_RequestDenied => (string) Language.listId["id2289"];

  public string WinName_PlayerJoinedClan => (string) Language.listId["id2296"];

  public string Levy => (string) Language.listId["id6447"];

  public string Power => (string) Language.listId["id2287"];

  public string WinName_NewAchievement => (string) Language.listId["id1847"];

  public string LeaderOfClan => (string) Language.listId["id2286"];

  public string Information => (string) Language.listId["id221"];

  public string YourArmyNotEnoughToHarvestGold => (string) Language.listId["id7839"];

  public string Participants => (string) Language.listId["id2288"];

  public string WinName_NewPostOnClanWall => (string) Language.listId["id2300"];

  public string PlayerLeftYourClan => (string) Language.listId["id2294"];

  public string PlayerLeftNewMessageOnClanWall => (string) Language.listId["id2301"];

  public string InformationAboutClan => (string) Language.listId["id2285"];

  public string Position => (string) Language.listId["id2303"];

  public string WinName_YouReceivedGift => (string) Language.listId["id2304"];

  /// <summary>
  /// Four entries in key order id1851 to id1854: index 0 holds the entry for id1851 and index 3 the
  /// entry for id1854, and only indices 0 to 3 exist.
  /// </summary>
  public JSONArray MedalPlace
  {
    get
    {
      // After the first read the cached array is returned and is never rebuilt, even if
      // Language.listId changes later.
      if (_MedalPlace != (JSONArray) null)
        return _MedalPlace;
      _MedalPlace = new JSONArray();
      // Entries are added exactly as the lookup returns them, without the string cast the other
      // properties use.
      _MedalPlace.Add(Language.listId["id1851"]);
      _MedalPlace.Add(Language.listId["id1852"]);
      _MedalPlace.Add(Language.listId["id1853"]);
      _MedalPlace.Add(Language.listId["id1854"]);
      return _MedalPlace;
    }
  }
}
