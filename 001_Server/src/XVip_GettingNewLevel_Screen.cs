using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XVip_GettingNewLevel_Screen
{
	#region [Data]
	public string NewVipLevel
	{
		get{return (string)Language.listId["id2939"];}
	}
	public string YouReached
	{
		get{return (string)Language.listId["id2940"];}
	}
	public string Level
	{
		get{return (string)Language.listId["id2941"];}
	}
	public string YouGetVipStatusOfNLevelAndCanUseCorrespondingBonusesDuring24hours
	{
		get{return (string)Language.listId["id2942"];}
	}
	#endregion [Data]
}
