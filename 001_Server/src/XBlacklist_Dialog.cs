/// <summary>
/// Exposes fixed text entries: each property looks up its key in Language.listId and casts the
/// result to string on every read, so the class keeps no state of its own.
/// </summary>
public class XBlacklist_Dialog
{
	public XBlacklist_Dialog()
	{
	}

    public string ContactsNotFound { get { return (string)Language.listId["id2493"]; } }
    public string Win_Name { get { return (string)Language.listId["id1925"]; } }
    public string BlockedUserWontSendYouLettersAndYouWontSeeHisChatMessages { get { return (string)Language.listId["id2417"]; } }
    public string PlayerIsBlocked { get { return (string)Language.listId["id2416"]; } }
    public string CommentToContact { get { return (string)Language.listId["id2418"]; } }
}
