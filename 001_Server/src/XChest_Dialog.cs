/// <summary>
/// Returns five texts as read-only properties, each looking up a fixed key in Language.listId and
/// casting it to string again on every read.
/// </summary>
public class XChest_Dialog
{
	public string Win_Name { get { return (string)Language.listId["id1814"]; } } 
	
	public string ChestCanBeOpenedIn { get { return (string)Language.listId["id1815"]; } }
	
	public string Congratulations { get { return (string)Language.listId["id1163"]; } } 
	
	public string YouFoundHiddenGift { get { return (string)Language.listId["id1164"]; } }
	
	public string Reward { get { return (string)Language.listId["id1816"]; } }
}
