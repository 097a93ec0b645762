/*
 * Supplies another statistics screen's texts as string properties. Each property looks up one
 * fixed key in Language.listId at every read and casts the entry to string, with nothing cached
 * between reads.
 */
using UnityEngine;
using SimpleJson;

public class XStronghold_Statistics_Miscellaneous_Screen {
	public XStronghold_Statistics_Miscellaneous_Screen() {
		;
	}
	
	
	
	public string TrainingSpeedStats { get {return (string)Language.listId["id7718"];} }
		
	
	
	
	
	
	
	
	public string TitleStatistics { get {return (string)Language.listId["id7729"];} }
		
	
	
	
	
	
	
	
	public string KnowledgeStatistics { get {return (string)Language.listId["id7732"];} }
		
	
	
	
	
	
	public string ImprovementsOfLearnedResearches { get {return (string)Language.listId["id2903"];} }
		
	
	
	
	
	
	/// <summary>
	/// AmountGemStatistics reads id11353, far from the id7710 to id7713 range of the other Amount
	/// entries. Lookup works the same way regardless of key.
	/// </summary>
	public string AmountGemStatistics { get {return (string)Language.listId["id11353"];} }
		
	
	
	
	
	
	public string TimeInGame { get {return (string)Language.listId["id2899"];} }
		
	
	
	
	
	
	
	
	public string UnsuccessfulDefencesOfYourCity { get {return (string)Language.listId["id2902"];} }
		
	
	
	
	
	
	public string ImprovementsOfConstructedBuildings { get {return (string)Language.listId["id2904"];} }
		
	
	
	
	
	
	
	
	public string AmountItemsStatistics { get {return (string)Language.listId["id7710"];} }
		
	
	
	
	
	
	public string ItemStatistics { get {return (string)Language.listId["id7733"];} }
		
	
	
	
	
	
	
	
	/// <summary>
	/// MaxPower reads id2900, beside the counters at id2899, id2901 and id2902. The getter returns
	/// only the label, never a computed value.
	/// </summary>
	public string MaxPower { get {return (string)Language.listId["id2900"];} }
		
	
	
	
	
	
	public string HeroSkillsStatistics { get {return (string)Language.listId["id7731"];} }
		
	
	
	
	
	
	
	
	public string BoostStatistics { get {return (string)Language.listId["id7746"];} }
		
	
	
	
	
	
	
	
	public string AmountMaterialsStatistics { get {return (string)Language.listId["id7711"];} }
		
	
	
	
	
	
	
	
	public string VIPStatistics { get {return (string)Language.listId["id7730"];} }
		
	
	
	
	
	
	
	
	public string FleetnessStats { get {return (string)Language.listId["id7717"];} }
		
	
	
	
	
	
	public string SuccessfulAttacksOnOtherCities { get {return (string)Language.listId["id2901"];} }
		
	
	
	
	
	
	/// <summary>
	/// AmountOpenHeroSkillsStatistics reads id7713, while HeroSkillsStatistics reads id7731, so the
	/// two labels are separate entries.
	/// </summary>
	public string AmountOpenHeroSkillsStatistics { get {return (string)Language.listId["id7713"];} }
}
