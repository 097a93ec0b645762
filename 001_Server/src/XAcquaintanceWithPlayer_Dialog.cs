/*
 * Exposes one dialog's texts as read-only string properties. Each getter indexes the shared
 * Language.listId table with a fixed key on every read and casts the entry to string, so a change
 * to the table shows on the next read.
 */
using UnityEngine;
using SimpleJson;

public class XAcquaintanceWithPlayer_Dialog {
	public XAcquaintanceWithPlayer_Dialog() {
		;
	}
	
	
	
	public string PhotoFromFacebook { get {return (string)Language.listId["id2382"];} }
		
	
	
	
	
	
	public string Win_Name { get {return (string)Language.listId["id2376"];} }
		
	
	
	
	
	
	
	
	public string Name { get {return (string)Language.listId["id2377"];} }
		
	
	
	
	
	
	
	public string YouSuccessfullyLoggedInFacebookAndActivatedFacebookConnectOpportunities { get {return (string)Language.listId["id2383"];} }
		
	
	
	
	
	
	
	
	public string GetValuablePrizeAndOpportunityToUseYourPhotoInGameWithFacebookConnect { get {return (string)Language.listId["id2380"];} }
		
	
	
	
	
	
	/// <summary>
	/// NameOnFacebook reads key id2379 and Name reads id2377, so the two labels are separate table
	/// entries.
	/// </summary>
	public string NameOnFacebook { get {return (string)Language.listId["id2379"];} }
		
	
	
	
	
	
	public string Icon { get {return (string)Language.listId["id2378"];} }
}
