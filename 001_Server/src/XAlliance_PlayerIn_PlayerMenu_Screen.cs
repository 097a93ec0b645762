/// <summary>
/// Read-only text properties for one screen. Each is fetched again from Language.listId by its
/// fixed key and cast to string, so nothing is kept between reads.
/// </summary>
public class XAlliance_PlayerIn_PlayerMenu_Screen
{
	public string SendResources
	{
		get
		{
			return (string)Language.listId["id2121"];
		}
	}

	public string Win_Name
	{
		get
		{
			return (string)Language.listId["id2117"];
		}
	}

	public string SendMessage
	{
		get
		{
			return (string)Language.listId["id2119"];
		}
	}

	public string SendReinforcements
	{
		get
		{
			return (string)Language.listId["id2120"];
		}
	}

	public string SendPresent
	{
		get
		{
			return (string)Language.listId["id2122"];
		}
	}
}
