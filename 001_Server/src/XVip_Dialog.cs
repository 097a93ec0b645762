/// <summary>
/// Text for the VIP status dialog and for buying VIP points.
/// </summary>
public class XVip_Dialog {
	//GET
	public string ReachedMaxLevelOfVip{get {return (string)Language.listId["id2936"];}} //Вы достигли максимального уровня VIP.
	public string BuyVip{get {return (string)Language.listId["id2948"];}} //Подключить
	public string Points{get {return (string)Language.listId["id11888"];}} //VIP-очков
	/// <summary>
	/// Text that precedes an end date the caller supplies.
	/// </summary>
	public string Active{get {return (string)Language.listId["id3418"];}} //Активен до:
	public string VipStatusIsActive{get {return (string)Language.listId["id2933"];}} //VIP-статус активен
	public string CurrentVipLevel{get {return (string)Language.listId["id2937"];}} //Текущий уровень VIP:
	public string Win_Name{get {return (string)Language.listId["id2931"];}} //VIP-статус
	/// <summary>
	/// Shown when a VIP item cannot be used because the maximum level has been reached.
	/// </summary>
	public string YouReachedMaximumVIPlevelYouCannotApplyItem{get {return (string)Language.listId["id11955"];}} //У Вас достигнут максимальный VIP-уровень - Вы не сможете использовать этот предмет.
	/// <summary>
	/// Used as a confirmation when buying a VIP item at maximum level.
	/// </summary>
	public string YouHaveMaximumVIPLevelAreYouSureWhatBuyItem{get {return (string)Language.listId["id11954"];}}
	public string Connected_Win_Name_PurchaseVipPoints{get {return (string)Language.listId["id6089"];}} //Выберите необходимое количество очков:
	public string VipLevels{get {return (string)Language.listId["id2934"];}} //Уровни VIP-статуса:
	public string MaximumNumber{get {return (string)Language.listId["id11889"];}} //Вы достигли максимального количества VIP-очков
	public string VipStatus{get {return (string)Language.listId["id3420"];}} //VIP-статус
	public string Prolongate{get {return (string)Language.listId["id8167"];}} //Докупить
	public string ToNextLevel{get {return (string)Language.listId["id11887"];}} //Для перехода на следующий уровень:
	/// <summary>
	/// Contains %s% for the points still needed. Replacing it with 500 gives the sentence ending in
	/// 500 VIP points.
	/// </summary>
	public string YouNeedVipPointsToGetNextLevel{get {return (string)Language.listId["id2930"];}} //Для перехода на следующий уровень вам нужно получить (еще) __%s% VIP-очков.
	public string VipStatusIsInactive{get {return (string)Language.listId["id2932"];}} //VIP-статус неактивен
	/// <summary>
	/// Uses the token %d%, which differs from the %s% used elsewhere, so the replacement must
	/// target %d%.
	/// </summary>
	public string BonusesOfNLevel{get {return (string)Language.listId["id2938"];}} //Бонусы %d% уровня:
	public string Inactive{get {return (string)Language.listId["id3419"];}} //Не активен
	public string UseAdvantagesOfVipStatusByActivatingItWithVipPointsEachNextLevelOfVipStatusGivesNewBonuses{get {return (string)Language.listId["id2935"];}} //Используйте преимущества VIP-статуса, активируя его VIP-очками. На каждом последующем уровне VIP-статус дает новые бонусы.
}
