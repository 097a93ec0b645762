/*
 * Gathers texts shared by many screens as read-only string properties. Every property indexes the
 * shared Language.listId table with a fixed key each time it is read and casts the entry to
 * string. Nothing is cached, so a change to the table shows on the next read. The class has no
 * fields and its constructor sets nothing, so any instance gives the same results as any other.
 * Several names here also appear in dialog classes with different keys, so the class a caller goes
 * through decides which entry is shown.
 */
using System;
using UnityEngine;
using SimpleJson;

public class XCommon {
	public XCommon() {
		;
	}
	
	
	
	/// <summary>
	/// Each getter repeats one lookup. Reading Mix twice performs two lookups of key id522 and
	/// returns whatever the table holds at each moment.
	/// </summary>
	public string Mix { get {return (string)Language.listId["id522"];} }
		
	
	
	
	
	/// <summary>
	/// Alliances reads id500 and Alliance reads id5886, so the singular and plural labels are
	/// independent entries.
	/// </summary>
	public string Alliances { get {return (string)Language.listId["id500"];} }
		
	
	
	
	
	/// <summary>
	/// SpeedUp (id539), SpeedUpOn (id7927) and TimeDicreasedOn (id7928) are three separate entries.
	/// Changing one leaves the others' text as it was.
	/// </summary>
	public string SpeedUp { get {return (string)Language.listId["id539"];} }
		
	
	
	
	
	public string Skills { get {return (string)Language.listId["id2598"];} }
		
	
	
	
	
	public string CancelInvitation { get {return (string)Language.listId["id2059"];} }
		
	
	
	
	
	
	public string MarkAsRead { get {return (string)Language.listId["id2230"];} }
		
	
	
	
	
	
	public string Hero { get {return (string)Language.listId["id5885"];} }
		
	
	
	
	
	public string Capture { get {return (string)Language.listId["id508"];} }
		
	
	
	
	
	public string AcceptToClan { get {return (string)Language.listId["id2143"];} }
		
	
	
	
	
	public string Hide { get {return (string)Language.listId["id2017"];} }
		
	
	
	
	
	public string Copy { get {return (string)Language.listId["id2381"];} }
		
	
	
	
	
	public string Mark { get {return (string)Language.listId["id3409"];} }
		
	
	
	
	
	public string Add { get {return (string)Language.listId["id2231"];} }
		
	
	
	
	
	public string SelectAll { get {return (string)Language.listId["id505"];} }
		
	
	
	
	
	public string Agree { get {return (string)Language.listId["id7560"];} }
		
	
	
	
	
	public string Support { get {return (string)Language.listId["id3303"];} }
		
	
	
	
	
	public string TimeDicreasedOn { get {return (string)Language.listId["id7928"];} }
		
	
	
	
	
	public string GetPoints { get {return (string)Language.listId["id1794"];} }
		
	
	
	
	
	public string Create { get {return (string)Language.listId["id1989"];} }
		
	
	
	
	
	/// <summary>
	/// ImproveNowResearches reads id1031 and ImproveResearches reads id1030. ImproveNow (id538) and
	/// Improve (id537) form a separate pair.
	/// </summary>
	public string ImproveNowResearches { get {return (string)Language.listId["id1031"];} }
		
	
	
	
	
	public string Search { get {return (string)Language.listId["id1185"];} }
		
	
	
	
	
	public string Previous { get {return (string)Language.listId["id2332"];} }
		
	
	
	
	
	public string Collect { get {return (string)Language.listId["id530"];} }
		
	
	
	
	
	/// <summary>
	/// DeleteChosen (id2082) and RemoveSelected (id3463) read different keys, so screens using one
	/// are unaffected by edits to the other.
	/// </summary>
	public string DeleteChosen { get {return (string)Language.listId["id2082"];} }
		
	
	
	
	
	public string ReadMessage { get {return (string)Language.listId["id2302"];} }
		
	
	
	
	
	public string ToBankBtn { get {return (string)Language.listId["id8170"];} }
		
	
	
	
	
	public string VipStatuses { get {return (string)Language.listId["id2582"];} }
		
	
	
	
	
	public string AcceptInvitation { get {return (string)Language.listId["id2058"];} }
		
	
	
	
	
	public string Teleport { get {return (string)Language.listId["id533"];} }
		
	
	
	
	
	public string Save { get {return (string)Language.listId["id531"];} }
		
	
	
	
	
	public string Assault { get {return (string)Language.listId["id544"];} }
		
	
	
	
	
	/// <summary>
	/// Units_Duplicate reads id11512 and Units reads id8114. Both are kept, and neither getter
	/// refers to the other.
	/// </summary>
	public string Units_Duplicate { get {return (string)Language.listId["id11512"];} }
		
	
	
	
	
	/// <summary>
	/// Max (id1187) and Maximum (id7933) are distinct entries. The getter only returns text and
	/// computes no maximum.
	/// </summary>
	public string Max { get {return (string)Language.listId["id1187"];} }
		
	
	
	
	
	public string Random { get {return (string)Language.listId["id2034"];} }
		
	
	
	
	
	public string ReplaceBtn { get {return (string)Language.listId["id11540"];} }
		
	
	
	
	
	public string Unlock { get {return (string)Language.listId["id6299"];} }
		
	
	
	
	
	public string Bank { get {return (string)Language.listId["id1080"];} }
		
	
	
	
	
	public string ImproveStorage { get {return (string)Language.listId["id1179"];} }
		
	
	
	
	
	public string FacebookBtn { get {return (string)Language.listId["id11528"];} }
		
	
	
	
	
	public string BuyAndGift { get {return (string)Language.listId["id219"];} }
		
	
	
	
	
	public string SkillBtn { get {return (string)Language.listId["id8082"];} }
		
	
	
	
	
	public string AddAll { get {return (string)Language.listId["id2264"];} }
		
	
	
	
	
	public string StartGame { get {return (string)Language.listId["id4991"];} }
		
	
	
	
	
	/// <summary>
	/// Improve reads id537, next to ImproveNow at id538. BuildNow and Build (id525, id524) and
	/// TrainNow and Train (id535, id534) follow the same adjacent layout.
	/// </summary>
	public string Improve { get {return (string)Language.listId["id537"];} }
		
	
	
	
	
	public string ChangePosition { get {return (string)Language.listId["id2118"];} }
		
	
	
	
	
	
	public string Management { get {return (string)Language.listId["id2116"];} }
		
	
	
	
	
	public string ViewAllItems { get {return (string)Language.listId["id3453"];} }
		
	
	
	
	
	public string btnFuse { get {return (string)Language.listId["id8255"];} }
		
	
	
	
	
	public string Spy { get {return (string)Language.listId["id540"];} }
		
	
	
	
	
	public string GetVipPoints { get {return (string)Language.listId["id2927"];} }
		
	
	
	
	
	/// <summary>
	/// ReturnTo (id11876), Return (id641) and Back (id541) are three independent entries for
	/// similar labels.
	/// </summary>
	public string ReturnTo { get {return (string)Language.listId["id11876"];} }
		
	
	
	
	
	public string AskQuestion { get {return (string)Language.listId["id2408"];} }
		
	
	
	
	
	public string DeleteLetter { get {return (string)Language.listId["id2280"];} }
		
	
	
	
	
	public string Craft { get {return (string)Language.listId["id2216"];} }
		
	
	
	
	
	public string ResurrectionBtn { get {return (string)Language.listId["id8089"];} }
		
	
	
	
	
	public string AppointLeader { get {return (string)Language.listId["id2161"];} }
		
	
	
	
	
	public string ChangeLook { get {return (string)Language.listId["id2853"];} }
		
	
	
	
	
	/// <summary>
	/// Delete reads id536 and Remove reads id6236. DeleteLetter, DeleteReport and DeleteContact
	/// each read their own keys too.
	/// </summary>
	public string Delete { get {return (string)Language.listId["id536"];} }
		
	
	
	
	
	public string Return { get {return (string)Language.listId["id641"];} }
		
	
	
	
	
	public string ExploreNow { get {return (string)Language.listId["id510"];} }
		
	
	
	
	
	public string Combine { get {return (string)Language.listId["id1968"];} }
		
	
	
	
	
	public string BuyVIP { get {return (string)Language.listId["id512"];} }
		
	
	
	
	
	/// <summary>
	/// Money, Wood, Stone, Metal, Food and Silver read the consecutive keys id1141 to id1146, with
	/// Experience at id1140 and Gold separately at id1711.
	/// </summary>
	public string Money { get {return (string)Language.listId["id1141"];} }
		
	
	
	
	
	public string btnCrush { get {return (string)Language.listId["id8291"];} }
		
	
	
	
	
	public string Bonuses { get {return (string)Language.listId["id2597"];} }
		
	
	
	
	
	public string Update { get {return (string)Language.listId["id4975"];} }
		
	
	
	
	
	public string CitySkinCaption { get {return (string)Language.listId["id11484"];} }
		
	
	
	
	
	public string Done { get {return (string)Language.listId["id11497"];} }
		
	
	
	
	
	public string DisconnectFromFacebook { get {return (string)Language.listId["id2876"];} }
		
	
	
	
	
	public string Use { get {return (string)Language.listId["id963"];} }
		
	
	
	
	
	/// <summary>
	/// Attack reads id501 and ToAttack reads id502, so the two forms can be worded differently in
	/// the table.
	/// </summary>
	public string Attack { get {return (string)Language.listId["id501"];} }
		
	
	
	
	
	public string InviteToClan { get {return (string)Language.listId["id2790"];} }
		
	
	
	
	
	/// <summary>
	/// Buy (id511), Procure (id5862) and Purchase (id5863) are three separate purchase labels, each
	/// looked up on its own.
	/// </summary>
	public string Buy { get {return (string)Language.listId["id511"];} }
		
	
	
	
	
	public string SendBack { get {return (string)Language.listId["id2393"];} }
		
	
	
	
	
	public string SendRequest { get {return (string)Language.listId["id2050"];} }
		
	
	
	
	
	public string KnowledgeBtn { get {return (string)Language.listId["id8083"];} }
		
	
	
	
	
	public string Select { get {return (string)Language.listId["id6254"];} }
		
	
	
	
	
	public string ReferenceData { get {return (string)Language.listId["id2410"];} }
		
	
	
	
	
	public string EquipHero { get {return (string)Language.listId["id226"];} }
		
	
	
	
	
	/// <summary>
	/// Continue (id4992) and GoOn (id1812) are separate entries, as are Complete (id1811), Done
	/// (id11497) and Fulfil (id1201).
	/// </summary>
	public string Continue { get {return (string)Language.listId["id4992"];} }
		
	
	
	
	
	public string Move { get {return (string)Language.listId["id521"];} }
		
	
	
	
	
	public string Review { get {return (string)Language.listId["id2784"];} }
		
	
	
	
	
	public string Leagues { get {return (string)Language.listId["id6264"];} }
		
	
	
	
	
	public string SpeedUpOn { get {return (string)Language.listId["id7927"];} }
		
	
	
	
	
	/// <summary>
	/// This ChangeName reads id2426, while XAlliance_PlayerIn_Dialog.ChangeName reads id2132.
	/// Callers get different text depending on the class they use.
	/// </summary>
	public string ChangeName { get {return (string)Language.listId["id2426"];} }
		
	
	
	
	
	public string Fulfil { get {return (string)Language.listId["id1201"];} }
		
	
	
	
	
	public string Achievements { get {return (string)Language.listId["id7703"];} }
		
	
	
	
	
	/// <summary>
	/// The entry is returned as stored in the table. Any list of bonuses is added by the caller,
	/// not here.
	/// </summary>
	public string ApplyingThisTtemWillGiveYouFollowingBonuses { get {return (string)Language.listId["id11439"];} }
		
	
	
	
	
	public string RejectInvitation { get {return (string)Language.listId["id2284"];} }
		
	
	
	
	
	public string ImproveNow { get {return (string)Language.listId["id538"];} }
		
	
	
	
	
	public string TermsOfUse { get {return (string)Language.listId["id2411"];} }
		
	
	
	
	
	public string DialogNotEnoughStoneCaption { get {return (string)Language.listId["id8179"];} }
		
	
	
	
	
	public string Reinforcement { get {return (string)Language.listId["id523"];} }
		
	
	
	
	
	public string Deselect { get {return (string)Language.listId["id2083"];} }
		
	
	
	
	
	public string Close { get {return (string)Language.listId["id1995"];} }
		
	
	
	
	
	public string RemoveSelected { get {return (string)Language.listId["id3463"];} }
		
	
	
	
	
	public string Info { get {return (string)Language.listId["id6293"];} }
		
	
	
	
	
	public string Edit { get {return (string)Language.listId["id527"];} }
		
	
	
	
	
	public string KingdomsMapBtn { get {return (string)Language.listId["id11655"];} }
		
	
	
	
	
	public string Join { get {return (string)Language.listId["id2040"];} }
		
	
	
	
	
	/// <summary>
	/// ToSearch (id2846) pairs with Search (id1185) in the same way ToAttack pairs with Attack.
	/// </summary>
	public string ToAttack { get {return (string)Language.listId["id502"];} }
		
	
	
	
	
	public string Withdraw { get {return (string)Language.listId["id516"];} }
		
	
	
	
	
	public string Build { get {return (string)Language.listId["id524"];} }
		
	
	
	
	
	public string Discuss { get {return (string)Language.listId["id3417"];} }
		
	
	
	
	
	public string RejectApplication { get {return (string)Language.listId["id2144"];} }
		
	
	
	
	
	public string RemoveBuilding { get {return (string)Language.listId["id529"];} }
		
	
	
	
	
	public string ToSearch { get {return (string)Language.listId["id2846"];} }
		
	
	
	
	
	/// <summary>
	/// DeblockChosen (id2415), Deblock (id543) and Block (id503) are independent entries.
	/// </summary>
	public string DeblockChosen { get {return (string)Language.listId["id2415"];} }
		
	
	
	
	
	/// <summary>
	/// PointsOfLoyalty reads id5834 and PointsOfValour reads id5833.
	/// </summary>
	public string PointsOfLoyalty { get {return (string)Language.listId["id5834"];} }
		
	
	
	
	
	public string Form { get {return (string)Language.listId["id6298"];} }
		
	
	
	
	
	public string BuyAndApply { get {return (string)Language.listId["id513"];} }
		
	
	
	
	
	public string Link { get {return (string)Language.listId["id1717"];} }
		
	
	
	
	
	public string Destroy { get {return (string)Language.listId["id1993"];} }
		
	
	
	
	
	public string Gold { get {return (string)Language.listId["id1711"];} }
		
	
	
	
	
	public string Back { get {return (string)Language.listId["id541"];} }
		
	
	
	
	
	public string Restore { get {return (string)Language.listId["id504"];} }
		
	
	
	
	
	public string Open { get {return (string)Language.listId["id2005"];} }
		
	
	
	
	
	public string Miles { get {return (string)Language.listId["id11636"];} }
		
	
	
	
	
	public string TakeOffFromHero { get {return (string)Language.listId["id227"];} }
		
	
	
	
	
	public string Begin { get {return (string)Language.listId["id2578"];} }
		
	
	
	
	
	/// <summary>
	/// Power here reads id5516, while XAlliance_PlayerIn_Dialog.Power reads id2071.
	/// </summary>
	public string Power { get {return (string)Language.listId["id5516"];} }
		
	
	
	
	
	/// <summary>
	/// The timer labels Timer_Day, Timer_Hour, Timer_Minute, Timer_Second and Timer_Week read the
	/// consecutive keys id2403 to id2407. This class formats no durations; it only supplies the
	/// unit texts.
	/// </summary>
	public string Timer_Day { get {return (string)Language.listId["id2403"];} }
		
	
	
	
	
	public string RestoreSavedAccountBtn { get {return (string)Language.listId["id11507"];} }
		
	
	
	
	
	public string HelpAll { get {return (string)Language.listId["id2104"];} }
		
	
	
	
	
	/// <summary>
	/// Kingdom reads id6454 and KingdomsMapBtn reads id11655, so the plain label and the button
	/// label can differ.
	/// </summary>
	public string Kingdom { get {return (string)Language.listId["id6454"];} }
		
	
	
	
	
	public string Message { get {return (string)Language.listId["id2916"];} }
		
	
	
	
	
	public string ExpelFromClan { get {return (string)Language.listId["id2855"];} }
		
	
	
	
	
	public string GoOn { get {return (string)Language.listId["id1812"];} }
		
	
	
	
	
	public string ImproveResearches { get {return (string)Language.listId["id1030"];} }
		
	
	
	
	
	public string Timer_Minute { get {return (string)Language.listId["id2405"];} }
		
	
	
	
	
	public string Procure { get {return (string)Language.listId["id5862"];} }
		
	
	
	
	
	public string Activate { get {return (string)Language.listId["id2929"];} }
		
	
	
	
	
	public string Stone { get {return (string)Language.listId["id1143"];} }
		
	
	
	
	
	public string Complete { get {return (string)Language.listId["id1811"];} }
		
	
	
	
	
	public string DeleteContact { get {return (string)Language.listId["id2169"];} }
		
	
	
	
	
	public string ChangeIcon { get {return (string)Language.listId["id2427"];} }
		
	
	
	
	
	public string Timer_Hour { get {return (string)Language.listId["id2404"];} }
		
	
	
	
	
	public string Explore { get {return (string)Language.listId["id509"];} }
		
	
	
	
	
	public string Cancel { get {return (string)Language.listId["id515"];} }
		
	
	
	
	
	public string Apply { get {return (string)Language.listId["id526"];} }
		
	
	
	
	
	public string ItemInfo { get {return (string)Language.listId["id11438"];} }
		
	
	
	
	
	public string PrivacyPolicy { get {return (string)Language.listId["id2412"];} }
		
	
	
	
	
	public string WriteToLeader { get {return (string)Language.listId["id2215"];} }
		
	
	
	
	
	public string Reconnaissance { get {return (string)Language.listId["id542"];} }
		
	
	
	
	
	public string Contains { get {return (string)Language.listId["id11873"];} }
		
	
	
	
	
	public string ChangeTitle { get {return (string)Language.listId["id2429"];} }
		
	
	
	
	
	public string Onslaught { get {return (string)Language.listId["id6217"];} }
		
	
	
	
	
	public string CreateClan { get {return (string)Language.listId["id2037"];} }
		
	
	
	
	
	public string Information { get {return (string)Language.listId["id2049"];} }
		
	
	
	
	
	public string Send { get {return (string)Language.listId["id517"];} }
		
	
	
	
	
	public string Remove { get {return (string)Language.listId["id6236"];} }
		
	
	
	
	
	public string GoTo { get {return (string)Language.listId["id520"];} }
		
	
	
	
	
	public string NoRunningProcesses { get {return (string)Language.listId["id11875"];} }
		
	
	
	
	
	public string HowGetStoneBtn { get {return (string)Language.listId["id8178"];} }
		
	
	
	
	
	public string Maximum { get {return (string)Language.listId["id7933"];} }
		
	
	
	
	
	public string Restart { get {return (string)Language.listId["id519"];} }
		
	
	
	
	
	public string Disassemble { get {return (string)Language.listId["id1200"];} }
		
	
	
	
	
	public string CancelRequest { get {return (string)Language.listId["id2060"];} }
		
	
	
	
	
	public string Reload { get {return (string)Language.listId["id8051"];} }
		
	
	
	
	
	public string Hire { get {return (string)Language.listId["id1825"];} }
		
	
	
	
	
	public string ChangeLanguage { get {return (string)Language.listId["id528"];} }
		
	
	
	
	
	public string DeleteReport { get {return (string)Language.listId["id2330"];} }
		
	
	
	
	
	public string Timer_Week { get {return (string)Language.listId["id2407"];} }
		
	
	
	
	
	public string SetUp { get {return (string)Language.listId["id7508"];} }
		
	
	
	
	
	/// <summary>
	/// The raw entry is returned unchanged. Filling in a count is left to whoever shows it.
	/// </summary>
	public string FullListNItems { get {return (string)Language.listId["id3454"];} }
		
	
	
	
	
	public string Wood { get {return (string)Language.listId["id1142"];} }
		
	
	
	
	
	public string MoreInfo { get {return (string)Language.listId["id7890"];} }
		
	
	
	
	
	public string Timer_Second { get {return (string)Language.listId["id2406"];} }
		
	
	
	
	
	public string SendMarch { get {return (string)Language.listId["id518"];} }
		
	
	
	
	
	public string Participate { get {return (string)Language.listId["id6238"];} }
		
	
	
	
	
	public string DeleteProfile { get {return (string)Language.listId["id2428"];} }
		
	
	
	
	
	public string SendMessage { get {return (string)Language.listId["id2254"];} }
		
	
	
	
	
	public string Next { get {return (string)Language.listId["id2331"];} }
		
	
	
	
	
	/// <summary>
	/// Noo reads id514 and is the counterpart of Yes at id506. Both are plain lookups with no logic
	/// attached.
	/// </summary>
	public string Noo { get {return (string)Language.listId["id514"];} }
		
	
	
	
	
	public string Unlink { get {return (string)Language.listId["id1720"];} }
		
	
	
	
	
	public string Title { get {return (string)Language.listId["id6327"];} }
		
	
	
	
	
	public string Train { get {return (string)Language.listId["id534"];} }
		
	
	
	
	
	public string Take { get {return (string)Language.listId["id507"];} }
		
	
	
	
	
	public string GooglePlayBtn { get {return (string)Language.listId["id11529"];} }
		
	
	
	
	
	public string btnAccount { get {return (string)Language.listId["id11502"];} }
		
	
	
	
	
	public string Start { get {return (string)Language.listId["id532"];} }
		
	
	
	
	
	public string GetMaterial { get {return (string)Language.listId["id1969"];} }
		
	
	
	
	
	public string Experience { get {return (string)Language.listId["id1140"];} }
		
	
	
	
	
	public string Food { get {return (string)Language.listId["id1145"];} }
		
	
	
	
	
	public string Heal { get {return (string)Language.listId["id2263"];} }
		
	
	
	
	
	public string Store { get {return (string)Language.listId["id1701"];} }
		
	
	
	
	
	public string GroupOnFacebook { get {return (string)Language.listId["id2409"];} }
		
	
	
	
	
	public string GameCenterBtn { get {return (string)Language.listId["id11530"];} }
		
	
	
	
	
	public string Attach { get {return (string)Language.listId["id1086"];} }
		
	
	
	
	
	public string Loading { get {return (string)Language.listId["id8101"];} }
		
	
	
	
	
	public string ChangeSkin { get {return (string)Language.listId["id11435"];} }
		
	
	
	
	
	public string Boosts { get {return (string)Language.listId["id977"];} }
		
	
	
	
	
	/// <summary>
	/// Enter reads id3464 and Enter2 reads id6399. They are two separate entries, and neither falls
	/// back to the other.
	/// </summary>
	public string Enter { get {return (string)Language.listId["id3464"];} }
		
	
	
	
	
	public string ChangeNameOfCity { get {return (string)Language.listId["id3151"];} }
		
	
	
	
	
	/// <summary>
	/// This WriteMessage reads id2080, while XAlliance_PlayerIn_Dialog.WriteMessage reads id2084.
	/// </summary>
	public string WriteMessage { get {return (string)Language.listId["id2080"];} }
		
	
	
	
	
	public string Enter2 { get {return (string)Language.listId["id6399"];} }
		
	
	
	
	
	public string TrainNow { get {return (string)Language.listId["id535"];} }
		
	
	
	
	
	public string Yes { get {return (string)Language.listId["id506"];} }
		
	
	
	
	
	public string Block { get {return (string)Language.listId["id503"];} }
		
	
	
	
	
	public string Alliance { get {return (string)Language.listId["id5886"];} }
		
	
	
	
	
	public string FreeOfCharge { get {return (string)Language.listId["id2817"];} }
		
	
	
	
	
	public string BuildNow { get {return (string)Language.listId["id525"];} }
		
	
	
	
	
	public string Rate { get {return (string)Language.listId["id6338"];} }
		
	
	
	
	
	public string Silver { get {return (string)Language.listId["id1146"];} }
		
	
	
	
	
	public string Dismiss { get {return (string)Language.listId["id1821"];} }
		
	
	
	
	
	public string Units { get {return (string)Language.listId["id8114"];} }
		
	
	
	
	
	public string Purchase { get {return (string)Language.listId["id5863"];} }
		
	
	
	
	
	public string Deblock { get {return (string)Language.listId["id543"];} }
		
	
	
	
	
	public string Processes { get {return (string)Language.listId["id11874"];} }
		
	
	
	
	
	public string Metal { get {return (string)Language.listId["id1144"];} }
		
	
	
	
	
	public string Expand { get {return (string)Language.listId["id2016"];} }
		
	
	
	
	
	public string Action { get {return (string)Language.listId["id6021"];} }
		
	
	
	
	
	public string MomentBtn { get {return (string)Language.listId["id8181"];} }
		
	
	
	
	
	public string Help { get {return (string)Language.listId["id1186"];} }
		
	
	
	
	
	public string JoinClan { get {return (string)Language.listId["id1160"];} }
		
	
	
	
	
	/// <summary>
	/// This last property follows the same pattern as the rest: one fixed key, looked up again on
	/// every read.
	/// </summary>
	public string PointsOfValour { get {return (string)Language.listId["id5833"];} }
}
