/*
 * Checks, against an editor hosted over four ten-character lines, four behaviours: bookmarks
 * toggle and navigate with wrap-around, selected text becomes highlight ranges, clear-all for
 * either kind asks first and clears only on Yes, and both kinds follow their text when lines above
 * them are inserted or deleted. Most commands are clicked through two item names, and the
 * assertions expect the same result from each. The helpers read state straight from the document,
 * taking the bookmark count from its indicator manager and the highlight tagger from its property
 * bag. Every test builds and disposes its own EditorHost.
 */
using System.Linq;
using System.Windows.Forms;
using DaldaTra.SQLEditor;
using Xunit;

namespace seldeNia.Tests
{
    public class BookmarkTests
    {
        /// <summary>
        /// Each line is nine characters plus a newline, so the lines start at offsets 0, 10, 20, 30
        /// and 40, and the offsets below are picked against these starts.
        /// </summary>
        private const string Text = "SELECT 1;\nSELECT 2;\nSELECT 3;\nSELECT 4;\n";

        private static int Bookmarks(EditorHost host) => host.SyntaxEditor.Document.IndicatorManager.Bookmarks.Count;

        private static HighlightRangeTagger Tagger(EditorHost host)
        {
            // The tagger is stored in the document's properties under its own type, and the
            // assertion fails the test when no tagger is there.
            Assert.True(host.SyntaxEditor.Document.Properties.TryGetValue(typeof(HighlightRangeTagger), out HighlightRangeTagger tagger));
            return tagger;
        }

        /// <summary>Bookmarks the lines holding these offsets through the context menu.</summary>
        private static void Mark(EditorHost host, params int[] offsets)
        {
            foreach (int offset in offsets)
            {
                host.Caret(offset);
                host.Click("tsmiEditorBookmarkToggle");
            }
        }

        /// <summary>Clicks the item and answers the prompts it opens; returns how many prompts opened.</summary>
        private static int ClickAnswering(EditorHost host, string item, DialogResult answer)
        {
            int prompts = 0;
            // The callback counts each form handed to it and closes it with the given answer, so a
            // result of 0 means the click opened no prompt.
            using (EditorHost.Answer<Form>(form => { prompts++; form.DialogResult = answer; }))
                host.Click(item);
            return prompts;
        }

        [Fact]
        public void ToggleBookmarkAddsAndRemovesTheCaretLinesBookmark()
        {
            using (var host = new EditorHost(Text))
            {
                // Offset 12 lies on the line spanning 10 to 19, and offset 15 hits the same line,
                // so the second toggle removes the mark. Ctrl+K pressed twice then adds it back.
                Mark(host, 12);
                Assert.Equal(1, Bookmarks(host));

                host.Caret(15);
                host.Click("tsmiBookmarkToggle");
                Assert.Equal(0, Bookmarks(host));

                host.Press(Keys.Control | Keys.K);
                host.Press(Keys.Control | Keys.K);
                Assert.Equal(1, Bookmarks(host));
                // The keys typed after the command still reach the text.
                host.Type("x");
                // Offset 15 is between SELEC and T, so the first 20 characters end in SELECxT 2;.
                // This also shows that the chord left the caret where it was.
                Assert.Equal("SELECT 1;\nSELECxT 2;", host.SyntaxEditor.Text.Substring(0, 20));
            }
        }

        [Fact]
        public void NextBookmarkGoesDownAndWrapsToTheFirst()
        {
            using (var host = new EditorHost(Text))
            {
                // Offsets 3 and 25 mark the lines starting at 0 and 20, and the caret at 12 sits
                // on the line between them.
                Mark(host, 3, 25);
                host.Caret(12);

                host.Click("tsmiEditorBookmarkGotoNext");
                Assert.Equal(20, host.CaretOffset);
                host.Click("tsmiBookmarkNext");
                Assert.Equal(0, host.CaretOffset);
            }
        }

        [Fact]
        public void PreviousBookmarkGoesUpAndWrapsToTheLast()
        {
            using (var host = new EditorHost(Text))
            {
                Mark(host, 3, 25);
                host.Caret(12);

                host.Click("tsmiEditorBookmarkGotoPrevious");
                Assert.Equal(0, host.CaretOffset);
                host.Click("tsmiBookmarkPrevious");
                Assert.Equal(20, host.CaretOffset);
            }
        }

        [Fact]
        public void ClearAllBookmarksAsksAndNoKeepsThem()
        {
            using (var host = new EditorHost(Text))
            {
                Mark(host, 3, 25);

                // After No, both bookmarks stay. After Yes clears them, a further clear-all with
                // nothing to clear opens no prompt.
                Assert.Equal(1, ClickAnswering(host, "tsmiEditorBookmarkClearAll", DialogResult.No));
                Assert.Equal(2, Bookmarks(host));
                Assert.Equal(1, ClickAnswering(host, "tsmiBookmarkClearAll", DialogResult.Yes));
                Assert.Equal(0, Bookmarks(host));
                Assert.Equal(0, ClickAnswering(host, "tsmiBookmarkClearAll", DialogResult.Yes));
            }
        }

        [Fact]
        public void HighlightSelectedTextKeepsTheSelectedRange()
        {
            using (var host = new EditorHost(Text))
            {
                // The range 17 to 28 runs from the 2 of the second line across its newline to the
                // 3 of the third line.
                host.Select(17, 28);
                host.Click("tsmiEditorHighlightSelectedText");
                host.Select(0, 6);
                host.Click("tsbHighlightSelectedText");

                // The range added first, at 17, is expected before the one at 0, so Ranges is not
                // in offset order here.
                Assert.Equal(new[] { "2;\nSELECT 3", "SELECT" }, Tagger(host).Ranges.Select(r => r.Text));
            }
        }

        [Fact]
        public void ClearAllHighlightingAsksAndNoKeepsIt()
        {
            using (var host = new EditorHost(Text))
            {
                host.Select(0, 6);
                host.Click("tsbHighlightSelectedText");

                Assert.Equal(1, ClickAnswering(host, "tsmiEditorHighlightClearAll", DialogResult.No));
                Assert.Equal(1, Tagger(host).Count);
                Assert.Equal(1, ClickAnswering(host, "tsbHighlightingClearAll", DialogResult.Yes));
                Assert.Equal(0, Tagger(host).Count);
                Assert.Equal(0, ClickAnswering(host, "tsbHighlightingClearAll", DialogResult.Yes));
            }
        }

        [Fact]
        public void BookmarksAndHighlightsFollowTheirTextAcrossEdits()
        {
            using (var host = new EditorHost(Text))
            {
                Mark(host, 25);
                host.Select(30, 36);
                host.Click("tsmiEditorHighlightSelectedText");

                host.Caret(0);
                // Inserting these 18 characters at 0 moves the bookmarked line from 20 to 38 and
                // the highlight from 30 to 48. Deleting the first original line (18 to 28) then
                // moves both back by 10, to 28 and 38.
                host.Editor.usrSelectedText = "-- added\n-- lines\n";
                host.Select(18, 28);
                host.Editor.usrSelectedText = "";
                Assert.Equal("SELECT 3;\nSELECT 4;\n", host.SyntaxEditor.Text.Substring(28));

                host.Caret(0);
                host.Click("tsmiEditorBookmarkGotoNext");
                Assert.Equal(28, host.CaretOffset);
                Assert.Equal("SELECT", Tagger(host).Ranges.Single().Text);
                Assert.Equal(38, Tagger(host).Ranges.Single().StartOffset);

                // Offset 30 lies on the moved line, and toggling there removes the only bookmark,
                // so the mark sits on that line.
                host.Caret(30);
                host.Click("tsmiEditorBookmarkToggle");
                Assert.Equal(0, Bookmarks(host));
            }
        }
    }
}
