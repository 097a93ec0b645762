/// <summary>
/// Provides menu entry labels as read-only properties, each of which looks up a fixed key in
/// Language.listId and casts it to string on every read. The empty constructor sets nothing, so any
/// instance returns the same texts as any other.
/// </summary>
public class XMenu_Dialog
{
	public XMenu_Dialog()
	{
	}

    public string AboutGame { get { return (string)Language.listId["id2413"]; } }
    public string Settings { get { return (string)Language.listId["id967"]; } }
    public string ChangePlayerName { get { return (string)Language.listId["id975"]; } }
    public string Movement { get { return (string)Language.listId["id1035"]; } }
    public string Craft { get { return (string)Language.listId["id964"]; } }
    public string Blacklist { get { return (string)Language.listId["id1037"]; } }
    public string FBConnect { get { return (string)Language.listId["id1038"]; } }
    /// <summary>
    /// Keys vary widely (id11664 here, id964 for Craft), so a key must be checked against the table
    /// rather than inferred from neighbouring entries.
    /// </summary>
    public string PromoCodes { get { return (string)Language.listId["id11664"]; } }
    public string Tasks { get { return (string)Language.listId["id1036"]; } }
    public string PlayerProfile { get { return (string)Language.listId["id1040"]; } }
    public string ChangeTownName { get { return (string)Language.listId["id973"]; } }
    public string FAQ { get { return (string)Language.listId["id976"]; } }
    public string Research { get { return (string)Language.listId["id969"]; } }
    public string Navigation { get { return (string)Language.listId["id972"]; } }
    public string Roulette { get { return (string)Language.listId["id966"]; } }
    public string Search { get { return (string)Language.listId["id1042"]; } }
    public string RateTheGame { get { return (string)Language.listId["id1039"]; } }
    public string Marches { get { return (string)Language.listId["id968"]; } }
    public string Rating { get { return (string)Language.listId["id971"]; } }
    public string Hero { get { return (string)Language.listId["id1041"]; } }
    public string Help { get { return (string)Language.listId["id2414"]; } }
    public string Workshop { get { return (string)Language.listId["id11487"]; } }
    public string Account { get { return (string)Language.listId["id11514"]; } }
    public string News { get { return (string)Language.listId["id965"]; } }
    public string HowToPlay { get { return (string)Language.listId["id1034"]; } }
    /// <summary>
    /// Declaration order is not key order, and nothing in this class ranks the entries, so this
    /// list implies no display order.
    /// </summary>
    public string Bookmarks { get { return (string)Language.listId["id974"]; } }
}
