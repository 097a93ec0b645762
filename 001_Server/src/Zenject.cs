namespace Zenject
{
    /// <summary>
    /// The dependency-injection namespace that some files import; IoCSetup does the injection, so
    /// nothing of it is used. The class marks the namespace.
    /// </summary>
    internal static class ZenjectNamespace
    {
    }
}
