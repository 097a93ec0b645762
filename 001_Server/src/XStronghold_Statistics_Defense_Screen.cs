/// <summary>
/// Twelve uncached text properties, each looking up its key in Language.listId on every read and
/// casting it to string. The keys form two blocks: id2719 to id2725 for the plain and
/// resource-location entries, and id2736 to id2740 for the player-city ones.
/// TotalDefensesOfResourceLocations, at id2740, is the exception.
/// </summary>
public class XStronghold_Statistics_Defense_Screen
{
  public string SuccessfulDefenses => (string) Language.listId["id2720"];

  public string TotalDefensesCityOfPlayer => (string) Language.listId["id2736"];

  public string SuccessfulDefensesCityOfPlayer => (string) Language.listId["id2737"];

  public string UnsuccessfulDefensesOfResourceLocations => (string) Language.listId["id2724"];

  public string RatioOfSuccessfulUnsuccessfulDefensesOfResourceLocations => (string) Language.listId["id2725"];

  public string RatioOfSuccessfulUnsuccessfulDefensesCityOfPlayer => (string) Language.listId["id2739"];

  public string UnsuccessfulDefenses => (string) Language.listId["id2721"];

  public string TotalDefensesOfResourceLocations => (string) Language.listId["id2740"];

  public string RatioOfSuccessfulUnsuccessfulDefenses => (string) Language.listId["id2722"];

  public string UnsuccessfulDefensesCityOfPlayer => (string) Language.listId["id2738"];

  public string TotalDefenses => (string) Language.listId["id2719"];

  public string SuccessfulDefensesOfResourceLocations => (string) Language.listId["id2723"];
}
