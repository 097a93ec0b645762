/// <summary>
/// Lays out an item card again when its rect changes (BaseItem.RectChanged).
/// </summary>
public interface IBaseItemHelper
{
    void RectChange(BaseItem item);
}

/// <summary>
/// The default layout: the "GameItem" prefab is anchored to its own width and BaseItem places the
/// buttons itself (UpdateButtonsPosition), so a size change needs nothing more. A platform that
/// lays cards out otherwise registers its own helper with IoCSetup.
/// </summary>
public class BaseItemHelper : IBaseItemHelper
{
    public void RectChange(BaseItem item)
    {
    }
}
