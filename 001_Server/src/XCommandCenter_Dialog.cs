using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XCommandCenter_Dialog
{
	#region [Data]
	public string PlayerAttackedInvaders
	{
		get{return (string)Language.listId["id7962"];}
	}
	public string YouSentEspionageToCityOfPlayer
	{
		get{return (string)Language.listId["id2658"];}
	}
	public string OwnerOfCity
	{
		get{return (string)Language.listId["id2748"];}
	}
	public string PlayerHas
	{
		get{return (string)Language.listId["id3315"];}
	}
	public string HereAreDisplayedReinforcementsSentToYouByOtherJarlsAtThisMomentNoReinforcement
	{
		get{return (string)Language.listId["id2852"];}
	}
	public string NoForces
	{
		get{return (string)Language.listId["id3311"];}
	}
	public string GarrisonsIsForcesEngagedInResourceProductionInLocationsOrSentInReinforcementToOtherPlayers
	{
		get{return (string)Language.listId["id2746"];}
	}
	public string YouSentReinforcementsToPlayer
	{
		get{return (string)Language.listId["id2657"];}
	}
	public string CommonCountUnitsInGarrison
	{
		get{return (string)Language.listId["id8165"];}
	}
	public string WithHelpOfItemNYouAtAnyTimeCanCancelMarch
	{
		get{return (string)Language.listId["id8189"];}
	}
	public string NoGarrisons
	{
		get{return (string)Language.listId["id6315"];}
	}
	public string YouSureYouWantToReturnWarriorsBackToCity
	{
		get{return (string)Language.listId["id3317"];}
	}
	public string YouAttackCityOfPlayer
	{
		get{return (string)Language.listId["id2655"];}
	}
	public string PlayerSentYouResources
	{
		get{return (string)Language.listId["id2662"];}
	}
	public string Town
	{
		get{return (string)Language.listId["id6082"];}
	}
	public string PlayerSentYouReinforcement
	{
		get{return (string)Language.listId["id2661"];}
	}
	public string WithHelpOfItemNYouAtAnyMomentCanCancelMarch
	{
		get{return (string)Language.listId["id3314"];}
	}
	public string CommonCountUnitsInMarch
	{
		get{return (string)Language.listId["id8164"];}
	}
	public string Tab_ForcesInCity
	{
		get{return (string)Language.listId["id2616"];}
	}
	public string YouSentResourcesToPlayer
	{
		get{return (string)Language.listId["id2656"];}
	}
	public string OnslaughtOnTownOfJarlN
	{
		get{return (string)Language.listId["id6249"];}
	}
	public string NoMarches
	{
		get{return (string)Language.listId["id6314"];}
	}
	public string HereIsCompleteInformationOnNumberOfForcesInYourCityTakingIntoAccountReceivedReinforcements
	{
		get{return (string)Language.listId["id2619"];}
	}
	public string SentReinforcements
	{
		get{return (string)Language.listId["id1804"];}
	}
	public string Connected_Win_Name_CancelMarch
	{
		get{return (string)Language.listId["id3312"];}
	}
	public string TroopReturnsFromCityOfPlayer
	{
		get{return (string)Language.listId["id2659"];}
	}
	public string TabMarchesAllowsYouToLookThroughInformationAboutAllActiveMarches
	{
		get{return (string)Language.listId["id2654"];}
	}
	public string TroopWillReachTargetOfMarchWhithin
	{
		get{return (string)Language.listId["id3313"];}
	}
	public string YouAreAttackedByPlayer
	{
		get{return (string)Language.listId["id2660"];}
	}
	public string Tab_Info
	{
		get{return (string)Language.listId["id2615"];}
	}
	public string ReceivedReinforcements
	{
		get{return (string)Language.listId["id2653"];}
	}
	public string Tab_Marches
	{
		get{return (string)Language.listId["id2617"];}
	}
	public string NumberOfForces
	{
		get{return (string)Language.listId["id2749"];}
	}
	public string Tab_Garrisons
	{
		get{return (string)Language.listId["id2618"];}
	}
	public string YourForces
	{
		get{return (string)Language.listId["id2652"];}
	}
	public string ProductionIsPerformed
	{
		get{return (string)Language.listId["id2747"];}
	}
	#endregion [Data]
}
