/*
 * Supplies dialog text by key from Language.listId. The string properties look their key up on
 * every read. The two SimpleJson.JSONArray properties each build an ordered 17-entry array on
 * first read and keep it in a private field that starts null. The two arrays are independent;
 * reading one never builds the other.
 */
using UnityEngine;

/// <summary>
/// Holds no state beyond the two cached arrays, so each instance builds its own arrays on first
/// read.
/// </summary>
public class XWatchTower_Dialog
{
    /// <summary>
    /// Like the other string properties, it re-reads and casts its key on each access, so nothing
    /// here is cached.
    /// </summary>
    public string UpgradeBonus_WinName => (string)Language.listId["id7564"];

    public string UpgradeBonus_Level => (string)Language.listId["id7565"];

    public string UpgradeBonus_Bonus => (string)Language.listId["id7566"];

    public string Tab_Navigator => (string)Language.listId["id1051"];

    public string Tab_Info => (string)Language.listId["id1050"];

    public string BuildingType => (string)Language.listId["id1052"];

    public string RadiusSearch => (string)Language.listId["id1057"];

    public string BuildingLevel => (string)Language.listId["id1053"];

    public string League => (string)Language.listId["id1960"];

    public string From4To6Levels => (string)Language.listId["id2789"];

    public string CapturedByPlayer => (string)Language.listId["id1055"];

    public string City => (string)Language.listId["id2788"];

    public string LeftTime => (string)Language.listId["id11886"];

    public string TroopsYeldingResources => (string)Language.listId["id8103"];

    public string AllLevel => (string)Language.listId["id8102"];

    public string Distance => (string)Language.listId["id1059"];

    public string Level => (string)Language.listId["id2802"];

    public string LocationNotCaptured => (string)Language.listId["id1056"];

    public string MarchTroops => (string)Language.listId["id8104"];

    public string Coordinates => (string)Language.listId["id12023"];

    public string MoreBtn => (string)Language.listId["id7562"];

    public string MoreBtn_Text => (string)Language.listId["id7563"];

    public string Found => (string)Language.listId["id1058"];

    public string SelectTypeOfLocation => (string)Language.listId["id1060"];

    public string SelectCityLevel => (string)Language.listId["id1061"];

    public string SelectLocationLevel => (string)Language.listId["id1062"];

    /// <summary>
    /// Null until UpgradeBonus_BonusList is first read; nothing in this class clears it afterwards.
    /// </summary>
    private SimpleJson.JSONArray _UpgradeBonus_BonusList;

    public SimpleJson.JSONArray UpgradeBonus_BonusList
    {
        get
        {
            // A stored array is returned as is; the table is not consulted again.
            if (_UpgradeBonus_BonusList != null)
                return _UpgradeBonus_BonusList;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            // 17 entries: id7579 to id7590 at positions 0 to 11, then a jump to id11983 to id11987
            // at positions 12 to 16.
            jSon.Add(Language.listId["id7579"]);
            jSon.Add(Language.listId["id7580"]);
            jSon.Add(Language.listId["id7581"]);
            jSon.Add(Language.listId["id7582"]);
            jSon.Add(Language.listId["id7583"]);
            jSon.Add(Language.listId["id7584"]);
            jSon.Add(Language.listId["id7585"]);
            jSon.Add(Language.listId["id7586"]);
            jSon.Add(Language.listId["id7587"]);
            jSon.Add(Language.listId["id7588"]);
            jSon.Add(Language.listId["id7589"]);
            jSon.Add(Language.listId["id7590"]);
            jSon.Add(Language.listId["id11983"]);
            jSon.Add(Language.listId["id11984"]);
            jSon.Add(Language.listId["id11985"]);
            jSon.Add(Language.listId["id11986"]);
            jSon.Add(Language.listId["id11987"]);

            // Stored only after every lookup succeeds; if one throws, the field stays null and the
            // next read rebuilds.
            _UpgradeBonus_BonusList = jSon;

            return _UpgradeBonus_BonusList;
        }
    }

    private SimpleJson.JSONArray _UpgradeBonus_LevelList;

    public SimpleJson.JSONArray UpgradeBonus_LevelList
    {
        get
        {
            if (_UpgradeBonus_LevelList != null)
                return _UpgradeBonus_LevelList;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            // Same shape as UpgradeBonus_BonusList: id7567 to id7578 at positions 0 to 11 and
            // id11978 to id11982 at 12 to 16. Both lists have 17 entries, so any position valid in
            // one is valid in the other.
            jSon.Add(Language.listId["id7567"]);
            jSon.Add(Language.listId["id7568"]);
            jSon.Add(Language.listId["id7569"]);
            jSon.Add(Language.listId["id7570"]);
            jSon.Add(Language.listId["id7571"]);
            jSon.Add(Language.listId["id7572"]);
            jSon.Add(Language.listId["id7573"]);
            jSon.Add(Language.listId["id7574"]);
            jSon.Add(Language.listId["id7575"]);
            jSon.Add(Language.listId["id7576"]);
            jSon.Add(Language.listId["id7577"]);
            jSon.Add(Language.listId["id7578"]);
            jSon.Add(Language.listId["id11978"]);
            jSon.Add(Language.listId["id11979"]);
            jSon.Add(Language.listId["id11980"]);
            jSon.Add(Language.listId["id11981"]);
            jSon.Add(Language.listId["id11982"]);

            _UpgradeBonus_LevelList = jSon;

            return _UpgradeBonus_LevelList;
        }
    }

}
