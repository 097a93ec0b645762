/// <summary>
/// The kind of change a push or a manager reports for a piece of user data.
/// </summary>
public enum UpdateTypes
{
    Add,
    Update,
    Remove,
}
