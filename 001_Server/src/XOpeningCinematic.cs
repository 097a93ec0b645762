/*
 * Supplies the texts of an opening sequence. Each property reads one fixed key from
 * Language.listId on every access and casts it to string.
 */
using UnityEngine;
using SimpleJson;

public class XOpeningCinematic {
	public XOpeningCinematic() {
		;
	}
	
	
	
	/// <summary>
	/// The numeric prefixes in these names impose no order in code, so callers decide the sequence.
	/// N0_Scene_Part1 to Part3 read keys id7699 to id7701, while N0_Scene reads id7561.
	/// </summary>
	public string N0_Scene_Part1 { get {return (string)Language.listId["id7699"];} }
		
	
	
	
	
	
	public string N2_ThankGodsYouHaveGivenUsSalvation { get {return (string)Language.listId["id6388"];} }
		
	
	
	
	
	
	public string N0_Scene_Part3 { get {return (string)Language.listId["id7701"];} }
		
	
	
	
	
	
	
	
	public string Victory { get {return (string)Language.listId["id7721"];} }
		
	
	
	
	
	
	public string N3_SomeTimeLater { get {return (string)Language.listId["id6389"];} }
		
	
	
	
	
	
	
	
	public string N0_Scene_Part2 { get {return (string)Language.listId["id7700"];} }
		
	
	
	
	
	
	
	
	public string N0_Scene { get {return (string)Language.listId["id7561"];} }
		
	
	
	
	
	
	public string N1_AboutAStrangerISpeakToYouNotAsAConquerorButAsASavior { get {return (string)Language.listId["id6387"];} }
}
