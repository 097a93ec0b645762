/// <summary>
/// Research names and descriptions, indexed by the ResearchType value.
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XResearches
{
    /// <summary>
    /// Null until Name is first read. After that it holds one list object, and every caller of this
    /// instance gets that same object back, so a change made through one caller's reference is seen
    /// by all later readers.
    /// </summary>
    private SimpleJson.JSONArray _name;
    /// <summary>
    /// Backing list for Description_tech. It is filled separately from _name, so reading one
    /// property never builds the other.
    /// </summary>
    private SimpleJson.JSONArray _descriptionTech;

    /// <summary>
    /// 61 entries, indexed by ResearchType value (0 to 60); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Name
    {
        get
        {
            // A non-null field means the list is complete, because the field is assigned only
            // after all 61 entries have been added.
            if (_name != null)
            {
                return _name;
            }

            // The list is built in a local and stored at the end, so this getter never puts a
            // half-filled list in the field.
            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            // A list position is a ResearchType value, and the keys run one apart, so value n
            // reads key id(12359 + n). For example, value 0 gives id12359 and value 5 gives
            // id12364. These Language.listId lookups run at the first read, so the table must
            // already be loaded by then.
            list.Add(Language.listId["id12359"]);
            list.Add(Language.listId["id12360"]);
            list.Add(Language.listId["id12361"]);
            list.Add(Language.listId["id12362"]);
            list.Add(Language.listId["id12363"]);
            list.Add(Language.listId["id12364"]);
            list.Add(Language.listId["id12365"]);
            list.Add(Language.listId["id12366"]);
            list.Add(Language.listId["id12367"]);
            list.Add(Language.listId["id12368"]);
            list.Add(Language.listId["id12369"]);
            list.Add(Language.listId["id12370"]);
            list.Add(Language.listId["id12371"]);
            list.Add(Language.listId["id12372"]);
            list.Add(Language.listId["id12373"]);
            list.Add(Language.listId["id12374"]);
            list.Add(Language.listId["id12375"]);
            list.Add(Language.listId["id12376"]);
            list.Add(Language.listId["id12377"]);
            list.Add(Language.listId["id12378"]);
            list.Add(Language.listId["id12379"]);
            list.Add(Language.listId["id12380"]);
            list.Add(Language.listId["id12381"]);
            list.Add(Language.listId["id12382"]);
            list.Add(Language.listId["id12383"]);
            list.Add(Language.listId["id12384"]);
            list.Add(Language.listId["id12385"]);
            list.Add(Language.listId["id12386"]);
            list.Add(Language.listId["id12387"]);
            list.Add(Language.listId["id12388"]);
            list.Add(Language.listId["id12389"]);
            list.Add(Language.listId["id12390"]);
            list.Add(Language.listId["id12391"]);
            list.Add(Language.listId["id12392"]);
            list.Add(Language.listId["id12393"]);
            list.Add(Language.listId["id12394"]);
            list.Add(Language.listId["id12395"]);
            list.Add(Language.listId["id12396"]);
            list.Add(Language.listId["id12397"]);
            list.Add(Language.listId["id12398"]);
            list.Add(Language.listId["id12399"]);
            list.Add(Language.listId["id12400"]);
            list.Add(Language.listId["id12401"]);
            list.Add(Language.listId["id12402"]);
            list.Add(Language.listId["id12403"]);
            list.Add(Language.listId["id12404"]);
            list.Add(Language.listId["id12405"]);
            list.Add(Language.listId["id12406"]);
            list.Add(Language.listId["id12407"]);
            list.Add(Language.listId["id12408"]);
            list.Add(Language.listId["id12409"]);
            list.Add(Language.listId["id12410"]);
            list.Add(Language.listId["id12411"]);
            list.Add(Language.listId["id12412"]);
            list.Add(Language.listId["id12413"]);
            list.Add(Language.listId["id12414"]);
            list.Add(Language.listId["id12415"]);
            list.Add(Language.listId["id12416"]);
            list.Add(Language.listId["id12417"]);
            list.Add(Language.listId["id12418"]);
            // This is the last entry, index 60, with key id12419. A new ResearchType value goes
            // after it, because inserting earlier would move every later research onto the wrong
            // text.
            list.Add(Language.listId["id12419"]);
            _name = list;
            // Every later read returns this same object, not a fresh list.
            return _name;
        }
    }

    /// <summary>
    /// 61 entries, indexed by ResearchType value (0 to 60); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Description_tech
    {
        get
        {
            // This is the same check as in Name, but each property caches in its own field, so one
            // can be built while the other is still null.
            if (_descriptionTech != null)
            {
                return _descriptionTech;
            }

            // This local is separate from Name's, so the two lists share no JSONArray even though
            // both read from Language.listId.
            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            // Index n reads key id(12420 + n), so ResearchType 0 gives id12420 and 60 gives
            // id12480. A research's description sits at the same index as its name in Name, so one
            // value indexes both lists.
            list.Add(Language.listId["id12420"]);
            list.Add(Language.listId["id12421"]);
            list.Add(Language.listId["id12422"]);
            list.Add(Language.listId["id12423"]);
            list.Add(Language.listId["id12424"]);
            list.Add(Language.listId["id12425"]);
            list.Add(Language.listId["id12426"]);
            list.Add(Language.listId["id12427"]);
            list.Add(Language.listId["id12428"]);
            list.Add(Language.listId["id12429"]);
            list.Add(Language.listId["id12430"]);
            list.Add(Language.listId["id12431"]);
            list.Add(Language.listId["id12432"]);
            list.Add(Language.listId["id12433"]);
            list.Add(Language.listId["id12434"]);
            list.Add(Language.listId["id12435"]);
            list.Add(Language.listId["id12436"]);
            list.Add(Language.listId["id12437"]);
            list.Add(Language.listId["id12438"]);
            list.Add(Language.listId["id12439"]);
            list.Add(Language.listId["id12440"]);
            list.Add(Language.listId["id12441"]);
            list.Add(Language.listId["id12442"]);
            list.Add(Language.listId["id12443"]);
            list.Add(Language.listId["id12444"]);
            list.Add(Language.listId["id12445"]);
            list.Add(Language.listId["id12446"]);
            list.Add(Language.listId["id12447"]);
            list.Add(Language.listId["id12448"]);
            list.Add(Language.listId["id12449"]);
            list.Add(Language.listId["id12450"]);
            list.Add(Language.listId["id12451"]);
            list.Add(Language.listId["id12452"]);
            list.Add(Language.listId["id12453"]);
            list.Add(Language.listId["id12454"]);
            list.Add(Language.listId["id12455"]);
            list.Add(Language.listId["id12456"]);
            list.Add(Language.listId["id12457"]);
            list.Add(Language.listId["id12458"]);
            list.Add(Language.listId["id12459"]);
            list.Add(Language.listId["id12460"]);
            list.Add(Language.listId["id12461"]);
            list.Add(Language.listId["id12462"]);
            list.Add(Language.listId["id12463"]);
            list.Add(Language.listId["id12464"]);
            list.Add(Language.listId["id12465"]);
            list.Add(Language.listId["id12466"]);
            list.Add(Language.listId["id12467"]);
            list.Add(Language.listId["id12468"]);
            list.Add(Language.listId["id12469"]);
            list.Add(Language.listId["id12470"]);
            list.Add(Language.listId["id12471"]);
            list.Add(Language.listId["id12472"]);
            list.Add(Language.listId["id12473"]);
            list.Add(Language.listId["id12474"]);
            list.Add(Language.listId["id12475"]);
            list.Add(Language.listId["id12476"]);
            list.Add(Language.listId["id12477"]);
            list.Add(Language.listId["id12478"]);
            list.Add(Language.listId["id12479"]);
            // Index 60, key id12480. Name and this list must keep the same length and order, or a
            // research would show another research's description.
            list.Add(Language.listId["id12480"]);
            _descriptionTech = list;
            return _descriptionTech;
        }
    }
}
