/*
 * Exposes localized message texts as read-only properties that look up fixed keys in the shared
 * Language.listId table. The string properties repeat the lookup on every read and cast the
 * result, so they always reflect whatever table is loaded at that moment. Three JSONArray
 * properties instead collect runs of keys into lists on their first read and keep them in private
 * fields, returning that same instance afterwards. The class holds no other state and its
 * constructor does nothing, so Language.listId has to be populated before any property is read.
 * Positions inside the cached lists follow the order of the Add calls, so any code reading them by
 * index depends on that order.
 */
using UnityEngine;
using SimpleJson;

public class XMessage
{
    /// <summary>
    /// Cache for the PushNotifications list. It stays null until that getter first runs, then holds
    /// the 13-entry array for the life of this XMessage instance; nothing in the class ever resets
    /// it.
    /// </summary>
    private JSONArray _PushNotifications;
    /// <summary>
    /// Cache for the Warnings list, filled with 115 entries on first read. Because nothing in the
    /// class clears it, text loaded into Language.listId after that first read never reaches this
    /// list.
    /// </summary>
    private JSONArray _Warnings;
    /// <summary>
    /// Cache for the Notifications list, built with 82 entries on first read. Each XMessage
    /// instance keeps its own copy, so two instances can hold lists built from different table
    /// contents if the table changed between their first reads.
    /// </summary>
    private JSONArray _Notifications;

    /// <summary>
    /// The constructor reads no table and allocates nothing, so an XMessage can be created before
    /// Language.listId is loaded; only reading a property needs the table in place.
    /// </summary>
    public XMessage()
    {
    }

    /// <summary>
    /// Like every string property in this class, this getter looks the key up again on each read
    /// instead of storing the result. After the language table is replaced, the next read returns
    /// the new text without any reset step.
    /// </summary>
    public string NumberOfAvailableBookmarksIncreasedBy10NowYouCanSaveUpToNBookmarks
    {
        // The explicit cast does not format or convert the stored value. The entry under the key
        // comes back as a string reference, and a null entry comes back as null.
        get { return (string)Language.listId["id5340"]; }
    }

    public string AtThisMomentForcesAlreadyAreTrainedDoYouWantToSpeedUpProcess
    {
        get { return (string)Language.listId["id2046"]; }
    }

    public string IfInterruptProcessOfRecoveryOfWarriorsSpentResourcesWontBeRefundedYouSureYouWantToDoThis
    {
        get { return (string)Language.listId["id2267"]; }
    }

    /// <summary>
    /// Reads id2038, while ForClanCreationPlayerMustHaveGold reads id8171. The two clan-gold texts
    /// are separate table entries, so editing one leaves the other unchanged.
    /// </summary>
    public string ToCreateClanYouMustHave1000GoldGoToBankToPurchaseGold
    {
        get { return (string)Language.listId["id2038"]; }
    }

    public string YouCanImproveStorageOrSelectOtherNumberOfForces
    {
        get { return (string)Language.listId["id1182"]; }
    }

    /// <summary>
    /// Reads id210, while YouSureYouWantToReturnWarriorsBackToCity reads id3301. The near-identical
    /// names point at different keys, so choose the property by its key rather than by its wording.
    /// </summary>
    public string YouSureYouWantToReturnWarriorsToCity
    {
        get { return (string)Language.listId["id210"]; }
    }

    public string NecessarySelect1Warrior
    {
        get { return (string)Language.listId["id6003"]; }
    }

    public string AtThisMomentIsRunningProcessOfDismantlingBuildingWantToSpeedUpIt
    {
        get { return (string)Language.listId["id2842"]; }
    }

    public string ImpossibleToTrainForcesFoodConsumptionExceedsItsProduction
    {
        get { return (string)Language.listId["id2011"]; }
    }

    public string JarlChooseNumberOfStarsToRateGame
    {
        get { return (string)Language.listId["id6340"]; }
    }

    public string ProcessCompleted
    {
        get { return (string)Language.listId["id3401"]; }
    }

    public string AtThisMomentThereAreAlreadyRunningProcessesYouCanPerformAnotherActionForGoldOrSpeedUpCurrentProcess
    {
        get { return (string)Language.listId["id3402"]; }
    }

    public string YouSureYouWantToDisbandClanAllResourcesExpendedOnItsCreationWillBeLost
    {
        get { return (string)Language.listId["id2854"]; }
    }

    /// <summary>
    /// This getter, YourForcesOnTheirWay and ReachedMaxNumberMarches read the neighbouring keys
    /// id944, id942 and id943. Each is still its own entry, fetched by its own lookup.
    /// </summary>
    public string NoAvailableForces
    {
        get { return (string)Language.listId["id944"]; }
    }

    /// <summary>
    /// Takes no arguments and performs no substitution. The entry is returned exactly as stored,
    /// and any filling-in is left to the code that receives the string.
    /// </summary>
    public string UpgradingNToLevelN
    {
        get { return (string)Language.listId["id3399"]; }
    }

    public string IconOfHeroBeenChanged
    {
        get { return (string)Language.listId["id3340"]; }
    }

    public string ToPerformThisActionYouHaveToConstructBuildingN
    {
        get { return (string)Language.listId["id1736"]; }
    }

    public string ReachedLimitOnNumberOfTrainedTroops
    {
        get { return (string)Language.listId["id6076"]; }
    }

    public string YouSureYouWantToDeleteContact
    {
        get { return (string)Language.listId["id2195"]; }
    }

    public string SuchHeroNameIsUnacceptable
    {
        get { return (string)Language.listId["id3335"]; }
    }

    public string YouSureYouWantToCancelSendingReinforcementsAndReturnTroopInCity
    {
        get { return (string)Language.listId["id2841"]; }
    }

    public string HireSecondConstructor
    {
        get { return (string)Language.listId["id1824"]; }
    }

    public string RemovingBuilding
    {
        get { return (string)Language.listId["id3403"]; }
    }

    public string OnlyJarlsConsistingClansCanAttackPlacesOfPower
    {
        get { return (string)Language.listId["id6452"]; }
    }

    public string NotEnoughMemoryOnDevice
    {
        get { return (string)Language.listId["id8050"]; }
    }

    public string YouSureYouWantToDeleteSelectedContacts
    {
        get { return (string)Language.listId["id2256"]; }
    }

    public string NotEnoughVipPoints
    {
        get { return (string)Language.listId["id2014"]; }
    }

    /// <summary>
    /// One of four profile-deletion texts, alongside id2435, id2437 and id231. Each getter reads
    /// only its own key, so changing one text does not affect the others.
    /// </summary>
    public string YouSureYouWantToDeleteYourProfile
    {
        get { return (string)Language.listId["id2436"]; }
    }

    public string ToApplyThisItemYouHaveToBeInClanAndBeItsLeader
    {
        get { return (string)Language.listId["id5343"]; }
    }

    public string NumberOfForcesInOnslaughtReachedItsMaxValueAndNowYouCantSendAnyMoreWarriors
    {
        get { return (string)Language.listId["id6246"]; }
    }

    public string YouSureYouWantToAppointPlayerAsNewClanLeader
    {
        get { return (string)Language.listId["id2162"]; }
    }

    public string CombineGemsAbortProcess
    {
        get { return (string)Language.listId["id8188"]; }
    }

    /// <summary>
    /// Reads id232, while YouHaveToEnterFieldClanNameAndTag uses id3310, FieldClanNameIsntFilled
    /// uses id2810 and FieldTagIsntFilled uses id2801. These are four independent entries with no
    /// fallback between them.
    /// </summary>
    public string YouHaveToEnterFieldClanName
    {
        get { return (string)Language.listId["id232"]; }
    }

    public string YouSureYouWantToExpelPlayerNFromClan
    {
        get { return (string)Language.listId["id1958"]; }
    }

    public string YouCantBeInSeveralClansAtTheSameTimeToJoinThisClanYouHaveToLeave
    {
        get { return (string)Language.listId["id2217"]; }
    }

    /// <summary>
    /// Supplies text only. Nothing in this class measures input length, so the 3 and 20 in the
    /// property name are not enforced here.
    /// </summary>
    public string YouHaveToEnterFrom3To20Symbols
    {
        get { return (string)Language.listId["id2919"]; }
    }

    public string YouCantQuitClanCauseYouAreItsLeaderToBeAbleToLeaveClanYouMustFirstDelegatePowerAnotherClanParticipantChooseNewClanLeader
    {
        get { return (string)Language.listId["id2114"]; }
    }

    public string IfYouWillSpyOrAttackEffectOfPeaceTreatyWillEndYouSureYouWantToContinue
    {
        get { return (string)Language.listId["id2792"]; }
    }

    public string AtThisMomentAlreadyRunningProcessOfTrainingWarriors
    {
        get { return (string)Language.listId["id4994"]; }
    }

    public string YouSureYouWantToDismantleItemYouWillBeRefundedPartiallyOfMaterialsTakenForItemCreation
    {
        get { return (string)Language.listId["id4996"]; }
    }

    public string IfYouWantToStartCreatingNewItemYouCanSpeedUpCurrentProcess
    {
        get { return (string)Language.listId["id2010"]; }
    }

    public string YouSureYouWantToRejectPlayerApplicationToJoinClan
    {
        get { return (string)Language.listId["id2148"]; }
    }

    public string ImpossibleToPerformActionNotEnoughGoldGoToBankToBuyGold
    {
        get { return (string)Language.listId["id2585"]; }
    }

    public string BuyBookOfExpNoEffect
    {
        get { return (string)Language.listId["id8111"]; }
    }

    public string YouAlreadyHaveAccountWhereReachedNLevelOfCityYourCurrentLevelIsNWouldYouLikeToSwitchToAnotherAccount
    {
        get { return (string)Language.listId["id5325"]; }
    }

    public string ImpossibleToPerformActionMissingRequiredItem
    {
        get { return (string)Language.listId["id6088"]; }
    }

    public string ImpossibleActionPlaceOfPowerBeenCapturedByAnotherClan
    {
        get { return (string)Language.listId["id7453"]; }
    }

    public string YourForcesOnTheirWay
    {
        get { return (string)Language.listId["id942"]; }
    }

    public string JarlsGodsWillSoonProveTheirKindnessAndRevealRunes
    {
        get { return (string)Language.listId["id11356"]; }
    }

    /// <summary>
    /// Part of the city-relocation group: id8295 here, CityRelocateConditionNoReinforcesOtherJarls
    /// on id8297, CityRelocateConditionNoGarrisons on id8296, CityRelocateConditionNoOnslaughts on
    /// the distant id11436, and CityRelocateText on id8294.
    /// </summary>
    public string CityRelocateConditionNoMarches
    {
        get { return (string)Language.listId["id8295"]; }
    }

    public string YouSureYouWantToQuitClan
    {
        get { return (string)Language.listId["id2115"]; }
    }

    public string YouAreNotPermittedAccessGame
    {
        get { return (string)Language.listId["id11977"]; }
    }

    public string DeleteProfileOfPlayer
    {
        get { return (string)Language.listId["id2435"]; }
    }

    public string YourCityWillBeRelocatedToNewPlaceOnGlobalMapYouSureYouWantToProceedWithRelocating
    {
        get { return (string)Language.listId["id1737"]; }
    }

    public string YouHaveToEnterNewNameOfPlayer
    {
        get { return (string)Language.listId["id2870"]; }
    }

    public string IfYouDisconnectFBConnectOptionApplicationAccountRegisteredOnThisDeviceWillBeActivatedContinueDisablingOption
    {
        get { return (string)Language.listId["id6294"]; }
    }

    public string YouSureYouWantToDisbandClan
    {
        get { return (string)Language.listId["id2785"]; }
    }

    public string YouHaveToCreateClanEmblem
    {
        get { return (string)Language.listId["id2811"]; }
    }

    public string AtThisMomentSomeItemIsAlreadyCreatingInForge
    {
        get { return (string)Language.listId["id2009"]; }
    }

    public string YouSureYouWantToActivateNewBoost
    {
        get { return (string)Language.listId["id2765"]; }
    }

    public string YouHaveToEnterAtLeast3Symbols
    {
        get { return (string)Language.listId["id2856"]; }
    }

    public string ConditionsOfOnslaught
    {
        get { return (string)Language.listId["id6218"]; }
    }

    public string YouSureYouWantToDismissTroopOfWarriors
    {
        get { return (string)Language.listId["id1822"]; }
    }

    public string YouHaveToIndicateSubjectOfMessage
    {
        get { return (string)Language.listId["id3302"]; }
    }

    public string YouAlreadyCreatedOnslaught
    {
        get { return (string)Language.listId["id6300"]; }
    }

    /// <summary>
    /// The 500 appears only in the identifier; the class holds no numeric limit. This getter
    /// returns the same entry whatever limit is actually applied.
    /// </summary>
    public string MaximumLengthOfMessageNoMoreThan500symbols
    {
        get { return (string)Language.listId["id3309"]; }
    }

    public string YouSureYouWantToCancelMarchAndReturnTroopInCity
    {
        get { return (string)Language.listId["id2840"]; }
    }

    public string YouSureYouWantToCancelTrainingOfWarriors
    {
        get { return (string)Language.listId["id2814"]; }
    }

    /// <summary>
    /// AccountNotFound reads id11508 and AccountNotFound_Text reads the next key, id11509. They are
    /// two separate entries, not one text that this class splits.
    /// </summary>
    public string AccountNotFound
    {
        get { return (string)Language.listId["id11508"]; }
    }

    public string EnterTextOfMessage
    {
        get { return (string)Language.listId["id2973"]; }
    }

    public string DueToChangesInListOfOnslaughtParticipantsThereAreNoMoreFreeSlotsForForcesHoweverYouCanOpenNewSlotAndPlaceThereYourTroop
    {
        get { return (string)Language.listId["id6244"]; }
    }

    public string SendingOnslaughtWillBePossibleIfAllConditionsArePerformed
    {
        get { return (string)Language.listId["id6219"]; }
    }

    public string MessagesDeleted
    {
        get { return (string)Language.listId["id3308"]; }
    }

    public string MessageDeleted
    {
        get { return (string)Language.listId["id2972"]; }
    }

    public string ImpossibleToDemolishInfirmaryDuringRecoveringWarriorsSpeedUpRecoveringProcess
    {
        get { return (string)Language.listId["id2863"]; }
    }

    /// <summary>
    /// Reads id2815, while the similarly named YouSureYouWantToGoToTheseCoordinates reads id1800,
    /// so the two prompts can differ in wording.
    /// </summary>
    public string YouSureYouWantToGoToCoordinates
    {
        get { return (string)Language.listId["id2815"]; }
    }

    public string ImpossibleToDemolishBarracksDuringTrainingWarriorsSpeedUpTrainingProcess
    {
        get { return (string)Language.listId["id2864"]; }
    }

    public string AtThisMomentSomeItemIsAlreadyCreatingInForgeIfYouWantToCraftAnotherItemYouCanSpeedUpCurrentProcess
    {
        get { return (string)Language.listId["id6087"]; }
    }

    public string YouSureYouWantToDeblockSelectedContacts
    {
        get { return (string)Language.listId["id2419"]; }
    }

    public string ForCreateOnslaughtOrJoinNeedWarBloc
    {
        get { return (string)Language.listId["id7498"]; }
    }

    public string YouSureYouWantToWithdrawRequestForEntryIntoClan
    {
        get { return (string)Language.listId["id2065"]; }
    }

    public string AreYouSureCancelTheOnslaught
    {
        get { return (string)Language.listId["id6295"]; }
    }

    public string NotEnoughVipPointsForImprovementSkipToPurchaseVipPoints
    {
        get { return (string)Language.listId["id2015"]; }
    }

    public string YouSureYouWantToCancelCreationOfItem
    {
        get { return (string)Language.listId["id1805"]; }
    }

    public string YouHaveToEnterFieldClanNameAndTag
    {
        get { return (string)Language.listId["id3310"]; }
    }

    public string YouHaventMadeAnyChangesToHeroName
    {
        get { return (string)Language.listId["id3336"]; }
    }

    public string YouHaveRestrictedAccessFacebook
    {
        get { return (string)Language.listId["id11361"]; }
    }

    public string SpeedUpProcessOfTraining
    {
        get { return (string)Language.listId["id4995"]; }
    }

    /// <summary>
    /// Skin2 maps to id11486 and Skin1 to id11485, so the suffixes follow ascending keys. The
    /// unsuffixed YouveAlreadyActivatedSkin, however, sits on the unrelated key id11367.
    /// </summary>
    public string YouveAlreadyActivatedSkin2
    {
        get { return (string)Language.listId["id11486"]; }
    }

    public string YouveAlreadyActivatedSkin1
    {
        get { return (string)Language.listId["id11485"]; }
    }

    public string ForClanCreationPlayerMustHaveGold
    {
        get { return (string)Language.listId["id8171"]; }
    }

    public string AbortCollectingResourcesAndReturnTroopToCity
    {
        get { return (string)Language.listId["id212"]; }
    }

    public string ImpossiblePutThingOnWhileHeroOnMarch
    {
        get { return (string)Language.listId["id5682"]; }
    }

    public string AttackImpossibleCityIsUnderPeaceTreaty
    {
        get { return (string)Language.listId["id1704"]; }
    }

    public string YouSureYouWantToResetHeroSkills
    {
        get { return (string)Language.listId["id5341"]; }
    }

    public string ImpossibleRemoveItemOnWhileHeroOnMarch
    {
        get { return (string)Language.listId["id5683"]; }
    }

    public string SendUnitsInGoldMineWhenLessCapasity
    {
        get { return (string)Language.listId["id7818"]; }
    }

    public string TillEndOfCollectingResourcesLeft
    {
        get { return (string)Language.listId["id211"]; }
    }

    public string YouSureYouWantToReturnReinforcementTroopToCity
    {
        get { return (string)Language.listId["id5514"]; }
    }

    public string ToPerformThisActionYouHaveToBuildForge
    {
        get { return (string)Language.listId["id5513"]; }
    }

    public string YouHaventMadeAnyChangesToEmblemOfYourClan
    {
        get { return (string)Language.listId["id2866"]; }
    }

    public string YouHaveToJoinClan
    {
        get { return (string)Language.listId["id6221"]; }
    }

    public string Connected_Win_Name_RateGame
    {
        get { return (string)Language.listId["id6339"]; }
    }

    public string YouSureYouWantToDeleteMessage
    {
        get { return (string)Language.listId["id2971"]; }
    }

    public string NotEnoughGoldForRessurection
    {
        get { return (string)Language.listId["id8108"]; }
    }

    public string CityRelocateConditionNoOnslaughts
    {
        get { return (string)Language.listId["id11436"]; }
    }

    public string YouSureYouWantToOfferPlayerToJoinYourClan
    {
        get { return (string)Language.listId["id2791"]; }
    }

    public string TroopWillReachTargetOfMarchWhithin
    {
        get { return (string)Language.listId["id5515"]; }
    }

    public string YouSureYouWantToLeaveOnslaught
    {
        get { return (string)Language.listId["id6316"]; }
    }

    public string JarlScoutsReportThatSoonHereWillAppearSomethingInterestingYouShouldHeedThem
    {
        get { return (string)Language.listId["id6270"]; }
    }

    /// <summary>
    /// Despite its name, this returns the id6271 table entry and is not a marker value. Comparing
    /// other strings against it compares localized text that changes with the loaded language.
    /// </summary>
    public string Unknown
    {
        get { return (string)Language.listId["id6271"]; }
    }

    public string YouAreAlreadyInThisClan
    {
        get { return (string)Language.listId["id1738"]; }
    }

    public string EnterNewNameOfCity
    {
        get { return (string)Language.listId["id3152"]; }
    }

    public string ToApplyThisItemHasRightOnlyClanLeader
    {
        get { return (string)Language.listId["id5342"]; }
    }

    public string CityRelocateConditionNoReinforcesOtherJarls
    {
        get { return (string)Language.listId["id8297"]; }
    }

    public string YouSureYouWantToDeleteSelectedMessages
    {
        get { return (string)Language.listId["id2086"]; }
    }

    /// <summary>
    /// Returns only the label text stored under id3307; no error number is attached or formatted
    /// here.
    /// </summary>
    public string CodeOfError
    {
        get { return (string)Language.listId["id3307"]; }
    }

    public string NotEnoughEnergyForAttackInvaders
    {
        get { return (string)Language.listId["id8081"]; }
    }

    public string NotEnoughGoldForHealingChosenWarriorsGoToBankToBuyGold
    {
        get { return (string)Language.listId["id2495"]; }
    }

    public string AccountNotFound_Text
    {
        get { return (string)Language.listId["id11509"]; }
    }

    public string YourTargetHasToBeInClanOrHasToHavePalaceOf15LevelOrAbove
    {
        get { return (string)Language.listId["id6222"]; }
    }

    public string GotoToBuyBookOfExp
    {
        get { return (string)Language.listId["id8112"]; }
    }

    public string BuyEnergyItemWhatever
    {
        get { return (string)Language.listId["id8107"]; }
    }

    public string YouHaventMadeAnyChangesToNameOfPlayer
    {
        get { return (string)Language.listId["id2869"]; }
    }

    public string PlayerNotInClanButUseClanItem
    {
        get { return (string)Language.listId["id7744"]; }
    }

    public string YouEnteredInvalidSymbol
    {
        get { return (string)Language.listId["id7702"]; }
    }

    public string YouHaventMadeAnyChangesToNameOfCity
    {
        get { return (string)Language.listId["id2922"]; }
    }

    /// <summary>
    /// DescriptionAlertMonster (id7742) and CaptionAlertSoonInGame (id7741) are separate caption
    /// and description entries. Nothing here pairs them, so a caller that wants both must read both
    /// properties.
    /// </summary>
    public string DescriptionAlertMonster
    {
        get { return (string)Language.listId["id7742"]; }
    }

    public string CaptionAlertSoonInGame
    {
        get { return (string)Language.listId["id7741"]; }
    }

    public string FieldClanNameIsntFilled
    {
        get { return (string)Language.listId["id2810"]; }
    }

    public string YouSureYouWantToCancelUpgradingResearches
    {
        get { return (string)Language.listId["id3408"]; }
    }

    public string YouHaventMadeAnyChanges
    {
        get { return (string)Language.listId["id5330"]; }
    }

    public string YouSureYouWantToCancelImprovementOfBuilding
    {
        get { return (string)Language.listId["id2873"]; }
    }

    public string YouHaventItemsSuitableForSlotNWouldYouLikeToGoToItemCreationInForge
    {
        get { return (string)Language.listId["id228"]; }
    }

    public string YouveAlreadyActivatedSkin
    {
        get { return (string)Language.listId["id11367"]; }
    }

    public string YouSureYouWantToQuitGame
    {
        get { return (string)Language.listId["id6265"]; }
    }

    public string YouSureYouWantToCancelDemolitionOfBuilding
    {
        get { return (string)Language.listId["id2874"]; }
    }

    public string NotEnoughLoyaltyPointsForPurchase
    {
        get { return (string)Language.listId["id6016"]; }
    }

    public string NotEnoughPointsOfValorForMakingOrder
    {
        get { return (string)Language.listId["id6015"]; }
    }

    public string ReachedMaxNumberMarches
    {
        get { return (string)Language.listId["id943"]; }
    }

    public string MessageToClanParticipantsBeenSent
    {
        get { return (string)Language.listId["id3156"]; }
    }

    public string ConstructingN
    {
        get { return (string)Language.listId["id3400"]; }
    }

    public string InYourCityHaveToBeBuiltWarBlock
    {
        get { return (string)Language.listId["id6220"]; }
    }

    public string ThisAccountAlreadyConnectedToFBProfileWouldYouLikeToCreateNewAccountAndLinkItToYourProfile
    {
        get { return (string)Language.listId["id5327"]; }
    }

    public string SuchClanTagIsAlreadyInUse
    {
        get { return (string)Language.listId["id2813"]; }
    }

    public string ThereWasErrorOfConnectingToServerUnfortunatelyGameCantFunctionWithoutActiveConnection
    {
        get { return (string)Language.listId["id3305"]; }
    }

    public string NotNow
    {
        get { return (string)Language.listId["id6341"]; }
    }

    public string HeroHaveMaxEnergy
    {
        get { return (string)Language.listId["id8105"]; }
    }

    public string City
    {
        get { return (string)Language.listId["id2165"]; }
    }

    /// <summary>
    /// FantomItemDescriptionPart1 reads id8093 and FantomItemDescriptionPart2 reads id8094. This
    /// class never joins them, so a full description means reading and concatenating both
    /// properties.
    /// </summary>
    public string FantomItemDescriptionPart1
    {
        get { return (string)Language.listId["id8093"]; }
    }

    public string YouSureYouWantToDestroyFinishedItemYouWillBeReturnedOnlyPartOfMaterialsUsedForCreatingItem
    {
        get { return (string)Language.listId["id1712"]; }
    }

    public string SuchClanNameIsAlreadyInUse
    {
        get { return (string)Language.listId["id2812"]; }
    }

    public string DismantleEquipmentInlaidGems
    {
        get { return (string)Language.listId["id8258"]; }
    }

    public string SelectedNumberOfForcesMoreThanStorageCanAccommodate
    {
        get { return (string)Language.listId["id1181"]; }
    }

    public string LinkingProfile
    {
        get { return (string)Language.listId["id5326"]; }
    }

    public string ThisSlotOnlyAvailableForTypeEquipment
    {
        get { return (string)Language.listId["id8262"]; }
    }

    public string FieldTagIsntFilled
    {
        get { return (string)Language.listId["id2801"]; }
    }

    public string FailedConnectionToFacebook
    {
        get { return (string)Language.listId["id1818"]; }
    }

    public string TryToRestartItInAFewMinutesOrContactSupport
    {
        get { return (string)Language.listId["id3306"]; }
    }

    public string ImpossibleAction
    {
        get { return (string)Language.listId["id2008"]; }
    }

    public string YouSureYouWantToReturnWarriorsBackToCity
    {
        get { return (string)Language.listId["id3301"]; }
    }

    public string YouSureYouWantToRefuseFromReinforcementsOfJarlNAndSendHisForcesBack
    {
        get { return (string)Language.listId["id1796"]; }
    }

    public string NecessaryPointAmountPurchasedItem
    {
        get { return (string)Language.listId["id6017"]; }
    }

    public string NumberOfForcesInOnslaughtChangedAndNowYouCanSendNoMoreThanNWarriors
    {
        get { return (string)Language.listId["id6245"]; }
    }

    public string Attention
    {
        get { return (string)Language.listId["id2045"]; }
    }

    public string RegistrationWithFacebookConnectWillBringYouExtra1000GoldAndAllowsToUseYourNameAndIconFromSocialNetwork
    {
        get { return (string)Language.listId["id2871"]; }
    }

    public string ErrorConnection
    {
        get { return (string)Language.listId["id3304"]; }
    }

    public string ProposalBankHasBeenUpdatedNecessaryToReturnToMenuOfBank
    {
        get { return (string)Language.listId["id6020"]; }
    }

    public string YouCan
    {
        get { return (string)Language.listId["id1823"]; }
    }

    public string YouHaveToChooseAtLeast1Warrior
    {
        get { return (string)Language.listId["id2318"]; }
    }

    public string SelectAccount
    {
        get { return (string)Language.listId["id5324"]; }
    }

    /// <summary>
    /// Lazily built list of 13 push-notification entries, id5869 through id5881, added in ascending
    /// order. Index k holds key id(5869 + k): index 0 is id5869 and index 12 is id5881.
    /// </summary>
    public JSONArray PushNotifications
    {
        get
        {
            // The null test is the only cache guard. Once the field is set, later reads skip every
            // lookup and return the stored list, even if Language.listId has since been reloaded.
            if (_PushNotifications != null)
                return _PushNotifications;
            // The field is assigned before the entries are added. If a lookup below throws
            // part-way, the field already points at the partly filled array, and the next read
            // returns it as is instead of retrying.
            _PushNotifications = new JSONArray();
            // Entries are added without the string cast used by the single-text getters. Each
            // element keeps whatever type the table stores, so a reader must cast it when taking
            // it out.
            _PushNotifications.Add(Language.listId["id5869"]);
            _PushNotifications.Add(Language.listId["id5870"]);
            _PushNotifications.Add(Language.listId["id5871"]);
            _PushNotifications.Add(Language.listId["id5872"]);
            _PushNotifications.Add(Language.listId["id5873"]);
            _PushNotifications.Add(Language.listId["id5874"]);
            _PushNotifications.Add(Language.listId["id5875"]);
            _PushNotifications.Add(Language.listId["id5876"]);
            _PushNotifications.Add(Language.listId["id5877"]);
            _PushNotifications.Add(Language.listId["id5878"]);
            _PushNotifications.Add(Language.listId["id5879"]);
            _PushNotifications.Add(Language.listId["id5880"]);
            _PushNotifications.Add(Language.listId["id5881"]);
            // Every read returns the same array object. A caller that adds, removes or reorders
            // items changes what every later reader of this property sees.
            return _PushNotifications;
        }
    }

    public string TroopLedByHeroGetsAdditionalBonusesToCharacteristicsYouWantToSendHeroOnThisMarch
    {
        get { return (string)Language.listId["id3220"]; }
    }

    public string NotEnoughResourcesForHealingChosenWarriorsGoToItemStoreToBuyResources
    {
        get { return (string)Language.listId["id2494"]; }
    }

    /// <summary>
    /// Returns the localized text under id2163 and has nothing to do with the identity of the
    /// XMessage object. It sits between Power (id2164) and City (id2165) only in key order.
    /// </summary>
    public string Name
    {
        get { return (string)Language.listId["id2163"]; }
    }

    public string ChooseResourcesThatYouWantToSend
    {
        get { return (string)Language.listId["id2923"]; }
    }

    public string GoToSpeedUp
    {
        get { return (string)Language.listId["id3462"]; }
    }

    public string YouCanSendNoMoreThanWarriors
    {
        get { return (string)Language.listId["id2319"]; }
    }

    public string YouHaventMadeAnyChangesToTagOrClanName
    {
        get { return (string)Language.listId["id2865"]; }
    }

    public string YouHaventNoOneEquipmentInThisCategory
    {
        get { return (string)Language.listId["id8203"]; }
    }

    public string YouSureYouWantToCancelConstructionOfBuilding
    {
        get { return (string)Language.listId["id2872"]; }
    }

    public string DeletingPlayerProfileWillResetAllYourAchievementsAndYouWillHaveToStartYourVikingJourneyFromVeryBeginning
    {
        get { return (string)Language.listId["id2437"]; }
    }

    public string CantResearchByDonateNotEnoughMoney
    {
        get { return (string)Language.listId["id1033"]; }
    }

    public string DeletingPlayerProfileMeansCompleteRemovalOfAllGameAchievementsAfterwardsYouHaveToStartDevelopmentAnewYouSureYouWantToDeleteProfile
    {
        get { return (string)Language.listId["id231"]; }
    }

    public string NumberOfAvailableSlotsInInventorySuccessfullyExtendedForAnotherNowYouCanUseSlots
    {
        get { return (string)Language.listId["id6448"]; }
    }

    public string YouSureYouWantToGoToTheseCoordinates
    {
        get { return (string)Language.listId["id1800"]; }
    }

    public string CityRelocateText
    {
        get { return (string)Language.listId["id8294"]; }
    }

    public string ThisSlotWillAvailableAfterWorkshopMaxLevel
    {
        get { return (string)Language.listId["id8261"]; }
    }

    public string CommentsLengthNoMoreLimits
    {
        get { return (string)Language.listId["id8163"]; }
    }

    public string ToConductEspionageYouHaveToChooseAtLeastOneSpy
    {
        get { return (string)Language.listId["id3337"]; }
    }

    public string BuyEnergyItemCantHaveEffect
    {
        get { return (string)Language.listId["id8106"]; }
    }

    public string AreYouSureWantUnlinkYourAccountFromService
    {
        get { return (string)Language.listId["id11503"]; }
    }

    public string TimeOfOperationOfPeaceTreaty
    {
        get { return (string)Language.listId["id2803"]; }
    }

    public string InvaderHasAlreadyBeenKilled
    {
        get { return (string)Language.listId["id11553"]; }
    }

    public string InvaderInAnotherKingdomActionImpossible
    {
        get { return (string)Language.listId["id11651"]; }
    }

    public string NoSlotsInYourTownToConstructClearSpaceForQuest
    {
        get { return (string)Language.listId["id11334"]; }
    }

    public string ToSendMarchesYouHaveToBuildCommandCenter
    {
        get { return (string)Language.listId["id5328"]; }
    }

    public string CityRelocateConditionNoGarrisons
    {
        get { return (string)Language.listId["id8296"]; }
    }

    public string SendingTradeCaravanIsImpossibleThisJarlIsNoLongerMemberInYourClan
    {
        get { return (string)Language.listId["id1174"]; }
    }

    public string FieldClanDescriptionIsntFilled
    {
        get { return (string)Language.listId["id2809"]; }
    }

    /// <summary>
    /// Lazily built list of 115 warning entries. Unlike the push list, its keys come in several
    /// separate runs, so no single formula maps a key to its index.
    /// </summary>
    public JSONArray Warnings
    {
        get
        {
            // The first read pays for 115 lookups; later reads cost only this check.
            if (_Warnings != null)
                return _Warnings;
            // Positions are fixed purely by the order of the Add calls below, because JSONArray
            // appends each new item at the end.
            _Warnings = new JSONArray();
            // Keys id267 through id289 form the first run and fill indices 0 to 22 (289 − 267 + 1
            // = 23 entries).
            _Warnings.Add(Language.listId["id267"]);
            _Warnings.Add(Language.listId["id268"]);
            _Warnings.Add(Language.listId["id269"]);
            _Warnings.Add(Language.listId["id270"]);
            _Warnings.Add(Language.listId["id271"]);
            _Warnings.Add(Language.listId["id272"]);
            _Warnings.Add(Language.listId["id273"]);
            _Warnings.Add(Language.listId["id274"]);
            _Warnings.Add(Language.listId["id275"]);
            _Warnings.Add(Language.listId["id276"]);
            _Warnings.Add(Language.listId["id277"]);
            _Warnings.Add(Language.listId["id278"]);
            _Warnings.Add(Language.listId["id279"]);
            _Warnings.Add(Language.listId["id280"]);
            _Warnings.Add(Language.listId["id281"]);
            _Warnings.Add(Language.listId["id282"]);
            _Warnings.Add(Language.listId["id283"]);
            _Warnings.Add(Language.listId["id284"]);
            _Warnings.Add(Language.listId["id285"]);
            _Warnings.Add(Language.listId["id286"]);
            _Warnings.Add(Language.listId["id287"]);
            _Warnings.Add(Language.listId["id288"]);
            _Warnings.Add(Language.listId["id289"]);
            // A new run starts here, so id1119 lands at index 23 and id1139 at index 43.
            _Warnings.Add(Language.listId["id1119"]);
            _Warnings.Add(Language.listId["id1120"]);
            _Warnings.Add(Language.listId["id1121"]);
            _Warnings.Add(Language.listId["id1122"]);
            _Warnings.Add(Language.listId["id1123"]);
            _Warnings.Add(Language.listId["id1124"]);
            _Warnings.Add(Language.listId["id1125"]);
            _Warnings.Add(Language.listId["id1126"]);
            _Warnings.Add(Language.listId["id1127"]);
            _Warnings.Add(Language.listId["id1128"]);
            _Warnings.Add(Language.listId["id1129"]);
            _Warnings.Add(Language.listId["id1130"]);
            _Warnings.Add(Language.listId["id1131"]);
            _Warnings.Add(Language.listId["id1132"]);
            _Warnings.Add(Language.listId["id1133"]);
            _Warnings.Add(Language.listId["id1134"]);
            _Warnings.Add(Language.listId["id1135"]);
            _Warnings.Add(Language.listId["id1136"]);
            _Warnings.Add(Language.listId["id1137"]);
            _Warnings.Add(Language.listId["id1138"]);
            _Warnings.Add(Language.listId["id1139"]);
            // id1913 through id1919 take indices 44 to 50.
            _Warnings.Add(Language.listId["id1913"]);
            _Warnings.Add(Language.listId["id1914"]);
            _Warnings.Add(Language.listId["id1915"]);
            _Warnings.Add(Language.listId["id1916"]);
            _Warnings.Add(Language.listId["id1917"]);
            _Warnings.Add(Language.listId["id1918"]);
            _Warnings.Add(Language.listId["id1919"]);
            // id2778 through id2783 fill indices 51 to 56. The single keys id2793, id2800 and
            // id2868 then take 57, 58 and 59.
            _Warnings.Add(Language.listId["id2778"]);
            _Warnings.Add(Language.listId["id2779"]);
            _Warnings.Add(Language.listId["id2780"]);
            _Warnings.Add(Language.listId["id2781"]);
            _Warnings.Add(Language.listId["id2782"]);
            _Warnings.Add(Language.listId["id2783"]);
            _Warnings.Add(Language.listId["id2793"]);
            _Warnings.Add(Language.listId["id2800"]);
            _Warnings.Add(Language.listId["id2868"]);
            // id1955 comes after the larger id2868, which shows that order follows the call
            // sequence rather than key size. It sits at index 60, and id1731 through id1735 then
            // fill 61 to 65.
            _Warnings.Add(Language.listId["id1955"]);
            _Warnings.Add(Language.listId["id1731"]);
            _Warnings.Add(Language.listId["id1732"]);
            _Warnings.Add(Language.listId["id1733"]);
            _Warnings.Add(Language.listId["id1734"]);
            _Warnings.Add(Language.listId["id1735"]);
            _Warnings.Add(Language.listId["id1769"]);
            // Keys rise again from here: id6131 is at index 67, one past id1769 at index 66.
            _Warnings.Add(Language.listId["id6131"]);
            _Warnings.Add(Language.listId["id6132"]);
            _Warnings.Add(Language.listId["id6133"]);
            _Warnings.Add(Language.listId["id6284"]);
            _Warnings.Add(Language.listId["id6285"]);
            _Warnings.Add(Language.listId["id6286"]);
            _Warnings.Add(Language.listId["id6287"]);
            _Warnings.Add(Language.listId["id6288"]);
            _Warnings.Add(Language.listId["id6289"]);
            _Warnings.Add(Language.listId["id6392"]);
            _Warnings.Add(Language.listId["id6393"]);
            _Warnings.Add(Language.listId["id6394"]);
            _Warnings.Add(Language.listId["id6395"]);
            _Warnings.Add(Language.listId["id6396"]);
            _Warnings.Add(Language.listId["id6806"]);
            _Warnings.Add(Language.listId["id6807"]);
            _Warnings.Add(Language.listId["id6808"]);
            _Warnings.Add(Language.listId["id6809"]);
            _Warnings.Add(Language.listId["id7725"]);
            _Warnings.Add(Language.listId["id7726"]);
            _Warnings.Add(Language.listId["id7727"]);
            _Warnings.Add(Language.listId["id7728"]);
            _Warnings.Add(Language.listId["id8046"]);
            _Warnings.Add(Language.listId["id8047"]);
            _Warnings.Add(Language.listId["id8048"]);
            _Warnings.Add(Language.listId["id8216"]);
            _Warnings.Add(Language.listId["id8217"]);
            _Warnings.Add(Language.listId["id8218"]);
            _Warnings.Add(Language.listId["id8219"]);
            _Warnings.Add(Language.listId["id8220"]);
            _Warnings.Add(Language.listId["id8221"]);
            // The stretch of scattered keys starts with id11332 at index 98 and ends with id12026
            // at index 114.
            _Warnings.Add(Language.listId["id11332"]);
            _Warnings.Add(Language.listId["id11333"]);
            _Warnings.Add(Language.listId["id11359"]);
            _Warnings.Add(Language.listId["id11360"]);
            _Warnings.Add(Language.listId["id11510"]);
            _Warnings.Add(Language.listId["id11511"]);
            _Warnings.Add(Language.listId["id11545"]);
            _Warnings.Add(Language.listId["id11550"]);
            _Warnings.Add(Language.listId["id11586"]);
            _Warnings.Add(Language.listId["id11637"]);
            _Warnings.Add(Language.listId["id11638"]);
            _Warnings.Add(Language.listId["id11641"]);
            _Warnings.Add(Language.listId["id11647"]);
            _Warnings.Add(Language.listId["id11665"]);
            _Warnings.Add(Language.listId["id11674"]);
            _Warnings.Add(Language.listId["id11675"]);
            // This last Add brings the count to 115. Appending another key after it gives index
            // 115, whereas inserting one earlier shifts every later index up by one.
            _Warnings.Add(Language.listId["id12026"]);
            return _Warnings;
        }
    }

    public string Power
    {
        get { return (string)Language.listId["id2164"]; }
    }

    public string AtThisMomentAlreadyInProgressUpgradeOfResearchYouCanSpeedUpProcessUsingGoldOrHireProphet
    {
        get { return (string)Language.listId["id1826"]; }
    }

    public string YouHaventChosenAnyWarriorToRecover
    {
        get { return (string)Language.listId["id5329"]; }
    }

    public string FantomItemDescriptionPart2
    {
        get { return (string)Language.listId["id8094"]; }
    }

    public string YouHaveToIncludeInTroopAtLeastOneWarrior
    {
        get { return (string)Language.listId["id3338"]; }
    }

    public string YouCannotChooseUnitForRessurection
    {
        get { return (string)Language.listId["id8113"]; }
    }

    public string YouHaventMadeAnyChangesToHeroIcon
    {
        get { return (string)Language.listId["id3339"]; }
    }

    public string YouSureYouWantToExcludeThisJarlFromOnslaughtParticipantsList
    {
        get { return (string)Language.listId["id6317"]; }
    }

    /// <summary>
    /// Lazily built list of 82 notification entries, cached in _Notifications after the first read
    /// in the same way as the other two lists.
    /// </summary>
    public JSONArray Notifications
    {
        get
        {
            if (_Notifications != null)
                return _Notifications;
            _Notifications = new JSONArray();
            // The first run, id4997 through id5042, is contiguous, so index k holds id(4997 + k)
            // for k from 0 to 45.
            _Notifications.Add(Language.listId["id4997"]);
            _Notifications.Add(Language.listId["id4998"]);
            _Notifications.Add(Language.listId["id4999"]);
            _Notifications.Add(Language.listId["id5000"]);
            _Notifications.Add(Language.listId["id5001"]);
            _Notifications.Add(Language.listId["id5002"]);
            _Notifications.Add(Language.listId["id5003"]);
            _Notifications.Add(Language.listId["id5004"]);
            _Notifications.Add(Language.listId["id5005"]);
            _Notifications.Add(Language.listId["id5006"]);
            _Notifications.Add(Language.listId["id5007"]);
            _Notifications.Add(Language.listId["id5008"]);
            _Notifications.Add(Language.listId["id5009"]);
            _Notifications.Add(Language.listId["id5010"]);
            _Notifications.Add(Language.listId["id5011"]);
            _Notifications.Add(Language.listId["id5012"]);
            _Notifications.Add(Language.listId["id5013"]);
            _Notifications.Add(Language.listId["id5014"]);
            _Notifications.Add(Language.listId["id5015"]);
            _Notifications.Add(Language.listId["id5016"]);
            _Notifications.Add(Language.listId["id5017"]);
            _Notifications.Add(Language.listId["id5018"]);
            _Notifications.Add(Language.listId["id5019"]);
            _Notifications.Add(Language.listId["id5020"]);
            _Notifications.Add(Language.listId["id5021"]);
            _Notifications.Add(Language.listId["id5022"]);
            _Notifications.Add(Language.listId["id5023"]);
            _Notifications.Add(Language.listId["id5024"]);
            _Notifications.Add(Language.listId["id5025"]);
            _Notifications.Add(Language.listId["id5026"]);
            _Notifications.Add(Language.listId["id5027"]);
            _Notifications.Add(Language.listId["id5028"]);
            _Notifications.Add(Language.listId["id5029"]);
            _Notifications.Add(Language.listId["id5030"]);
            _Notifications.Add(Language.listId["id5031"]);
            _Notifications.Add(Language.listId["id5032"]);
            _Notifications.Add(Language.listId["id5033"]);
            _Notifications.Add(Language.listId["id5034"]);
            _Notifications.Add(Language.listId["id5035"]);
            _Notifications.Add(Language.listId["id5036"]);
            _Notifications.Add(Language.listId["id5037"]);
            _Notifications.Add(Language.listId["id5038"]);
            _Notifications.Add(Language.listId["id5039"]);
            _Notifications.Add(Language.listId["id5040"]);
            _Notifications.Add(Language.listId["id5041"]);
            _Notifications.Add(Language.listId["id5042"]);
            // The ascending pattern breaks here: id5319 takes index 46 and the much lower id642
            // follows at index 47. From this point on, positions have to be read off the call
            // order.
            _Notifications.Add(Language.listId["id5319"]);
            _Notifications.Add(Language.listId["id642"]);
            _Notifications.Add(Language.listId["id643"]);
            _Notifications.Add(Language.listId["id1705"]);
            _Notifications.Add(Language.listId["id1730"]);
            _Notifications.Add(Language.listId["id1817"]);
            _Notifications.Add(Language.listId["id5684"]);
            _Notifications.Add(Language.listId["id5685"]);
            _Notifications.Add(Language.listId["id5686"]);
            _Notifications.Add(Language.listId["id5687"]);
            _Notifications.Add(Language.listId["id6012"]);
            _Notifications.Add(Language.listId["id6013"]);
            _Notifications.Add(Language.listId["id6014"]);
            _Notifications.Add(Language.listId["id6081"]);
            _Notifications.Add(Language.listId["id6391"]);
            _Notifications.Add(Language.listId["id7500"]);
            _Notifications.Add(Language.listId["id7501"]);
            _Notifications.Add(Language.listId["id7502"]);
            _Notifications.Add(Language.listId["id7724"]);
            _Notifications.Add(Language.listId["id7959"]);
            _Notifications.Add(Language.listId["id7960"]);
            _Notifications.Add(Language.listId["id7961"]);
            // id2921 lands at index 68, between the higher keys id7961 at 67 and id8086 at 69.
            _Notifications.Add(Language.listId["id2921"]);
            _Notifications.Add(Language.listId["id8086"]);
            _Notifications.Add(Language.listId["id8256"]);
            _Notifications.Add(Language.listId["id11335"]);
            _Notifications.Add(Language.listId["id11354"]);
            _Notifications.Add(Language.listId["id11355"]);
            _Notifications.Add(Language.listId["id11366"]);
            _Notifications.Add(Language.listId["id11546"]);
            _Notifications.Add(Language.listId["id11547"]);
            _Notifications.Add(Language.listId["id11648"]);
            _Notifications.Add(Language.listId["id11649"]);
            _Notifications.Add(Language.listId["id11650"]);
            _Notifications.Add(Language.listId["id11843"]);
            // The final entry, id11844, sits at index 81, so the valid indices for this list run
            // from 0 to 81.
            _Notifications.Add(Language.listId["id11844"]);
            return _Notifications;
        }
    }
}
