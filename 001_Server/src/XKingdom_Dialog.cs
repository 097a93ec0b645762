/*
 * Provides the localized labels and messages for the kingdom dialog. Each getter reads one fixed
 * key from Language.listId, casts it to string and returns it. The class has no fields, so any
 * instance gives the same results. No text is cached, and the getters apply no formatting or input
 * checks.
 */
using UnityEngine;

public class XKingdom_Dialog
{
	/// <summary>
	/// The getter only reads the message; clan membership is not tested here.
	/// </summary>
	public string JarlsWhoAreMembersOfAClanCannotMoveTheirTownsToAnotherKingdom
	{
		get
		{
			return (string)Language.listId["id6080"];
		}
	}

	public string Jarls
	{
		get
		{
			return (string)Language.listId["id6074"];
		}
	}

	public string EnterKingdomNumber
	{
		get
		{
			return (string)Language.listId["id1810"];
		}
	}

	public string NumberOfPlayers
	{
		get
		{
			return (string)Language.listId["id4987"];
		}
	}

	public string Win_Name
	{
		get
		{
			return (string)Language.listId["id4989"];
		}
	}

	public string ClanOfKonung
	{
		get
		{
			return (string)Language.listId["id6073"];
		}
	}

	public string NumberOfCities
	{
		get
		{
			return (string)Language.listId["id6070"];
		}
	}

	public string DateOfFoundation
	{
		get
		{
			return (string)Language.listId["id6072"];
		}
	}

	/// <summary>
	/// Each Connected_Win_Name_ property reads its own key, so these titles come from independent
	/// table entries.
	/// </summary>
	public string Connected_Win_Name_DataOfKingdom
	{
		get
		{
			return (string)Language.listId["id6069"];
		}
	}

	public string Connected_Win_Name_KingdomSearch
	{
		get
		{
			return (string)Language.listId["id4982"];
		}
	}

	/// <summary>
	/// The getter returns the stored prompt as is; no kingdom number range is checked in this
	/// class.
	/// </summary>
	public string EnterNumberOfKingdomFrom1UpTo175
	{
		get
		{
			return (string)Language.listId["id4988"];
		}
	}

	/// <summary>
	/// No validation happens here; callers decide when this message applies.
	/// </summary>
	public string YouEnteredWrongKingdomNumber
	{
		get
		{
			return (string)Language.listId["id1809"];
		}
	}

	public string Konung
	{
		get
		{
			return (string)Language.listId["id4986"];
		}
	}

	/// <summary>
	/// Name used as it stands; its key differs from NumberOfKingdom's, so the two return separate
	/// entries.
	/// </summary>
	public string Kingdomm
	{
		get
		{
			return (string)Language.listId["id6071"];
		}
	}

	public string YouAreLocatedInThisKingdom
	{
		get
		{
			return (string)Language.listId["id4984"];
		}
	}

	public string AreYouSureYouWantToLeaveClanAndMoveYourTown
	{
		get
		{
			return (string)Language.listId["id6805"];
		}
	}

	public string NumberOfKingdom
	{
		get
		{
			return (string)Language.listId["id4985"];
		}
	}

	public string Connected_Win_Name_NameOfKingdom
	{
		get
		{
			return (string)Language.listId["id4983"];
		}
	}

}
