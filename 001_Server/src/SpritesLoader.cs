using UnityEngine;

/// <summary>
/// The asset loader for single sprites; Bundles makes it on its own GameObject.
/// </summary>
public class SpritesLoader : AssetsLoader<Sprite>
{
}
