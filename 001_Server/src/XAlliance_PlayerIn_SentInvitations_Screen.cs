/// <summary>
/// Returns one fixed text from Language.listId, read afresh on each access.
/// </summary>
public class XAlliance_PlayerIn_SentInvitations_Screen
{
    public string Win_Name
    {
        get
        {
            return Language.listId["id2149"];
        }
    }
}
