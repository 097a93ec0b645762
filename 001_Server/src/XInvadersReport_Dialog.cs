using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XInvadersReport_Dialog
{
	#region [Data]
	public string JarlConsistInClan
	{
		get{return (string)Language.listId["id7905"];}
	}
	public string CanGetSpecialMaterial
	{
		get{return (string)Language.listId["id7917"];}
	}
	public string DropMaterial
	{
		get{return (string)Language.listId["id7885"];}
	}
	public string MaterialFromInvaders
	{
		get{return (string)Language.listId["id8049"];}
	}
	public string ForAttackInvadersPlayerMustJoinClan
	{
		get{return (string)Language.listId["id7916"];}
	}
	public string KnowledgeNotUpgraded
	{
		get{return (string)Language.listId["id7908"];}
	}
	public string HeroCannotAttackInvaderInAnotherKingdom
	{
		get{return (string)Language.listId["id8045"];}
	}
	public string HeroFigthWithInvaders
	{
		get{return (string)Language.listId["id7979"];}
	}
	public string LairTextDestroyedInvader
	{
		get{return (string)Language.listId["id7888"];}
	}
	public string AttackingInvaderPlayerGetSpecialMaterial
	{
		get{return (string)Language.listId["id7895"];}
	}
	public string LeftTime
	{
		get{return (string)Language.listId["id7901"];}
	}
	public string CriticalHit
	{
		get{return (string)Language.listId["id7873"];}
	}
	public string HeroAttackThisInvaders
	{
		get{return (string)Language.listId["id7903"];}
	}
	public string SerialAttack
	{
		get{return (string)Language.listId["id7899"];}
	}
	public string InvaderLair
	{
		get{return (string)Language.listId["id7887"];}
	}
	public string CommonHit
	{
		get{return (string)Language.listId["id7872"];}
	}
	public string NotEnoughEnergy
	{
		get{return (string)Language.listId["id7877"];}
	}
	public string YourHerodidntHaveEnoughEnergyToAttackInvader
	{
		get{return (string)Language.listId["id8162"];}
	}
	public string MaxEnergyRestore
	{
		get{return (string)Language.listId["id8222"];}
	}
	public string BonusForNextAttack
	{
		get{return (string)Language.listId["id7900"];}
	}
	public string Invader
	{
		get{return (string)Language.listId["id12022"];}
	}
	public string InvadersHit
	{
		get{return (string)Language.listId["id7871"];}
	}
	public string ForAttackNeedKnowledge
	{
		get{return (string)Language.listId["id7909"];}
	}
	public string Return_Btn
	{
		get{return (string)Language.listId["id7886"];}
	}
	public string CannotAttackInvaders
	{
		get{return (string)Language.listId["id8044"];}
	}
	public string OnePunch
	{
		get{return (string)Language.listId["id7911"];}
	}
	public string HeroInTown
	{
		get{return (string)Language.listId["id7907"];}
	}
	public string ThreePunch
	{
		get{return (string)Language.listId["id7912"];}
	}
	public string IncreaseAttack
	{
		get{return (string)Language.listId["id7914"];}
	}
	public string KnowledgeUpgraded
	{
		get{return (string)Language.listId["id7906"];}
	}
	public string Expirience
	{
		get{return (string)Language.listId["id7869"];}
	}
	public string InvadersInfo
	{
		get{return (string)Language.listId["id7892"];}
	}
	public string Level
	{
		get{return (string)Language.listId["id7867"];}
	}
	public string AttackInvadersCanOnlyClans
	{
		get{return (string)Language.listId["id7893"];}
	}
	public string MarchTime
	{
		get{return (string)Language.listId["id7910"];}
	}
	public string RestoreTime
	{
		get{return (string)Language.listId["id7898"];}
	}
	public string InvadersAttackPlayer
	{
		get{return (string)Language.listId["id7897"];}
	}
	public string BuyEnergyInStore
	{
		get{return (string)Language.listId["id7879"];}
	}
	public string Hits
	{
		get{return (string)Language.listId["id7921"];}
	}
	public string AttackConditions
	{
		get{return (string)Language.listId["id7904"];}
	}
	public string Energy
	{
		get{return (string)Language.listId["id7870"];}
	}
	public string CommonAttack
	{
		get{return (string)Language.listId["id7913"];}
	}
	public string InvadersCaption
	{
		get{return (string)Language.listId["id7882"];}
	}
	public string InvadersDestroyed
	{
		get{return (string)Language.listId["id7874"];}
	}
	public string UnitNameAndLevel
	{
		get{return (string)Language.listId["id7891"];}
	}
	public string AccessMaterialInLair
	{
		get{return (string)Language.listId["id7889"];}
	}
	public string HeroNotEnoughSkillsToHitInvaders
	{
		get{return (string)Language.listId["id8080"];}
	}
	public string Life
	{
		get{return (string)Language.listId["id7868"];}
	}
	public string ClanPunchFinalGetReward
	{
		get{return (string)Language.listId["id7894"];}
	}
	public string SerialAttackIncreaseStats
	{
		get{return (string)Language.listId["id7963"];}
	}
	public string HeroInMarch
	{
		get{return (string)Language.listId["id7902"];}
	}
	public string EnergyRestoreIn
	{
		get{return (string)Language.listId["id7880"];}
	}
	public string TimeLimitText
	{
		get{return (string)Language.listId["id7884"];}
	}
	public string PlayerNotInClan
	{
		get{return (string)Language.listId["id7915"];}
	}
	public string SpecialMaterials
	{
		get{return (string)Language.listId["id7896"];}
	}
	public string NeedMoreEnergyForAttack
	{
		get{return (string)Language.listId["id7878"];}
	}
	public string InfoWindowText
	{
		get{return (string)Language.listId["id7883"];}
	}
	#endregion [Data]
}
