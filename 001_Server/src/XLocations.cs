/*
 * Builds two lists of localized texts, each on its first read, by looking up fixed keys in
 * Language.listId and appending them in order to a SimpleJson.JSONArray. That array is cached in a
 * field and returned on every later read. Both lists end with 20 entries, so any index from 0 to
 * 19 reads from each.
 */
using Log = SafeLog.Log;

public class XLocations
{
	/// <summary>
	/// Each field is null until its getter first runs. After that the same array instance is
	/// returned each time, so text changed in Language.listId later is not picked up by this
	/// instance.
	/// </summary>
	private SimpleJson.JSONArray _Name;
	private SimpleJson.JSONArray _Description;

	#region [Data]
	public SimpleJson.JSONArray Name
	{
		get{	if (_Name != null) {return _Name;}
			_Name = new SimpleJson.JSONArray();
			_Name.Add(Language.listId["id545"]);
			_Name.Add(Language.listId["id546"]);
			_Name.Add(Language.listId["id547"]);
			_Name.Add(Language.listId["id548"]);
			_Name.Add(Language.listId["id549"]);
			_Name.Add(Language.listId["id550"]);
			_Name.Add(Language.listId["id551"]);
			_Name.Add(Language.listId["id552"]);
			// The keys jump here from 552 to 561. The index follows the order of the Add calls, so
			// this entry is index 8, right after the eight keys from 545 to 552.
			_Name.Add(Language.listId["id561"]);
			_Name.Add(Language.listId["id562"]);
			_Name.Add(Language.listId["id6318"]);
			_Name.Add(Language.listId["id7964"]);
			_Name.Add(Language.listId["id7965"]);
			_Name.Add(Language.listId["id7966"]);
			_Name.Add(Language.listId["id7967"]);
			_Name.Add(Language.listId["id7968"]);
			_Name.Add(Language.listId["id7969"]);
			_Name.Add(Language.listId["id7970"]);
			_Name.Add(Language.listId["id11587"]);
			_Name.Add(Language.listId["id11606"]);
			return _Name;}
	}
	public SimpleJson.JSONArray Description
	{
		get{	if (_Description != null) {return _Description;}
			_Description = new SimpleJson.JSONArray();
			_Description.Add(Language.listId["id553"]);
			_Description.Add(Language.listId["id554"]);
			_Description.Add(Language.listId["id555"]);
			_Description.Add(Language.listId["id556"]);
			_Description.Add(Language.listId["id557"]);
			_Description.Add(Language.listId["id558"]);
			_Description.Add(Language.listId["id559"]);
			_Description.Add(Language.listId["id560"]);
			_Description.Add(Language.listId["id563"]);
			_Description.Add(Language.listId["id564"]);
			_Description.Add(Language.listId["id7971"]);
			_Description.Add(Language.listId["id7972"]);
			_Description.Add(Language.listId["id7973"]);
			_Description.Add(Language.listId["id7974"]);
			_Description.Add(Language.listId["id7975"]);
			_Description.Add(Language.listId["id7976"]);
			_Description.Add(Language.listId["id7977"]);
			_Description.Add(Language.listId["id7978"]);
			_Description.Add(Language.listId["id11588"]);
			_Description.Add(Language.listId["id11607"]);
			return _Description;}
	}
	#endregion [Data]
}
