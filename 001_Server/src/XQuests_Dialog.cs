/// <summary>
/// Texts of the quest list and quest windows.
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// String properties read the table on every access.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XQuests_Dialog
{
    private SimpleJson.JSONArray _questsCategory;

    public string Win_Name => (string)Language.listId["id12348"];

    public string Connected_Win_Name => (string)Language.listId["id12349"];

    public string Done => (string)Language.listId["id12350"];

    /// <summary>
    /// 8 entries, indexed by QuestCategory value (0 to 7); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray QuestsCategory
    {
        get
        {
            if (_questsCategory != null)
            {
                return _questsCategory;
            }

            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12351"]);
            list.Add(Language.listId["id12352"]);
            list.Add(Language.listId["id12353"]);
            list.Add(Language.listId["id12354"]);
            list.Add(Language.listId["id12355"]);
            list.Add(Language.listId["id12356"]);
            list.Add(Language.listId["id12357"]);
            list.Add(Language.listId["id12358"]);
            _questsCategory = list;
            return _questsCategory;
        }
    }
}
