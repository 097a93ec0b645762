/*
 * Builds three lists of localized texts, each on its first read, by looking up fixed keys in
 * Language.listId and appending the results in a set order to a SimpleJson.JSONArray. That array
 * is kept in a field and returned on every later read. Each of the three lists ends up with 21
 * entries, so any index from 0 to 20 reads a value from each of them.
 */
using Log = SafeLog.Log;

public class XBuildings
{
	/// <summary>
	/// Caches for the three getters. Each is null until its property is first read and is never
	/// cleared afterward, so an instance builds each array at most once and keeps any later changes
	/// to Language.listId out of it.
	/// </summary>
	private SimpleJson.JSONArray _Description_short;
	private SimpleJson.JSONArray _Description_full;
	private SimpleJson.JSONArray _Name;

	#region [Data]
	/// <summary>
	/// An entry is found by its position, set by the order of the Add calls. Inserting or
	/// reordering a line shifts every later index; for example, the last key added sits at index
	/// 20.
	/// </summary>
	public SimpleJson.JSONArray Description_short
	{
		get{	if (_Description_short != null) {return _Description_short;}
			_Description_short = new SimpleJson.JSONArray();
			_Description_short.Add(Language.listId["id874"]);
			_Description_short.Add(Language.listId["id875"]);
			_Description_short.Add(Language.listId["id876"]);
			_Description_short.Add(Language.listId["id877"]);
			_Description_short.Add(Language.listId["id878"]);
			_Description_short.Add(Language.listId["id879"]);
			_Description_short.Add(Language.listId["id880"]);
			_Description_short.Add(Language.listId["id881"]);
			_Description_short.Add(Language.listId["id882"]);
			_Description_short.Add(Language.listId["id883"]);
			_Description_short.Add(Language.listId["id884"]);
			_Description_short.Add(Language.listId["id885"]);
			_Description_short.Add(Language.listId["id886"]);
			_Description_short.Add(Language.listId["id887"]);
			_Description_short.Add(Language.listId["id888"]);
			_Description_short.Add(Language.listId["id889"]);
			_Description_short.Add(Language.listId["id890"]);
			_Description_short.Add(Language.listId["id891"]);
			// From here the keys leave the consecutive run above. The index still comes from the
			// order of the Add calls, not from the key number, so this entry is index 18.
			_Description_short.Add(Language.listId["id2262"]);
			_Description_short.Add(Language.listId["id6261"]);
			_Description_short.Add(Language.listId["id8210"]);
			return _Description_short;}
	}
	public SimpleJson.JSONArray Description_full
	{
		get{	if (_Description_full != null) {return _Description_full;}
			_Description_full = new SimpleJson.JSONArray();
			_Description_full.Add(Language.listId["id482"]);
			_Description_full.Add(Language.listId["id483"]);
			_Description_full.Add(Language.listId["id484"]);
			_Description_full.Add(Language.listId["id485"]);
			_Description_full.Add(Language.listId["id486"]);
			_Description_full.Add(Language.listId["id487"]);
			_Description_full.Add(Language.listId["id488"]);
			_Description_full.Add(Language.listId["id489"]);
			_Description_full.Add(Language.listId["id490"]);
			_Description_full.Add(Language.listId["id491"]);
			_Description_full.Add(Language.listId["id492"]);
			_Description_full.Add(Language.listId["id493"]);
			_Description_full.Add(Language.listId["id494"]);
			_Description_full.Add(Language.listId["id495"]);
			_Description_full.Add(Language.listId["id496"]);
			_Description_full.Add(Language.listId["id497"]);
			_Description_full.Add(Language.listId["id498"]);
			_Description_full.Add(Language.listId["id499"]);
			_Description_full.Add(Language.listId["id2261"]);
			_Description_full.Add(Language.listId["id6262"]);
			_Description_full.Add(Language.listId["id8209"]);
			return _Description_full;}
	}
	/// <summary>
	/// Like the two description arrays, this one ends with 21 entries. If callers read one index
	/// across all three, an entry added to only one list leaves the others a position short.
	/// </summary>
	public SimpleJson.JSONArray Name
	{
		get{	if (_Name != null) {return _Name;}
			_Name = new SimpleJson.JSONArray();
			_Name.Add(Language.listId["id54"]);
			_Name.Add(Language.listId["id55"]);
			_Name.Add(Language.listId["id56"]);
			_Name.Add(Language.listId["id57"]);
			_Name.Add(Language.listId["id58"]);
			_Name.Add(Language.listId["id59"]);
			_Name.Add(Language.listId["id60"]);
			_Name.Add(Language.listId["id61"]);
			_Name.Add(Language.listId["id62"]);
			_Name.Add(Language.listId["id63"]);
			_Name.Add(Language.listId["id64"]);
			_Name.Add(Language.listId["id65"]);
			_Name.Add(Language.listId["id66"]);
			_Name.Add(Language.listId["id67"]);
			_Name.Add(Language.listId["id68"]);
			_Name.Add(Language.listId["id69"]);
			_Name.Add(Language.listId["id70"]);
			_Name.Add(Language.listId["id71"]);
			_Name.Add(Language.listId["id2242"]);
			_Name.Add(Language.listId["id6223"]);
			_Name.Add(Language.listId["id8211"]);
			return _Name;}
	}
	#endregion [Data]
}
