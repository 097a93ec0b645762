/// <summary>
/// Each property looks up its text in Language.listId by key on every read, so text changes after a
/// language switch appear on the next access. Nothing is cached here.
/// </summary>
public class XMail_Dialog {
	//GET
	public string YouExposedEspionage{get {return (string)Language.listId["id2244"];}} //Уличен в шпионаже
	/// <summary>
	/// Several keys in this class sit close together, but each property depends only on its own
	/// key. Renaming a property does not change which text it returns.
	/// </summary>
	public string PlayerLeftClan{get {return (string)Language.listId["id2272"];}}
	public string YouReceivedGift{get {return (string)Language.listId["id2314"];}} //Вам пришел подарок
	public string ClansBattleSpyDetected{get {return (string)Language.listId["id7705"];}} //Наш шпион обнаружен
	public string ResourcesReceived{get {return (string)Language.listId["id2320"];}} //Полученные ресурсы
	public string ReinforcementTookOver{get {return (string)Language.listId["id2247"];}} //Войска пребывают под командованием
	public string SuccessfulCollectionOfResources{get {return (string)Language.listId["id2238"];}} //Удачный сбор ресурсов
	public string YourRequestBeenDenied{get {return (string)Language.listId["id2270"];}} //Ваша заявка отклонена
	public string UnsuccessfulEspionage{get {return (string)Language.listId["id2235"];}}
	public string SuccessfulEspionage{get {return (string)Language.listId["id2234"];}}
	public string Tab_System{get {return (string)Language.listId["id2228"];}} //Системные письма
	/// <summary>
	/// The 35-character limit appears only in the displayed text. This class does not enforce any
	/// length.
	/// </summary>
	public string CommentToContact{get {return (string)Language.listId["id2255"];}} //Комментарий (макс. 35 символов)
	public string YourReinforcementsArrived{get {return (string)Language.listId["id2241"];}} //Ваши войска прибыли
	public string InvitationToClan{get {return (string)Language.listId["id2269"];}} //Приглашен в клан
	public string Tab_Contacts{get {return (string)Language.listId["id2227"];}} //Сохраненные контакты
	public string SuccessfulOnslaught{get {return (string)Language.listId["id6296"];}} //Удачный рейд
	public string SavedContact{get {return (string)Language.listId["id2250"];}} //Контакт сохранен
	public string YouHaveBeenLeftByReinforcements{get {return (string)Language.listId["id2246"];}} //Вас поддержали военным подкреплением
	/// <summary>
	/// Name, Location, City, Town and Alliance are column or field labels for a saved contact.
	/// </summary>
	public string Name{get {return (string)Language.listId["id2251"];}} //Имя
	public string UnsuccessfulAttack{get {return (string)Language.listId["id2233"];}}
	public string Location{get {return (string)Language.listId["id2249"];}} //Место
	public string ShowFullList{get {return (string)Language.listId["id5688"];}} //Показать полный список
	public string YourReinforcementsWithdrawn{get {return (string)Language.listId["id2240"];}} //Ваши войска были выведены
	public string YouLeftClan{get {return (string)Language.listId["id2271"];}} //Вы покинули клан
	public string Alliance{get {return (string)Language.listId["id2252"];}} //Альянс
	/// <summary>
	/// City and Town use different keys (id2248 and id2253). Their texts can differ per language
	/// even where they match in one.
	/// </summary>
	public string City{get {return (string)Language.listId["id2248"];}} //Город
	public string PlayerJoinedClan{get {return (string)Language.listId["id2273"];}} //Игрок вступил в клан
	public string ShowMoreDetailed{get {return (string)Language.listId["id3407"];}} //Показать подробнее
	public string Town{get {return (string)Language.listId["id2253"];}} //Город
	public string ReinforcementsDefeated{get {return (string)Language.listId["id2243"];}} //Подкреперение разбито
	public string MessageToAllClanParticipants{get {return (string)Language.listId["id2279"];}} //Письмо для всех участников клана
	/// <summary>
	/// The key is read on each access. Calling this during repeated loading refreshes does not
	/// reuse an earlier result.
	/// </summary>
	public string LoadingMessages{get {return (string)Language.listId["id2848"];}} //Загрузка новых сообщений?
	public string InvitationBeenDenied{get {return (string)Language.listId["id2277"];}} //Приглашение отклонено
	public string YourPositionInClanChanged{get {return (string)Language.listId["id2276"];}} //Ваша должность в клане изменилась
	public string SystemMessage{get {return (string)Language.listId["id2315"];}} //Системное сообщение
	public string Tab_Dialogs{get {return (string)Language.listId["id2225"];}} //Диалоги игроков
	/// <summary>
	/// Win_Name is the window title. Other classes use the same property name with their own key.
	/// </summary>
	public string Win_Name{get {return (string)Language.listId["id2224"];}} //Сообщения
	public string UnsuccessfulOnslaught{get {return (string)Language.listId["id6297"];}}
	public string NoLetters{get {return (string)Language.listId["id2915"];}} //У вас нет новых писем.
	public string UnsuccessfulGoldHarvest{get {return (string)Language.listId["id7838"];}} //Неудачный клановый сбор золота
	public string ChosenNewLeaderOfClan{get {return (string)Language.listId["id2275"];}} //Назначен новый лидер клана
	public string SuccessfulAttack{get {return (string)Language.listId["id2232"];}} //Удачная атака
	public string Tab_Reports{get {return (string)Language.listId["id2226"];}} //Отчеты
	public string ArrivedReinforcements{get {return (string)Language.listId["id2239"];}} //Подкрепление прибыло
	public string InvitationAccepted{get {return (string)Language.listId["id2278"];}} //Приглашение принято
	public string UnsuccessfulDefense{get {return (string)Language.listId["id2237"];}} //Неудачная оборона
	public string EnemySuccessfullyConductedEspionage{get {return (string)Language.listId["id2245"];}}
	public string SuccessfulDefense{get {return (string)Language.listId["id2236"];}} //Удачная оборона
}
