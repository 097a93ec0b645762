/*
 * Returns one dialog's texts, each read from Language.listId by a fixed key on every access and
 * cast to string. The three Win_Name variants are distinct entries, and the caller chooses between
 * them.
 */
using UnityEngine;
using SimpleJson;

public class XItemsOfResourseReplenishment_Dialog {
	public XItemsOfResourseReplenishment_Dialog() {
		;
	}
	
	
	
	public string NecessaryResources { get {return (string)Language.listId["id2223"];} }
		
	
	
	
	
	
	
	
	public string Win_Name { get {return (string)Language.listId["id2221"];} }
		
	
	
	
	
	
	public string Win_Name_Hero_Energy { get {return (string)Language.listId["id7881"];} }
		
	
	
	
	
	
	
	
	public string PlayerHas { get {return (string)Language.listId["id2222"];} }
		
	
	
	
	
	
	
	public string Win_Name_Materials { get {return (string)Language.listId["id7456"];} }
}
