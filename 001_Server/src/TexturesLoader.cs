using UnityEngine;

/// <summary>
/// The asset loader for textures; Bundles makes it on its own GameObject.
/// </summary>
public class TexturesLoader : AssetsLoader<Texture2D>
{
}
