/// <summary>
/// Prefab paths shared by several controls.
/// </summary>
public static class DynamicPanelsConstants
{
    /// <summary>
    /// The names are bundle paths that DynamicControl passes to Bundles.Prefabs when a control is
    /// attached; if a path is not found, Attach logs a warning and creates a bare GameObject with a
    /// UIWidget added.
    /// </summary>
    public const string EmptyControlPrefab = "EmptyControl";
    public const string EmptyControlWithBackgroundPrefab = "EmptyControlWithBackground";
    public const string EmptyDialogPrefab = "EmptyDialog";
    public const string EmptyDialogWithShadingPrefab = "EmptyDialogWithShading";
    public const string HeroSetChangeNameBlockPrefab = "Hero/Sets/HeroSetChangeNameBlock";
    public const string HeroSetCharacteristicsItemPrefab = "Hero/Sets/HeroSetCharacteristicsItem";
    public const string HeroSetCharacteristicsTabsPrefab = "Hero/Sets/HeroSetCharacteristicsTabs";
}
