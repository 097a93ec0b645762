/// <summary>
/// Item names and descriptions, indexed by the dictionary's item id.
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XItems
{
    private SimpleJson.JSONArray _name;
    private SimpleJson.JSONArray _descriptionTech;
    private SimpleJson.JSONArray _descriptionArt;

    /// <summary>
    /// 21 entries, indexed by item id (0 to 20); a larger index gives a missing node.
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
            list.Add(Language.listId["id12207"]);
            list.Add(Language.listId["id12208"]);
            list.Add(Language.listId["id12209"]);
            list.Add(Language.listId["id12210"]);
            list.Add(Language.listId["id12211"]);
            list.Add(Language.listId["id12212"]);
            list.Add(Language.listId["id12213"]);
            list.Add(Language.listId["id12214"]);
            list.Add(Language.listId["id12215"]);
            list.Add(Language.listId["id12216"]);
            list.Add(Language.listId["id12217"]);
            list.Add(Language.listId["id12218"]);
            list.Add(Language.listId["id12219"]);
            list.Add(Language.listId["id12220"]);
            list.Add(Language.listId["id12221"]);
            list.Add(Language.listId["id12222"]);
            list.Add(Language.listId["id12223"]);
            list.Add(Language.listId["id12224"]);
            list.Add(Language.listId["id12225"]);
            list.Add(Language.listId["id12226"]);
            list.Add(Language.listId["id12227"]);
            _name = list;
            return _name;
        }
    }

    /// <summary>
    /// 21 entries, indexed by item id (0 to 20); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Description_tech
    {
        get
        {
            if (_descriptionTech != null)
            {
                return _descriptionTech;
            }

            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12228"]);
            list.Add(Language.listId["id12229"]);
            list.Add(Language.listId["id12230"]);
            list.Add(Language.listId["id12231"]);
            list.Add(Language.listId["id12232"]);
            list.Add(Language.listId["id12233"]);
            list.Add(Language.listId["id12234"]);
            list.Add(Language.listId["id12235"]);
            list.Add(Language.listId["id12236"]);
            list.Add(Language.listId["id12237"]);
            list.Add(Language.listId["id12238"]);
            list.Add(Language.listId["id12239"]);
            list.Add(Language.listId["id12240"]);
            list.Add(Language.listId["id12241"]);
            list.Add(Language.listId["id12242"]);
            list.Add(Language.listId["id12243"]);
            list.Add(Language.listId["id12244"]);
            list.Add(Language.listId["id12245"]);
            list.Add(Language.listId["id12246"]);
            list.Add(Language.listId["id12247"]);
            list.Add(Language.listId["id12248"]);
            _descriptionTech = list;
            return _descriptionTech;
        }
    }

    /// <summary>
    /// 21 entries, indexed by item id (0 to 20); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Description_art
    {
        get
        {
            if (_descriptionArt != null)
            {
                return _descriptionArt;
            }

            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12249"]);
            list.Add(Language.listId["id12250"]);
            list.Add(Language.listId["id12251"]);
            list.Add(Language.listId["id12252"]);
            list.Add(Language.listId["id12253"]);
            list.Add(Language.listId["id12254"]);
            list.Add(Language.listId["id12255"]);
            list.Add(Language.listId["id12256"]);
            list.Add(Language.listId["id12257"]);
            list.Add(Language.listId["id12258"]);
            list.Add(Language.listId["id12259"]);
            list.Add(Language.listId["id12260"]);
            list.Add(Language.listId["id12261"]);
            list.Add(Language.listId["id12262"]);
            list.Add(Language.listId["id12263"]);
            list.Add(Language.listId["id12264"]);
            list.Add(Language.listId["id12265"]);
            list.Add(Language.listId["id12266"]);
            list.Add(Language.listId["id12267"]);
            list.Add(Language.listId["id12268"]);
            list.Add(Language.listId["id12269"]);
            _descriptionArt = list;
            return _descriptionArt;
        }
    }
}
