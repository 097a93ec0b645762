/*
 * Provides one statistics screen's texts. Every property indexes Language.listId with a fixed key
 * at each read and casts the entry to string, and the class keeps no state of its own.
 */
using UnityEngine;
using SimpleJson;

public class XStronghold_Statistics_Looted_Screen {
	public XStronghold_Statistics_Looted_Screen() {
		;
	}
	
	
	
	public string StolenFromPlayersCity { get {return (string)Language.listId["id2894"];} }
		
	
	
	
	
	
	public string ProducedResourceInResourceLocations { get {return (string)Language.listId["id2886"];} }
		
	
	
	
	
	
	public string ProducedInPlayersCity { get {return (string)Language.listId["id2891"];} }
		
	
	
	
	
	
	/// <summary>
	/// SpentTimeOnProduction reads id2896 and TotalTimeSpentOnProductionInResourceLocations reads
	/// id2895, so the two time labels are separate entries.
	/// </summary>
	public string SpentTimeOnProduction { get {return (string)Language.listId["id2896"];} }
		
	
	
	
	
	
	/// <summary>
	/// Silver, Stone, Food, Metal and Wood here read id2881, id2877, id2879, id2880 and id2878
	/// rather than XCommon's id1142 to id1146. Editing XCommon's resource entries therefore leaves
	/// this screen's labels unchanged.
	/// </summary>
	public string Silver { get {return (string)Language.listId["id2881"];} }
		
	
	
	
	
	
	public string ProducedResources { get {return (string)Language.listId["id2556"];} }
		
	
	
	
	
	
	public string Win_Name { get {return (string)Language.listId["id2912"];} }
		
	
	
	
	
	
	public string Stone { get {return (string)Language.listId["id2877"];} }
		
	
	
	
	
	
	public string StolenFromCitiesOfOtherPlayers { get {return (string)Language.listId["id2893"];} }
		
	
	
	
	
	
	/// <summary>
	/// Spent reads id2890 and SpentResources reads id2560. Likewise, Produced (id2889) is separate
	/// from ProducedResources (id2556).
	/// </summary>
	public string Spent { get {return (string)Language.listId["id2890"];} }
		
	
	
	
	
	
	public string StolenResourcesFromMyCity { get {return (string)Language.listId["id2888"];} }
		
	
	
	
	
	
	public string Food { get {return (string)Language.listId["id2879"];} }
		
	
	
	
	
	
	public string TotalTimeSpentOnProductionInResourceLocations { get {return (string)Language.listId["id2895"];} }
		
	
	
	
	
	
	public string Produced { get {return (string)Language.listId["id2889"];} }
		
	
	
	
	
	
	public string SpentResources { get {return (string)Language.listId["id2560"];} }
		
	
	
	
	
	
	public string ProducedInCity { get {return (string)Language.listId["id2885"];} }
		
	
	
	
	
	
	public string ProducedInResourceLocations { get {return (string)Language.listId["id2892"];} }
		
	
	
	
	
	
	public string StolenResourcesFromOtherCities { get {return (string)Language.listId["id2887"];} }
		
	
	
	
	
	
	public string Metal { get {return (string)Language.listId["id2880"];} }
		
	
	
	
	
	
	/// <summary>
	/// Wood reads id2878, the lowest key of this screen's resource group, which runs from id2877 to
	/// id2881.
	/// </summary>
	public string Wood { get {return (string)Language.listId["id2878"];} }
}
