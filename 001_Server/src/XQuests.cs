/// <summary>
/// Quest names and descriptions, indexed by the dictionary's quest id.
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// String properties read the table on every access.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XQuests
{
    private SimpleJson.JSONArray _questsName;
    private SimpleJson.JSONArray _questsDescription;

    /// <summary>
    /// 21 entries, indexed by quest id (0 to 20); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray QuestsName
    {
        get
        {
            if (_questsName != null)
            {
                return _questsName;
            }

            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12305"]);
            list.Add(Language.listId["id12306"]);
            list.Add(Language.listId["id12307"]);
            list.Add(Language.listId["id12308"]);
            list.Add(Language.listId["id12309"]);
            list.Add(Language.listId["id12310"]);
            list.Add(Language.listId["id12311"]);
            list.Add(Language.listId["id12312"]);
            list.Add(Language.listId["id12313"]);
            list.Add(Language.listId["id12314"]);
            list.Add(Language.listId["id12315"]);
            list.Add(Language.listId["id12316"]);
            list.Add(Language.listId["id12317"]);
            list.Add(Language.listId["id12318"]);
            list.Add(Language.listId["id12319"]);
            list.Add(Language.listId["id12320"]);
            list.Add(Language.listId["id12321"]);
            list.Add(Language.listId["id12322"]);
            list.Add(Language.listId["id12323"]);
            list.Add(Language.listId["id12324"]);
            list.Add(Language.listId["id12325"]);
            _questsName = list;
            return _questsName;
        }
    }

    /// <summary>
    /// 21 entries, indexed by quest id (0 to 20); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Quests_Description
    {
        get
        {
            if (_questsDescription != null)
            {
                return _questsDescription;
            }

            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12326"]);
            list.Add(Language.listId["id12327"]);
            list.Add(Language.listId["id12328"]);
            list.Add(Language.listId["id12329"]);
            list.Add(Language.listId["id12330"]);
            list.Add(Language.listId["id12331"]);
            list.Add(Language.listId["id12332"]);
            list.Add(Language.listId["id12333"]);
            list.Add(Language.listId["id12334"]);
            list.Add(Language.listId["id12335"]);
            list.Add(Language.listId["id12336"]);
            list.Add(Language.listId["id12337"]);
            list.Add(Language.listId["id12338"]);
            list.Add(Language.listId["id12339"]);
            list.Add(Language.listId["id12340"]);
            list.Add(Language.listId["id12341"]);
            list.Add(Language.listId["id12342"]);
            list.Add(Language.listId["id12343"]);
            list.Add(Language.listId["id12344"]);
            list.Add(Language.listId["id12345"]);
            list.Add(Language.listId["id12346"]);
            _questsDescription = list;
            return _questsDescription;
        }
    }

    public string TemporaryText_AllQuestsMade => (string)Language.listId["id12347"];
}
