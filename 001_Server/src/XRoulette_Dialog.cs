/// <summary>
/// Nine text properties, each reading one Language.listId key on every access and casting it to
/// string. Keys fall between id2374 and id2507, except SelectAnyCardAndFindOut (id1074) and
/// Win_Name (id1043).
/// </summary>
public class XRoulette_Dialog
{
  public string TakeIt => (string) Language.listId["id2507"];

  public string DieIsCast => (string) Language.listId["id2501"];

  public string YourRewardIsHiddenBehindOneOf12Chips => (string) Language.listId["id2506"];

  public string TryYourLuckClickUseSpendingOneBoneThenChooseAnyOfChipsToFindOutWhatGiftGodsPrepared => (string) Language.listId["id2375"];

  public string SelectAnyCardAndFindOut => (string) Language.listId["id1074"];

  public string Win_Name => (string) Language.listId["id1043"];

  public string GodsOfLuckSoonWillShowTheirWill => (string) Language.listId["id2374"];

  public string PlayerHas => (string) Language.listId["id2420"];

  public string YouGot => (string) Language.listId["id2505"];
}
