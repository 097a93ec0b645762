using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XLazaret_Dialog
{
	#region [Data]
	public string Tab_Recovery
	{
		get{return (string)Language.listId["id2258"];}
	}
	public string WoundedAndCapacity
	{
		get{return (string)Language.listId["id11336"];}
	}
	public string RidConfirmText
	{
		get{return (string)Language.listId["id8300"];}
	}
	public string GetRidCaption
	{
		get{return (string)Language.listId["id8298"];}
	}
	public string TextForResurrectionTab
	{
		get{return (string)Language.listId["id8088"];}
	}
	public string Tab_Info
	{
		get{return (string)Language.listId["id2257"];}
	}
	public string CostOfRecovery
	{
		get{return (string)Language.listId["id2265"];}
	}
	public string JarlYouDontHaveWoundedWarriors
	{
		get{return (string)Language.listId["id2268"];}
	}
	public string Tab_Resurrection
	{
		get{return (string)Language.listId["id8087"];}
	}
	public string EmptyResurrectionTabText
	{
		get{return (string)Language.listId["id8090"];}
	}
	public string RecoveringWarriors
	{
		get{return (string)Language.listId["id2266"];}
	}
	public string RidText
	{
		get{return (string)Language.listId["id8299"];}
	}
	#endregion [Data]
}
