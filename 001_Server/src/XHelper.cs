/*
 * Two read-only texts, each fetched afresh by its fixed key from Language.listId on every access.
 */
using UnityEngine;

public class XHelper
{
	public string YouAreCurrentlyCompletingThisQuest
	{
		get
		{
			return (string)Language.listId["id11362"];
		}
	}

	public string MyJarlToProduceThisActionYouMustFirstFulfillAllAboveRequirements
	{
		get
		{
			return (string)Language.listId["id6006"];
		}
	}

}
