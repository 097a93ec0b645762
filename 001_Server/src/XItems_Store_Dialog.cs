/// <summary>
/// Text for the item store tabs and for related windows opened from the store.
/// </summary>
public class XItems_Store_Dialog {
	//GET
	public string Tab_Bonus{get {return (string)Language.listId["id866"];}} //Бонусы
	public string YouCantUseFromStore{get {return (string)Language.listId["id921"];}} //У вас нет предметов данной категории.
	public string Tab_Military{get {return (string)Language.listId["id869"];}} //Военные
	public string Connected_Win_Name_Prophet{get {return (string)Language.listId["id1846"];}} //Пророк
	public string Tab_ItemsStore{get {return (string)Language.listId["id864"];}} //Магазин
	public string Connected_Win_Name_SecondConstructor{get {return (string)Language.listId["id1845"];}} //Выбор здания
	public string Tab_MyItems{get {return (string)Language.listId["id865"];}} //В наличии
	public string WindowName{get {return (string)Language.listId["id863"];}} //Предметы
	public string Tab_Resource{get {return (string)Language.listId["id867"];}} //Ресурсы
	public string Tab_Boost{get {return (string)Language.listId["id868"];}} //Ускорения
	/// <summary>
	/// PlayerHas and PlayerHas2 read different keys: one for another player's holdings, one for the
	/// viewer's own.
	/// </summary>
	public string PlayerHas{get {return (string)Language.listId["id945"];}} //У игрока имеется:
	public string Tab_Treasure{get {return (string)Language.listId["id870"];}} //Сокровища
	/// <summary>
	/// Shown when a tab has no items. YouCantUseFromStore carries a similar message under a
	/// separate key.
	/// </summary>
	public string YouDontHaveItemsOfThisCategory{get {return (string)Language.listId["id659"];}} //Вкладка пуста. У вас нет предметов данной категории.
	public string PlayerHas2{get {return (string)Language.listId["id6390"];}} //У вас имеется:
}
