/// <summary>
/// Text for clan creation, clan search and join requests when the player has no clan.
/// </summary>
public class XAlliance_PlayerNotIn_Dialog {
	//GET
	public string ClanNameMax20{get {return (string)Language.listId["id2026"];}} //Название клана (макс. 20 символов)
	public string ChooseClanLanguage{get {return (string)Language.listId["id2024"];}} //Выберите язык клана
	public string YouCanCreateYourOwnClan{get {return (string)Language.listId["id2048"];}} //Вы можете создать ваш собственный клан
	public string Private{get {return (string)Language.listId["id2054"];}} //Закрытый
	public string ClanIsFull{get {return (string)Language.listId["id2055"];}} //Клан переполнен
	public string Tab_CreateClan{get {return (string)Language.listId["id2039"];}} //Создать клан
	public string WithdrawRequest{get {return (string)Language.listId["id2064"];}} //Отозвать заявку
	public string Tab_SearchClans{get {return (string)Language.listId["id2042"];}} //Поиск кланов
	public string SentWhen{get {return (string)Language.listId["id2061"];}} //Отправлена
	public string SubTab_Outbox{get {return (string)Language.listId["id2056"];}} //Исходящие
	public string ReceivedWhen{get {return (string)Language.listId["id2063"];}} //Получена
	public string EditClanEmblem{get {return (string)Language.listId["id2029"];}} //Изменить
	/// <summary>
	/// One key holds two lines split by \n: the hourly update note and the create-clan label.
	/// </summary>
	public string DataClanAreUpdatedEveryHourFoundClan{get {return (string)Language.listId["id2028"];}} //Информация о кланах обновляется каждый час.\nОснovать клан
	public string Tab_Requests{get {return (string)Language.listId["id2041"];}} //Заявки
	/// <summary>
	/// Opened and Closed are membership states. Private reads a separate key.
	/// </summary>
	public string Opened{get {return (string)Language.listId["id2052"];}} //Открыт
	public string Closed{get {return (string)Language.listId["id2053"];}} //Закрыт
	public string ParameterClanLanguageAllowsYouFindOutMainLanguageOfClan{get {return (string)Language.listId["id2033"];}} //Параметр «Язык клана» позволяет узнать основной язык клана.
	public string Tongue{get {return (string)Language.listId["id2044"];}} //Язык
	public string Power{get {return (string)Language.listId["id2036"];}} //Сила
	/// <summary>
	/// States a 50-character limit without enforcing it.
	/// </summary>
	public string ClanDescriptionMax50{get {return (string)Language.listId["id2025"];}} //Описание клана (макс. 50 символов)
	public string SubTab_Inbox{get {return (string)Language.listId["id2057"];}} //Входящие
	public string Win_Name{get {return (string)Language.listId["id2047"];}} //Клан
	public string Leader{get {return (string)Language.listId["id2032"];}} //Лидер
	/// <summary>
	/// States a tag length of 3 to 5 characters. The check is not made in this class.
	/// </summary>
	public string Tag3To5Symbols{get {return (string)Language.listId["id2043"];}} //Теги (от 3 до 5 символов):
	public string Participants{get {return (string)Language.listId["id2035"];}} //Участники
	public string CreatingClanEmblem{get {return (string)Language.listId["id2027"];}} //Создание эмблемы клана
	public string SentWho{get {return (string)Language.listId["id2062"];}} //От кого
	public string GeneratesRandomEmblem{get {return (string)Language.listId["id2031"];}} //Генерирует случайную эмблему
	public string EditEmblem{get {return (string)Language.listId["id2030"];}} //Редактирование эмблемы
	public string Type{get {return (string)Language.listId["id2051"];}} //Тип
}
