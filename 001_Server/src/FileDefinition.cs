/// <summary>
/// One entry of the bundle file table (Bundles.Files), keyed by the "resources/"-prefixed path.
/// </summary>
public class FileDefinition
{
    /// <summary>
    /// Where the bundle lies, relative to Bundles.RootPath.
    /// </summary>
    public string Url { get; set; }
}
