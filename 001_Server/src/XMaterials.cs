/// <summary>
/// Material names, indexed by the material id (the MaterialType value).
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XMaterials
{
    private SimpleJson.JSONArray _name;

    /// <summary>
    /// 33 entries, indexed by material id (0 to 32); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Name
    {
        get
        {
            if (_name != null)
            {
                return _name;
            }

            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12272"]);
            list.Add(Language.listId["id12273"]);
            list.Add(Language.listId["id12274"]);
            list.Add(Language.listId["id12275"]);
            list.Add(Language.listId["id12276"]);
            list.Add(Language.listId["id12277"]);
            list.Add(Language.listId["id12278"]);
            list.Add(Language.listId["id12279"]);
            list.Add(Language.listId["id12280"]);
            list.Add(Language.listId["id12281"]);
            list.Add(Language.listId["id12282"]);
            list.Add(Language.listId["id12283"]);
            list.Add(Language.listId["id12284"]);
            list.Add(Language.listId["id12285"]);
            list.Add(Language.listId["id12286"]);
            list.Add(Language.listId["id12287"]);
            list.Add(Language.listId["id12288"]);
            list.Add(Language.listId["id12289"]);
            list.Add(Language.listId["id12290"]);
            list.Add(Language.listId["id12291"]);
            list.Add(Language.listId["id12292"]);
            list.Add(Language.listId["id12293"]);
            list.Add(Language.listId["id12294"]);
            list.Add(Language.listId["id12295"]);
            list.Add(Language.listId["id12296"]);
            list.Add(Language.listId["id12297"]);
            list.Add(Language.listId["id12298"]);
            list.Add(Language.listId["id12299"]);
            list.Add(Language.listId["id12300"]);
            list.Add(Language.listId["id12301"]);
            list.Add(Language.listId["id12302"]);
            list.Add(Language.listId["id12303"]);
            list.Add(Language.listId["id12304"]);
            _name = list;
            return _name;
        }
    }
}
