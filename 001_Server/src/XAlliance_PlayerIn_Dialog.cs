/*
 * Supplies one clan dialog's texts. Most properties read one fixed key from Language.listId on
 * each access and cast it to string, so they always reflect the table's current content. Positions
 * and Positions_Plural instead gather six entries each into a JSONArray on first access and keep
 * it in a private field. Once built, those arrays keep the entries they captured for as long as
 * the instance lives. The constructor sets nothing, so each new instance builds its own arrays on
 * first use.
 */
using UnityEngine;
using SimpleJson;

public class XAlliance_PlayerIn_Dialog {
	public XAlliance_PlayerIn_Dialog() {
		;
	}
	
	
	
	public string WithHelpOfItemChangeClanEmblemYouCanChangeYourClanEmblem { get {return (string)Language.listId["id2158"];} }
		
	
	
	
	
	
	
	
	public string ChangeName { get {return (string)Language.listId["id2132"];} }
		
	
	
	
	
	
	public string ApplicationsForMembership { get {return (string)Language.listId["id2130"];} }
		
	
	
	
	
	
	
	
	public string EnlistmentToClan { get {return (string)Language.listId["id2129"];} }
		
	
	
	
	
	
	/// <summary>
	/// This getter only returns the table entry; no symbol count is checked here.
	/// </summary>
	public string YouHaveToEnterAtLeast2Symbols { get {return (string)Language.listId["id2867"];} }
		
	
	
	
	
	
	
	
	public string ChangeEmblem { get {return (string)Language.listId["id2133"];} }
		
	
	
	
	
	
	
	
	/// <summary>
	/// There are two message-length texts in this class, this one at key id2920 and
	/// MaxMessageSize120characters at id2085. Choosing a property only chooses the entry, since
	/// neither getter checks any length.
	/// </summary>
	public string MaxLengthOfMessage150Symbols { get {return (string)Language.listId["id2920"];} }
		
	
	
	
	
	
	
	public string NoApplications { get {return (string)Language.listId["id2851"];} }
		
	
	
	
	
	
	
	public string BattlesOfClanParticipants { get {return (string)Language.listId["id2076"];} }
		
	
	
	
	
	
	
	public string MenuOfClan { get {return (string)Language.listId["id2073"];} }
		
	
	
	
	
	
	
	
	public string TransferPower { get {return (string)Language.listId["id2135"];} }
		
	
	
	
	
	
	public string MaxMessageSize120characters { get {return (string)Language.listId["id2085"];} }
		
	
	
	
	
	
	public string ChangeDescription { get {return (string)Language.listId["id2134"];} }
		
	
	
	
	
	
	public string Tab_ClanMembers { get {return (string)Language.listId["id2067"];} }
		
	
	
	
	
	
	public string Tab_ListOfClans { get {return (string)Language.listId["id2069"];} }
	
	public string ChooseTitleForThisJarl { get {return (string)Language.listId["id8234"];} }
		
	
	
	
	
	
	public string HelpOfClanParticipants { get {return (string)Language.listId["id2077"];} }
		
	
	
	
	
	
	
	
	public string DisbandClan { get {return (string)Language.listId["id2136"];} }
		
	
	
	
	
	
	
	
	public string WriteMessage { get {return (string)Language.listId["id2084"];} }
		
	
	
	
	
	
	
	
	public string MessageToAllClanParticipants { get {return (string)Language.listId["id2078"];} }
		
	
	
	
	
	
	/// <summary>
	/// Power here reads key id2071, while XCommon.Power reads id5516. Members with the same name in
	/// different classes are separate entries, so the class a caller goes through decides the text.
	/// </summary>
	public string Power { get {return (string)Language.listId["id2071"];} }
		
	
	
	
	
	
	
	
	public string QuitClan { get {return (string)Language.listId["id2079"];} }
		
	
	
	
	
	
	public string Tab_Management { get {return (string)Language.listId["id2068"];} }
		
	
	
	
	
	
	public string WallOfClan { get {return (string)Language.listId["id2081"];} }
		
	
	
	
	
	
	
	
	public string LeaderOfClan { get {return (string)Language.listId["id2070"];} }
		
	
	
	
	
	
	public string SentInvitations { get {return (string)Language.listId["id2131"];} }
		
	
	
	
	
	
	
	
	public string Tab_MyClan { get {return (string)Language.listId["id2066"];} }
		
	
	
	
	
	
	/// <summary>
	/// ChangingPositions (id8233) and ChooseTitleForThisJarl (id8234) are read the same way as the
	/// older keys around them, so key ranges say nothing about behaviour.
	/// </summary>
	public string ChangingPositions { get {return (string)Language.listId["id8233"];} }
	
	public string EditClanEmblem { get {return (string)Language.listId["id2157"];} }
		
	
	
	
	
	public string ShowMoreClans { get {return (string)Language.listId["id640"];} }
		
	
	
	
	
	
	public string WallWithPosts { get {return (string)Language.listId["id2074"];} }
		
	
	
	
	
	
	
	
	public string Participants { get {return (string)Language.listId["id2072"];} }
		
	
	
	
	
	
	
	
	
	public string Statistics { get {return (string)Language.listId["id2075"];} }
	
	
	/// <summary>
	/// Cache for Positions_Plural. It stays null until the getter first runs, and after that it is
	/// returned as is.
	/// </summary>
	private SimpleJson.JSONArray _Positions_Plural;
	public SimpleJson.JSONArray Positions_Plural { get {
		// The null test is made through the JSONNode type, so whatever equality JSONNode defines
		// decides whether the cache counts as built.
		if ((SimpleJson.JSONNode)_Positions_Plural != null) {
			return _Positions_Plural;
		}
		
		// Entries are added in a fixed order, so the index a caller uses picks the text. Index 0
		// holds key id6078, index 2 id6110 and index 5 id6113, six entries in all.
		_Positions_Plural = new SimpleJson.JSONArray();
		_Positions_Plural.Add(Language.listId["id6078"]) ;
		_Positions_Plural.Add(Language.listId["id6079"]) ;
		_Positions_Plural.Add(Language.listId["id6110"]) ;
		_Positions_Plural.Add(Language.listId["id6111"]) ;
		_Positions_Plural.Add(Language.listId["id6112"]) ;
		_Positions_Plural.Add(Language.listId["id6113"]) ;
		
		return _Positions_Plural;
	}}	
	/// <summary>
	/// Cache for Positions, filled once by its getter in the same way as _Positions_Plural.
	/// </summary>
	private SimpleJson.JSONArray _Positions;
	public SimpleJson.JSONArray Positions { get {
		if ((SimpleJson.JSONNode)_Positions != null) {
			return _Positions;
		}
		
		// Index i maps to one key: Positions[0] reads id2123 and Positions[3] reads id2126. The
		// table is read only here, so later changes to Language.listId do not reach an array that
		// is already built.
		_Positions = new SimpleJson.JSONArray();
		_Positions.Add(Language.listId["id2123"]) ;
		_Positions.Add(Language.listId["id2124"]) ;
		_Positions.Add(Language.listId["id2125"]) ;
		_Positions.Add(Language.listId["id2126"]) ;
		_Positions.Add(Language.listId["id2127"]) ;
		_Positions.Add(Language.listId["id2128"]) ;
		
		return _Positions;
	}}
}
