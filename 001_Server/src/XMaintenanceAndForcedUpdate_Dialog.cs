/// <summary>
/// Text for the maintenance, forced-update and connection-error dialogs.
/// </summary>
public class XMaintenanceAndForcedUpdate_Dialog {
	//GET
	public string GameUpdateIsAvailable{get {return (string)Language.listId["id4980"];}} //Вышла новая версия игры
	public string GodsRemindedUsAboutThemByBringingChangesInLifeOfFreeManyJarlsAlreadyImbuedChangesAndUseGiftsOfGodsHurryRefreshGameAndEnjoyInnovations{get {return (string)Language.listId["id4981"];}}
	public string WantToUpdateApplicationToLatestVersionNow{get {return (string)Language.listId["id6336"];}} //Обновить игру до последней версии?
	/// <summary>
	/// The technical-works notice is split across six keys. Parts 1 to 6 must be joined in numeric
	/// order, not in the order declared here, to form the full sentence.
	/// </summary>
	public string TextOfTechnicalWorksPart5{get {return (string)Language.listId["id6333"];}} //веселье.
	public string TextOfTechnicalWorksPart4{get {return (string)Language.listId["id6332"];}} //из-за их массового
	public string TextOfTechnicalWorksPart6{get {return (string)Language.listId["id6334"];}} //Приносим извинения за доставленные неудобства
	public string PleaseTryToEnterGameInAFewMinutes{get {return (string)Language.listId["id4978"];}} //Повторите вход в игру через несколько минут
	/// <summary>
	/// Part 1 starts the split notice. Reordering the parts scrambles the sentence in every
	/// language.
	/// </summary>
	public string TextOfTechnicalWorksPart1{get {return (string)Language.listId["id6329"];}} //В ночь с 28 на 29
	/// <summary>
	/// Paired with RestartApplication as the button text when server communication fails.
	/// </summary>
	public string OccurredErrorWhileCommunicatingWithServerPleaseRestartApplication{get {return (string)Language.listId["id5323"];}} //Произошла ошибка при связи с сервером. Перезапустите приложение.
	public string MaintenanceOfServers{get {return (string)Language.listId["id4976"];}} //Техобслуживание серверов
	public string UpdateOfGame{get {return (string)Language.listId["id4979"];}} //Обновление игры
	public string TextOfTechnicalWorksPart2{get {return (string)Language.listId["id6330"];}} //сентября на нашем
	/// <summary>
	/// Long property names mirror the full text. Their length carries no meaning beyond
	/// identification.
	/// </summary>
	public string ServersAreOnPlannedTechnicalWorksAfterWhichYouCanReturnToFascinatingWorldOfBattlesAndClanConfrontation{get {return (string)Language.listId["id4977"];}} //На данный момент серверы находятся на плановом техническом обслуживании, после которого у вас появится возможность вернуться в захватывающий мир сражений и клановых противостояний
	/// <summary>
	/// The forced-update body, shown with NewGameVersionIsAvailable and UpdateOfGame.
	/// </summary>
	public string ToContinueYouNeedToUpdateApplicationToLatestVersion{get {return (string)Language.listId["id6337"];}} //Чтобы продолжить игру, необходимо обновить приложение до последней версии
	public string TextOfTechnicalWorksPart3{get {return (string)Language.listId["id6331"];}} //сервере были произведены
	public string NewGameVersionIsAvailable{get {return (string)Language.listId["id6335"];}} //Доступна новая версия игры
	public string RestartApplication{get {return (string)Language.listId["id5322"];}} //Перезапустить приложение
	public string TechnicalWorks{get {return (string)Language.listId["id6328"];}} //Технические работы
}
