/*
 * Supplies the barracks screen's localized text through read-only string properties. Each getter
 * looks up one fixed key in the shared Language.listId table and casts the entry to string.
 * Nothing is cached and the class holds no state, so every read reflects whatever the table holds
 * at that moment.
 */
using UnityEngine;

public class XBarracks_Dialog
{
	public string NotEnoughFood
	{
		get
		{
			// The explicit cast throws at run time if the stored entry is not a string.
			return (string)Language.listId["id2012"];
		}
	}

	public string Tab_Forces
	{
		get
		{
			return (string)Language.listId["id893"];
		}
	}

	public string NoForcesToTrain
	{
		get
		{
			return (string)Language.listId["id896"];
		}
	}

	public string ReachedLimitOnNumberOfTrainedTroops
	{
		get
		{
			return (string)Language.listId["id6075"];
		}
	}

	public string There_Is
	{
		get
		{
			return (string)Language.listId["id899"];
		}
	}

	public string Tab_Info
	{
		get
		{
			return (string)Language.listId["id892"];
		}
	}

	public string Discount
	{
		get
		{
			return (string)Language.listId["id897"];
		}
	}

	public string Training
	{
		get
		{
			return (string)Language.listId["id1049"];
		}
	}

	public string Cost
	{
		get
		{
			return (string)Language.listId["id1085"];
		}
	}

	public string Tab_Training
	{
		get
		{
			return (string)Language.listId["id894"];
		}
	}

	/// <summary>
	/// This only returns the message text; it does not itself check barracks count or training
	/// state.
	/// </summary>
	public string YouCantDemolishBarracksIfItIsLastOneInCityOrIfWarriorTrainingProcessIsRunning
	{
		get
		{
			return (string)Language.listId["id2683"];
		}
	}

	public string Tab_Lazaret
	{
		get
		{
			return (string)Language.listId["id895"];
		}
	}

	public string GeneralValueRenewal
	{
		get
		{
			return (string)Language.listId["id898"];
		}
	}

}
