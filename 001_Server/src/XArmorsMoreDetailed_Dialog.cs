/// <summary>
/// Labels for the item detail dialog: slot types, requirements, cost and creation actions.
/// </summary>
public class XArmorsMoreDetailed_Dialog {
	//GET
	public string Armor{get {return (string)Language.listId["id2486"];}} //Броня
	public string RequiredLvlOfHero{get {return (string)Language.listId["id1985"];}} //Требуемый уровень героя
	public string CostOfCreatingItem{get {return (string)Language.listId["id1988"];}} //Стоимость создания предмета
	public string Bonuses{get {return (string)Language.listId["id2483"];}} //Бонусы
	public string Weapon{get {return (string)Language.listId["id2488"];}} //Оружие
	public string Amulet{get {return (string)Language.listId["id6077"];}} //Амулет
	public string CreatingItemInProgress{get {return (string)Language.listId["id1992"];}} //Идет создание предмета
	/// <summary>
	/// CreateForGold and CreateForResources label two alternative creation paths for the same item.
	/// </summary>
	public string CreateForGold{get {return (string)Language.listId["id1991"];}} //Создать за золото
	public string QualityOfItem{get {return (string)Language.listId["id2750"];}} //Качество предмета
	public string Boots{get {return (string)Language.listId["id2487"];}} //Ботинки
	/// <summary>
	/// Contains %s% for the hero level. Replacing it with 15 gives the level-15 form of this label.
	/// </summary>
	public string HeroNLevel{get {return (string)Language.listId["id2484"];}} //Героя %s% уровня
	public string Characteristics{get {return (string)Language.listId["id1986"];}} //Характеристики
	public string Type{get {return (string)Language.listId["id2482"];}} //Тип
	/// <summary>
	/// Warns that destroying an item returns materials before the player confirms.
	/// </summary>
	public string AfterDestructionItemYouWillBeRefundedPartiallyOfMaterials{get {return (string)Language.listId["id1994"];}} //После разрушения предмета, вам будут возвращены материалы
	public string Helmet{get {return (string)Language.listId["id2485"];}} //Шлем
	public string CreateForResources{get {return (string)Language.listId["id1990"];}} //Создать за ресурсы
	public string RequiredMaterials{get {return (string)Language.listId["id1987"];}} //Необходимые материалы
}
