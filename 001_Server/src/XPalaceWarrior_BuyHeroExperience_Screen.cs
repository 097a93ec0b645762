using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XPalaceWarrior_BuyHeroExperience_Screen
{
	#region [Data]
	public string PlayerHas
	{
		get{return (string)Language.listId["id2646"];}
	}
	public string Win_Name
	{
		get{return (string)Language.listId["id2645"];}
	}
	#endregion [Data]
}
