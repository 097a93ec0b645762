/*
 * Groups the texts for the clan store dialog behind read-only properties. Each getter reads
 * Language.listId with its own fixed key on every access, and nothing is cached. The class has no
 * fields, so every instance returns the same values, and the properties can be read in any order.
 * A change made to Language.listId shows up on the next read.
 */
using System;

public class XClanStore_Dialog
{
    public string InThisSectionThe4thAnd5thRankPlayersClanChiefAndEldersCanProcureItemsUsingLoyaltyPointsAfterWhichOtherClanMembersCanPurchaseTheseItemsInTheClanStoreForProwessPoints
    {
        get
        {
            return Language.listId["id5858"];
        }
    }

    /// <summary>
    /// ItemAddedToStore and ItemPurchasedFromStore read neighbouring keys, id5853 and id5854.
    /// Swapping those keys would swap the two returned texts.
    /// </summary>
    public string ItemAddedToStore
    {
        get
        {
            return Language.listId["id5853"];
        }
    }

    public string YetWasntMadeAnyPurchase
    {
        get
        {
            return Language.listId["id6291"];
        }
    }

    public string PurchaseItem
    {
        get
        {
            return Language.listId["id5851"];
        }
    }

    public string ItemCatalogue
    {
        get
        {
            return Language.listId["id5840"];
        }
    }

    /// <summary>
    /// This property and the loyalty-points one further down read different keys, id5861 and
    /// id5859. They can therefore return different texts even though their names differ in only a
    /// few words.
    /// </summary>
    public string YouCanGetProwessPointsByCompletingClanTasksAndByHelpingYourFellowClansmen
    {
        get
        {
            return Language.listId["id5861"];
        }
    }

    public string ThisSectionDisplaysItemsProcuredForTheClanStoreAsWellAsItemsPurchasedByJarls
    {
        get
        {
            return Language.listId["id5852"];
        }
    }

    public string NoItemsAvailableAtTheMoment
    {
        get
        {
            return Language.listId["id5849"];
        }
    }

    public string ItemPurchasedFromStore
    {
        get
        {
            return Language.listId["id5854"];
        }
    }

    public string ClanPurchaseHistory
    {
        get
        {
            return Language.listId["id5839"];
        }
    }

    public string InTheStore
    {
        get
        {
            return Language.listId["id5843"];
        }
    }

    public string YouCanAddToLoyaltyPointsByCompletingClanTasksAndByHelpingYourFellowClansmen
    {
        get
        {
            return Language.listId["id5859"];
        }
    }

    /// <summary>
    /// Date, PlayerName and Action read consecutive keys, id5855 to id5857, but the getters are not
    /// laid out in key order. Find a text by its key, not by its position in the class.
    /// </summary>
    public string Date
    {
        get
        {
            return Language.listId["id5855"];
        }
    }

    public string InTheClanStoreAnyMemberOfTheClanCanUseTheirProwessPointsToPurchaseItemsProcuredForThemFromTheItemCatalogueByTheClanChiefOrElders
    {
        get
        {
            return Language.listId["id5860"];
        }
    }

    public string AtTheMomentThereAreNoAvailableItemsButYouCanProcureThemFromTheItemCatalogue
    {
        get
        {
            return Language.listId["id5850"];
        }
    }

    public string ClanStore
    {
        get
        {
            return Language.listId["id5836"];
        }
    }

    public string Number
    {
        get
        {
            return Language.listId["id5845"];
        }
    }

    public string Cost
    {
        get
        {
            return Language.listId["id5846"];
        }
    }

    public string YouHave
    {
        get
        {
            return Language.listId["id5848"];
        }
    }

    /// <summary>
    /// The property name only labels the lookup. The returned text is whatever Language.listId
    /// holds under id5837.
    /// </summary>
    public string NewItemsAreAddedToTheClanStoreFromTheCatalogueByTheDecisionOf4thAnd5thRankPlayersInExchangeForLoyaltyPoints_OnceAddedThoseItemsMayBePurchasedWithProwessPointsByAllClanMembers
    {
        get
        {
            return Language.listId["id5837"];
        }
    }

    public string WhatsThis
    {
        get
        {
            return Language.listId["id5842"];
        }
    }

    public string Action
    {
        get
        {
            return Language.listId["id5857"];
        }
    }

    public string Procurement
    {
        get
        {
            return Language.listId["id5844"];
        }
    }

    public string PlayerName
    {
        get
        {
            return Language.listId["id5856"];
        }
    }

    /// <summary>
    /// Store and ClanStore read different keys, id5838 and id5836, so they can return different
    /// texts.
    /// </summary>
    public string Store
    {
        get
        {
            return Language.listId["id5838"];
        }
    }
}
