using UnityEngine;

/// <summary>
/// The asset loader for sounds; Bundles makes it on its own GameObject.
/// </summary>
public class SoundsLoader : AssetsLoader<AudioClip>
{
}
