/// <summary>
/// Style flags of one UIString symbol; a symbol can carry several at once.
/// </summary>
[System.Flags]
public enum UISymbolOptions
{
    None = 0,
    Bold = 1,
    Italic = 2,
    Underline = 4,
    Strike = 8,
    Sub = 16,
    Sup = 32,
    Monospaced = 64,
}
