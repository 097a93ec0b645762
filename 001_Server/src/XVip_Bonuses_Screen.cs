/// <summary>
/// Texts of the VIP bonuses screen.
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// Lists are built on first read and then cached for the life of the instance, so
/// Language.initialize makes a new instance.
/// </summary>
public class XVip_Bonuses_Screen
{
    /// <summary>
    /// Null until BonusList is first read. From then on it holds the one list that every caller of
    /// this instance gets back.
    /// </summary>
    private SimpleJson.JSONArray _bonusList;

    /// <summary>
    /// 66 entries, indexed by BoostType value (0 to 65); a larger index gives a missing node.
    /// </summary>
    public SimpleJson.JSONArray BonusList
    {
        get
        {
            // The field is non-null only once all 66 entries have been added, because it is set
            // last.
            if (_bonusList != null)
            {
                return _bonusList;
            }

            // A new JSONArray is made only while the field is null. After the field is set, this
            // line is not reached again on this instance.
            SimpleJson.JSONArray list = new SimpleJson.JSONArray();
            // Index n is BoostType value n and reads key id(12481 + n). For example, BoostType 0
            // gives id12481 and 10 gives id12491. The table lookups run at the first read, so
            // Language.listId must be loaded by then.
            list.Add(Language.listId["id12481"]);
            list.Add(Language.listId["id12482"]);
            list.Add(Language.listId["id12483"]);
            list.Add(Language.listId["id12484"]);
            list.Add(Language.listId["id12485"]);
            list.Add(Language.listId["id12486"]);
            list.Add(Language.listId["id12487"]);
            list.Add(Language.listId["id12488"]);
            list.Add(Language.listId["id12489"]);
            list.Add(Language.listId["id12490"]);
            list.Add(Language.listId["id12491"]);
            list.Add(Language.listId["id12492"]);
            list.Add(Language.listId["id12493"]);
            list.Add(Language.listId["id12494"]);
            list.Add(Language.listId["id12495"]);
            list.Add(Language.listId["id12496"]);
            list.Add(Language.listId["id12497"]);
            list.Add(Language.listId["id12498"]);
            list.Add(Language.listId["id12499"]);
            list.Add(Language.listId["id12500"]);
            list.Add(Language.listId["id12501"]);
            list.Add(Language.listId["id12502"]);
            list.Add(Language.listId["id12503"]);
            list.Add(Language.listId["id12504"]);
            list.Add(Language.listId["id12505"]);
            list.Add(Language.listId["id12506"]);
            list.Add(Language.listId["id12507"]);
            list.Add(Language.listId["id12508"]);
            list.Add(Language.listId["id12509"]);
            list.Add(Language.listId["id12510"]);
            list.Add(Language.listId["id12511"]);
            list.Add(Language.listId["id12512"]);
            list.Add(Language.listId["id12513"]);
            list.Add(Language.listId["id12514"]);
            list.Add(Language.listId["id12515"]);
            list.Add(Language.listId["id12516"]);
            list.Add(Language.listId["id12517"]);
            list.Add(Language.listId["id12518"]);
            list.Add(Language.listId["id12519"]);
            list.Add(Language.listId["id12520"]);
            list.Add(Language.listId["id12521"]);
            list.Add(Language.listId["id12522"]);
            list.Add(Language.listId["id12523"]);
            list.Add(Language.listId["id12524"]);
            list.Add(Language.listId["id12525"]);
            list.Add(Language.listId["id12526"]);
            list.Add(Language.listId["id12527"]);
            list.Add(Language.listId["id12528"]);
            list.Add(Language.listId["id12529"]);
            list.Add(Language.listId["id12530"]);
            list.Add(Language.listId["id12531"]);
            list.Add(Language.listId["id12532"]);
            list.Add(Language.listId["id12533"]);
            list.Add(Language.listId["id12534"]);
            list.Add(Language.listId["id12535"]);
            list.Add(Language.listId["id12536"]);
            list.Add(Language.listId["id12537"]);
            list.Add(Language.listId["id12538"]);
            list.Add(Language.listId["id12539"]);
            list.Add(Language.listId["id12540"]);
            list.Add(Language.listId["id12541"]);
            list.Add(Language.listId["id12542"]);
            list.Add(Language.listId["id12543"]);
            list.Add(Language.listId["id12544"]);
            list.Add(Language.listId["id12545"]);
            // Index 65, key id12546, the last BoostType value covered. A new boost type has to be
            // appended after this line so that earlier values keep their texts.
            list.Add(Language.listId["id12546"]);
            // The field is assigned only here, once the list is full, so the null check above can
            // stand for a complete list.
            _bonusList = list;
            return _bonusList;
        }
    }
}
