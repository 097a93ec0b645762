/// <summary>
/// Six read-only string properties, each fetching the value stored under its own key in
/// Language.listId and casting it to string on every access, with no caching. The two instruction
/// properties use the adjacent keys id11669 and id11670.
/// </summary>
public class XPromoCode
{
	public string ActivationPromoCodeInstructions
	{
		get
		{
			return (string)Language.listId["id11669"];
		}
	}

	public string ActivationPromoCodeEnter
	{
		get
		{
			return (string)Language.listId["id11671"];
		}
	}

	public string InsertBtn
	{
		get
		{
			return (string)Language.listId["id11678"];
		}
	}

	public string YouGotGiftsCaption
	{
		get
		{
			return (string)Language.listId["id11657"];
		}
	}

	public string ActivationPromoCodeCaption
	{
		get
		{
			return (string)Language.listId["id11668"];
		}
	}

	public string ActivationPromoCodeInstructions_Text
	{
		get
		{
			return (string)Language.listId["id11670"];
		}
	}
}
