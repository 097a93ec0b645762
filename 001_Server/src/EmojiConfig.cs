using System.Collections.Generic;

/// <summary>
/// The emoji a label can draw: maps a code point to its index in the emoji sheet, in the order
/// given; any other code point gives -1.
/// </summary>
public class EmojiConfig
{
    private readonly Dictionary<int, int> _indices = new Dictionary<int, int>();

    public EmojiConfig(params int[] codePoints)
    {
        foreach (int codePoint in codePoints)
        {
            if (!_indices.ContainsKey(codePoint))
            {
                _indices.Add(codePoint, _indices.Count);
            }
        }
    }

    public int this[int codePoint]
    {
        get
        {
            int index;
            return _indices.TryGetValue(codePoint, out index) ? index : -1;
        }
    }
}
