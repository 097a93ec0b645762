using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XUnits_Dialog
{
	private SimpleJson.JSONArray _UnitTypes;

	#region [Data]
	public string YouCanDismissTroopsOfYourForcesLocatedInCityToReduceCostOfFoodSpentOnUpkeepOfYourArmy
	{
		get{return (string)Language.listId["id1820"];}
	}
	public string Health
	{
		get{return (string)Language.listId["id909"];}
	}
	public string SaveOnResourcesAndTime
	{
		get{return (string)Language.listId["id903"];}
	}
	public string CantTrainByDonateNotEnoughMoney
	{
		get{return (string)Language.listId["id1997"];}
	}
	public string TrainForResources
	{
		get{return (string)Language.listId["id902"];}
	}
	public string WinName_TrainSpeedUp
	{
		get{return (string)Language.listId["id1063"];}
	}
	public string TrainCost
	{
		get{return (string)Language.listId["id900"];}
	}
	public string Speed
	{
		get{return (string)Language.listId["id911"];}
	}
	public string StrongAgainst
	{
		get{return (string)Language.listId["id905"];}
	}
	public string DismissTroop
	{
		get{return (string)Language.listId["id1819"];}
	}
	public string ImpossibleAction
	{
		get{return (string)Language.listId["id1996"];}
	}
	public string Speed_KmPerHour
	{
		get{return (string)Language.listId["id1929"];}
	}
	public string UnitType
	{
		get{return (string)Language.listId["id904"];}
	}
	public string RequirementsForTrainingWarrior
	{
		get{return (string)Language.listId["id3300"];}
	}
	public string Characteristics
	{
		get{return (string)Language.listId["id907"];}
	}
	public string FoodPerHour
	{
		get{return (string)Language.listId["id4993"];}
	}
	public string Maintenance
	{
		get{return (string)Language.listId["id913"];}
	}
	public string Capacity
	{
		get{return (string)Language.listId["id912"];}
	}
	public string WeekAgainst
	{
		get{return (string)Language.listId["id906"];}
	}
	public string UnitsTrainingInProgress
	{
		get{return (string)Language.listId["id1064"];}
	}
	public string Defence
	{
		get{return (string)Language.listId["id910"];}
	}
	public string Attack
	{
		get{return (string)Language.listId["id908"];}
	}
	public SimpleJson.JSONArray UnitTypes
	{
		get{	if (_UnitTypes != null) {return _UnitTypes;}
			_UnitTypes = new SimpleJson.JSONArray();
			_UnitTypes.Add(Language.listId["id856"]);
			_UnitTypes.Add(Language.listId["id1018"]);
			_UnitTypes.Add(Language.listId["id1019"]);
			_UnitTypes.Add(Language.listId["id1020"]);
			_UnitTypes.Add(Language.listId["id1021"]);
			_UnitTypes.Add(Language.listId["id1022"]);
			_UnitTypes.Add(Language.listId["id1023"]);
			return _UnitTypes;}
	}
	#endregion [Data]
}
