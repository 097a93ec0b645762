/*
 * Builds three equally long lists from Language.listId. Name, Description_short and
 * Description_full each create a JSONArray on first read, append 31 entries in a fixed key order,
 * store it in a private field and return that cached instance on later reads. Because all three
 * hold 31 entries, the same index can be applied to each. Entries are added without a string cast
 * and stay as they were read at first access.
 */
using SimpleJson;

public class XUnits
{
  /// <summary>
  /// Backing fields for the three lists; each stays null until its property is first read and is
  /// never replaced afterwards.
  /// </summary>
  private JSONArray _Description_short;
  private JSONArray _Description_full;
  private JSONArray _Name;

  public JSONArray Description_short
  {
    get
    {
      // Later reads return the same instance, so an entry changed by one caller is seen by every
      // later caller.
      if (_Description_short != (JSONArray) null)
        return _Description_short;
      _Description_short = new JSONArray();
      // Indices 0 through 16 come from the consecutive keys id182 to id198.
      _Description_short.Add(Language.listId["id182"]);
      _Description_short.Add(Language.listId["id183"]);
      _Description_short.Add(Language.listId["id184"]);
      _Description_short.Add(Language.listId["id185"]);
      _Description_short.Add(Language.listId["id186"]);
      _Description_short.Add(Language.listId["id187"]);
      _Description_short.Add(Language.listId["id188"]);
      _Description_short.Add(Language.listId["id189"]);
      _Description_short.Add(Language.listId["id190"]);
      _Description_short.Add(Language.listId["id191"]);
      _Description_short.Add(Language.listId["id192"]);
      _Description_short.Add(Language.listId["id193"]);
      _Description_short.Add(Language.listId["id194"]);
      _Description_short.Add(Language.listId["id195"]);
      _Description_short.Add(Language.listId["id196"]);
      _Description_short.Add(Language.listId["id197"]);
      _Description_short.Add(Language.listId["id198"]);
      // Indices 17 and 18 use id1025 and id1026; at the same positions Name uses id1024 and
      // id1027, and Description_full uses id1028 and id1029.
      _Description_short.Add(Language.listId["id1025"]);
      _Description_short.Add(Language.listId["id1026"]);
      // Indices 19 to 24 use id6140 to id6145, the block between Description_full's id6134 to
      // id6139 and Name's id6146 to id6151.
      _Description_short.Add(Language.listId["id6140"]);
      _Description_short.Add(Language.listId["id6141"]);
      _Description_short.Add(Language.listId["id6142"]);
      _Description_short.Add(Language.listId["id6143"]);
      _Description_short.Add(Language.listId["id6144"]);
      _Description_short.Add(Language.listId["id6145"]);
      // Indices 25 to 30 step by three, from id11686 to id11701. The other lists use the same
      // stride offset by one: index 25 is id11685, id11686 and id11687 across Name,
      // Description_short and Description_full.
      _Description_short.Add(Language.listId["id11686"]);
      _Description_short.Add(Language.listId["id11689"]);
      _Description_short.Add(Language.listId["id11692"]);
      _Description_short.Add(Language.listId["id11695"]);
      _Description_short.Add(Language.listId["id11698"]);
      _Description_short.Add(Language.listId["id11701"]);
      return _Description_short;
    }
  }

  public JSONArray Description_full
  {
    get
    {
      if (_Description_full != (JSONArray) null)
        return _Description_full;
      _Description_full = new JSONArray();
      // Indices 0 through 16 come from id165 to id181, just below the id182 where
      // Description_short starts.
      _Description_full.Add(Language.listId["id165"]);
      _Description_full.Add(Language.listId["id166"]);
      _Description_full.Add(Language.listId["id167"]);
      _Description_full.Add(Language.listId["id168"]);
      _Description_full.Add(Language.listId["id169"]);
      _Description_full.Add(Language.listId["id170"]);
      _Description_full.Add(Language.listId["id171"]);
      _Description_full.Add(Language.listId["id172"]);
      _Description_full.Add(Language.listId["id173"]);
      _Description_full.Add(Language.listId["id174"]);
      _Description_full.Add(Language.listId["id175"]);
      _Description_full.Add(Language.listId["id176"]);
      _Description_full.Add(Language.listId["id177"]);
      _Description_full.Add(Language.listId["id178"]);
      _Description_full.Add(Language.listId["id179"]);
      _Description_full.Add(Language.listId["id180"]);
      _Description_full.Add(Language.listId["id181"]);
      _Description_full.Add(Language.listId["id1028"]);
      _Description_full.Add(Language.listId["id1029"]);
      _Description_full.Add(Language.listId["id6134"]);
      _Description_full.Add(Language.listId["id6135"]);
      _Description_full.Add(Language.listId["id6136"]);
      _Description_full.Add(Language.listId["id6137"]);
      _Description_full.Add(Language.listId["id6138"]);
      _Description_full.Add(Language.listId["id6139"]);
      // The last six entries run from id11687 to id11702 in steps of three.
      _Description_full.Add(Language.listId["id11687"]);
      _Description_full.Add(Language.listId["id11690"]);
      _Description_full.Add(Language.listId["id11693"]);
      _Description_full.Add(Language.listId["id11696"]);
      _Description_full.Add(Language.listId["id11699"]);
      _Description_full.Add(Language.listId["id11702"]);
      return _Description_full;
    }
  }

  public JSONArray Name
  {
    get
    {
      if (_Name != (JSONArray) null)
        return _Name;
      _Name = new JSONArray();
      // Indices 0 through 16 come from id72 to id88.
      _Name.Add(Language.listId["id72"]);
      _Name.Add(Language.listId["id73"]);
      _Name.Add(Language.listId["id74"]);
      _Name.Add(Language.listId["id75"]);
      _Name.Add(Language.listId["id76"]);
      _Name.Add(Language.listId["id77"]);
      _Name.Add(Language.listId["id78"]);
      _Name.Add(Language.listId["id79"]);
      _Name.Add(Language.listId["id80"]);
      _Name.Add(Language.listId["id81"]);
      _Name.Add(Language.listId["id82"]);
      _Name.Add(Language.listId["id83"]);
      _Name.Add(Language.listId["id84"]);
      _Name.Add(Language.listId["id85"]);
      _Name.Add(Language.listId["id86"]);
      _Name.Add(Language.listId["id87"]);
      _Name.Add(Language.listId["id88"]);
      _Name.Add(Language.listId["id1024"]);
      _Name.Add(Language.listId["id1027"]);
      _Name.Add(Language.listId["id6146"]);
      _Name.Add(Language.listId["id6147"]);
      _Name.Add(Language.listId["id6148"]);
      _Name.Add(Language.listId["id6149"]);
      _Name.Add(Language.listId["id6150"]);
      _Name.Add(Language.listId["id6151"]);
      _Name.Add(Language.listId["id11685"]);
      _Name.Add(Language.listId["id11688"]);
      _Name.Add(Language.listId["id11691"]);
      _Name.Add(Language.listId["id11694"]);
      _Name.Add(Language.listId["id11697"]);
      // Index 30 is the last entry; the other two lists also end at index 30 (id11701 and
      // id11702), so appending here alone would make Name longer than them.
      _Name.Add(Language.listId["id11700"]);
      return _Name;
    }
  }
}
