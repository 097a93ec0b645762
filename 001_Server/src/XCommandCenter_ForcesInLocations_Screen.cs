/// <summary>
/// Exposes one screen's labels as string properties. Every read looks up the property's fixed key
/// in Language.listId again and casts the value to string, keeping nothing between reads.
/// </summary>
public class XCommandCenter_ForcesInLocations_Screen
{
	public string CollectionOfResources
	{
		get
		{
			return (string)Language.listId["id2751"];
		}
	}

	public string Forces
	{
		get
		{
			return (string)Language.listId["id2755"];
		}
	}

	public string Available
	{
		get
		{
			return (string)Language.listId["id2753"];
		}
	}

	public string Hero
	{
		get
		{
			return (string)Language.listId["id2754"];
		}
	}

	public string SentReinforcement
	{
		get
		{
			return (string)Language.listId["id2752"];
		}
	}

	public string HeroIsMissing
	{
		get
		{
			return (string)Language.listId["id2756"];
		}
	}
}
