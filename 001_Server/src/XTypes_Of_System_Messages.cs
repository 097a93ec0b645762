/*
 * Builds two lists of table texts, Message and Title. Each is cached in a JSONArray field on first
 * read and returned as the same instance afterwards. Both hold 34 entries, so an index in range
 * for one is in range for the other. Neither list is sorted by key; entries keep the order in
 * which they are added. Reading one list never builds the other.
 */
using SimpleJson;

public class XTypes_Of_System_Messages
{
	/// <summary>
	/// Null until Message is first read, then the 34-entry array.
	/// </summary>
	private JSONArray _Message;

	/// <summary>
	/// Null until Title is first read, then the 34-entry array.
	/// </summary>
	private JSONArray _Title;

	public JSONArray Message
	{
		get
		{
			if (_Message != null)
			{
				return _Message;
			}
			// The field is set first, so a lookup that throws mid-fill leaves the partial array
			// cached and later reads do not retry.
			_Message = new JSONArray();
			// Entries are the raw table values without a string cast; index 0 comes from id1290.
			_Message.Add(Language.listId["id1290"]);
			_Message.Add(Language.listId["id1291"]);
			_Message.Add(Language.listId["id1292"]);
			_Message.Add(Language.listId["id1293"]);
			_Message.Add(Language.listId["id1294"]);
			_Message.Add(Language.listId["id1295"]);
			_Message.Add(Language.listId["id1296"]);
			_Message.Add(Language.listId["id1297"]);
			_Message.Add(Language.listId["id1298"]);
			_Message.Add(Language.listId["id1299"]);
			_Message.Add(Language.listId["id1300"]);
			_Message.Add(Language.listId["id2398"]);
			_Message.Add(Language.listId["id2399"]);
			// Index 13 is id3458 and index 14 jumps back to id1692, so positions cannot be
			// computed from key numbers.
			_Message.Add(Language.listId["id3458"]);
			_Message.Add(Language.listId["id1692"]);
			_Message.Add(Language.listId["id1693"]);
			_Message.Add(Language.listId["id1694"]);
			_Message.Add(Language.listId["id1695"]);
			_Message.Add(Language.listId["id5808"]);
			_Message.Add(Language.listId["id5809"]);
			_Message.Add(Language.listId["id6007"]);
			_Message.Add(Language.listId["id6008"]);
			_Message.Add(Language.listId["id6418"]);
			_Message.Add(Language.listId["id6434"]);
			_Message.Add(Language.listId["id6435"]);
			_Message.Add(Language.listId["id6436"]);
			_Message.Add(Language.listId["id6437"]);
			_Message.Add(Language.listId["id6438"]);
			_Message.Add(Language.listId["id8168"]);
			_Message.Add(Language.listId["id11549"]);
			_Message.Add(Language.listId["id11622"]);
			_Message.Add(Language.listId["id11633"]);
			_Message.Add(Language.listId["id11634"]);
			_Message.Add(Language.listId["id11832"]);
			// Now 34 entries, indexes 0 to 33, ending with id11832 at index 33.
			return _Message;
		}
	}

	public JSONArray Title
	{
		get
		{
			if (_Title != null)
			{
				return _Title;
			}
			// Same build-once pattern as Message, with the same partial-cache outcome if a lookup
			// throws.
			_Title = new JSONArray();
			_Title.Add(Language.listId["id1279"]);
			_Title.Add(Language.listId["id1280"]);
			_Title.Add(Language.listId["id1281"]);
			_Title.Add(Language.listId["id1282"]);
			_Title.Add(Language.listId["id1283"]);
			_Title.Add(Language.listId["id1284"]);
			_Title.Add(Language.listId["id1285"]);
			_Title.Add(Language.listId["id1286"]);
			_Title.Add(Language.listId["id1287"]);
			_Title.Add(Language.listId["id1288"]);
			_Title.Add(Language.listId["id1289"]);
			_Title.Add(Language.listId["id2396"]);
			_Title.Add(Language.listId["id2397"]);
			// Indexes 13 and 14 hold id3457 and id1688, the same drop in key order seen at those
			// indexes in Message.
			_Title.Add(Language.listId["id3457"]);
			_Title.Add(Language.listId["id1688"]);
			_Title.Add(Language.listId["id1689"]);
			_Title.Add(Language.listId["id1690"]);
			_Title.Add(Language.listId["id1691"]);
			_Title.Add(Language.listId["id5810"]);
			_Title.Add(Language.listId["id5811"]);
			_Title.Add(Language.listId["id6009"]);
			_Title.Add(Language.listId["id6010"]);
			_Title.Add(Language.listId["id6439"]);
			_Title.Add(Language.listId["id6440"]);
			_Title.Add(Language.listId["id6441"]);
			_Title.Add(Language.listId["id6442"]);
			_Title.Add(Language.listId["id6443"]);
			_Title.Add(Language.listId["id6444"]);
			_Title.Add(Language.listId["id8169"]);
			_Title.Add(Language.listId["id11548"]);
			_Title.Add(Language.listId["id11621"]);
			_Title.Add(Language.listId["id11632"]);
			_Title.Add(Language.listId["id11635"]);
			_Title.Add(Language.listId["id11833"]);
			// Ends with id11833 at index 33, the last index that is also valid for Message.
			return _Title;
		}
	}
}
