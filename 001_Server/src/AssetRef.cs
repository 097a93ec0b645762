/// <summary>
/// A cached asset of an asset loader with its reference count and, while a delayed unload is
/// pending, the time at which it is dropped.
/// </summary>
public class AssetRef<T>
{
    public AssetRef(string path, int version)
    {
        Path = path;
        Version = version;
    }

    /// <summary>
    /// The "resources/"-prefixed path the asset is cached under.
    /// </summary>
    public string Path { get; private set; }

    public int Version { get; private set; }

    public T Asset { get; set; }

    public int Counter { get; set; }

    /// <summary>
    /// The Time.time after which a delayed unload drops the asset.
    /// </summary>
    public float UnloadTimout { get; set; }
}
