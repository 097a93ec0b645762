/*
 * Checks how UIString turns markup into symbols. PrintedString holds only the shown characters,
 * ImeString is a separate input form in which link text does not appear, and each symbol carries
 * its bold, color, link, map point, spacing or monospace options. Malformed or unclosed tags stay
 * as plain text, and emoji are removed.
 */
using Xunit;

namespace Client.Tests
{
    public class UIStringTests
    {
        [Fact]
        public void MarkupBecomesSymbolsPrintedAndInputStrings()
        {
            var text = "[b]Hi[/b] [FF0000]red[-] [url=http://a]link[/url]";
            var s = new UIString(text, true);

            Assert.Equal("Hi red link", s.PrintedString);
            Assert.Equal(" Hi   red   ", s.ImeString);
            Assert.True(s.Symbols[0].HasOption(UISymbolOptions.Bold));
            Assert.False(s.Symbols[2].HasOption(UISymbolOptions.Bold));
            // Symbols are indexed by PrintedString, so index 3 is the r of red, whose FF red
            // channel gives 255.
            Assert.Equal(255, s.Symbols[3].Color.r);
            Assert.Equal("http://a", s.Symbols[7].Url);
            Assert.True(s.Symbols[7].CanSelect);
            Assert.Equal(text, s.ToString());
        }

        [Fact]
        public void GameTagsGiveMapPointsSpacesAndMonospacedText()
        {
            var s = new UIString("go [mp=12:34:5]here[/mp][sp=7][pre]x[/pre]", true, true);

            Assert.Equal("go X:12, Y:34 x", s.PrintedString);
            // The map point's text is replaced by X:12, Y:34 at indexes 3 to 12. The sp tag
            // becomes the space at 13, and the pre text x sits at 14.
            Assert.Equal(12, s.Symbols[3].Coord.X);
            Assert.Equal(34, s.Symbols[3].Coord.Y);
            Assert.Equal(7, s.Symbols[13].Space);
            Assert.True(s.Symbols[14].HasOption(UISymbolOptions.Monospaced));
        }

        [Fact]
        public void BadTagsStayLiteralAndEmojiAreDropped()
        {
            Assert.Equal("[FF0000FF]x", new UIString("[FF0000FF]x", true).PrintedString);
            Assert.Equal("[b]x", new UIString("[b]x").PrintedString);
            var emoji = new UIString("a\U0001F600b\uFE0F", true) { Emoji = new EmojiConfig(0x1F600) };
            Assert.Equal("ab", emoji.PrintedString);
            // A text cut in the middle of a surrogate pair loses only the half.
            Assert.Equal("ab", new UIString("ab\uD83D", true).PrintedString);
        }
    }
}
