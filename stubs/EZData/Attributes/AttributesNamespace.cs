// Small working replacement for EZData, written for this client; not the original library.

namespace EZData.Attributes
{
    /// <summary>
    /// The tree only imports this namespace (PanelCaptionControl) and uses nothing from it; this
    /// empty marker exists so that the namespace exists.
    /// </summary>
    internal static class AttributesNamespace
    {
    }
}
