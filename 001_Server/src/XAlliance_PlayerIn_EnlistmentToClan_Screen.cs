/// <summary>
/// Supplies one screen's texts as read-only properties. Each getter looks up its own fixed key in
/// the shared Language.listId table on every read and casts the result to string.
/// </summary>
public class XAlliance_PlayerIn_EnlistmentToClan_Screen
{
	public string OpenedEnlistment
	{
		get
		{
			return (string)Language.listId["id2141"];
		}
	}

	public string DoYouWantToChangeEnlistmentRules
	{
		get
		{
			return (string)Language.listId["id2138"];
		}
	}

	public string Win_Name
	{
		get
		{
			return (string)Language.listId["id2137"];
		}
	}

	public string WithOpenEnlistmentPlayersWhoAppliedToJoinClanWillBeAcceptedAutomatically
	{
		get
		{
			return (string)Language.listId["id2139"];
		}
	}

	public string ClosedEnlistment
	{
		get
		{
			return (string)Language.listId["id2140"];
		}
	}
}
