using System;
using System.Linq;
using System.Reflection;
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

        private static IOutliningNode Root(EditorHost host) => host.SyntaxEditor.Document.OutliningManager.RootNode;

        private static void Click(EditorHost host, string item) => host.Field<ToolStripItem>(item).PerformClick();

        [Fact]
        public void StatementsAndRegionsFoldByContainment()
        {
            using (var host = new EditorHost(Script))
            {
                IOutliningNode root = Root(host);

                Assert.Equal(new[] { 0, 68, 135, 179 }, Enumerable.Range(0, root.Count).Select(i => root[i].SnapshotRange.StartOffset));
                Assert.IsType<OuterRangeOutliningNodeDefinition>(root[0].Definition);
                Assert.Equal(2, root[0].Count);
                Assert.IsType<InnerRangeOutliningNodeDefinition>(root[1][0].Definition);
                Assert.Equal(Script.Length, root[3].SnapshotRange.EndOffset);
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
                host.Caret(20);
                Click(host, "tsmiEditorOutliningToggle");
                Assert.True(Root(host)[0][0].IsCollapsed);
                Click(host, "tsmiOutliningCurrentToggle");
                Assert.False(Root(host)[0][0].IsCollapsed);

                // In an inner range the command collapses the inner range and its siblings.
                host.Caret(100);
                Click(host, "tsmiEditorOutliningCollapseChildNodes");
                Assert.True(Root(host)[1][0].IsCollapsed);
                Assert.False(Root(host)[1].IsCollapsed);
            }
        }

        [Fact]
        public void CollapseAllAndExpandAllReachEveryLevel()
        {
            using (var host = new EditorHost(Script))
            {
                Click(host, "tsmiOutliningDocumentCollapseAll");
                Assert.True(Root(host)[0].IsCollapsed && Root(host)[0][1].IsCollapsed && Root(host)[1][0].IsCollapsed);

                Click(host, "tsmiEditorOutliningExpandAll");
                Assert.False(Root(host)[0].IsCollapsed || Root(host)[0][1].IsCollapsed || Root(host)[1][0].IsCollapsed);
            }
        }

        [Fact]
        public void GotoCommandsMoveTheCaretBetweenStatements()
        {
            using (var host = new EditorHost(Script))
            {
                host.Caret(40);
                Click(host, "tsmiGotoTopOfCurrentStatement");
                Assert.Equal(35, host.CaretOffset);
                Click(host, "tsmiEditorGotoBottomOfCurrentStatement");
                Assert.Equal(52, host.CaretOffset);
                Click(host, "tsmiGotoPreviousStatement");
                Assert.Equal(17, host.CaretOffset);
                Click(host, "tsmiEditorGotoNextStatement");
                Assert.Equal(35, host.CaretOffset);
                Click(host, "tsmiEditorGotoNextStatement");
                Assert.Equal(68, host.CaretOffset);
            }
        }

        [Fact]
        public void CurrentStatementIsTheSelectionOrTheStatementUnderTheCaret()
        {
            using (var host = new EditorHost("SELECT 1;\n    SELECT 2\n    FROM t;\n"))
            {
                host.Caret(20);
                Assert.Equal("    SELECT 2\n    FROM t;", host.Editor.usrCurrentStatement);

                Click(host, "tsmiEditorSelectCurrentStatement");
                Assert.Equal("    SELECT 2\n    FROM t;", host.SyntaxEditor.ActiveView.SelectedText);

                host.SyntaxEditor.ActiveView.Selection.SelectRange(new ActiproSoftware.Text.TextRange(0, 6));
                Assert.Equal("SELECT", host.Editor.usrCurrentStatement);
            }
        }

        [Fact]
        public void GotoLineMovesTheCaretOnOkOnly()
        {
            using (var host = new EditorHost(Script))
            {
                host.Caret(0);
                AnswerGotoLine(6, DialogResult.Cancel);
                Click(host, "gotoLineToolStripMenuItem");
                Assert.Equal(0, host.CaretOffset);

                AnswerGotoLine(6, DialogResult.OK);
                Click(host, "gotoLineToolStripMenuItem");
                Assert.Equal(68, host.CaretOffset);
            }
        }

        private static void AnswerGotoLine(int line, DialogResult result)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<frmGotoLineDialog>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                dialog.Controls.OfType<NumericUpDown>().Single().Value = line;
                dialog.DialogResult = result;
            };
            timer.Start();
        }

        [Fact]
        public void DocumentMapListsRangesAndStatementsAndMovesTheCaret()
        {
            using (var host = new EditorHost(Script))
            {
                TextBox view = host.SyntaxEditor.Controls.OfType<TextBox>().Single();
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new KeyEventArgs(Keys.F8) });
                var map = host.Field<TreeView>("tvwDocumentMap");

                Assert.True(host.Field<TabControl>("tabSidebar").Visible);
                Assert.Equal(new[] { "( 1): #region Loads", "( 6): UPDATE t3", "(13): load step", "(16): DELETE FROM t5" }, map.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("( 2): SELECT a FROM t1;", map.Nodes[0].Nodes[0].Text);
                Assert.Equal("( 8): #region detail", map.Nodes[1].Nodes[0].Text);

                map.SelectedNode = map.Nodes[2];
                Assert.Equal(135, host.CaretOffset);
            }
        }

        [Fact]
        public void TurningOutliningOffEmptiesTheTreeAndOnRebuildsIt()
        {
            using (var host = new EditorHost(Script))
            {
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
