/*
 * Turns tagged text into a list of per-character symbol records, each carrying color, style flags,
 * link, map point and wrap data, and can also write such a list back out as tagged text. Setting
 * Text, Encoding, EncodingVikings or Emoji marks the string dirty. The Symbols, ImeString and
 * PrintedString getters and ToString reparse on their first read after a change. Parse resets a
 * static state helper and IME buffer, walks the text, and sends each '[' to ParseSymbolNormal or
 * ParseSymbolVikings when the matching flag is on. Every other character becomes a symbol stamped
 * with the helper's current state, and a zero-character end symbol is appended last.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// One record per parsed character. The state fields are copied from UIStringStateHelper when the
/// symbol is created.
/// </summary>
public struct UISymbolInfo
{
    /// <summary>
    /// A Unicode code point, not a UTF-16 unit, because Parse merges surrogate pairs. A value of 0
    /// marks the end symbol appended by Parse, which SymbolsToString skips.
    /// </summary>
    public int Character;
    /// <summary>
    /// Index of the source character. All symbols made from a [url=] caption or an [mp=] label
    /// share the index of the opening '['. An [sp=] space records the index just past its tag, and
    /// the end symbol records the text length.
    /// </summary>
    public int OriginTextPosition;
    /// <summary>
    /// True while no explicit color is pushed. SymbolsToString writes a [RRGGBB] tag only for
    /// untinted runs.
    /// </summary>
    public bool TintColor;
    public Color32 Color;
    public string Url;
    public Point Coord;
    public bool CanWrap;
    /// <summary>
    /// Symbols with this flag are left out by SymbolsToString.
    /// </summary>
    public bool AutoWrap;
    // character can be selected
    public bool CanSelect;

    /// <summary>
    /// Set for spaces made by an [sp=N] tag, with N stored in Space. SymbolsToString writes these
    /// back as [sp=N] rather than a plain space.
    /// </summary>
    public bool AdvancedSpace;
    public bool IsSpace;
    public int Space;

    public UISymbolOptions Options;

    public Vector2 Position;
    public NGUIText.GlyphInfo Glyph;

    /// <summary>
    /// Returns true if any bit of option is present, so a combined mask matches when only one of
    /// its flags is set.
    /// </summary>
    public bool HasOption(UISymbolOptions option)
    {
        return ((Options & option) != 0);
    }
}

public class UIString
{
    /// <summary>
    /// Symbols info.
    /// </summary>
    private BetterList<UISymbolInfo> symbols = new BetterList<UISymbolInfo>();
    /// <summary>
    /// The list ends with the zero-character end symbol, so its size is one more than the number of
    /// parsed characters. The same list instance is cleared and refilled on every parse.
    /// </summary>
    public BetterList<UISymbolInfo> Symbols
    {
        get
        {
            if (_dirty)
            {
                Parse();
            }
            return symbols;
        }
    }

    private string _text;

    private bool _encoding;
    private bool _encodingVikings;
    private bool _dirty;

    private EmojiConfig _emoji;

    private string _imeString;
    /// <summary>
    /// IME string infor
    /// </summary>
    public string ImeString
    {
        // Holds each parsed top-level character once, plus one space for every recognized tag. For
        // a whole [url=]...[/url] or [mp=]...[/mp] construct it holds a single space, because
        // their inner text is parsed with IME output off.
        get
        {
            if (_dirty)
            {
                Parse();
            }
            return _imeString;
        }
    }

    private string _printedString;
    /// <summary>
    /// Printed string info
    /// </summary>
    public string PrintedString
    {
        // Built from every symbol except the end symbol, including caption and map-label
        // characters. When an emoji config is set, any character the config does not map to -1 is
        // dropped.
        get
        {
            if (_dirty)
            {
                Parse();
            }
            return _printedString;
        }
    }

    /// <summary>
    /// While true, the constructors and setters only set _dirty, so parsing waits until a result is
    /// read. When false, they call Parse immediately.
    /// </summary>
    private bool _week = true;

    /// <summary>
    /// Both encoding flags default to off, which keeps every '[' as a literal character.
    /// </summary>
    public UIString(string text, bool encoding = false, bool encodingVikings = false)
    {
        _text = text;
        _encoding = encoding;
        _encodingVikings = encodingVikings;
        if (_week)
        {
            _dirty = true;
            return;
        }
        else
        {
            Parse();
        }
    }

    public UIString()
    {
        _text = string.Empty;
        if (_week)
        {
            _dirty = true;
            return;
        }
        else
        {
            Parse();
        }
    }

    /// <summary>
    /// The starting color when serializing, and the color PopColor falls back to on an empty stack.
    /// </summary>
    private static Color32 defaultColor = Color.white;
    public bool Encoding
    {
        get
        {
            return _encoding;
        }
        set
        {
            // An unchanged value returns early, so no reparse is scheduled. The other setters
            // follow the same pattern.
            if (_encoding == value)
            {
                return;
            }
            _encoding = value;
            if (_week)
            {
                _dirty = true;
                return;
            }
            else
            {
                Parse();
            }
        }
    }

    public EmojiConfig Emoji
    {
        get
        {
            return _emoji;
        }
        set
        {
            if (_emoji == value)
            {
                return;
            }
            _emoji = value;
            if (_week)
            {
                _dirty = true;
                return;
            }
            else
            {
                Parse();
            }
        }
    }

    public bool EncodingVikings
    {
        get
        {
            return _encodingVikings;
        }
        set
        {
            if (_encodingVikings == value)
            {
                return;
            }
            _encodingVikings = value;
            if (_week)
            {
                _dirty = true;
                return;
            }
            else
            {
                Parse();
            }
        }
    }

    public string Text
    {
        get
        {
            return _text;
        }
        set
        {
            if (_text == value)
            {
                return;
            }
            _text = value;
            if (_week)
            {
                _dirty = true;
                return;
            }
            else
            {
                Parse();
            }
        }
    }

    /// <summary>
    /// Reparses first if dirty, then serializes the internal symbol list with SymbolsToString.
    /// </summary>
    public override string ToString()
    {
        if (_dirty)
        {
            Parse();
        }
        return SymbolsToString(symbols);
    }

    /// <summary>
    /// Writes tags only where state changes between symbols, then closes whatever is still open at
    /// the end. It tracks the previous options, color, tint flag, URL and point to do this. For
    /// example, a plain 'a' followed by a bold 'b' gives "a[b]b[/b]": DumpOptionsChange returns
    /// "[b]" before 'b', and the final call against None returns "[/b]".
    /// </summary>
    public static string SymbolsToString(BetterList<UISymbolInfo> symbols)
    {
        StringBuilder stringBuilder = new StringBuilder(symbols.size * 2);

        Color32 prevColor = defaultColor;
        bool prevTintPresent = true;
        string prevUrl = null;
        Point prevPoint = null;
        UISymbolOptions prevOptions = UISymbolOptions.None;

        for (int i = 0; i < symbols.size; i++)
        {
            UISymbolInfo symbolInfo = symbols[i];
            // The end symbol has Character 0, so it never reaches the output.
            if (symbolInfo.AutoWrap || symbolInfo.Character == 0)
            {
                continue;
            }

            // Style and color changes are written only at selectable symbols. Inside a caption or
            // map label only the first symbol is selectable, so that symbol carries the opening
            // tags.
            if (symbolInfo.CanSelect)
            {
                stringBuilder.Append(DumpOptionsChange(ref prevOptions, symbolInfo.Options));
                // A change in either the color or the tint flag counts. An open color is closed
                // with [-] before the new state is applied, and the alpha channel is never
                // written. For example, untinted (255,0,0) becomes "[FF0000]".
                if (!NGUIMath.IsEqual(prevColor, symbolInfo.Color) || prevTintPresent != symbolInfo.TintColor)
                {
                    if (!prevTintPresent)
                    {
                        stringBuilder.Append("[-]");
                    }
                    prevColor = symbolInfo.Color;
                    prevTintPresent = symbolInfo.TintColor;
                    if (!prevTintPresent)
                    {
                        stringBuilder.Append("[").Append(prevColor.r.ToString("X2")).Append(prevColor.g.ToString("X2")).Append(prevColor.b.ToString("X2")).Append("]");
                    }
                }
            }

            // Empty and null URLs write no tags, so moving between them only updates prevUrl.
            if (prevUrl != symbolInfo.Url)
            {
                if (!string.IsNullOrEmpty(prevUrl))
                {
                    stringBuilder.Append("[/url]");
                }
                prevUrl = symbolInfo.Url;
                if (!string.IsNullOrEmpty(prevUrl))
                {
                    stringBuilder.Append("[url=").Append(prevUrl).Append("]");
                }
            }

            // A run of symbols that share one Coord is wrapped in a single [mp=X:Y:Z]...[/mp]
            // pair.
            if (prevPoint != symbolInfo.Coord)
            {
                if (prevPoint != null)
                {
                    stringBuilder.Append("[/mp]");
                }

                prevPoint = symbolInfo.Coord;

                if (prevPoint != null)
                {
                    stringBuilder.Append("[mp=").Append(prevPoint.X).Append(":").Append(prevPoint.Y).Append(":").Append(prevPoint.Z).Append("]");
                }
            }

            // Each advanced space writes its own [sp=N] tag. IsSpace symbols write a literal space
            // regardless of their Character.
            if (symbolInfo.AdvancedSpace)
            {
                stringBuilder.Append("[sp=").Append(symbolInfo.Space).Append("]");
            }
            else if (symbolInfo.IsSpace)
            {
                stringBuilder.Append(' ');
            }
            else
            {
                // ConvertFromUtf32 splits code points above 0xFFFF back into surrogate pairs.
                stringBuilder.Append(char.ConvertFromUtf32(symbolInfo.Character));
            }
        }

        // Open constructs are closed in this order: map point, link, color, then style flags.
        if (prevPoint != null)
        {
            stringBuilder.Append("[/mp]");
        }
        if (prevUrl != null)
        {
            stringBuilder.Append("[/url]");
        }

        if (!prevTintPresent)
        {
            stringBuilder.Append("[-]");
        }

        stringBuilder.Append(DumpOptionsChange(ref prevOptions, UISymbolOptions.None));

        return stringBuilder.ToString();
    }

    /// <summary>
    /// The XOR yields the flags that differ. Each differing flag that the current options lack is
    /// closed, and each one they have is opened. For example, going from Bold|Italic to
    /// Italic|Underline emits [/b] and [u]. The None value and any flag not in the switch add
    /// nothing. prevOptions is updated so the next call compares against this state.
    /// </summary>
    private static string DumpOptionsChange(ref UISymbolOptions prevOptions, UISymbolOptions currentOptions)
    {
        if (prevOptions == currentOptions)
        {
            return string.Empty;
        }
        UISymbolOptions changes = (prevOptions ^ currentOptions);
        string result = string.Empty;
        foreach (UISymbolOptions option in Enum.GetValues(typeof(UISymbolOptions)))
        {
            if ((changes & option) == 0)
            {
                continue;
            }
            bool closed = (currentOptions & option) == 0;
            switch (option)
            {
                case UISymbolOptions.Bold:
                    if (closed)
                    {
                        result += "[/b]";
                    }
                    else
                    {
                        result += "[b]";
                    }
                    break;
                case UISymbolOptions.Italic:
                    if (closed)
                    {
                        result += "[/i]";
                    }
                    else
                    {
                        result += "[i]";
                    }
                    break;
                case UISymbolOptions.Underline:
                    if (closed)
                    {
                        result += "[/u]";
                    }
                    else
                    {
                        result += "[u]";
                    }
                    break;
                case UISymbolOptions.Strike:
                    if (closed)
                    {
                        result += "[/s]";
                    }
                    else
                    {
                        result += "[s]";
                    }
                    break;
                case UISymbolOptions.Sub:
                    if (closed)
                    {
                        result += "[/sub]";
                    }
                    else
                    {
                        result += "[sub]";
                    }
                    break;
                case UISymbolOptions.Sup:
                    if (closed)
                    {
                        result += "[/sup]";
                    }
                    else
                    {
                        result += "[sup]";
                    }
                    break;
                case UISymbolOptions.Monospaced:
                    if (closed)
                    {
                        result += "[/pre]";
                    }
                    else
                    {
                        result += "[pre]";
                    }
                    break;
            }
        }
        prevOptions = currentOptions;
        return result;
    }

    /// <summary>
    /// Tracks the formatting in effect while parsing. Each attribute keeps a stack of earlier
    /// values, so a closing tag restores what the matching opening tag replaced.
    /// </summary>
    class UIStringStateHelper
    {
        UISymbolOptions CurrentOptions;
        string CurrentUrl;
        Point CurrentPoint;
        BetterList<Color32> ColorStack = new BetterList<Color32>();
        BetterList<bool> BoldStack = new BetterList<bool>();
        BetterList<bool> ItalicStack = new BetterList<bool>();
        BetterList<bool> UnderlineStack = new BetterList<bool>();
        BetterList<bool> StrikeStack = new BetterList<bool>();
        BetterList<bool> SubStack = new BetterList<bool>();
        BetterList<bool> SupStack = new BetterList<bool>();
        BetterList<bool> MonospacedStack = new BetterList<bool>();
        BetterList<string> UrlStack = new BetterList<string>();
        BetterList<Point> CoordsStack = new BetterList<Point>();

        bool tintColor = true;
        Color32 CurrentColor = Color.white;

        /// <summary>
        /// Resets every stack and returns to white, tinted, no options, no URL and no point, which
        /// is the state before the first character.
        /// </summary>
        public void Clear()
        {
            ColorStack.Clear();
            BoldStack.Clear();
            ItalicStack.Clear();
            UnderlineStack.Clear();
            StrikeStack.Clear();
            SubStack.Clear();
            SupStack.Clear();
            UrlStack.Clear();
            CoordsStack.Clear();
            MonospacedStack.Clear();
            CurrentOptions = UISymbolOptions.None;
            CurrentColor = Color.white;
            CurrentUrl = null;
            CurrentPoint = null;
            tintColor = true;
        }

        public void PushColor(Color32 color)
        {
            // Saves the old color before replacing it, so PopColor can restore it. Any push,
            // including [a] with Color.clear, marks the state untinted.
            ColorStack.Add(CurrentColor);
            CurrentColor = color;
            tintColor = false;
        }

        public void PopColor()
        {
            // Tint comes back only when the last saved color is popped. For example, after pushing
            // red and then blue the stack is [white, red]. The first pop sees size 2, so the color
            // becomes red and stays untinted. The second pop sees size 1, so the color becomes
            // white and is tinted again.
            tintColor = ColorStack.size <= 1;
            CurrentColor = ColorStack.size > 0 ? ColorStack.Pop() : defaultColor;
        }

        public void PushUrl(string url)
        {
            UrlStack.Add(CurrentUrl);
            CurrentUrl = url;
        }

        public void PopUrl()
        {
            // Restores the URL that was active before the matching PushUrl. ParseSymbolNormal
            // always pairs the two around a caption.
            CurrentUrl = UrlStack.Pop();
        }

        public void PushPoint(Point point)
        {
            CoordsStack.Add(CurrentPoint);
            CurrentPoint = point;
        }

        public void PopPoint()
        {
            CurrentPoint = CoordsStack.Pop();
        }

        public void PushBold(bool val)
        {
            // The saved value is whether bold was already on, not a count. In "[b][b]x[/b]y" the
            // first pop restores true, so 'y' stays bold.
            BoldStack.Add(HasOption(ref CurrentOptions, UISymbolOptions.Bold));
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Bold, val);
        }

        public void PopBold()
        {
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Bold, BoldStack.Pop());
        }

        public void PushItalic(bool val)
        {
            ItalicStack.Add(HasOption(ref CurrentOptions, UISymbolOptions.Italic));
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Italic, val);
        }

        public void PopItalic()
        {
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Italic, ItalicStack.Pop());
        }

        public void PushUnderline(bool val)
        {
            UnderlineStack.Add(HasOption(ref CurrentOptions, UISymbolOptions.Underline));
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Underline, val);
        }

        public void PopUnderline()
        {
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Underline, UnderlineStack.Pop());
        }

        public void PushStrike(bool val)
        {
            StrikeStack.Add(HasOption(ref CurrentOptions, UISymbolOptions.Strike));
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Strike, val);
        }

        public void PopStrike()
        {
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Strike, StrikeStack.Pop());
        }

        public void PushSub(bool val)
        {
            SubStack.Add(HasOption(ref CurrentOptions, UISymbolOptions.Sub));
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Sub, val);
        }

        public void PopSub()
        {
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Sub, SubStack.Pop());
        }

        public void PushSup(bool val)
        {
            SupStack.Add(HasOption(ref CurrentOptions, UISymbolOptions.Sup));
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Sup, val);
        }

        public void PopSup()
        {
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Sup, SupStack.Pop());
        }

        public void PushMonospaced(bool val)
        {
            MonospacedStack.Add(HasOption(ref CurrentOptions, UISymbolOptions.Monospaced));
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Monospaced, val);
        }

        public void PopMonospaced()
        {
            UpdateOptions(ref CurrentOptions, UISymbolOptions.Monospaced, MonospacedStack.Pop());
        }

        /// <summary>
        /// Sets or clears one flag in the options passed by reference. The push and pop methods
        /// pass CurrentOptions.
        /// </summary>
        private void UpdateOptions(ref UISymbolOptions options, UISymbolOptions option, bool value)
        {
            if (value)
            {
                SetOption(ref options, option);
            }
            else
            {
                CleanOption(ref options, option);
            }
        }

        private static void SetOption(ref UISymbolOptions options, UISymbolOptions option)
        {
            options |= option;
        }

        private static void CleanOption(ref UISymbolOptions options, UISymbolOptions option)
        {
            options = options & ~option;
        }

        private static bool HasOption(ref UISymbolOptions options, UISymbolOptions option)
        {
            return (options & option) != 0;
        }

        /// <summary>
        /// Stamps the symbol with the current color, point, URL, options and tint flag. Every
        /// symbol-creating path calls this before setting character-specific fields.
        /// </summary>
        public void FillCurrentState(ref UISymbolInfo symbolInfo)
        {
            symbolInfo.Color = CurrentColor;
            symbolInfo.Coord = CurrentPoint;
            symbolInfo.Url = CurrentUrl;
            symbolInfo.Options = CurrentOptions;
            symbolInfo.TintColor = tintColor;
        }
    }

    private static object parserLock = new object();
    /// <summary>
    /// These are static, so every instance shares them. Parse clears them at its start, which means
    /// a parse must finish before another one begins.
    /// </summary>
    private static StringBuilder imeSB = new StringBuilder(50);
    private static UIStringStateHelper stateHelper = new UIStringStateHelper();

    public void Parse()
    {
        // _dirty is cleared before any work, so the getters read inside this call do not parse
        // again.
        _dirty = false;
        imeSB.Length = 0;
        int length = _text.Length;
        symbols.Clear();
        symbols.Prepare(length);
        stateHelper.Clear();
        // The top-level call keeps defaults: positions are the text's own indexes, symbols are
        // editable, characters go to the IME buffer, and tags are recognized.
        Parse(_text, stateHelper, imeSB, symbols);
        _imeString = imeSB.ToString();
        StringBuilder printedSB = new StringBuilder(_text.Length);
        if (_emoji == null)
        {
            for (int i = 0; i < symbols.size; i++)
            {
                printedSB.Append(char.ConvertFromUtf32(symbols[i].Character));
            }
        }
        else
        {
            for (int i = 0; i < symbols.size; i++)
            {
                int character = symbols[i].Character;
                // A value of -1 means the character is not an emoji and is printed. Any other
                // value leaves it out of PrintedString.
                if (_emoji[character] == -1)
                {
                    printedSB.Append(char.ConvertFromUtf32(character));
                }
            }
        }
        _printedString = printedSB.ToString();

        // The end symbol copies the last symbol's state, so a caret at the end keeps the trailing
        // color, style and link. For empty text it is a default record. It is added after
        // PrintedString is built, so it never appears there.
        UISymbolInfo newSymbol = symbols.size > 0 ? symbols[symbols.size - 1] : default(UISymbolInfo);
        newSymbol.Character = 0;
        newSymbol.CanSelect = true;
        newSymbol.OriginTextPosition = _text.Length;

        symbols.Add(newSymbol);
    }

    /// <summary>
    /// Inner walk that is also used for captions and map labels. customOffset above -1 overrides
    /// every OriginTextPosition. editable=false disables wrapping and leaves only the first
    /// character selectable. outToIme and allowSubParsing turn off IME output and tag handling.
    /// </summary>
    void Parse(string text, UIStringStateHelper stateHelper, StringBuilder imeSB, BetterList<UISymbolInfo> symbols, int customOffset = -1, bool editable = true, bool outToIme = true, bool allowSubParsing = true)
    {
        int l = text.Length;
        bool isSpaceLocatedForNextWord = false;
        bool isPartOfCjkSentence = false;
        bool wasPartOfCjkSentence = false;

        UISymbolInfo osi;
        int prevCharacter = 0;
        int character = 0;
        for (int i = 0; i < l; ++i)
        {
            // prevCharacter feeds the wrap rule. After a consumed tag it is restored, so a tag
            // never counts as the preceding character.
            prevCharacter = character;
            character = text[i];
            if (character >= 0xfe00 && character <= 0xfe0f)
            {
                // skip variance selectors, we use these for characters that are already have emoji-style presentation
                continue;
            }
            bool highSurrogate = character >= 0xD800 && character <= 0xDBFF;
            // A high surrogate in the last position has no partner to read, so it is skipped
            // rather than indexing past the end.
            if (highSurrogate && i + 1 >= l)
            {
                // A high surrogate at the very end has no pair and makes no symbol.
                continue;
            }
            if (highSurrogate)
            {
                character = char.ConvertToUtf32((char)character, text[i + 1]);
            }
            wasPartOfCjkSentence = isPartOfCjkSentence;
            // Treats code points above 0x2FFF as CJK, except the Hangul syllables block
            // 0xAC00–0xD7AF, which wraps like spaced text.
            isPartOfCjkSentence = character > 0x2FFF && (character < 0xAC00 || character > 0xD7AF);
            // Inside a CJK run, characters from the CJK symbols and punctuation block or the
            // full-width forms block may not start a line, so punctuation stays with the preceding
            // character.
            isSpaceLocatedForNextWord = wasPartOfCjkSentence && (character >= 0x3000 && character < 0x3040 || character >= 0xff00 && character < 0xfff0);
            // Only '[' can open a tag. Normal tags are tried before the extended set, and a failed
            // match falls through so the '[' is kept as a literal symbol.
            if (character == 91 && allowSubParsing)
            {
                if (_encoding && ParseSymbolNormal(text, ref i, stateHelper, imeSB, symbols))
                {
                    character = prevCharacter;
                    // The tag parser leaves i just past the tag, and the loop increment would skip
                    // one more character, so i steps back by one.
                    i--;
                    continue;
                }
                if (_encodingVikings && ParseSymbolVikings(text, ref i, stateHelper, imeSB, symbols))
                {
                    character = prevCharacter;
                    i--;
                    continue;
                }
            }
            osi = new UISymbolInfo();
            stateHelper.FillCurrentState(ref osi);
            osi.Character = character;
            // A symbol may start a line after a newline or space, anywhere inside a CJK run, or at
            // a change between CJK and non-CJK text. For example, in "ab cd" only 'c' qualifies,
            // because its previous character is 32.
            osi.CanWrap = editable && !isSpaceLocatedForNextWord && (prevCharacter == 10 || prevCharacter == 32 || (isPartOfCjkSentence ^ wasPartOfCjkSentence) || isPartOfCjkSentence);
            // In non-editable sub-parses only the first symbol is selectable, so a whole caption
            // acts as one caret stop.
            osi.CanSelect = editable || i == 0;
            osi.OriginTextPosition = customOffset > -1 ? customOffset : i;
            symbols.Add(osi);

            if (outToIme)
            {
                imeSB.Append(char.ConvertFromUtf32(character));
            }

            if (highSurrogate)
            {
                // Skips the low surrogate that was already merged into the code point.
                i++;
            }
        }
    }

    /// <summary>
    /// Tries tag shapes in order of length: [x], [/x], [sub] or [sup], [/sub] or [/sup], [url=...],
    /// then [RRGGBB]. Each length check guards the indexes read by the next branch. On success,
    /// index ends just past the tag and exactly one space goes to the IME buffer.
    /// </summary>
    bool ParseSymbolNormal(string text, ref int index, UIStringStateHelper stateHelper, StringBuilder imeSB, BetterList<UISymbolInfo> symbols)
    {
        int l = text.Length;
        if (index + 3 > l)
        {
            return false;
        }
        else if (text[index + 2] == ']')
        {
            switch (text[index + 1])
            {
                // [-] and [/a] both pop a color, while [a] pushes a fully transparent one.
                case '-': index += 3; stateHelper.PopColor(); imeSB.Append(' '); return true;
                case 'b': index += 3; stateHelper.PushBold(true); imeSB.Append(' '); return true;
                case 'i': index += 3; stateHelper.PushItalic(true); imeSB.Append(' '); return true;
                case 'u': index += 3; stateHelper.PushUnderline(true); imeSB.Append(' '); return true;
                case 's': index += 3; stateHelper.PushStrike(true); imeSB.Append(' '); return true;
                case 'a': index += 3; stateHelper.PushColor(Color.clear); imeSB.Append(' '); return true;
                default: return false;
            }
        }
        else if (index + 4 > l)
        {
            return false;
        }
        else if (text[index + 1] == '/' && text[index + 3] == ']')
        {
            switch (text[index + 2])
            {
                case 'b': index += 4; stateHelper.PopBold(); imeSB.Append(' '); return true;
                case 'i': index += 4; stateHelper.PopItalic(); imeSB.Append(' '); return true;
                case 'u': index += 4; stateHelper.PopUnderline(); imeSB.Append(' '); return true;
                case 's': index += 4; stateHelper.PopStrike(); imeSB.Append(' '); return true;
                case 'a': index += 4; stateHelper.PopColor(); imeSB.Append(' '); return true;
                default: return false;
            }
        }
        else if (index + 5 > l)
        {
            return false;
        }
        else if (text[index + 4] == ']')
        {
            if (string.Compare(text, index + 1, "sub", 0, 3) == 0)
            {
                index += 5;
                stateHelper.PushSub(true); imeSB.Append(' ');
                return true;
            }
            else if (string.Compare(text, index + 1, "sup", 0, 3) == 0)
            {
                index += 5;
                stateHelper.PushSup(true); imeSB.Append(' ');
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (index + 6 > l)
        {
            return false;
        }
        else if (text[index + 5] == ']')
        {
            if (text[index + 1] == '/')
            {
                if (string.Compare(text, index + 2, "sub", 0, 3) == 0)
                {
                    index += 6;
                    stateHelper.PopSub(); imeSB.Append(' ');
                    return true;
                }
                else if (string.Compare(text, index + 2, "sup", 0, 3) == 0)
                {
                    index += 6;
                    stateHelper.PopSup(); imeSB.Append(' ');
                    return true;
                }
            }
            return false;
        }
        else if (string.Compare(text, index + 1, "url=", 0, 4) == 0)
        {
            // The closing bracket of the opening tag is searched from index+4. If none exists, the
            // whole tag stays literal text.
            int startIndex = text.IndexOf(']', index + 4);
            if (startIndex == -1)
            {
                return false;
            }

            int endIndex = text.IndexOf("[/url]", startIndex);
            int cycleIndex = text.IndexOf("[url=", startIndex);
            // The link is rejected, and left as literal text, when no [/url] follows or when
            // another [url= starts before it. Links therefore never nest.
            if (endIndex == -1 || (cycleIndex != -1 && endIndex > cycleIndex))
            {
                return false;
            }

            // For "[url=abc]Go[/url]" at index 0: startIndex is 8, the link is "abc", endIndex is
            // 11, the caption is "Go", and index becomes 17, which is the text length.
            string link = text.Substring(index + 5, startIndex - (index + 5));
            stateHelper.PushUrl(link);
            imeSB.Append(' ');
            string caption = text.Substring(startIndex + 1, endIndex - (startIndex + 1));
            // Caption symbols take the URL just pushed, all point back to the '[' position, stay
            // out of the IME buffer, and have their own brackets treated as literal characters.
            Parse(caption, stateHelper, imeSB, symbols, index, false, false, false);
            stateHelper.PopUrl();
            index = endIndex + 6;
            return true;
        }
        else if (index + 8 > l)
        {
            return false;
        }
        else if (text[index + 7] == ']')
        {
            // Needs exactly six hex digits between the brackets. For example, "[ff8000]" pushes r
            // 255, g 128, b 0.
            if (!TryParseColor32(text, index + 1, out TempColor))
            {
                return false;
            }
            index += 8;
            imeSB.Append(' ');
            stateHelper.PushColor(TempColor);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Handles [pre], [/pre], [mp=X:Y:Z]...[/mp] and [sp=N]. A failed match returns false, leaving
    /// the '[' for Parse to keep as a literal character.
    /// </summary>
    bool ParseSymbolVikings(string text, ref int index, UIStringStateHelper stateHelper, StringBuilder imeSB, BetterList<UISymbolInfo> symbols)
    {
        int l = text.Length;
        if (index + 5 > l)
        {
            return false;
        }
        else if (text[index + 4] == ']')
        {
            if (string.Compare(text, index + 1, "pre", 0, 3) == 0)
            {
                index += 5;
                imeSB.Append(' ');
                stateHelper.PushMonospaced(true);
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (string.Compare(text, index + 1, "mp=", 0, 3) == 0)
        {
            int startIndex = text.IndexOf(']', index + 4);
            if (startIndex == -1)
            {
                return false;
            }

            int endIndex = text.IndexOf("[/mp]", startIndex);
            int cycleIndex = text.IndexOf("[mp=", startIndex);
            // As with links, a missing [/mp] or a second [mp= before it rejects the tag.
            if (endIndex == -1 || (cycleIndex != -1 && endIndex > cycleIndex))
            {
                return false;
            }

            int partIndex = 0;
            int value = 0;

            Point point = new Point();

            // Digits build a decimal number. Each ':' stores the number into the next part and
            // starts a new one. A third ':' or any other character rejects the tag. For example,
            // "12:34:5" stores 12, 34 and 5.
            for (int i = index + 4; i < startIndex; ++i)
            {
                char ch = text[i];

                if (ch >= '0' && ch <= '9')
                {
                    value *= 10;
                    value += ch - '0';
                    continue;
                }
                if (ch == ':')
                {
                    point[partIndex] = value;
                    if (++partIndex > 2)
                    {
                        return false;
                    }
                    value = 0;
                    continue;
                }
                return false;
            }
            point[partIndex] = value;
            stateHelper.PushPoint(point);
            imeSB.Append(' ');

            // Any text between the tag and [/mp] is ignored. A generated label such as "X:12,
            // Y:34" is parsed in its place, carrying the pushed point.
            Parse("X:" + point.X.ToString() + ", Y:" + point.Y.ToString(), stateHelper, imeSB, symbols, index, false, false, false);
            // index moves past "[/mp]" before the point is popped, so the caller resumes right
            // after the closing tag.
            index = endIndex + 5;
            stateHelper.PopPoint();
            return true;
        }
        else if (string.Compare(text, index + 1, "sp=", 0, 3) == 0)
        {
            int startIndex = text.IndexOf(']', index + 4);
            if (startIndex == -1)
            {
                return false;
            }

            int value = 0;
            // Only decimal digits are allowed, and an empty number gives 0. For example, "[sp=20]"
            // makes a space with Space 20.
            for (int i = index + 4; i < startIndex; ++i)
            {
                char ch = text[i];

                if (ch >= '0' && ch <= '9')
                {
                    value *= 10;
                    value += ch - '0';
                    continue;
                }
                return false;
            }

            // index is moved before OriginTextPosition is set, so the space records the position
            // just after its tag.
            index = startIndex + 1;

            imeSB.Append(' ');
            UISymbolInfo newOsi;
            newOsi = new UISymbolInfo();
            stateHelper.FillCurrentState(ref newOsi);
            newOsi.Character = 32;
            newOsi.CanWrap = true;
            newOsi.CanSelect = true;
            newOsi.OriginTextPosition = index;
            newOsi.AdvancedSpace = true;
            newOsi.Space = value;
            symbols.Add(newOsi);
            return true;
        }
        else if (index + 6 > l)
        {
            return false;
        }
        else if (text[index + 5] == ']')
        {
            // Five characters before the ']' must spell "/pre". Any other six-character tag is
            // rejected.
            if (string.Compare(text, index + 1, "/pre", 0, 4) == 0)
            {
                index += 6;
                imeSB.Append(' ');
                stateHelper.PopMonospaced();
                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }
        
    private static Color32 TempColor;

    /// <summary>
    /// Reads three two-digit hex pairs at offset, offset+2 and offset+4. Alpha keeps the 255 from
    /// white. On failure, the channels already parsed remain in c, but ParseSymbolNormal ignores
    /// them when the call returns false.
    /// </summary>
    public static bool TryParseColor32(string text, int offset, out Color32 c)
    {
        c = Color.white;
        int value = 0;
        if (!TryParseHexChar(text, offset, out value))
        {
            return false;
        }
        c.r = (byte)value;

        if (!TryParseHexChar(text, offset + 2, out value))
        {
            return false;
        }
        c.g = (byte)value;

        if (!TryParseHexChar(text, offset + 4, out value))
        {
            return false;
        }
        c.b = (byte)value;
        return true;
    }

    /// <summary>
    /// Reads str[offset] and str[offset+1] without bounds checks, so the caller must guarantee both
    /// exist. ParseSymbolNormal does this by requiring index + 8 &lt;= length. For example, "8C"
    /// gives (8 &lt;&lt; 4) | 12 = 140.
    /// </summary>
    private static bool TryParseHexChar(string str, int offset, out int result)
    {
        result = 0;
        int lhs;
        if (!ValidHexSymbol(str[offset], out lhs))
        {
            return false;
        }
        result = lhs << 4;
        int rhs;
        if (!ValidHexSymbol(str[offset + 1], out rhs))
        {
            return false;
        }
        result |= rhs;
        return true;
    }

    /// <summary>
    /// Accepts upper- and lower-case hex letters. Any other character returns false and leaves
    /// result at 0.
    /// </summary>
    private static bool ValidHexSymbol(char t, out int result)
    {
        result = 0;
        if (t >= '0' && t <= '9')
        {
            result = t - '0';
            return true;
        }
        if (t >= 'a' && t <= 'f')
        {
            result = t - 'a' + 10;
            return true;
        }
        if (t >= 'A' && t <= 'F')
        {
            result = t - 'A' + 10;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The cast uses the default constructor arguments, so both tag sets are off and brackets stay
    /// literal.
    /// </summary>
    public static explicit operator UIString(string text)
    {
        return new UIString(text);
    }
}
