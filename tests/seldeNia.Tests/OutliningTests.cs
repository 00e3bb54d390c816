/*
 * Checks the folding tree that the SQL language builds over a script, and the editor commands that
 * use it: toggling and collapsing nodes, moving between statements, the current statement, the
 * go-to-line dialog, the sidebar's document map, and switching outlining off and on. Most tests
 * run on Script. Commands are reached either by clicking the control's private menu items by field
 * name or by pressing their shortcut keys through EditorHost, and results are read back from the
 * document's OutliningManager.
 */
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;
using DaldaTra.SQLEditor;
using Xunit;

namespace seldeNia.Tests
{
    public class OutliningTests
    {
        // Outer range [0,66) holding statements [17,34) and [35,52); UPDATE [68,133) with an inner
        // range [88,131); the named INSERT [135,177); DELETE without ";" [179,194).
        internal const string Script =
            "-- #region Loads\nSELECT a FROM t1;\nSELECT b FROM t2;\n-- #endregion\n\n" +
            "UPDATE t3\nSET c = 1\n-- #region detail\nWHERE d = 2\n-- #endregion\n;\n\n" +
            "-- load step --\nINSERT INTO t4 VALUES (1);\n\nDELETE FROM t5\n";

        /// <summary>
        /// The root holds the top-level nodes in document order, and each node is indexed by child
        /// position.
        /// </summary>
        private static IOutliningNode Root(EditorHost host) => host.SyntaxEditor.Document.OutliningManager.RootNode;

        [Fact]
        public void StatementsAndRegionsFoldByContainment()
        {
            using (var host = new EditorHost(Script))
            {
                IOutliningNode root = Root(host);

                // There are four top-level nodes. The INSERT node starts at its "-- load step --"
                // line, offset 135, not at the INSERT keyword.
                Assert.Equal(new[] { 0, 68, 135, 179 }, Enumerable.Range(0, root.Count).Select(i => root[i].SnapshotRange.StartOffset));
                Assert.IsType<OuterRangeOutliningNodeDefinition>(root[0].Definition);
                Assert.Equal(2, root[0].Count);
                Assert.IsType<InnerRangeOutliningNodeDefinition>(root[1][0].Definition);
                // The DELETE has no ";" and still runs to the end of the script, offset 194.
                Assert.Equal(Script.Length, root[3].SnapshotRange.EndOffset);
                // Offset 100 lies in UPDATE's inner range [88,131), the deepest node there. Offset
                // 67 is the blank line before UPDATE, and 133 is the newline after its ";", so
                // both are outside every node.
                Assert.Same(root[1][0], root.FindNodeRecursive(100));
                Assert.Null(root.FindNodeRecursive(67));
                Assert.Null(root.FindNodeRecursive(133));
            }
        }

        [Fact]
        public void ToggleAndCollapseChildNodesWorkOnTheNodeAtTheCaret()
        {
            using (var host = new EditorHost(Script))
            {
                // Offset 20 lies in the first SELECT, the first child of the outer range. The
                // first menu item collapses that node and the second expands it. The two Ctrl+M
                // presses together toggle it once, leaving it collapsed.
                host.Caret(20);
                host.Click("tsmiEditorOutliningToggle");
                Assert.True(Root(host)[0][0].IsCollapsed);
                host.Click("tsmiOutliningCurrentToggle");
                Assert.False(Root(host)[0][0].IsCollapsed);
                host.Press(Keys.Control | Keys.M);
                host.Press(Keys.Control | Keys.M);
                Assert.True(Root(host)[0][0].IsCollapsed);

                // In an inner range the command collapses the inner range and its siblings.
                host.Caret(100);
                host.Click("tsmiEditorOutliningCollapseChildNodes");
                Assert.True(Root(host)[1][0].IsCollapsed);
                Assert.False(Root(host)[1].IsCollapsed);
            }
        }

        [Fact]
        public void CollapseAllAndExpandAllReachEveryLevel()
        {
            using (var host = new EditorHost(Script))
            {
                // Collapse-all reaches nested nodes as well: the outer range, its second SELECT
                // and UPDATE's inner range. Expand-all opens all three again.
                host.Click("tsmiOutliningDocumentCollapseAll");
                Assert.True(Root(host)[0].IsCollapsed && Root(host)[0][1].IsCollapsed && Root(host)[1][0].IsCollapsed);

                host.Click("tsmiEditorOutliningExpandAll");
                Assert.False(Root(host)[0].IsCollapsed || Root(host)[0][1].IsCollapsed || Root(host)[1][0].IsCollapsed);
            }
        }

        [Fact]
        public void GotoCommandsMoveTheCaretBetweenStatements()
        {
            using (var host = new EditorHost(Script))
            {
                // Offset 40 is inside the second SELECT [35,52). Top and bottom go to 35 and 52,
                // previous goes to the first SELECT at 17, and next goes to 35 and then to UPDATE
                // at 68.
                host.Caret(40);
                host.Click("tsmiGotoTopOfCurrentStatement");
                Assert.Equal(35, host.CaretOffset);
                host.Click("tsmiEditorGotoBottomOfCurrentStatement");
                Assert.Equal(52, host.CaretOffset);
                host.Click("tsmiGotoPreviousStatement");
                Assert.Equal(17, host.CaretOffset);
                host.Click("tsmiEditorGotoNextStatement");
                Assert.Equal(35, host.CaretOffset);
                host.Click("tsmiEditorGotoNextStatement");
                Assert.Equal(68, host.CaretOffset);
                // The Ctrl+J, Ctrl+B key pair leaves the caret at UPDATE's end offset, 133.
                host.Press(Keys.Control | Keys.J);
                host.Press(Keys.Control | Keys.B);
                Assert.Equal(133, host.CaretOffset);
            }
        }

        [Fact]
        public void CurrentStatementIsTheSelectionOrTheStatementUnderTheCaret()
        {
            // The second statement starts at 10 with its four-space indent, and caret 20 falls
            // inside "SELECT 2". The current statement keeps the leading spaces and ends at ";"
            // without the final newline.
            using (var host = new EditorHost("SELECT 1;\n    SELECT 2\n    FROM t;\n"))
            {
                host.Caret(20);
                Assert.Equal("    SELECT 2\n    FROM t;", host.Editor.usrCurrentStatement);

                host.Click("tsmiEditorSelectCurrentStatement");
                Assert.Equal("    SELECT 2\n    FROM t;", host.SyntaxEditor.ActiveView.SelectedText);

                // With a selection present, the selected text is the current statement, even when
                // it covers only part of one.
                host.Select(0, 6);
                Assert.Equal("SELECT", host.Editor.usrCurrentStatement);
            }
        }

        [Fact]
        public void GotoLineMovesTheCaretOnOkOnly()
        {
            using (var host = new EditorHost(Script))
            {
                host.Caret(0);
                GotoLine(host, 6, DialogResult.Cancel);
                Assert.Equal(0, host.CaretOffset);

                GotoLine(host, 6, DialogResult.OK);
                Assert.Equal(68, host.CaretOffset);
            }
        }

        private static void GotoLine(EditorHost host, int line, DialogResult result)
        {
            // Once the dialog opens modally from the menu click, sets its only NumericUpDown and
            // closes it with the given result.
            using (EditorHost.Answer<frmGotoLineDialog>(dialog =>
            {
                dialog.Controls.OfType<NumericUpDown>().Single().Value = line;
                dialog.DialogResult = result;
            }))
                host.Click("gotoLineToolStripMenuItem");
        }

        [Fact]
        public void DocumentMapListsRangesAndStatementsAndMovesTheCaret()
        {
            using (var host = new EditorHost(Script))
            {
                // F8 shows the sidebar with the document map. Each node text is the line number
                // padded to two characters in parentheses, followed by a label: a region's name, a
                // statement's first line, or, for the INSERT, its comment text without the dashes.
                host.Press(Keys.F8);
                var map = host.Field<TreeView>("tvwDocumentMap");

                Assert.True(host.Field<TabControl>("tabSidebar").Visible);
                Assert.Equal(new[] { "( 1): #region Loads", "( 6): UPDATE t3", "(13): load step", "(16): DELETE FROM t5" }, map.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("( 2): SELECT a FROM t1;", map.Nodes[0].Nodes[0].Text);
                Assert.Equal("( 8): #region detail", map.Nodes[1].Nodes[0].Text);

                // Selecting a map node moves the caret to that node's start, 135 for the INSERT.
                map.SelectedNode = map.Nodes[2];
                Assert.Equal(135, host.CaretOffset);
            }
        }

        [Fact]
        public void TurningOutliningOffEmptiesTheTreeAndOnRebuildsIt()
        {
            using (var host = new EditorHost(Script))
            {
                // Switching outlining off leaves the root empty, and switching it on rebuilds the
                // four top-level nodes from the current text.
                host.Editor.usrIsOutlining = false;
                Assert.False(host.Editor.usrIsOutlining);
                Assert.Equal(0, Root(host).Count);

                host.Editor.usrIsOutlining = true;
                Assert.True(host.Editor.usrIsOutlining);
                Assert.Equal(4, Root(host).Count);
            }
        }
    }
}
