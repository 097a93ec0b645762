/// <summary>
/// Each property reads its key from Language.listId on every access and casts the entry to string,
/// so nothing is cached. Most keys lie between id990 and id1017; CapacityOfLazaret,
/// SpeedOfRecovery, SpeedOfCaravans and NumberOfSoldiersInAssault use id2259, id2260, id3295 and
/// id6313. Names that look alike read separate keys: MetalCapacity uses id1013 while
/// ResourceCapacityMetall uses id1000, so changing one entry leaves the other unchanged.
/// Declaration order does not follow key order and has no effect on the lookups.
/// </summary>
public class XRewardForBuildingsImprovement
{
  public string MaxSizeOfResourcesHe => (string) Language.listId["id1003"];

  public string MetalCapacity => (string) Language.listId["id1013"];

  public string FoodCapacity => (string) Language.listId["id1007"];

  public string DecreaseOfMarketFee => (string) Language.listId["id1004"];

  public string SilverCapacity => (string) Language.listId["id1016"];

  public string StoneProductionHour => (string) Language.listId["id1010"];

  public string UnitsTrainingSpeedUp => (string) Language.listId["id1014"];

  public string MetalProductionHour => (string) Language.listId["id1012"];

  public string ResourceCapacityWood => (string) Language.listId["id998"];

  public string NumberOfUnitsInTrain => (string) Language.listId["id1005"];

  public string HeroXp => (string) Language.listId["id990"];

  public string ResourceCapacityFood => (string) Language.listId["id997"];

  public string FoodProductionHour => (string) Language.listId["id1006"];

  public string MaxNumberOfReinforce => (string) Language.listId["id995"];

  public string NumberOfSoldiersInAssault => (string) Language.listId["id6313"];

  public string IncreasedRadarRange => (string) Language.listId["id996"];

  public string MarchesNumber => (string) Language.listId["id994"];

  public string UnitsInMarch => (string) Language.listId["id993"];

  public string WoodCapacity => (string) Language.listId["id1009"];

  public string SilverProductionHour => (string) Language.listId["id1015"];

  public string ResourceCapacityStone => (string) Language.listId["id999"];

  public string ResourceCapacityMetall => (string) Language.listId["id1000"];

  public string Power => (string) Language.listId["id991"];

  public string ResearchSpeed => (string) Language.listId["id992"];

  public string HeroXpGainBonus => (string) Language.listId["id1017"];

  public string StoneCapacity => (string) Language.listId["id1011"];

  public string DefenceCityBonus => (string) Language.listId["id1001"];

  public string CraftSpeed => (string) Language.listId["id1002"];

  public string CapacityOfLazaret => (string) Language.listId["id2259"];

  public string SpeedOfRecovery => (string) Language.listId["id2260"];

  public string WoodProductionHour => (string) Language.listId["id1008"];

  public string SpeedOfCaravans => (string) Language.listId["id3295"];
}
