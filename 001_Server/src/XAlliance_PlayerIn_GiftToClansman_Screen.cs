/// <summary>
/// Supplies two display strings, each read afresh from Language.listId by key.
/// </summary>
public class XAlliance_PlayerIn_GiftToClansman_Screen {
    public string GiftForN {
        get { return Language.listId["id218"]; }
    }

    public string Win_Name {
        get { return Language.listId["id217"]; }
    }
}
