namespace Ngui.Extensions
{
    /// <summary>
    /// The NGUI helper namespace that some files import. The files in this tree use none of its
    /// members; the class marks the namespace.
    /// </summary>
    internal static class NguiExtensionsNamespace
    {
    }
}
