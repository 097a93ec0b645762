/// <summary>
/// Labels for city activity timers and status rows.
/// </summary>
public class XCity_Dialog {
	//GET
	public string TrainingWarriors{get {return (string)Language.listId["id3138"];}} //Созыв войск
	public string UpgradingResearch{get {return (string)Language.listId["id3137"];}} //Улучшение исследования
	public string Power{get {return (string)Language.listId["id1081"];}} //Сила
	public string CreatingItem{get {return (string)Language.listId["id3135"];}} //Создание предмета
	public string MarchIsPerformed{get {return (string)Language.listId["id2372"];}} //Производится марш
	public string RecoveringWarriors{get {return (string)Language.listId["id3136"];}} //Лечение воинов
	/// <summary>
	/// Training and Construction are short forms. The longer ConstructingBuilding and
	/// TrainingWarriors use other keys.
	/// </summary>
	public string Training{get {return (string)Language.listId["id2018"];}} //Обучение
	public string UpgradingBuilding{get {return (string)Language.listId["id3133"];}} //Улучшение здания
	public string DemolishingBuilding{get {return (string)Language.listId["id3134"];}} //Разрушение здания
	public string TroopReturns{get {return (string)Language.listId["id2371"];}} //Войска возвращаются
	public string Construction{get {return (string)Language.listId["id2019"];}} //Строительство
	public string GoldAccount{get {return (string)Language.listId["id1079"];}} //Золотой счет
	public string ConstructingBuilding{get {return (string)Language.listId["id3132"];}} //Строительство здания
	public string FusingGems{get {return (string)Language.listId["id8257"];}} //Плавление самоцветов
	/// <summary>
	/// Text that precedes a time value, so the caller appends the remaining time.
	/// </summary>
	public string OnslaughtStartsIn{get {return (string)Language.listId["id6292"];}} //Рейд через
	public string Improvement{get {return (string)Language.listId["id2337"];}} //Улучшение
}
