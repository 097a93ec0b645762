/// <summary>
/// The content of one tab of a building screen. Back lets a tab that shows a detail of its own go
/// back to its list first; false hands the press on to the panel.
/// </summary>
public class BuildingContentControl : DynamicControl
{
    public BuildingContentControl(string prefabName = DynamicPanelsConstants.EmptyControlWithBackgroundPrefab) : base(prefabName)
    {
        IsFlexibleWidth = true;
        IsFlexibleHeight = true;
    }

    public virtual bool Back()
    {
        return false;
    }
}
