using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Log = SafeLog.Log;

public class XBookmarks_Dialog
{
	#region [Data]
	public string Comment
	{
		get{return (string)Language.listId["id2806"];}
	}
	public string AddBookmark
	{
		get{return (string)Language.listId["id939"];}
	}
	public string Level
	{
		get{return (string)Language.listId["id1115"];}
	}
	public string NoBookmarkMatchesParameters
	{
		get{return (string)Language.listId["id925"];}
	}
	public string ThisIsYourCity
	{
		get{return (string)Language.listId["id1114"];}
	}
	public string MaximumBookmarks
	{
		get{return (string)Language.listId["id7735"];}
	}
	public string ColourOfBookmark
	{
		get{return (string)Language.listId["id2807"];}
	}
	public string NoBookmarksAreMade
	{
		get{return (string)Language.listId["id926"];}
	}
	public string All
	{
		get{return (string)Language.listId["id927"];}
	}
	public string Location
	{
		get{return (string)Language.listId["id931"];}
	}
	public string BtnIncrease
	{
		get{return (string)Language.listId["id7737"];}
	}
	public string QuantityOfResourse
	{
		get{return (string)Language.listId["id936"];}
	}
	public string YouCanChangeCommentAndColour
	{
		get{return (string)Language.listId["id930"];}
	}
	public string Alliance
	{
		get{return (string)Language.listId["id1118"];}
	}
	public string EditBookmark
	{
		get{return (string)Language.listId["id938"];}
	}
	public string GoToCoordinates
	{
		get{return (string)Language.listId["id937"];}
	}
	public string EnterCoordinates
	{
		get{return (string)Language.listId["id928"];}
	}
	public string YouCanIncreaseAmountBookmarks
	{
		get{return (string)Language.listId["id7736"];}
	}
	public string DeleteBookmark
	{
		get{return (string)Language.listId["id940"];}
	}
	public string Coordinates
	{
		get{return (string)Language.listId["id2805"];}
	}
	public string UseBookmarks
	{
		get{return (string)Language.listId["id7734"];}
	}
	public string LocationLevel
	{
		get{return (string)Language.listId["id935"];}
	}
	public string EnteredWrongCoordinates
	{
		get{return (string)Language.listId["id929"];}
	}
	public string LimitBookmarksPlayerCanIncreaseAmount
	{
		get{return (string)Language.listId["id7739"];}
	}
	public string Bookmarks
	{
		get{return (string)Language.listId["id924"];}
	}
	public string Power
	{
		get{return (string)Language.listId["id1116"];}
	}
	public string YourComment
	{
		get{return (string)Language.listId["id932"];}
	}
	public string AttachBookmark
	{
		get{return (string)Language.listId["id1087"];}
	}
	public string AmountBookmarks
	{
		get{return (string)Language.listId["id7738"];}
	}
	public string YouCanAddYourCommentToBookmark
	{
		get{return (string)Language.listId["id2875"];}
	}
	public string ChooseBookmarkColour
	{
		get{return (string)Language.listId["id934"];}
	}
	public string YourCommentMax40
	{
		get{return (string)Language.listId["id933"];}
	}
	public string ThereIsNot
	{
		get{return (string)Language.listId["id1117"];}
	}
	public string YouCanAddBookmarkAndComment
	{
		get{return (string)Language.listId["id1084"];}
	}
	public string ToAddBookmark
	{
		get{return (string)Language.listId["id2316"];}
	}
	public string YouSureDeleteBookmark
	{
		get{return (string)Language.listId["id941"];}
	}
	public string YouAreSureIncreaseAmountBookmarks
	{
		get{return (string)Language.listId["id7740"];}
	}
	#endregion [Data]
}
