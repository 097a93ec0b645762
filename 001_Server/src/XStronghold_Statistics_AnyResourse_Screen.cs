/// <summary>
/// Supplies the labels for a per-resource statistics screen of the stronghold. Each property looks
/// up its own fixed key in Language.listId and casts the value to string on every read, and nothing
/// is cached or shared between properties.
/// </summary>
public class XStronghold_Statistics_AnyResourse_Screen
{
	public string ProductionPerHourStatistics
	{
		get
		{
			return (string)Language.listId["id7712"];
		}
	}

	public string Building
	{
		get
		{
			return (string)Language.listId["id2533"];
		}
	}

	public string Level
	{
		get
		{
			return (string)Language.listId["id2535"];
		}
	}

	public string Bonuses
	{
		get
		{
			return (string)Language.listId["id2531"];
		}
	}

	public string Constructions
	{
		get
		{
			return (string)Language.listId["id2545"];
		}
	}

	public string Win_Name
	{
		get
		{
			return (string)Language.listId["id2543"];
		}
	}

	/// <summary>
	/// The production increase labels for each resource use id2537 to id2541: wood 2537, stone
	/// 2538, silver 2539, metal 2540 and food 2541.
	/// </summary>
	public string IncreaseOfStoneProduction
	{
		get
		{
			return (string)Language.listId["id2538"];
		}
	}

	public string Consumption
	{
		get
		{
			return (string)Language.listId["id2534"];
		}
	}

	public string IncreaseOfFoodProduction
	{
		get
		{
			return (string)Language.listId["id2541"];
		}
	}

	public string Production
	{
		get
		{
			return (string)Language.listId["id2536"];
		}
	}

	/// <summary>
	/// Reads id2532, not the id2174 used by the other-player dialog's VipStatus, so the two labels
	/// change independently.
	/// </summary>
	public string VipStatus
	{
		get
		{
			return (string)Language.listId["id2532"];
		}
	}

	public string IncreaseOfSilverProduction
	{
		get
		{
			return (string)Language.listId["id2539"];
		}
	}

	/// <summary>
	/// ProductionPerHourIncludingConsumption (id6114) and ProductionPerHourStatistics (id7712) read
	/// keys outside the id2527 to id2546 block used by the other labels here.
	/// </summary>
	public string ProductionPerHourIncludingConsumption
	{
		get
		{
			return (string)Language.listId["id6114"];
		}
	}

	/// <summary>
	/// ConsumptionOfFoodByArmy (id2528) and FoodConsumption (id2544) are separate entries despite
	/// their similar names.
	/// </summary>
	public string ConsumptionOfFoodByArmy
	{
		get
		{
			return (string)Language.listId["id2528"];
		}
	}

	public string IncreaseOfMetalProduction
	{
		get
		{
			return (string)Language.listId["id2540"];
		}
	}

	public string Number
	{
		get
		{
			return (string)Language.listId["id2546"];
		}
	}

	public string IncreaseOfWoodProduction
	{
		get
		{
			return (string)Language.listId["id2537"];
		}
	}

	public string Capacity
	{
		get
		{
			return (string)Language.listId["id2527"];
		}
	}

	public string ProductionPerHour
	{
		get
		{
			return (string)Language.listId["id2529"];
		}
	}

	public string TypeOfWarriors
	{
		get
		{
			return (string)Language.listId["id2542"];
		}
	}

	public string FoodConsumption
	{
		get
		{
			return (string)Language.listId["id2544"];
		}
	}

	public string InStock
	{
		get
		{
			return (string)Language.listId["id2530"];
		}
	}
}
