/// <summary>
/// Labels for the hero armor screen, grouped under the military and economic bonus headers.
/// </summary>
public class XPalaceWarrior_Armor_Screen {
	//GET
	public string AttackOfSiege{get {return (string)Language.listId["id2608"];}} //Атака осадных орудий
	public string SpeedOfCraft{get {return (string)Language.listId["id2611"];}}
	/// <summary>
	/// Bonuses here reads id5321. The detail dialog's Bonuses reads id2483, so the two screens can
	/// differ.
	/// </summary>
	public string Bonuses{get {return (string)Language.listId["id5321"];}} //Бонусы
	public string Type{get {return (string)Language.listId["id2604"];}} //Тип
	public string DefenceOfMarksman{get {return (string)Language.listId["id2609"];}} //Оборона стрелков
	public string AttackOfInfantry{get {return (string)Language.listId["id2607"];}} //Атака пехоты
	public string MilitaryBonuses{get {return (string)Language.listId["id2605"];}} //Военные бонусы
	/// <summary>
	/// This key is id5320. The detail dialog has a separate RequiredLvlOfHero key.
	/// </summary>
	public string RequiredHeroLevel{get {return (string)Language.listId["id5320"];}} //Требуемый уровень героя
	public string DefenceOfCavalry{get {return (string)Language.listId["id2610"];}} //Оборона кавалерии
	public string ProductionOfWood{get {return (string)Language.listId["id2613"];}} //Производство древесины
	public string EconomicBonuses{get {return (string)Language.listId["id2606"];}} //Экономические бонусы
	public string ProductionOfStone{get {return (string)Language.listId["id2614"];}} //Производство камня
	public string ProductionOfFood{get {return (string)Language.listId["id2612"];}} //Производство еды
}
