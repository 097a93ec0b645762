/// <summary>
/// Armor names, indexed by the dictionary's armor id.
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XArmors
{
    private SimpleJson.JSONArray _armorsName;

    /// <summary>
    /// 21 entries, indexed by armor id (0 to 20); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Armors_Name
    {
        get
        {
            if (_armorsName != null)
            {
                return _armorsName;
            }

            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12027"]);
            list.Add(Language.listId["id12028"]);
            list.Add(Language.listId["id12029"]);
            list.Add(Language.listId["id12030"]);
            list.Add(Language.listId["id12031"]);
            list.Add(Language.listId["id12032"]);
            list.Add(Language.listId["id12033"]);
            list.Add(Language.listId["id12034"]);
            list.Add(Language.listId["id12035"]);
            list.Add(Language.listId["id12036"]);
            list.Add(Language.listId["id12037"]);
            list.Add(Language.listId["id12038"]);
            list.Add(Language.listId["id12039"]);
            list.Add(Language.listId["id12040"]);
            list.Add(Language.listId["id12041"]);
            list.Add(Language.listId["id12042"]);
            list.Add(Language.listId["id12043"]);
            list.Add(Language.listId["id12044"]);
            list.Add(Language.listId["id12045"]);
            list.Add(Language.listId["id12046"]);
            list.Add(Language.listId["id12047"]);
            _armorsName = list;
            return _armorsName;
        }
    }
}
