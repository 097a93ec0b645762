/// <summary>
/// Holds 15 read-only string properties, each returning the Language.listId value for its fixed key
/// cast to string, fetched again on every read with no caching. Food, Wood, Stone, Silver and Metal
/// read the consecutive keys id2567 to id2571, in that key order. The other texts come from id2565
/// and id2566, id2834 to id2839, and id2882 and id2883. No property depends on another, so they can
/// be read in any order.
/// </summary>
public class XStronghold_Statistics_HelpByResources_Screen
{
	public string SentResourseAsHelp
	{
		get
		{
			return (string)Language.listId["id2882"];
		}
	}

	public string Stone
	{
		get
		{
			return (string)Language.listId["id2569"];
		}
	}

	public string Food
	{
		get
		{
			return (string)Language.listId["id2567"];
		}
	}

	public string ReceivedResourcesFromAllies
	{
		get
		{
			return (string)Language.listId["id2838"];
		}
	}

	public string Metal
	{
		get
		{
			return (string)Language.listId["id2571"];
		}
	}

	public string ProvidedHelpToClan
	{
		get
		{
			return (string)Language.listId["id2835"];
		}
	}

	public string ReceivedResourseAsHelp
	{
		get
		{
			return (string)Language.listId["id2883"];
		}
	}

	public string RequestedHelpOfClan
	{
		get
		{
			return (string)Language.listId["id2834"];
		}
	}

	public string SentToOtherPlayers
	{
		get
		{
			return (string)Language.listId["id2565"];
		}
	}

	public string Wood
	{
		get
		{
			return (string)Language.listId["id2568"];
		}
	}

	public string SentResourcesToAllies
	{
		get
		{
			return (string)Language.listId["id2837"];
		}
	}

	public string Silver
	{
		get
		{
			return (string)Language.listId["id2570"];
		}
	}

	public string RatioOfSentReceivedResources
	{
		get
		{
			return (string)Language.listId["id2839"];
		}
	}

	public string RatioOfRequestedProvidedHelp
	{
		get
		{
			return (string)Language.listId["id2836"];
		}
	}

	public string ReceivedFromOtherPlayers
	{
		get
		{
			return (string)Language.listId["id2566"];
		}
	}
}
