using UnityEngine;

/// <summary>
/// The asset loader for prefabs; Bundles makes it on its own GameObject.
/// </summary>
public class PrefabsLoader : AssetsLoader<GameObject>
{
}
