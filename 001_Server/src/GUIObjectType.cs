/// <summary>
/// The 3D objects that GUIObjectRenderer can show over the GUI; None hides them all.
/// </summary>
public enum GUIObjectType
{
    None,
}
