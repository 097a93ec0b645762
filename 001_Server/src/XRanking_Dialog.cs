/*
 * Provides text from Language.listId. String properties look up their key and cast it on each
 * read. Each of the three JSONArray properties fills a private field on first read and returns
 * that cached instance afterwards, so the arrays keep the entries read at that first access.
 */
using SimpleJson;

public class XRanking_Dialog
{
  /// <summary>
  /// Backing arrays built lazily; each is null until its property is first read, is then filled
  /// once and is never reset.
  /// </summary>
  private JSONArray _RatingType_Zero;
  private JSONArray _Periods;
  private JSONArray _RatingType;

  public string Kingdom => (string) Language.listId["id6385"];

  public string InThisSectionYouCanViewYourPositionInGlobalRankingsForInfluenceOffenseDefenseAndPlunder => (string) Language.listId["id7545"];

  public string PositionOfClanInRankingDependsOnNumberOfInfluencePoints => (string) Language.listId["id6386"];

  public string Win_Name => (string) Language.listId["id6381"];

  public string Tab_Clans => (string) Language.listId["id6383"];

  public string Tab_Jarls => (string) Language.listId["id6382"];

  public string OtherRankings => (string) Language.listId["id7547"];

  public string YourPositionInRankingsForSelectedPeriod => (string) Language.listId["id7548"];

  public string Tab_Mine => (string) Language.listId["id6384"];

  public string Connected_Win_Name_RankingCategory => (string) Language.listId["id7549"];

  public string Connected_Win_Name_RankingPeriod => (string) Language.listId["id7692"];

  public string ForRequestNNoClansFound => (string) Language.listId["id7719"];

  public string MainRanking => (string) Language.listId["id7546"];

  /// <summary>
  /// Six entries from the consecutive keys id7693 to id7698, addressed by index 0 to 5.
  /// </summary>
  public JSONArray RatingType_Zero
  {
    get
    {
      if (_RatingType_Zero != (JSONArray) null)
        return _RatingType_Zero;
      _RatingType_Zero = new JSONArray();
      _RatingType_Zero.Add(Language.listId["id7693"]);
      _RatingType_Zero.Add(Language.listId["id7694"]);
      _RatingType_Zero.Add(Language.listId["id7695"]);
      _RatingType_Zero.Add(Language.listId["id7696"]);
      _RatingType_Zero.Add(Language.listId["id7697"]);
      _RatingType_Zero.Add(Language.listId["id7698"]);
      return _RatingType_Zero;
    }
  }

  /// <summary>
  /// Four entries, id7550 to id7553 in order; together with RatingType they cover the consecutive
  /// keys id7550 to id7559.
  /// </summary>
  public JSONArray Periods
  {
    get
    {
      if (_Periods != (JSONArray) null)
        return _Periods;
      _Periods = new JSONArray();
      _Periods.Add(Language.listId["id7550"]);
      _Periods.Add(Language.listId["id7551"]);
      _Periods.Add(Language.listId["id7552"]);
      _Periods.Add(Language.listId["id7553"]);
      return _Periods;
    }
  }

  /// <summary>
  /// Six entries, id7554 to id7559. It has the same length as RatingType_Zero but draws on a
  /// different key block.
  /// </summary>
  public JSONArray RatingType
  {
    get
    {
      if (_RatingType != (JSONArray) null)
        return _RatingType;
      _RatingType = new JSONArray();
      _RatingType.Add(Language.listId["id7554"]);
      _RatingType.Add(Language.listId["id7555"]);
      _RatingType.Add(Language.listId["id7556"]);
      _RatingType.Add(Language.listId["id7557"]);
      _RatingType.Add(Language.listId["id7558"]);
      _RatingType.Add(Language.listId["id7559"]);
      return _RatingType;
    }
  }
}
