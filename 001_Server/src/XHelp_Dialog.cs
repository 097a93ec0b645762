/// <summary>
/// Three uncached string lookups into Language.listId, one key per property.
/// </summary>
public class XHelp_Dialog
{
  public string CityOfPlayer => (string) Language.listId["id2843"];

  public string Forces => (string) Language.listId["id2845"];

  public string Buildings => (string) Language.listId["id2844"];
}
