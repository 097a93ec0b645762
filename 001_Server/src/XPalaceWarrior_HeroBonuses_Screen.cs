/// <summary>
/// Labels for the hero bonus screen. Economic and Military are section headers, and the rest are
/// individual bonus names.
/// </summary>
public class XPalaceWarrior_HeroBonuses_Screen {
	//GET
	public string SpeedOfMarch{get {return (string)Language.listId["id2629"];}} //Скорость марша
	public string WeakeningDefenceOfMonster{get {return (string)Language.listId["id2632"];}} //Ослабевание обороны монстра
	public string Economic{get {return (string)Language.listId["id2913"];}} //Экономика
	public string SpeedOfCuring{get {return (string)Language.listId["id2633"];}} //Скорость лечения
	public string Win_Name{get {return (string)Language.listId["id2634"];}} //Бонусы героя
	/// <summary>
	/// MightOfHero and PowerOfHero read different keys (id2630 and id2620). Choose by key, not by
	/// the wording of the translation.
	/// </summary>
	public string MightOfHero{get {return (string)Language.listId["id2630"];}} //Сила героя
	public string Military{get {return (string)Language.listId["id2914"];}} //Военное дело
	public string SpeedOfResearches{get {return (string)Language.listId["id2627"];}} //Скорость исследований
	public string SpeedOfTraining{get {return (string)Language.listId["id2628"];}} //Скорость созыва войск
	public string PowerOfForces{get {return (string)Language.listId["id2621"];}} //Сила войск
	public string DefenceOfInfantry{get {return (string)Language.listId["id2623"];}} //Оборона пехоты
	public string CapacityOfForces{get {return (string)Language.listId["id2625"];}} //Грузоподъемность
	public string AttackOfForces{get {return (string)Language.listId["id2624"];}} //Атака войск
	public string CritOfHero{get {return (string)Language.listId["id2631"];}} //Критический удар героя
	public string SpeedOfConstruction{get {return (string)Language.listId["id2626"];}} //Скорость строительства
	public string AttackOfCavalry{get {return (string)Language.listId["id2622"];}} //Атака кавалерии
	public string PowerOfHero{get {return (string)Language.listId["id2620"];}} //Сила героя
}
