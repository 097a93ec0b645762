using UnityEngine;

/// <summary>
/// The component behind Bundles.Preloader, made on its own GameObject on first access. Nothing in
/// this build preloads bundles, so it does nothing.
/// </summary>
public class BundlesPreloader : MonoBehaviour
{
}
