/*
 * Holds the translated texts as one parsed JSON table and one object per text group, each kept in
 * a public static field that other files read directly. For example, Language.Armors and
 * Language.Forge_Dialog are read when an armour row is built, Language.Jewellery_Dialog for the
 * gem screens and Language.Stronghold_Dialog for the item-use panels. initialize must run before
 * any of these reads. It parses the JSON into listId first and then constructs every group in the
 * order the fields are declared. Calling initialize again replaces every field with a new object,
 * but code that kept a reference to an old group still reads the old texts.
 */
using SimpleJson;

/// <summary>
/// Hub of the translated texts. <see cref="listId"/> holds the parsed table ("idN" -> text), and
/// every text group is a static field named as its X class without the leading X
/// (Language.Common is an XCommon). LanguageBinding finds a group by name with
/// typeof(Language).GetField, so the groups must stay public static fields, not properties.
/// </summary>
public static class Language
{
    /// <summary>
    /// The parsed text table; null until <see cref="initialize"/> runs.
    /// </summary>
    public static JSONNode listId;

    /// <summary>
    /// The fields are declared in the same order as the assignments in initialize. A new group
    /// needs both a field here and a line there; a field with no line stays null for good.
    /// </summary>
    public static XAcquaintanceWithPlayer_Dialog AcquaintanceWithPlayer_Dialog;
    public static XAlliance_PlayerIn_ApplicationsForMembership_Screen Alliance_PlayerIn_ApplicationsForMembership_Screen;
    public static XAlliance_PlayerIn_BattlesOfClanParticipants_Screen Alliance_PlayerIn_BattlesOfClanParticipants_Screen;
    public static XAlliance_PlayerIn_ChangeDescription_Screen Alliance_PlayerIn_ChangeDescription_Screen;
    /// <summary>
    /// AllianceChangeNameDialog takes its body text from this group.
    /// </summary>
    public static XAlliance_PlayerIn_ChangeName_Screen Alliance_PlayerIn_ChangeName_Screen;
    /// <summary>
    /// AllianceCrestEditDialog takes EditClanEmblem from this group.
    /// </summary>
    public static XAlliance_PlayerIn_Dialog Alliance_PlayerIn_Dialog;
    public static XAlliance_PlayerIn_EnlistmentToClan_Screen Alliance_PlayerIn_EnlistmentToClan_Screen;
    public static XAlliance_PlayerIn_GiftToClansman_Screen Alliance_PlayerIn_GiftToClansman_Screen;
    public static XAlliance_PlayerIn_HelpClan_Screen Alliance_PlayerIn_HelpClan_Screen;
    public static XAlliance_PlayerIn_MessageToAllClanParticipants_Screen Alliance_PlayerIn_MessageToAllClanParticipants_Screen;
    public static XAlliance_PlayerIn_PlayerMenu_Screen Alliance_PlayerIn_PlayerMenu_Screen;
    public static XAlliance_PlayerIn_SentInvitations_Screen Alliance_PlayerIn_SentInvitations_Screen;
    public static XAlliance_PlayerIn_Statistics_Screen Alliance_PlayerIn_Statistics_Screen;
    public static XAlliance_PlayerIn_TransferPower_Screen Alliance_PlayerIn_TransferPower_Screen;
    public static XAlliance_PlayerNotIn_Dialog Alliance_PlayerNotIn_Dialog;
    public static XAnotherAlliance_Information_Dialog AnotherAlliance_Information_Dialog;
    /// <summary>
    /// JewelryArmorItem indexes Armors_Name with the armour Id and casts the result to string for
    /// the row's name.
    /// </summary>
    public static XArmors Armors;
    public static XArmorsMoreDetailed_Dialog ArmorsMoreDetailed_Dialog;
    public static XAttack_Dialog Attack_Dialog;
    public static XBank_Dialog Bank_Dialog;
    public static XBarracks_Dialog Barracks_Dialog;
    public static XBlacklist_Dialog Blacklist_Dialog;
    public static XBookmarks_Dialog Bookmarks_Dialog;
    public static XBoosts Boosts;
    public static XBottomPanel BottomPanel;
    public static XBuildingInfo BuildingInfo;
    public static XBuildings Buildings;
    public static XBuildings_Store_Dialog Buildings_Store_Dialog;
    public static XChat_Dialog Chat_Dialog;
    public static XChest_Dialog Chest_Dialog;
    public static XCity_Dialog City_Dialog;
    public static XClanStore_Dialog ClanStore_Dialog;
    public static XCommandCenter_Dialog CommandCenter_Dialog;
    public static XCommandCenter_ForcesInLocations_Screen CommandCenter_ForcesInLocations_Screen;
    public static XCommandCenter_MarchMoreDetailed_Screen CommandCenter_MarchMoreDetailed_Screen;
    /// <summary>
    /// Common.Combine becomes the label of the combination block's Combine button.
    /// </summary>
    public static XCommon Common;
    public static XDailyCompetitions_Dialog DailyCompetitions_Dialog;
    public static XEmbassy_Dialog Embassy_Dialog;
    /// <summary>
    /// The armour row indexes Material_Types with the int value of the piece's MaterialClassType.
    /// </summary>
    public static XForge_Dialog Forge_Dialog;
    public static XGameAccountConnection_Dialog GameAccountConnection_Dialog;
    public static XGettingLevel_Dialog GettingLevel_Dialog;
    public static XHelp_Dialog Help_Dialog;
    /// <summary>
    /// Inside this class, the plain name Helper binds to this field, not to the Helper class that
    /// other files call (such as Helper.GetLocalizedProtectionType). Code added here that needs
    /// that class must qualify it.
    /// </summary>
    public static XHelper Helper;
    public static XHero_Skills Hero_Skills;
    public static XInformation_AboutOtherPlayers_Dialog Information_AboutOtherPlayers_Dialog;
    public static XInvadersReport_Dialog InvadersReport_Dialog;
    public static XItems Items;
    /// <summary>
    /// ItemShopPanel takes its caption and both store tab labels from this group.
    /// </summary>
    public static XItems_Store_Dialog Items_Store_Dialog;
    public static XItemsOfResourseReplenishment_Dialog ItemsOfResourseReplenishment_Dialog;
    /// <summary>
    /// The combination block's progress text and the empty gem-store warning come from this group.
    /// </summary>
    public static XJewellery_Dialog Jewellery_Dialog;
    public static XJewellery_MoreInformation Jewellery_MoreInformation;
    public static XKingdom_Dialog Kingdom_Dialog;
    /// <summary>
    /// KingdomsCompetitionPanel takes its caption from this group.
    /// </summary>
    public static XKingdomsWar KingdomsWar;
    public static XLazaret_Dialog Lazaret_Dialog;
    public static XLocations Locations;
    public static XLocations_Dialog Locations_Dialog;
    public static XMail_Dialog Mail_Dialog;
    public static XMailMoreDetailed_Dialogs MailMoreDetailed_Dialogs;
    public static XMaintenanceAndForcedUpdate_Dialog MaintenanceAndForcedUpdate_Dialog;
    public static XMarket_Dialog Market_Dialog;
    public static XMaterials Materials;
    public static XMenu_Dialog Menu_Dialog;
    public static XMessage Message;
    public static XNews News;
    public static XOnslaughtMoreDetailed_Dialog OnslaughtMoreDetailed_Dialog;
    public static XOpeningCinematic OpeningCinematic;
    public static XPalaceWarrior_AnySkill_Screen PalaceWarrior_AnySkill_Screen;
    public static XPalaceWarrior_Armor_Screen PalaceWarrior_Armor_Screen;
    public static XPalaceWarrior_BuyHeroExperience_Screen PalaceWarrior_BuyHeroExperience_Screen;
    public static XPalaceWarrior_ChangeHeroAppearance_Screen PalaceWarrior_ChangeHeroAppearance_Screen;
    public static XPalaceWarrior_Dialog PalaceWarrior_Dialog;
    public static XPalaceWarrior_HeroBonuses_Screen PalaceWarrior_HeroBonuses_Screen;
    public static XPalaceWarrior_HeroSkills_Screen PalaceWarrior_HeroSkills_Screen;
    public static XPlaceOfPower_Title_Dialog PlaceOfPower_Title_Dialog;
    public static XPromoCode PromoCode;
    public static XQuests Quests;
    public static XQuests_Dialog Quests_Dialog;
    public static XRanking_Dialog Ranking_Dialog;
    public static XReportsMoreDetailed_Dialogs ReportsMoreDetailed_Dialogs;
    public static XResearches Researches;
    public static XResearches_Dialog Researches_Dialog;
    public static XRewardForBuildingsImprovement RewardForBuildingsImprovement;
    public static XRewardForDailyEntranceToGame_Dialog RewardForDailyEntranceToGame_Dialog;
    public static XRoulette_Dialog Roulette_Dialog;
    public static XSetHero SetHero;
    public static XSettings_Dialog Settings_Dialog;
    public static XSpeedUpProcess_Dialog SpeedUpProcess_Dialog;
    public static XStorage_Dialog Storage_Dialog;
    /// <summary>
    /// The item-use panels build their captions from this group, and for two of them join two of
    /// its texts with "\n" to make the body.
    /// </summary>
    public static XStronghold_Dialog Stronghold_Dialog;
    public static XStronghold_Statistics_AnyResourse_Screen Stronghold_Statistics_AnyResourse_Screen;
    public static XStronghold_Statistics_Attack_Screen Stronghold_Statistics_Attack_Screen;
    public static XStronghold_Statistics_Defense_Screen Stronghold_Statistics_Defense_Screen;
    public static XStronghold_Statistics_Espionage_Screen Stronghold_Statistics_Espionage_Screen;
    public static XStronghold_Statistics_HelpByResources_Screen Stronghold_Statistics_HelpByResources_Screen;
    public static XStronghold_Statistics_Looted_Screen Stronghold_Statistics_Looted_Screen;
    public static XStronghold_Statistics_Miscellaneous_Screen Stronghold_Statistics_Miscellaneous_Screen;
    public static XStronghold_Statistics_Power_Screen Stronghold_Statistics_Power_Screen;
    public static XStronghold_Statistics_Rating_Screen Stronghold_Statistics_Rating_Screen;
    public static XStronghold_Statistics_Reinforcements_Screen Stronghold_Statistics_Reinforcements_Screen;
    public static XTasks Tasks;
    public static XTasks_Dialog Tasks_Dialog;
    public static XTutorial Tutorial;
    public static XTypes_Of_System_Messages Types_Of_System_Messages;
    public static XUnits Units;
    public static XUnits_Dialog Units_Dialog;
    public static XVip_Bonuses_Screen Vip_Bonuses_Screen;
    public static XVip_Dialog Vip_Dialog;
    public static XVip_GettingNewLevel_Screen Vip_GettingNewLevel_Screen;
    public static XVIP_Purchase_Dialog VIP_Purchase_Dialog;
    public static XWarBloc_Dialog WarBloc_Dialog;
    public static XWatchTower_Dialog WatchTower_Dialog;

    /// <summary>
    /// Parses the table and gives every group a fresh instance. The groups cache their lists, so
    /// keeping the old instances would keep the old language's lists after a switch. The groups
    /// stay null until this runs: Game and ConnectionErrorDialog test Language.Message against
    /// null to fall back to LanguageDefaults.
    /// </summary>
    public static void initialize(string json)
    {
        // The table is parsed before any group is built, so a group constructor that reads listId
        // sees the new table. If parsing throws, the method stops before any field is changed, and
        // the previous table and groups stay in place.
        listId = JSON.Parse(json);

        // Groups are built one at a time, top to bottom. On the first call, a group constructor
        // that reads a group assigned later still finds that field null.
        AcquaintanceWithPlayer_Dialog = new XAcquaintanceWithPlayer_Dialog();
        Alliance_PlayerIn_ApplicationsForMembership_Screen = new XAlliance_PlayerIn_ApplicationsForMembership_Screen();
        Alliance_PlayerIn_BattlesOfClanParticipants_Screen = new XAlliance_PlayerIn_BattlesOfClanParticipants_Screen();
        Alliance_PlayerIn_ChangeDescription_Screen = new XAlliance_PlayerIn_ChangeDescription_Screen();
        Alliance_PlayerIn_ChangeName_Screen = new XAlliance_PlayerIn_ChangeName_Screen();
        Alliance_PlayerIn_Dialog = new XAlliance_PlayerIn_Dialog();
        Alliance_PlayerIn_EnlistmentToClan_Screen = new XAlliance_PlayerIn_EnlistmentToClan_Screen();
        Alliance_PlayerIn_GiftToClansman_Screen = new XAlliance_PlayerIn_GiftToClansman_Screen();
        Alliance_PlayerIn_HelpClan_Screen = new XAlliance_PlayerIn_HelpClan_Screen();
        Alliance_PlayerIn_MessageToAllClanParticipants_Screen = new XAlliance_PlayerIn_MessageToAllClanParticipants_Screen();
        Alliance_PlayerIn_PlayerMenu_Screen = new XAlliance_PlayerIn_PlayerMenu_Screen();
        Alliance_PlayerIn_SentInvitations_Screen = new XAlliance_PlayerIn_SentInvitations_Screen();
        Alliance_PlayerIn_Statistics_Screen = new XAlliance_PlayerIn_Statistics_Screen();
        Alliance_PlayerIn_TransferPower_Screen = new XAlliance_PlayerIn_TransferPower_Screen();
        Alliance_PlayerNotIn_Dialog = new XAlliance_PlayerNotIn_Dialog();
        AnotherAlliance_Information_Dialog = new XAnotherAlliance_Information_Dialog();
        Armors = new XArmors();
        ArmorsMoreDetailed_Dialog = new XArmorsMoreDetailed_Dialog();
        Attack_Dialog = new XAttack_Dialog();
        Bank_Dialog = new XBank_Dialog();
        Barracks_Dialog = new XBarracks_Dialog();
        Blacklist_Dialog = new XBlacklist_Dialog();
        Bookmarks_Dialog = new XBookmarks_Dialog();
        Boosts = new XBoosts();
        BottomPanel = new XBottomPanel();
        BuildingInfo = new XBuildingInfo();
        Buildings = new XBuildings();
        Buildings_Store_Dialog = new XBuildings_Store_Dialog();
        Chat_Dialog = new XChat_Dialog();
        Chest_Dialog = new XChest_Dialog();
        City_Dialog = new XCity_Dialog();
        ClanStore_Dialog = new XClanStore_Dialog();
        CommandCenter_Dialog = new XCommandCenter_Dialog();
        CommandCenter_ForcesInLocations_Screen = new XCommandCenter_ForcesInLocations_Screen();
        CommandCenter_MarchMoreDetailed_Screen = new XCommandCenter_MarchMoreDetailed_Screen();
        Common = new XCommon();
        DailyCompetitions_Dialog = new XDailyCompetitions_Dialog();
        Embassy_Dialog = new XEmbassy_Dialog();
        Forge_Dialog = new XForge_Dialog();
        GameAccountConnection_Dialog = new XGameAccountConnection_Dialog();
        GettingLevel_Dialog = new XGettingLevel_Dialog();
        Help_Dialog = new XHelp_Dialog();
        // Here Helper is the text-group field, so this line replaces the group and leaves the
        // Helper class untouched.
        Helper = new XHelper();
        Hero_Skills = new XHero_Skills();
        Information_AboutOtherPlayers_Dialog = new XInformation_AboutOtherPlayers_Dialog();
        InvadersReport_Dialog = new XInvadersReport_Dialog();
        Items = new XItems();
        Items_Store_Dialog = new XItems_Store_Dialog();
        ItemsOfResourseReplenishment_Dialog = new XItemsOfResourseReplenishment_Dialog();
        Jewellery_Dialog = new XJewellery_Dialog();
        Jewellery_MoreInformation = new XJewellery_MoreInformation();
        Kingdom_Dialog = new XKingdom_Dialog();
        KingdomsWar = new XKingdomsWar();
        Lazaret_Dialog = new XLazaret_Dialog();
        Locations = new XLocations();
        Locations_Dialog = new XLocations_Dialog();
        Mail_Dialog = new XMail_Dialog();
        MailMoreDetailed_Dialogs = new XMailMoreDetailed_Dialogs();
        MaintenanceAndForcedUpdate_Dialog = new XMaintenanceAndForcedUpdate_Dialog();
        Market_Dialog = new XMarket_Dialog();
        Materials = new XMaterials();
        Menu_Dialog = new XMenu_Dialog();
        // During a call, groups assigned after this line may still be null or old even once
        // Message is set, so a non-null Message is not proof that the rest are ready.
        Message = new XMessage();
        News = new XNews();
        OnslaughtMoreDetailed_Dialog = new XOnslaughtMoreDetailed_Dialog();
        OpeningCinematic = new XOpeningCinematic();
        PalaceWarrior_AnySkill_Screen = new XPalaceWarrior_AnySkill_Screen();
        PalaceWarrior_Armor_Screen = new XPalaceWarrior_Armor_Screen();
        PalaceWarrior_BuyHeroExperience_Screen = new XPalaceWarrior_BuyHeroExperience_Screen();
        PalaceWarrior_ChangeHeroAppearance_Screen = new XPalaceWarrior_ChangeHeroAppearance_Screen();
        PalaceWarrior_Dialog = new XPalaceWarrior_Dialog();
        PalaceWarrior_HeroBonuses_Screen = new XPalaceWarrior_HeroBonuses_Screen();
        PalaceWarrior_HeroSkills_Screen = new XPalaceWarrior_HeroSkills_Screen();
        PlaceOfPower_Title_Dialog = new XPlaceOfPower_Title_Dialog();
        PromoCode = new XPromoCode();
        Quests = new XQuests();
        Quests_Dialog = new XQuests_Dialog();
        Ranking_Dialog = new XRanking_Dialog();
        ReportsMoreDetailed_Dialogs = new XReportsMoreDetailed_Dialogs();
        Researches = new XResearches();
        Researches_Dialog = new XResearches_Dialog();
        RewardForBuildingsImprovement = new XRewardForBuildingsImprovement();
        RewardForDailyEntranceToGame_Dialog = new XRewardForDailyEntranceToGame_Dialog();
        Roulette_Dialog = new XRoulette_Dialog();
        SetHero = new XSetHero();
        Settings_Dialog = new XSettings_Dialog();
        SpeedUpProcess_Dialog = new XSpeedUpProcess_Dialog();
        Storage_Dialog = new XStorage_Dialog();
        Stronghold_Dialog = new XStronghold_Dialog();
        Stronghold_Statistics_AnyResourse_Screen = new XStronghold_Statistics_AnyResourse_Screen();
        Stronghold_Statistics_Attack_Screen = new XStronghold_Statistics_Attack_Screen();
        Stronghold_Statistics_Defense_Screen = new XStronghold_Statistics_Defense_Screen();
        Stronghold_Statistics_Espionage_Screen = new XStronghold_Statistics_Espionage_Screen();
        Stronghold_Statistics_HelpByResources_Screen = new XStronghold_Statistics_HelpByResources_Screen();
        Stronghold_Statistics_Looted_Screen = new XStronghold_Statistics_Looted_Screen();
        Stronghold_Statistics_Miscellaneous_Screen = new XStronghold_Statistics_Miscellaneous_Screen();
        Stronghold_Statistics_Power_Screen = new XStronghold_Statistics_Power_Screen();
        Stronghold_Statistics_Rating_Screen = new XStronghold_Statistics_Rating_Screen();
        Stronghold_Statistics_Reinforcements_Screen = new XStronghold_Statistics_Reinforcements_Screen();
        Tasks = new XTasks();
        Tasks_Dialog = new XTasks_Dialog();
        Tutorial = new XTutorial();
        Types_Of_System_Messages = new XTypes_Of_System_Messages();
        Units = new XUnits();
        Units_Dialog = new XUnits_Dialog();
        Vip_Bonuses_Screen = new XVip_Bonuses_Screen();
        Vip_Dialog = new XVip_Dialog();
        Vip_GettingNewLevel_Screen = new XVip_GettingNewLevel_Screen();
        VIP_Purchase_Dialog = new XVIP_Purchase_Dialog();
        WarBloc_Dialog = new XWarBloc_Dialog();
        // This is the last assignment; only after it has every group of the new language been set.
        WatchTower_Dialog = new XWatchTower_Dialog();
    }
}
