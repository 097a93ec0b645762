using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XAlliance_PlayerIn_ChangeName_Screen
{
	#region [Data]
	public string From3To5Symbols
	{
		get{return (string)Language.listId["id2373"];}
	}
	public string Win_Name
	{
		get{return (string)Language.listId["id2150"];}
	}
	public string TagOfClan
	{
		get{return (string)Language.listId["id2151"];}
	}
	public string NameOfClanUpTo20Symbols
	{
		get{return (string)Language.listId["id2153"];}
	}
	public string WithHelpOfItemChangeClanNameYouCanChangeTagAndClanName
	{
		get{return (string)Language.listId["id2154"];}
	}
	#endregion [Data]
}
