using UnityEngine;

/// <summary>
/// The asset loader for sprite sheets, behind both Bundles.Animations and Bundles.Atlases; Bundles
/// makes each on its own GameObject.
/// </summary>
public class SpriteSheetLoader : AssetsLoader<Sprite[]>
{
}
