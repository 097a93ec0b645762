/// <summary>
/// Fourteen uncached text properties: every read looks up its key in Language.listId and casts it
/// to string. Most keys lie between id2218 and id2918; only ResearchesInProgress reads id11628.
/// PlayerHas here uses id2219, a different key from XRoulette_Dialog.PlayerHas (id2420).
/// </summary>
public class XSpeedUpProcess_Dialog
{
  public string RecoveringWarriorInProgress => (string) Language.listId["id2676"];

  public string ProgressOfPerformance => (string) Language.listId["id2220"];

  public string ResearchesInProgress => (string) Language.listId["id11628"];

  public string Win_Name => (string) Language.listId["id2218"];

  public string CollectingResourcesInProgress => (string) Language.listId["id2861"];

  public string ConstructionOfBuildingInProgress => (string) Language.listId["id2674"];

  public string HeroSkillIsImprovedUpToLevel => (string) Language.listId["id2680"];

  public string ResearchIsImprovedUpToLevel => (string) Language.listId["id2679"];

  public string TrainingWarriorInProgress => (string) Language.listId["id2675"];

  public string BuildingIsImprovedUpToLevel => (string) Language.listId["id2678"];

  public string CreatingItemInProgress => (string) Language.listId["id2677"];

  public string PlayerHas => (string) Language.listId["id2219"];

  public string YourTroopCapturedLocation => (string) Language.listId["id2860"];

  public string CompletingTaskInProgress => (string) Language.listId["id2918"];
}
