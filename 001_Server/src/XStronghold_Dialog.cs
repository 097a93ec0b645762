/// <summary>
/// Groups the texts for the stronghold dialog behind read-only properties. Each getter reads
/// Language.listId with its own fixed key on every access, with no caching and no fields. Every
/// instance therefore returns the same values, the properties can be read in any order, and a
/// change to Language.listId shows up on the next read. Keys are not laid out in property order,
/// and several properties with similar names read separate keys, such as the renaming texts id3142
/// to id3149, so each can hold its own text. Find a text by its key, not by its position in the
/// class.
/// </summary>
public class XStronghold_Dialog
{
    public string NumberPerHour
    {
        get
        {
            return Language.listId["id2577"];
        }
    }

    public string Connected_Win_Name_ChangeName
    {
        get
        {
            return Language.listId["id3144"];
        }
    }

    public string HelpWithResources
    {
        get
        {
            return Language.listId["id2687"];
        }
    }

    public string Researches
    {
        get
        {
            return Language.listId["id2513"];
        }
    }

    public string PlayerHas
    {
        get
        {
            return Language.listId["id2511"];
        }
    }

    public string Bonuses
    {
        get
        {
            return Language.listId["id2439"];
        }
    }

    public string EnterNewNameUpTo20Symbols
    {
        get
        {
            return Language.listId["id3142"];
        }
    }

    public string LevelOfStronghold
    {
        get
        {
            return Language.listId["id2432"];
        }
    }

    public string NameOfCity
    {
        get
        {
            return Language.listId["id2509"];
        }
    }

    public string Tab_Statistics
    {
        get
        {
            return Language.listId["id2423"];
        }
    }

    public string Connected_Win_Name
    {
        get
        {
            return Language.listId["id2508"];
        }
    }

    public string WithHelpOfItemNYouAtAnyMomentCanChangeYourName
    {
        get
        {
            return Language.listId["id3143"];
        }
    }

    public string City
    {
        get
        {
            return Language.listId["id2430"];
        }
    }

    public string Name
    {
        get
        {
            return Language.listId["id3153"];
        }
    }

    public string AttentionForItemNoviceRelocation
    {
        get
        {
            return Language.listId["id8166"];
        }
    }

    public string Lazaret
    {
        get
        {
            return Language.listId["id7715"];
        }
    }

    public string AtThisMomentYouArentInClan
    {
        get
        {
            return Language.listId["id3150"];
        }
    }

    public string Hero
    {
        get
        {
            return Language.listId["id2433"];
        }
    }

    public string EnterNewNameOfCityUpTo20Symbols
    {
        get
        {
            return Language.listId["id3148"];
        }
    }

    public string ProductionOfResources
    {
        get
        {
            return Language.listId["id2438"];
        }
    }

    public string AttackForStatistics
    {
        get
        {
            return Language.listId["id11667"];
        }
    }

    public string LevelOfHero
    {
        get
        {
            return Language.listId["id5884"];
        }
    }

    public string Coordinates
    {
        get
        {
            return Language.listId["id2431"];
        }
    }

    public string Reinforcements
    {
        get
        {
            return Language.listId["id2818"];
        }
    }

    public string Tab_Profile
    {
        get
        {
            return Language.listId["id2422"];
        }
    }

    public string Defense
    {
        get
        {
            return Language.listId["id2686"];
        }
    }

    public string Alliance
    {
        get
        {
            return Language.listId["id2434"];
        }
    }

    public string Power
    {
        get
        {
            return Language.listId["id2424"];
        }
    }

    public string Tab_Info
    {
        get
        {
            return Language.listId["id2421"];
        }
    }

    public string Resources
    {
        get
        {
            return Language.listId["id2898"];
        }
    }

    public string Miscellaneous
    {
        get
        {
            return Language.listId["id2897"];
        }
    }

    public string WithHelpOfItemNYouAtAnyTimeCanChangeNameOfYourCity
    {
        get
        {
            return Language.listId["id3149"];
        }
    }

    public string MaxLengthOfCityName20symbols
    {
        get
        {
            return Language.listId["id2510"];
        }
    }

    public string Connected_Win_Name_ChangeCityName
    {
        get
        {
            return Language.listId["id3147"];
        }
    }

    public string DaysInGame
    {
        get
        {
            return Language.listId["id2425"];
        }
    }

    public string Connected_Win_Name_ChangeIcon
    {
        get
        {
            return Language.listId["id3145"];
        }
    }

    public string NameOnFacebook
    {
        get
        {
            return Language.listId["id3154"];
        }
    }

    public string Common
    {
        get
        {
            return Language.listId["id2685"];
        }
    }

    public string Military
    {
        get
        {
            return Language.listId["id2684"];
        }
    }

    public string Espionage
    {
        get
        {
            return Language.listId["id2514"];
        }
    }

    public string Buildings
    {
        get
        {
            return Language.listId["id2512"];
        }
    }

    public string WithHelpOfItemNYouAtAnyMomentCanChangeYourIcon
    {
        get
        {
            return Language.listId["id3146"];
        }
    }
}
