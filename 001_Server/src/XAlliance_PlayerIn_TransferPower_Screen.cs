/// <summary>
/// Text for choosing a new clan leader from the member list.
/// </summary>
public class XAlliance_PlayerIn_TransferPower_Screen {
	//GET
	public string Win_Name{get {return (string)Language.listId["id2159"];}} //Выбор нового лидера клана
	/// <summary>
	/// NoPlayerInClan and NoMembersInClan are separate keys for the empty-list case. Each screen
	/// must pick the one it means.
	/// </summary>
	public string NoPlayerInClan{get {return (string)Language.listId["id7747"];}} //Клан еще не имеет игроков
	public string NoMembersInClan{get {return (string)Language.listId["id7745"];}} //В клане нет участников
	public string Position{get {return (string)Language.listId["id2160"];}} //Должность
}
