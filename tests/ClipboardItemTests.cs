/*
 * Uses xUnit facts to pin how ClipboardItem.FromDataObject chooses an item type and how each item
 * type compares and displays itself. Further facts pin how XArray and XString iterate, search,
 * convert and match words. Inputs are built directly, and exact expected values record the
 * behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using Xunit;

namespace clipmon32.Tests
{
    /// <summary>
    /// The clipboard item types and the XArray and XString helpers they rest on.
    /// </summary>
    public class ClipboardItemTests
    {
        /// <summary>
        /// Takes alternating format names and values. An odd count throws at the i + 1 read.
        /// </summary>
        private static DataObject Data(params object[] formatsAndValues)
        {
            DataObject data = new DataObject();
            for (int i = 0; i < formatsAndValues.Length; i += 2)
                data.SetData((string)formatsAndValues[i], formatsAndValues[i + 1]);
            return data;
        }

        [Fact]
        public void AnItemIsMadeFromTheFirstFormatFoundAndNoneFromNoData()
        {
            // Precedence is not insertion order: Text beats a Bitmap added before it, FileDrop
            // beats Html and Html beats Text. Rtf alone yields null.
            Assert.Null(ClipboardItem.FromDataObject(null));
            Assert.Null(ClipboardItem.FromDataObject(Data(DataFormats.Rtf, "{\\rtf}")));
            Assert.IsType<BitmapClipboardItem>(ClipboardItem.FromDataObject(Data(DataFormats.Bitmap, new Bitmap(2, 2))));
            Assert.IsType<TextClipboardItem>(ClipboardItem.FromDataObject(Data(DataFormats.Bitmap, new Bitmap(2, 2), DataFormats.UnicodeText, "t")));
            Assert.IsType<FileClipboardItem>(ClipboardItem.FromDataObject(Data(DataFormats.Html, "h", DataFormats.FileDrop, new[] { "/f" })));
            Assert.IsType<HtmlClipboardItem>(ClipboardItem.FromDataObject(Data(DataFormats.Html, "h", DataFormats.Text, "t")));
            // UnicodeText alone still reports Format as DataFormats.Text.
            Assert.Equal(DataFormats.Text, ClipboardItem.FromDataObject(Data(DataFormats.UnicodeText, "u")).Format);
        }

        [Fact]
        public void HtmlItemsShowTheDecodedFragmentBetweenTheMarkers()
        {
            // Only the text between the fragment markers is shown, with entities decoded. Without
            // markers the whole string is used. Equality compares only the fragment, so the
            // surrounding i tag is ignored.
            Assert.Equal("<b>fish & chips</b>", new HtmlClipboardItem("Version:0.9\r\n<html><body><!--StartFragment--><b>fish &amp; chips</b><!--EndFragment--></body></html>").GetDisplayText());
            Assert.Equal("<p>a < b</p>", new HtmlClipboardItem("<p>a &lt; b</p>").StringValue);
            Assert.Equal(new HtmlClipboardItem("<!--StartFragment-->x<!--EndFragment-->"), new HtmlClipboardItem("<i><!--StartFragment-->x<!--EndFragment--></i>"));
        }

        [Fact]
        public void TextItemsAreEqualByTextAndShowNewlinesAsSpaces()
        {
            // A newline becomes one space, and equality is case-sensitive and needs the same item
            // type.
            Assert.Equal("one two", new TextClipboardItem("one" + Environment.NewLine + "two").GetDisplayText());
            Assert.Equal(new TextClipboardItem("same"), new TextClipboardItem("same"));
            Assert.NotEqual(new TextClipboardItem("same"), new TextClipboardItem("Same"));
            Assert.False(new TextClipboardItem("same").Equals(new HtmlClipboardItem("same")));
        }

        [Fact]
        public void FileItemsAreEqualWhenTheyHoldTheSamePathsIgnoringCase()
        {
            FileClipboardItem two = new FileClipboardItem(new[] { "/tmp/A.txt", "/tmp/b.txt" });
            // Path order and case are ignored, and a subset is unequal from either side.
            // StringValue quotes the bare file names in the order given.
            Assert.Equal(new FileClipboardItem(new[] { "/tmp/b.txt", "/tmp/a.txt" }), two);
            Assert.NotEqual(new FileClipboardItem(new[] { "/tmp/a.txt" }), two);
            Assert.NotEqual(two, new FileClipboardItem(new[] { "/tmp/a.txt" }));
            Assert.Equal("\"A.txt\" \"b.txt\"", two.StringValue);
        }

        [Fact]
        public void BitmapItemsAreEqualOnlyForTheSameBitmap()
        {
            Bitmap image = new Bitmap(640, 480);
            // Equal only for the same Bitmap instance; an equal-sized new one differs.
            Assert.Equal(new BitmapClipboardItem(image), new BitmapClipboardItem(image));
            Assert.NotEqual(new BitmapClipboardItem(image), new BitmapClipboardItem(new Bitmap(640, 480)));
            Assert.Equal("[Bitmap] Size:640x480", new BitmapClipboardItem(image).GetDisplayText());
        }

        [Fact]
        public void XArrayLoopsSkipWhatTheConditionLeavesOut()
        {
            XArray<string> items = new XArray<string>("a", null, "", "d");
            List<string> seen = new List<string>();
            // Trace: the first pass adds a and d. The reversed pass skips only null and gives 3d,
            // 2 and 0a.
            items.Each(item => seen.Add(item), IterationCondition.IgnoreNullOrEmptyItems);
            items.EachWithIndexReversed((item, index) => seen.Add(index + item), IterationCondition.IgnoreNullItems);
            Assert.Equal(new[] { "a", "d", "3d", "2", "0a" }, seen);
            Assert.Throws<ArgumentNullException>(() => XArray<string>.Each<string>((string[])null, item => { }));
        }

        [Fact]
        public void XArraySearchesAndConversions()
        {
            XArray<int> numbers = new XArray<int>(new ArrayList { 1, 2, 3, 4 });
            Assert.Equal(3, numbers.Find(n => n > 2));
            // No match gives default(int), 0.
            Assert.Equal(0, numbers.Find(n => n > 9));
            Assert.Equal(new[] { 2, 4 }, numbers.FindAll(n => n % 2 == 0).AsArray);
            // FetchAt past the end gives 0, where the indexer throws.
            Assert.Equal(0, numbers.FetchAt(4));
            Assert.Throws<IndexOutOfRangeException>(() => numbers[4]);
            Assert.Equal(new[] { "1", "1", "2", "2", "3", "3", "4", "4" }, numbers.InjectIntoList<string>((list, n) => { list.Add(n.ToString()); list.Add(n.ToString()); }).AsArray);
            // Keyed by index: key 3 holds the fourth element, 4.
            Assert.Equal(4, numbers.AsDictionary[3]);
            int[] target = new int[6];
            numbers.CopyTo(target, 2);
            Assert.Equal(new[] { 0, 0, 1, 2, 3, 4 }, target);
            Assert.Equal(new object[] { 1, 2, 3, 4 }, new ArrayList(numbers).ToArray());
        }

        [Fact]
        public void XStringComparesWordsAndCase()
        {
            Assert.True(new XString("true").ToBoolean());
            Assert.False(new XString("1").ToBoolean());
            // The flag reads oppositely across methods: here true keeps YES from matching yes, but
            // IndexOfWord matches A to a only with true.
            Assert.False(new XString("YES").IsInArray(new[] { "yes" }, true));
            Assert.True(new XString("ABC 1").IsCaps);
            Assert.False(new XString("AbC").IsCaps);
            Assert.True(new XString("abc").IsLowerCase);
            Assert.False(new XString("aBc").IsLowerCase);
            XString words = new XString("b a c a");
            // Results count words, not characters, so the first a is word 1 and the last is word
            // 3.
            Assert.Equal(1, words.IndexOfWord("A", true));
            Assert.Equal(3, words.LastIndexOfWord("a", false));
            Assert.Null(words.IndexOfWord("A", false));
            Assert.Equal("a a b c", words.SortedWords);
            // A non-number gives null; a leading space is accepted.
            Assert.Null(words.ToInt32());
            Assert.Equal(42, new XString(" 42").ToInt32());
        }
    }
}
