/// <summary>
/// Text for saving, activating and opening hero equipment set slots.
/// </summary>
public class XSetHero {
	//GET
	public string CongratulationsEarl_SlotsSet{get {return (string)Language.listId["id11972"];}} //Поздравляем, вам доступен слот Комплекта Героя 'Граф'!\n\nТеперь вы доступны 10 слотов для сохранения любимых наборов обмундирования Героя.
	public string EquipmentDifferentFromSaveSetHero_Text{get {return (string)Language.listId["id11857"];}} //Вы уверены, что хотите перезаписать текущее обмундирование сохраненным набором?
	/// <summary>
	/// Contains the %s% token for a slot number. A caller replacing %s% with 3 shows slot №3.
	/// </summary>
	public string EquipmentDifferentFromSaveSetHero{get {return (string)Language.listId["id11856"];}} //Текущее обмундирование Героя отличается от обмундирования сохраненного в слоте №%s%.
	public string AreYouSureWantDeleteSetHero{get {return (string)Language.listId["id11851"];}} //Вы уверены, что хотите удалить набор обмундирования Героя?
	public string AvailableSlot{get {return (string)Language.listId["id11838"];}} //Доступен
	public string SetHeroSave{get {return (string)Language.listId["id12025"];}} //Вы можете сохранить обмундирование Героя, чтобы его можно было легко и быстро им воспользоваться. Для сохранения обмундирования используйте кнопку с изображением дискеты. Нажав ее, вы сохраните текущее обмундирование Героя, и сможете менять комплекты всего в 1 клик.
	public string SetHeroCaption{get {return (string)Language.listId["id11852"];}}
	public string OpeningSlotCaption_Text{get {return (string)Language.listId["id11862"];}} //Вы уверены, что хотите открыть данный слот?
	public string NewSetHeroCaption_EnterTitle{get {return (string)Language.listId["id11847"];}} //Введите название для текущего набора сохраняемого Героя:
	public string InaccessibleSlot{get {return (string)Language.listId["id11841"];}} //Недоступен
	public string SkillsPointsReceivedAndDistributed{get {return (string)Language.listId["id11836"];}}
	public string BonusesSet{get {return (string)Language.listId["id11828"];}} //Набор
	public string OpeningSlotCaption{get {return (string)Language.listId["id11861"];}} //Подтвердите открытие слота
	public string ChangeNameOfSetCaption{get {return (string)Language.listId["id11849"];}} //Вы можете изменить название набора, для этого введите название и нажмите кнопку с изображением дискеты.
	public string ActivationOfSetHeroCaption_ActualSetWillBeReplaced{get {return (string)Language.listId["id11854"];}} //При активации набора, текущее обмундирование будет заменено набором.
	/// <summary>
	/// Shown when set activation is blocked because the hero is on a march.
	/// </summary>
	public string YouCantAtivateSetUntilHeroOnMarch{get {return (string)Language.listId["id11845"];}} //Пока Герой находится в походе, вы не сможете активировать набор.
	public string CongratulationsEarl_Available{get {return (string)Language.listId["id11971"];}} //Поздравляем!
	/// <summary>
	/// Slot-opening rule shown to the player: a slot opens only after the previous one.
	/// </summary>
	public string YouNeedOpenPreviousSlot{get {return (string)Language.listId["id11974"];}} //Для открытия данного слота, вам нужно сначала открыть предыдущий.
	public string Current{get {return (string)Language.listId["id11827"];}} //Текущий
	public string SaveSetBtn{get {return (string)Language.listId["id11840"];}} //Сохранить набор обмундирования
	public string SetsHero_Tab{get {return (string)Language.listId["id11829"];}} //Комплект Героя
	public string LastChanges{get {return (string)Language.listId["id11837"];}} //Сохранено изменений обмундирования
	public string BasicSkills{get {return (string)Language.listId["id11831"];}} //Основные умения
	public string EnterTheNameOfSets{get {return (string)Language.listId["id11969"];}} //Введите название для воображаемого комплекта снаряжения:
	public string SetStoredThisSlotWillOverwrittenWithCurrentSetHero{get {return (string)Language.listId["id11850"];}} //В данном слоте хранится набор Героя. При сохранении текущего комплекта выбранный набор будет перезаписан.
	public string CongratulationsEarl{get {return (string)Language.listId["id11970"];}} //Поздравляем вас, Граф!
	public string NewSetHeroCaption{get {return (string)Language.listId["id11846"];}} //Сохранить комплект Героя
	public string LastActionActivatedSlot{get {return (string)Language.listId["id11835"];}} //Последнее действие: активирован слот
	public string SaveEquipmentInSetNotFoundInInventory{get {return (string)Language.listId["id11858"];}} //Во время сохранения Героя, в комплекте использовался предмет, не найденный в инвентаре. При сохранении, эквипировка предмета была заменена на подходящий аналог из инвентаря.
	/// <summary>
	/// Contains %n%, not %s%. The slot number must be substituted under that exact token, or the
	/// raw token is shown.
	/// </summary>
	public string ActivationOfSetHeroCaption{get {return (string)Language.listId["id11853"];}} //Вы уверены, что хотите активировать слот №%n%?
	/// <summary>
	/// This property reads key id0, unlike the numbered keys used by the rest of the class.
	/// </summary>
	public string AchievedMaximumNumberOfSlotSetHero{get {return (string)Language.listId["id0"];}} //Вы обладаете максимальным числом доступных Комплектов Героя, что является достойной привилегией для ощущения своей важности в игре.
	public string ToSaveCurrentSetHeroSlotPress{get {return (string)Language.listId["id11839"];}} //Для сохранения текущего комплекта нажмите кнопку дискеты на выбранном слоте
	/// <summary>
	/// Includes literal \n sequences as stored in the table. How they render depends on the
	/// displaying component.
	/// </summary>
	public string CongratulationsEarl_Text{get {return (string)Language.listId["id11973"];}} //Теперь вам доступен слот Комплекта Героя 'Граф'!\n\nТеперь вы доступны 10 слотов для сохранения любимых наборов обмундирования Героя.\n\nОтныне вы можете всегда быстро и без лишних хлопот оснастить Героя наиболее подходящими предметами в любой ситуации! Просто сохраните нужный комплект и активируйте в 1 клик.
	public string ActivationOfSetHeroCaption_IfYouHaveItemCanAlwaysActivateSet{get {return (string)Language.listId["id11855"];}} //При наличии предметов задействованных в наборе, активировать его можно всегда.
	public string PleaseEnterNameOfSetHero{get {return (string)Language.listId["id11860"];}} //А также можно ввести название Набора.
	public string CurrentSetHero{get {return (string)Language.listId["id11830"];}} //Текущий комплект Героя
	public string YouCanAnewCreateThisEquiepment{get {return (string)Language.listId["id11859"];}} //При необходимости, вы всегда можете снова создать данную эквипировку.
	public string ReachedMaximumNumberOfSlotsForSetHero{get {return (string)Language.listId["id11975"];}} //Поздравление! Вы достигли заветного предела 10-ти комплектов обмундирования Героя.
	public string InsufficientMemoryPoints{get {return (string)Language.listId["id11842"];}} //Для Героя не хватает памяти и нужного набора в инвентаре.
	/// <summary>
	/// The 25-character limit is only stated in this text. No length check happens here.
	/// </summary>
	public string NewSetHeroCaption_MaxSymbols{get {return (string)Language.listId["id11848"];}} //Доступно 25 символов.
	public string LastActionSaveSlot{get {return (string)Language.listId["id11834"];}} //Последнее действие: сохранен слот
}
