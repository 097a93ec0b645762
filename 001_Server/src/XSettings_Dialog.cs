/// <summary>
/// Provides 44 read-only string properties, each indexing Language.listId with its own fixed key
/// and casting the stored value to string. Nothing is cached, so every read goes back to the table
/// and reflects whatever it holds at that moment. The properties do not depend on one another and
/// can be read in any order. Their keys come from separate ranges, such as id229 and id230, id1203
/// to id1216, and the id7506 to id7527 span, interleaved in the member list.
/// </summary>
public class XSettings_Dialog
{
	public string RequestsForAssistanceFromClanMembers
	{
		get
		{
			return (string)Language.listId["id7525"];
		}
	}

	public string EventsInTown
	{
		get
		{
			return (string)Language.listId["id7512"];
		}
	}

	public string LanguageChange
	{
		get
		{
			return (string)Language.listId["id1212"];
		}
	}

	public string Animation
	{
		get
		{
			return (string)Language.listId["id1209"];
		}
	}

	/// <summary>
	/// The language-name properties read id1210, id1214 to id1216, id6083, id6084, id11357 and
	/// id11358, so they are not one contiguous block.
	/// </summary>
	public string German
	{
		get
		{
			return (string)Language.listId["id1215"];
		}
	}

	/// <summary>
	/// Reads id3398, outside the id1203 to id1216 block used by Animation, Graphics, Sounds and
	/// Music.
	/// </summary>
	public string DynamicShadows
	{
		get
		{
			return (string)Language.listId["id3398"];
		}
	}

	public string French
	{
		get
		{
			return (string)Language.listId["id1216"];
		}
	}

	public string CompletionOfConstructionWarriorTrainingKnowledgeLearning
	{
		get
		{
			return (string)Language.listId["id7513"];
		}
	}

	public string ClanNews
	{
		get
		{
			return (string)Language.listId["id7522"];
		}
	}

	public string ResultsOfBattlesOfYourTroops
	{
		get
		{
			return (string)Language.listId["id7519"];
		}
	}

	public string Boosts
	{
		get
		{
			return (string)Language.listId["id7514"];
		}
	}

	/// <summary>
	/// Effects and Water read the lowest keys in this class, id229 and id230.
	/// </summary>
	public string Effects
	{
		get
		{
			return (string)Language.listId["id229"];
		}
	}

	/// <summary>
	/// The properties reading keys between id7506 and id7527 each use a different key; no two
	/// properties share one.
	/// </summary>
	public string PushNotifications
	{
		get
		{
			return (string)Language.listId["id7506"];
		}
	}

	public string Water
	{
		get
		{
			return (string)Language.listId["id230"];
		}
	}

	public string Korean
	{
		get
		{
			return (string)Language.listId["id11358"];
		}
	}

	public string GlobalMap
	{
		get
		{
			return (string)Language.listId["id8224"];
		}
	}

	public string Connected_Win_Name_PushNotifications
	{
		get
		{
			return (string)Language.listId["id7509"];
		}
	}

	public string Italian
	{
		get
		{
			return (string)Language.listId["id6084"];
		}
	}

	public string SoundsAndMusic
	{
		get
		{
			return (string)Language.listId["id1205"];
		}
	}

	public string Mail
	{
		get
		{
			return (string)Language.listId["id7516"];
		}
	}

	public string PushNotificationsAreDisplayedAboveWindowsOfRunningProgramsTheyAreSupportedByManyAppsAndAnnounceAllImportantGameEvents
	{
		get
		{
			return (string)Language.listId["id7507"];
		}
	}

	public string InThisSectionYouCanAdjustYourMostConvenientSetOfNotificationsDividedIntoGroups
	{
		get
		{
			return (string)Language.listId["id7511"];
		}
	}

	public string Russian
	{
		get
		{
			return (string)Language.listId["id1210"];
		}
	}

	/// <summary>
	/// Only returns the text. Nothing in this class applies a setting or restarts anything.
	/// </summary>
	public string SettingsToTakeEffectRestartApplication
	{
		get
		{
			return (string)Language.listId["id1213"];
		}
	}

	public string ReceiptOfNewMessagesOnMail
	{
		get
		{
			return (string)Language.listId["id7517"];
		}
	}

	public string Notifications
	{
		get
		{
			return (string)Language.listId["id7510"];
		}
	}

	public string ActivationAndDeactivationOfBoosts
	{
		get
		{
			return (string)Language.listId["id7515"];
		}
	}

	public string Win_Name
	{
		get
		{
			return (string)Language.listId["id1203"];
		}
	}

	public string Tongue
	{
		get
		{
			return (string)Language.listId["id1208"];
		}
	}

	public string NewsFromDevelopers
	{
		get
		{
			return (string)Language.listId["id7526"];
		}
	}

	public string Competitions
	{
		get
		{
			return (string)Language.listId["id7520"];
		}
	}

	public string ChangeLanguage_WinName
	{
		get
		{
			return (string)Language.listId["id1211"];
		}
	}

	public string GameNewsBankOffersNewGameFeatures
	{
		get
		{
			return (string)Language.listId["id7527"];
		}
	}

	/// <summary>
	/// Reads id11357, the key next to the id11358 that Korean reads.
	/// </summary>
	public string Japanish
	{
		get
		{
			return (string)Language.listId["id11357"];
		}
	}

	public string English
	{
		get
		{
			return (string)Language.listId["id1214"];
		}
	}

	public string Spanish
	{
		get
		{
			return (string)Language.listId["id6083"];
		}
	}

	public string Sounds
	{
		get
		{
			return (string)Language.listId["id1206"];
		}
	}

	/// <summary>
	/// AutoHidePanel and GlobalMap read the adjacent keys id8223 and id8224.
	/// </summary>
	public string AutoHidePanel
	{
		get
		{
			return (string)Language.listId["id8223"];
		}
	}

	public string Graphics
	{
		get
		{
			return (string)Language.listId["id1204"];
		}
	}

	public string Military
	{
		get
		{
			return (string)Language.listId["id7518"];
		}
	}

	public string StartAndEndOfCompetitions
	{
		get
		{
			return (string)Language.listId["id7521"];
		}
	}

	public string ClanHelp
	{
		get
		{
			return (string)Language.listId["id7524"];
		}
	}

	public string Music
	{
		get
		{
			return (string)Language.listId["id1207"];
		}
	}

	/// <summary>
	/// Like every other member, it has no check of its own: a missing or non-string table value is
	/// handled entirely by the lookup and the cast.
	/// </summary>
	public string ChangesInClanMembership
	{
		get
		{
			return (string)Language.listId["id7523"];
		}
	}
}
