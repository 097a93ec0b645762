/// <summary>
/// Hero skill names and descriptions, indexed by the skill id (the HeroSkillsType value).
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XHero_Skills
{
    /// <summary>
    /// Cache of the name list. It stays null until Name is first read, and from then on the same
    /// array is returned on every read.
    /// </summary>
    private SimpleJson.JSONArray _name;
    /// <summary>
    /// Cache for Description, built the same way as the name list but from its own key range.
    /// </summary>
    private SimpleJson.JSONArray _description;
    /// <summary>
    /// Cache for Description_short, built the same way but from the key range that follows the
    /// descriptions.
    /// </summary>
    private SimpleJson.JSONArray _descriptionShort;

    /// <summary>
    /// 53 entries, indexed by skill id (0 to 52); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Name
    {
        // The getter is lazy: its first call does 53 lookups in Language.listId, and each later
        // call is a single field read.
        get
        {
            // A filled cache is returned as it is, so the lookups below run once per instance.
            // Texts that Language.listId holds later are not picked up by this instance.
            if (_name != null)
            {
                return _name;
            }

            // Entries are added in skill-id order, so position i holds the text keyed "id" +
            // (12048 + i). For example, skill id 0 gives id12048, skill id 3 gives id12051, and
            // skill id 52 gives id12100.
            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            // Each lookup reads Language.listId as it stands at the first read of Name, so the
            // language texts need to be loaded before any skill name is shown.
            list.Add(Language.listId["id12048"]);
            list.Add(Language.listId["id12049"]);
            list.Add(Language.listId["id12050"]);
            list.Add(Language.listId["id12051"]);
            list.Add(Language.listId["id12052"]);
            list.Add(Language.listId["id12053"]);
            list.Add(Language.listId["id12054"]);
            list.Add(Language.listId["id12055"]);
            list.Add(Language.listId["id12056"]);
            list.Add(Language.listId["id12057"]);
            list.Add(Language.listId["id12058"]);
            list.Add(Language.listId["id12059"]);
            list.Add(Language.listId["id12060"]);
            list.Add(Language.listId["id12061"]);
            list.Add(Language.listId["id12062"]);
            list.Add(Language.listId["id12063"]);
            list.Add(Language.listId["id12064"]);
            list.Add(Language.listId["id12065"]);
            list.Add(Language.listId["id12066"]);
            list.Add(Language.listId["id12067"]);
            list.Add(Language.listId["id12068"]);
            list.Add(Language.listId["id12069"]);
            list.Add(Language.listId["id12070"]);
            list.Add(Language.listId["id12071"]);
            list.Add(Language.listId["id12072"]);
            list.Add(Language.listId["id12073"]);
            list.Add(Language.listId["id12074"]);
            list.Add(Language.listId["id12075"]);
            list.Add(Language.listId["id12076"]);
            list.Add(Language.listId["id12077"]);
            list.Add(Language.listId["id12078"]);
            list.Add(Language.listId["id12079"]);
            list.Add(Language.listId["id12080"]);
            list.Add(Language.listId["id12081"]);
            list.Add(Language.listId["id12082"]);
            list.Add(Language.listId["id12083"]);
            list.Add(Language.listId["id12084"]);
            list.Add(Language.listId["id12085"]);
            list.Add(Language.listId["id12086"]);
            list.Add(Language.listId["id12087"]);
            list.Add(Language.listId["id12088"]);
            list.Add(Language.listId["id12089"]);
            list.Add(Language.listId["id12090"]);
            list.Add(Language.listId["id12091"]);
            list.Add(Language.listId["id12092"]);
            list.Add(Language.listId["id12093"]);
            list.Add(Language.listId["id12094"]);
            list.Add(Language.listId["id12095"]);
            list.Add(Language.listId["id12096"]);
            list.Add(Language.listId["id12097"]);
            list.Add(Language.listId["id12098"]);
            list.Add(Language.listId["id12099"]);
            list.Add(Language.listId["id12100"]);
            // Storing the finished list makes every later read return this same array object, so a
            // caller that changes it changes what all callers see.
            _name = list;
            return _name;
        }
    }

    /// <summary>
    /// 53 entries, indexed by skill id (0 to 52); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Description
    {
        get
        {
            // Same caching as Name: the first read builds the list, and later reads return the
            // stored array.
            if (_description != null)
            {
                return _description;
            }

            // Position i holds "id" + (12101 + i): skill id 0 gives id12101 and skill id 52 gives
            // id12153. The range starts right after the last name key, so names and descriptions
            // never share a key.
            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12101"]);
            list.Add(Language.listId["id12102"]);
            list.Add(Language.listId["id12103"]);
            list.Add(Language.listId["id12104"]);
            list.Add(Language.listId["id12105"]);
            list.Add(Language.listId["id12106"]);
            list.Add(Language.listId["id12107"]);
            list.Add(Language.listId["id12108"]);
            list.Add(Language.listId["id12109"]);
            list.Add(Language.listId["id12110"]);
            list.Add(Language.listId["id12111"]);
            list.Add(Language.listId["id12112"]);
            list.Add(Language.listId["id12113"]);
            list.Add(Language.listId["id12114"]);
            list.Add(Language.listId["id12115"]);
            list.Add(Language.listId["id12116"]);
            list.Add(Language.listId["id12117"]);
            list.Add(Language.listId["id12118"]);
            list.Add(Language.listId["id12119"]);
            list.Add(Language.listId["id12120"]);
            list.Add(Language.listId["id12121"]);
            list.Add(Language.listId["id12122"]);
            list.Add(Language.listId["id12123"]);
            list.Add(Language.listId["id12124"]);
            list.Add(Language.listId["id12125"]);
            list.Add(Language.listId["id12126"]);
            list.Add(Language.listId["id12127"]);
            list.Add(Language.listId["id12128"]);
            list.Add(Language.listId["id12129"]);
            list.Add(Language.listId["id12130"]);
            list.Add(Language.listId["id12131"]);
            list.Add(Language.listId["id12132"]);
            list.Add(Language.listId["id12133"]);
            list.Add(Language.listId["id12134"]);
            list.Add(Language.listId["id12135"]);
            list.Add(Language.listId["id12136"]);
            list.Add(Language.listId["id12137"]);
            list.Add(Language.listId["id12138"]);
            list.Add(Language.listId["id12139"]);
            list.Add(Language.listId["id12140"]);
            list.Add(Language.listId["id12141"]);
            list.Add(Language.listId["id12142"]);
            list.Add(Language.listId["id12143"]);
            list.Add(Language.listId["id12144"]);
            list.Add(Language.listId["id12145"]);
            list.Add(Language.listId["id12146"]);
            list.Add(Language.listId["id12147"]);
            list.Add(Language.listId["id12148"]);
            list.Add(Language.listId["id12149"]);
            list.Add(Language.listId["id12150"]);
            list.Add(Language.listId["id12151"]);
            list.Add(Language.listId["id12152"]);
            list.Add(Language.listId["id12153"]);
            // Stored only after all 53 entries are added; later reads return this array unchanged.
            _description = list;
            return _description;
        }
    }

    /// <summary>
    /// 53 entries, indexed by skill id (0 to 52); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray Description_short
    {
        get
        {
            // Same caching as Name and Description; the stored short list is returned without any
            // new lookups.
            if (_descriptionShort != null)
            {
                return _descriptionShort;
            }

            // Position i holds "id" + (12154 + i): skill id 0 gives id12154 and skill id 52 gives
            // id12206, right after the last description key.
            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            list.Add(Language.listId["id12154"]);
            list.Add(Language.listId["id12155"]);
            list.Add(Language.listId["id12156"]);
            list.Add(Language.listId["id12157"]);
            list.Add(Language.listId["id12158"]);
            list.Add(Language.listId["id12159"]);
            list.Add(Language.listId["id12160"]);
            list.Add(Language.listId["id12161"]);
            list.Add(Language.listId["id12162"]);
            list.Add(Language.listId["id12163"]);
            list.Add(Language.listId["id12164"]);
            list.Add(Language.listId["id12165"]);
            list.Add(Language.listId["id12166"]);
            list.Add(Language.listId["id12167"]);
            list.Add(Language.listId["id12168"]);
            list.Add(Language.listId["id12169"]);
            list.Add(Language.listId["id12170"]);
            list.Add(Language.listId["id12171"]);
            list.Add(Language.listId["id12172"]);
            list.Add(Language.listId["id12173"]);
            list.Add(Language.listId["id12174"]);
            list.Add(Language.listId["id12175"]);
            list.Add(Language.listId["id12176"]);
            list.Add(Language.listId["id12177"]);
            list.Add(Language.listId["id12178"]);
            list.Add(Language.listId["id12179"]);
            list.Add(Language.listId["id12180"]);
            list.Add(Language.listId["id12181"]);
            list.Add(Language.listId["id12182"]);
            list.Add(Language.listId["id12183"]);
            list.Add(Language.listId["id12184"]);
            list.Add(Language.listId["id12185"]);
            list.Add(Language.listId["id12186"]);
            list.Add(Language.listId["id12187"]);
            list.Add(Language.listId["id12188"]);
            list.Add(Language.listId["id12189"]);
            list.Add(Language.listId["id12190"]);
            list.Add(Language.listId["id12191"]);
            list.Add(Language.listId["id12192"]);
            list.Add(Language.listId["id12193"]);
            list.Add(Language.listId["id12194"]);
            list.Add(Language.listId["id12195"]);
            list.Add(Language.listId["id12196"]);
            list.Add(Language.listId["id12197"]);
            list.Add(Language.listId["id12198"]);
            list.Add(Language.listId["id12199"]);
            list.Add(Language.listId["id12200"]);
            list.Add(Language.listId["id12201"]);
            list.Add(Language.listId["id12202"]);
            list.Add(Language.listId["id12203"]);
            list.Add(Language.listId["id12204"]);
            list.Add(Language.listId["id12205"]);
            list.Add(Language.listId["id12206"]);
            // Once stored, the short descriptions keep the texts that were read at this first call
            // for the rest of the instance's life.
            _descriptionShort = list;
            return _descriptionShort;
        }
    }
}
