namespace GameManagement
{
    /// <summary>
    /// A namespace that some dialogs import and use nothing from; the class marks it.
    /// </summary>
    internal static class GameManagementNamespace
    {
    }
}
