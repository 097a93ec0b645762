/// <summary>
/// Each property fetches one Language.listId entry per read and casts it to string; nothing is
/// cached.
/// </summary>
public class XGettingLevel_Dialog
{
  public string LevelN => (string) Language.listId["id1686"];

  public string YourHeroGot => (string) Language.listId["id2857"];

  public string NewLevel => (string) Language.listId["id2858"];

  public string PointsOfSkills => (string) Language.listId["id2859"];

  public string Reward => (string) Language.listId["id1687"];
}
