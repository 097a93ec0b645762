namespace Controls
{
    /// <summary>
    /// A namespace that DynamicDialog imports and uses nothing from; the class marks it.
    /// </summary>
    internal static class ControlsNamespace
    {
    }
}
