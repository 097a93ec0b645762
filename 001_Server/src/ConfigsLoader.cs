using UnityEngine;

/// <summary>
/// The asset loader for text configs such as the dictionary export and the localization texts;
/// Bundles makes it on its own GameObject.
/// </summary>
public class ConfigsLoader : AssetsLoader<TextAsset>
{
}
