/// <summary>
/// Each property reads its key from Language.listId on every access and casts the entry to string,
/// so nothing is cached and the text follows whatever the table holds at that moment. Keys run from
/// id2186 to id2214, apart from id3404 and id3460.
/// </summary>
public class XAnotherAlliance_Information_Dialog
{
  public string Tab_ClanMembers => (string) Language.listId["id2189"];

  public string TypeOfClan => (string) Language.listId["id2211"];

  public string AtThisMomentClanStatisticsIsAbsent => (string) Language.listId["id3404"];

  public string Power => (string) Language.listId["id2209"];

  public string Tab_Statistics => (string) Language.listId["id2187"];

  public string StatisticsIsAbsent => (string) Language.listId["id3460"];

  public string LanguageOfClan => (string) Language.listId["id2212"];

  public string Participants => (string) Language.listId["id2210"];

  public string LeaderOfClan => (string) Language.listId["id2208"];

  public string Opened => (string) Language.listId["id2214"];

  public string PositionInRating => (string) Language.listId["id2213"];

  public string Tab_Info => (string) Language.listId["id2186"];

  public string Tab_ClanWall => (string) Language.listId["id2188"];
}
