namespace Data
{
    /// <summary>
    /// Which way a march is heading. The first group is what the march queues carry; ToCenter,
    /// ReverseToCenter, Assault and the speed-up states are the march details' and speed-up
    /// panel's own phases. Each value is distinct because the screens switch over them together.
    /// </summary>
    public enum MarchDirection
    {
        None = 0,
        Forward = 1,
        CityForward = 2,
        Return = 3,
        Bookmark = 4,
        ToCenter = 5,
        ReverseToCenter = 6,
        Assault = 7,
        MovingToDestination = 8,
        FinishCollecting = 9,
        MovingToHome = 10,
        CollectingUnit = 11,
        Fight = 12,
    }

    public enum VipStatusType
    {
        Inactive = 0,
        Active = 1,
    }

    /// <summary>
    /// The "t" of a notification push; the value also indexes Language.Message.Notifications.
    /// </summary>
    public enum PopupMessageType
    {
        Undefined = 0,
        BuildingCompleted = 1,
        ResearchCompleted = 2,
        ItemCompleted = 3,
        MaterialsCompleted = 4,
        BuildingRemoved = 5,
        ResourceStealed = 6,
        ResourceGived = 7,
        ResourceRefund = 8,
        Presents = 9,
        MaterialCreate = 10,
        ArmorCreate = 11,
        ArmorImprove = 12,
        ArmorUntie = 13,
        ArmorTie = 14,
        ItemSold = 15,
        PromotedToKnight = 16,
        UnitClassChanged = 17,
        PromotedToBoss = 18,
        BossLeftAlliance = 19,
        HeroLeftAlliance = 20,
        HeroKickedOutFromAlliance = 21,
        HeroJoinAlliance = 22,
        BattleWon = 23,
        BattleLost = 24,
        RaidWon = 25,
        RaidLost = 26,
        HeroLevelUp = 27,
        SkillLevelUp = 28,
        HeroStatusChanged = 29,
        HeroLineChanged = 30,
        Upgrade1000Completed = 31,
        QuestCompleted = 32,
        AcheievementCompleted = 33,
        MarketTradeCompleted = 34,
        MarketTradeCompleted2 = 35,
        MarketTradeDeleted = 36,
        AllianceCreated = 37,
        AllianceJoined = 38,
        AllianceResearchCompleted = 39,
        AllianceTowerReparationCompleted = 40,
        AllianceResearchBoostActivated = 41,
        ArmorBought = 42,
        ArmorSold = 43,
        BossKickedOutFromAlliance = 44,
        ArmoryItemBought = 45,
        AchieveBadgeCompleted = 46,
        AllianceBossChanged = 47,
        OfferAchieveCompleted = 48,
        OfferFinished = 49,
        AllianceTourComplete = 50,
        AllianceTourStart = 51,
        CapturingResource = 52,
        ResourceProduce = 53,
        UnitDead = 54,
        ItemProduces = 55,
        ResearchBoostActivated = 56,
        HeroStatsRecalculated = 57,
        JewelCrafted = 58,
        EnchantmentImproved = 59,
        JewelImproved = 60,
        NormalProtection = 61,
        ArmorLevelSet = 62,
        ArmorLevelLock = 63,
        ArmorLevelUnlock = 64,
        SiegeWin = 65,
        SiegeLose = 66,
        AllianceTowerWin = 67,
        AllianceTowerDefeat = 68,
    }
}

// Imported by HospitalKillControl and DisassembleItemDialog; nothing in it is used.
namespace Data.DataController
{
}
