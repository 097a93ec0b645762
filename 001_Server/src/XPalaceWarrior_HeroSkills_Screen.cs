/// <summary>
/// Seven uncached string lookups: each read fetches its Language.listId key and casts it to string.
/// The keys id7925 and id7926 sit apart from the id2635 to id2639 block.
/// </summary>
public class XPalaceWarrior_HeroSkills_Screen
{
  public string TabMainSkills => (string) Language.listId["id7925"];

  public string Tab_AdditionalSkills => (string) Language.listId["id2637"];

  public string Level => (string) Language.listId["id2639"];

  public string PointsOfSkills => (string) Language.listId["id2638"];

  public string Win_Name => (string) Language.listId["id2635"];

  public string TabInvadersSkills => (string) Language.listId["id7926"];

  public string Tab_Skills => (string) Language.listId["id2636"];
}
