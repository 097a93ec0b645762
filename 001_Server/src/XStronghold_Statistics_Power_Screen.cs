/// <summary>
/// Provides the labels for a power statistics screen, each read fresh from Language.listId by a
/// fixed key. Quests reads id222, while the others use id2572 to id2576.
/// </summary>
public class XStronghold_Statistics_Power_Screen
{
	public string Hero
	{
		get
		{
			return (string)Language.listId["id2576"];
		}
	}

	public string Researches
	{
		get
		{
			return (string)Language.listId["id2573"];
		}
	}

	public string Forces
	{
		get
		{
			return (string)Language.listId["id2574"];
		}
	}

	public string TotalPower
	{
		get
		{
			return (string)Language.listId["id2572"];
		}
	}

	public string Quests
	{
		get
		{
			return (string)Language.listId["id222"];
		}
	}

	public string Buildings
	{
		get
		{
			return (string)Language.listId["id2575"];
		}
	}
}
