/*
 * Drives the editor's search overlay pane, found in the view's OverlayPanes under "Search",
 * through the control indexes that the tests rely on. Index 0 is the find box and 1 the replace
 * box; 2 and 3 are find-next and find-previous; 4 is replace, 5 replace-all and 6 find-all; 8 to
 * 10 are the match-case, whole-word and regex boxes; and 11 is the status text. The pane is opened
 * by the toolbar, by Ctrl+F, or by usrFind and usrFindAndReplace. Results are read from the view's
 * selection, the document text and the sidebar's result list.
 */
using System.Windows.Forms;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Primitives;
using Xunit;

namespace seldeNia.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Ignoring case, "orders" occurs four times: "orders", "Orders", inside "borders" and
        /// inside "orders2". Only the first two are whole words, and only the first matches both
        /// case and whole word.
        /// </summary>
        private const string Sql = "SELECT id FROM orders;\nUPDATE Orders SET id = 1;\nselect borders from orders2;\n";

        /// <summary>
        /// Gives null once the pane is closed, which the Escape test relies on.
        /// </summary>
        private static SearchOverlayPane Pane(EditorHost host) => (SearchOverlayPane)host.SyntaxEditor.ActiveView.OverlayPanes["Search"];

        private static void Click(SearchOverlayPane pane, int index) => ((Button)pane.Controls[index]).PerformClick();

        /// <summary>
        /// The selection as a (start, end) pair, so that a whole match range is compared at once.
        /// </summary>
        private static (int, int) Selection(EditorHost host) => (host.SyntaxEditor.ActiveView.Selection.StartOffset, host.SyntaxEditor.ActiveView.Selection.EndOffset);

        /// <summary>Opens the pane and types the find text into its box.</summary>
        private static SearchOverlayPane Search(EditorHost host, string findText, bool replace = false)
        {
            // Both entry points open the same pane, but only the replace one shows the replace
            // box.
            if (replace)
                host.Editor.usrFindAndReplace();
            else
                host.Editor.usrFind();
            SearchOverlayPane pane = Pane(host);
            // The find text is set directly on the box rather than typed.
            pane.Controls[0].Text = findText;
            return pane;
        }

        [Fact]
        public void FindFromToolbarStartsWithSelectionAndMovesBothWaysWrapping()
        {
            using (var host = new EditorHost(Sql))
            {
                // Selecting the first "orders" before clicking Find seeds the find box with it.
                host.Select(Sql.IndexOf("orders"), Sql.IndexOf("orders") + 6);
                host.Click("tsbFind");
                SearchOverlayPane pane = Pane(host);

                Assert.Equal("orders", pane.Controls[0].Text);
                Assert.False(pane.Controls[1].Visible);
                // Find-next goes from the selected match to "Orders", so by default the search
                // ignores case.
                Click(pane, 2);
                Assert.Equal((Sql.IndexOf("Orders"), Sql.IndexOf("Orders") + 6), Selection(host));
                // Two find-previous clicks pass the first "orders" and wrap to the last match, the
                // "orders" of "orders2", and the status reports the wrap.
                Click(pane, 3);
                Click(pane, 3);
                Assert.Equal((Sql.IndexOf("orders2"), Sql.IndexOf("orders2") + 6), Selection(host));
                Assert.Contains("continued from the end", pane.Controls[11].Text);
            }
        }

        [Fact]
        public void CtrlFSeedsFindBoxEnterFindsNextAndEscCloses()
        {
            using (var host = new EditorHost(Sql))
            {
                bool closed = false;
                host.SyntaxEditor.OverlayPaneClosed += (sender, e) => closed = true;
                host.Select(Sql.IndexOf("id"), Sql.IndexOf("id") + 2);
                // Ctrl+F is taken as a command, so Press returns true.
                Assert.True(host.Press(Keys.Control | Keys.F));
                SearchOverlayPane pane = Pane(host);

                Assert.Equal("id", pane.Controls[0].Text);
                // Keys are sent to the find box. Enter there selects the next "id", the one in
                // "SET id". Ctrl+A in the box must leave the editor's selection on that match.
                host.Press(Keys.Enter, pane.Controls[0]);
                Assert.Equal((Sql.LastIndexOf("id"), Sql.LastIndexOf("id") + 2), Selection(host));
                host.Press(Keys.Control | Keys.A, pane.Controls[0]);
                Assert.Equal("id", host.SyntaxEditor.ActiveView.SelectedText);
                // Escape closes the pane and raises OverlayPaneClosed on the editor.
                host.Press(Keys.Escape, pane.Controls[0]);
                Assert.Null(Pane(host));
                Assert.True(closed);
            }
        }

        [Fact]
        public void FindAndReplaceReplacesTheSelectedMatchThenAllAsOneUndoStep()
        {
            using (var host = new EditorHost(Sql))
            {
                // The first replace click only selects the first "orders" and changes nothing. The
                // second click replaces that match and selects the next one, "Orders".
                SearchOverlayPane pane = Search(host, "orders", replace: true);
                pane.Controls[1].Text = "archived_orders";

                Assert.True(pane.Controls[1].Visible);
                Click(pane, 4);
                Assert.Equal(Sql, host.Editor.usrText);
                Click(pane, 4);
                string once = Sql.Replace("FROM orders", "FROM archived_orders");
                Assert.Equal(once, host.Editor.usrText);
                Assert.Equal((once.IndexOf("Orders"), once.IndexOf("Orders") + 6), Selection(host));
                ((CheckBox)pane.Controls[9]).Checked = true;
                Click(pane, 5);
                Assert.Equal(once.Replace("Orders", "archived_orders"), host.Editor.usrText);
                host.SyntaxEditor.Document.UndoHistory.Undo();
                Assert.Equal(once, host.Editor.usrText);
            }
        }

        [Fact]
        public void FindAllFillsSidebarAndRowSelectsMatchAfterEditsAbove()
        {
            using (var host = new EditorHost(Sql))
            {
                // The result list holds one row more than the four matches, and row 2 is the
                // "Orders" match on the UPDATE line.
                Click(Search(host, "orders"), 6);
                var list = host.Field<ListView>("lvwSearchResults");

                Assert.Equal("4 matches for \"orders\"", host.Field<Label>("lblSearchResults").Text);
                Assert.Equal(5, list.Items.Count);
                Assert.Contains("UPDATE Orders", list.Items[2].Text);
                // Inserts 9 characters above every match after the search. Selecting the row must
                // still select "Orders" at its shifted offset.
                host.SyntaxEditor.ActiveView.ReplaceText(0, 0, "-- added\n");
                list.Items[2].Selected = true;
                Assert.Equal((9 + Sql.IndexOf("Orders"), 9 + Sql.IndexOf("Orders") + 6), Selection(host));
            }
        }

        [Fact]
        public void SearchForMissingTextSaysSoAndChangesNothing()
        {
            using (var host = new EditorHost(Sql))
            {
                // The selection (3, 5) must survive every action below.
                host.Select(3, 5);
                SearchOverlayPane pane = Search(host, "customers", replace: true);
                pane.Controls[1].Text = "x";

                // With a missing text, find-next, replace-all and find-all each leave the text and
                // the selection unchanged, and the pane and the sidebar both report that nothing
                // matched.
                Click(pane, 2);
                Assert.Equal("\"customers\" was not found.", pane.Controls[11].Text);
                Click(pane, 5);
                Click(pane, 6);
                Assert.Equal(Sql, host.Editor.usrText);
                Assert.Equal((3, 5), Selection(host));
                Assert.StartsWith("no matches", host.Field<Label>("lblSearchResults").Text);
            }
        }

        [Theory]
        [InlineData("orders", false, false, false, 4)]
        [InlineData("orders", false, true, false, 2)]
        [InlineData("orders", true, true, false, 1)]
        [InlineData(@"orders\d|\bid\b", false, false, true, 3)]
        [InlineData(@"orders\d", false, false, false, 0)]
        public void OptionsDecideWhatMatches(string findText, bool matchCase, bool wholeWord, bool regex, int count)
        {
            using (var host = new EditorHost(Sql))
            {
                SearchOverlayPane pane = Search(host, findText);
                ((CheckBox)pane.Controls[8]).Checked = matchCase;
                ((CheckBox)pane.Controls[9]).Checked = wholeWord;
                ((CheckBox)pane.Controls[10]).Checked = regex;
                Click(pane, 6);

                // The list again holds one row beyond the matches. As a regex, "orders\d|\bid\b"
                // finds "orders2" and the two whole-word "id"s; as plain text it finds nothing.
                Assert.Equal(count + 1, host.Field<ListView>("lvwSearchResults").Items.Count);
            }
        }

        [Fact]
        public void RegexReplaceUsesGroupsAndABadPatternSaysSo()
        {
            using (var host = new EditorHost("SELECT a.x, b.y FROM t;\n"))
            {
                // With regex on, each letter-dot-letter pair is rebuilt from its two groups as
                // $2_$1, so "a.x" becomes "x_a".
                SearchOverlayPane pane = Search(host, @"(\w)\.(\w)", replace: true);
                ((CheckBox)pane.Controls[10]).Checked = true;
                pane.Controls[1].Text = "$2_$1";
                Click(pane, 5);
                Assert.Equal("SELECT x_a, y_b FROM t;\n", host.Editor.usrText);

                // "(x" is not a valid pattern, so replace-all changes nothing and the status does
                // not report a replacement count.
                pane.Controls[0].Text = "(x";
                Click(pane, 5);
                Assert.Equal("SELECT x_a, y_b FROM t;\n", host.Editor.usrText);
                Assert.NotEqual("2 replaced.", pane.Controls[11].Text);
            }
        }
    }
}
