using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DaldaTra.Common;
using DaldaTra.SQL;
using DaldaTra.SQLEditor;
using Xunit;

namespace seldeNia.Tests
{
    public class EditingTests
    {
        private static readonly Assembly Forms = typeof(Control).Assembly;

        /// <summary>
        /// Presses a key in the focused view as Mono's message loop hands it on: the modifier state
        /// is set in Mono's X11 keyboard, WM_KEYDOWN goes to PreProcessControlMessage and, when no
        /// command takes it, to the TextBox's WndProc; then WM_KEYUP.
        /// </summary>
        private static void Press(EditorHost host, Keys keyData)
        {
            TextBox view = host.SyntaxEditor.Controls.OfType<TextBox>().Single();
            view.Focus();
            object keyboard = Forms.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] state = (byte[])Forms.GetType("System.Windows.Forms.X11Keyboard").GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            state[16] = (byte)((keyData & Keys.Shift) != 0 ? 0x80 : 0);
            state[17] = (byte)((keyData & Keys.Control) != 0 ? 0x80 : 0);
            try
            {
                foreach (int msg in new[] { 0x100, 0x101 })
                {
                    Message m = Message.Create(view.Handle, msg, (IntPtr)(int)(keyData & Keys.KeyCode), IntPtr.Zero);
                    if (view.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                        wndProc.Invoke(view, new object[] { m });
                }
            }
            finally
            {
                state[16] = state[17] = 0;
            }
            Application.DoEvents();
        }

        private static void Select(EditorHost host, int anchor, int caret) => host.SyntaxEditor.ActiveView.Selection.TextRange = new ActiproSoftware.Text.TextRange(anchor, caret);

        private static string Selected(EditorHost host) => host.SyntaxEditor.ActiveView.SelectedText;

        private static void Click(EditorHost host, string item) => host.Field<ToolStripItem>(item).PerformClick();

        /// <summary>Runs the action while a timer hands the date dialog it opens to onDialog.</summary>
        private static void WithDialog(Action action, Action<Form> onDialog)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<frmDateTimeDialog>().FirstOrDefault();
                    if (dialog != null)
                    {
                        timer.Stop();
                        onDialog(dialog);
                    }
                };
                timer.Start();
                action();
            }
        }

        private static T Find<T>(Form dialog, string name) where T : Control => (T)dialog.Controls.Find(name, true).Single();

        [Fact]
        public void CommentChordCommentsSelectedLinesAndUncommentButtonRestoresThem()
        {
            using (var host = new EditorHost("select a\n  from t\nwhere x;\n"))
            {
                Select(host, 2, 12);
                Press(host, Keys.Control | Keys.K);
                Press(host, Keys.Control | Keys.C);

                Assert.Equal("--select a\n--  from t\nwhere x;\n", host.Editor.usrText);
                Assert.Equal("--select a\n--  from t", Selected(host));

                Click(host, "tsbUncomment");
                Assert.Equal("select a\n  from t\nwhere x;\n", host.Editor.usrText);
            }
        }

        [Fact]
        public void CaseShortcutsWorkWhileTheMenuIsClosedAndKeepTheSelection()
        {
            using (var host = new EditorHost("Select a from t;"))
            {
                Select(host, 0, 8);
                Press(host, Keys.Control | Keys.Shift | Keys.U);
                Assert.Equal("SELECT A from t;", host.Editor.usrText);

                Press(host, Keys.Control | Keys.U);
                Assert.Equal("select a from t;", host.Editor.usrText);
                Assert.Equal("select a", Selected(host));
            }
        }

        [Fact]
        public void SecondKeyOfAChordIsUsedUp()
        {
            using (var host = new EditorHost("SELECT a;"))
            {
                int comments = 0;
                host.SyntaxEditor.CommentAction += action => comments++;
                host.Editor.usrSelectAll();
                Press(host, Keys.Control | Keys.K);
                Press(host, Keys.Control | Keys.U);

                Assert.Equal(1, comments);
                Assert.Equal("SELECT a;", host.Editor.usrText);
            }
        }

        [Fact]
        public void ViewWhitespaceChordAndMenuToggleTheToolbarButton()
        {
            using (var host = new EditorHost("a b"))
            {
                var button = host.Field<ToolStripButton>("tsbShowWhiteSpace");
                Press(host, Keys.Control | Keys.R);
                Press(host, Keys.Control | Keys.W);
                Assert.True(host.Editor.usrIsWhitespaceVisible);
                Assert.True(button.Checked);

                Click(host, "tsmiEditorViewWhitespace");
                Assert.False(host.Editor.usrIsWhitespaceVisible);
                Assert.False(button.Checked);
            }
        }

        [Fact]
        public void TrimButtonTrimsEveryLineAndKeepsTheCaret()
        {
            using (var host = new EditorHost("select a  \n\t\nfrom t; \t"))
            {
                host.Caret(5);
                Click(host, "tsbTrimAllTrailingWhiteSpace");

                Assert.Equal("select a\n\nfrom t;", host.Editor.usrText);
                Assert.Equal(5, host.CaretOffset);
            }
        }

        [Fact]
        public void TabifyChordAndUntabifyMenuRewriteLeadingWhitespaceByTabSize()
        {
            using (var host = new EditorHost("select\n      a, \"x  y\"\n   from t;"))
            {
                host.Editor.usrTabSize = 4;
                Select(host, 7, 20);
                Press(host, Keys.Control | Keys.R);
                Press(host, Keys.Control | Keys.T);
                Assert.Equal("select\n\t  a, \"x  y\"\n   from t;", host.Editor.usrText);

                Click(host, "tsmiEditorUntabifySelectedLines");
                Assert.Equal("select\n      a, \"x  y\"\n   from t;", host.Editor.usrText);
            }
        }

        [Fact]
        public void UndoAndRedoByKeysAndToolbarTakeOneActionAtATime()
        {
            using (var host = new EditorHost("select a\nfrom t;"))
            {
                host.Editor.usrSelectAll();
                host.Editor.usrCommentSelectedLines();
                host.Editor.usrTextMakeUpperCase();

                Press(host, Keys.Control | Keys.Z);
                Assert.Equal("--select a\n--from t;", host.Editor.usrText);
                Click(host, "tsbUndo");
                Assert.Equal("select a\nfrom t;", host.Editor.usrText);
                Press(host, Keys.Control | Keys.Y);
                Assert.Equal("--select a\n--from t;", host.Editor.usrText);
                Click(host, "tsbRedo");
                Assert.Equal("--SELECT A\n--FROM T;", host.Editor.usrText);
            }
        }

        [Fact]
        public void RunKeysToolbarAndMenuEachRaiseQueryRunOnce()
        {
            using (var host = new EditorHost("select 1;"))
            {
                int runs = 0;
                host.Editor.QueryRun += () => runs++;

                Press(host, Keys.F5);
                Assert.Equal(1, runs);
                Press(host, Keys.Control | Keys.Enter);
                Assert.Equal(2, runs);
                Click(host, "tsbQueryRun");
                Assert.Equal(3, runs);
                Click(host, "tsmiEditorQueryRun");
                Assert.Equal(4, runs);
                Assert.Equal("select 1;", host.Editor.usrText);
            }
        }

        [Fact]
        public void ClipboardKeysCutAndPasteAndSelectAll()
        {
            using (var host = new EditorHost("select a, b from t;"))
            {
                Select(host, 7, 10);
                Press(host, Keys.Control | Keys.X);
                Assert.Equal("select b from t;", host.Editor.usrText);

                host.Caret(9);
                Press(host, Keys.Control | Keys.V);
                Assert.Equal("select b a, from t;", host.Editor.usrText);
                Assert.Equal(12, host.CaretOffset);

                Press(host, Keys.Control | Keys.A);
                Press(host, Keys.Control | Keys.C);
                host.Editor.usrText = string.Empty;
                host.Editor.usrPasteFromClipboard();
                Assert.Equal("select b a, from t;", host.Editor.usrText);
            }
        }

        [Fact]
        public void InsertDateStartsFromTheSettingsInsertsAtTheCaretAndStoresBack()
        {
            using (var host = new EditorHost("select  from t;"))
            {
                clsAppSettings.DateTimePicker_LastValue = new DateTime(2021, 3, 4, 5, 6, 7);
                clsAppSettings.DateTimePicker_IsIncludeTime = true;
                host.Caret(7);
                DateTime shown = DateTime.MinValue;
                bool shownIncludeTime = false;

                WithDialog(() => Click(host, "tsmiEditorInsertDate"), dialog =>
                {
                    shown = Find<DateTimePicker>(dialog, "dtpValue").Value;
                    var includeTime = Find<CheckBox>(dialog, "chkIncludeTime");
                    shownIncludeTime = includeTime.Checked;
                    includeTime.Checked = false;
                    Find<Button>(dialog, "btnOK").PerformClick();
                });

                Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), shown);
                Assert.True(shownIncludeTime);
                Assert.Equal("select 2021-03-04 from t;", host.Editor.usrText);
                Assert.False(clsAppSettings.DateTimePicker_IsIncludeTime);
                Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), clsAppSettings.DateTimePicker_LastValue);
            }
        }

        [Fact]
        public void InsertDateCancelInsertsNothingAndKeepsTheSettings()
        {
            using (var host = new EditorHost("select 1;"))
            {
                clsAppSettings.DateTimePicker_LastValue = new DateTime(2020, 1, 2);
                clsAppSettings.DateTimePicker_IsIncludeTime = false;

                WithDialog(() => Click(host, "tsmiEditorInsertDate"), dialog =>
                {
                    Find<CheckBox>(dialog, "chkIncludeTime").Checked = true;
                    Find<Button>(dialog, "btnCancel").PerformClick();
                });

                Assert.Equal("select 1;", host.Editor.usrText);
                Assert.False(clsAppSettings.DateTimePicker_IsIncludeTime);
                Assert.Equal(new DateTime(2020, 1, 2), clsAppSettings.DateTimePicker_LastValue);
            }
        }

        [Fact]
        public void EachScriptingItemReplacesTheSelectionWithItsOwnTemplate()
        {
            var templates = typeof(clsSQLObject).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.Name.StartsWith("Example")).Select(p => ((string)p.GetValue(null)).Replace("\r\n", "\n")).ToList();
            using (var host = new EditorHost())
            {
                var inserted = new List<string>();
                foreach (ToolStripMenuItem item in Leaves(host.Field<ToolStripMenuItem>("tsmiEditorScripting")))
                {
                    host.Editor.usrText = "before SEL after";
                    Select(host, 7, 10);
                    item.PerformClick();
                    string text = host.Editor.usrText;
                    Assert.StartsWith("before ", text);
                    Assert.EndsWith(" after", text);
                    inserted.Add(text.Substring(7, text.Length - 13));
                }

                Assert.Equal(12, inserted.Count);
                Assert.Equal(templates.OrderBy(t => t), inserted.OrderBy(t => t));
            }
        }

        private static IEnumerable<ToolStripMenuItem> Leaves(ToolStripMenuItem menu) =>
            menu.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(i => i.HasDropDownItems ? Leaves(i) : new[] { i });

        [Fact]
        public void IndentAndOutdentSelectedLinesByTabSize()
        {
            using (var host = new EditorHost("a\n\n  b\nc"))
            {
                host.Editor.usrTabSize = 4;
                host.Editor.usrIsAutoConvertTabsToSpaces = true;
                Select(host, 0, 6);
                host.Editor.usrTextIndentSelectedLines();
                Assert.Equal("    a\n\n      b\nc", host.Editor.usrText);

                host.Editor.usrTextOutdentSelectedLines();
                host.Editor.usrTextOutdentSelectedLines();
                Assert.Equal("a\n\nb\nc", host.Editor.usrText);
            }
        }

        [Fact]
        public void LineActionsLeaveOutALineTheSelectionEndsAtTheStartOfAndSkipBlankLines()
        {
            using (var host = new EditorHost("a\n  \nb\nc"))
            {
                Select(host, 7, 0);
                host.Editor.usrCommentSelectedLines();
                Assert.Equal("--a\n  \n--b\nc", host.Editor.usrText);
                Assert.Equal(0, host.CaretOffset);

                host.Caret(9);
                host.Editor.usrUncommentSelectedLines();
                Assert.Equal("--a\n  \nb\nc", host.Editor.usrText);
                Assert.Equal(7, host.CaretOffset);
            }
        }

        [Fact]
        public void NarrowedSelectionSurvivesTheKeysThatFollow()
        {
            using (var host = new EditorHost("select a\n  from t\nwhere x;\n"))
            {
                Select(host, 0, 22);
                Select(host, 0, 18);
                Press(host, Keys.Control | Keys.K);
                Press(host, Keys.Control | Keys.C);

                Assert.Equal("--select a\n--  from t\nwhere x;\n", host.Editor.usrText);
            }
        }

        [Fact]
        public void UncommentRemovesOnlyADelimiterThatStartsTheLineText()
        {
            using (var host = new EditorHost("  --a\nb -- c\n----d"))
            {
                host.Editor.usrSelectAll();
                host.Editor.usrUncommentSelectedLines();
                Assert.Equal("  a\nb -- c\n--d", host.Editor.usrText);
            }
        }

        [Fact]
        public void ReadOnlyDocumentRefusesTextActionsAndKeepsTheSelection()
        {
            using (var host = new EditorHost("select a;"))
            {
                host.SyntaxEditor.Document.IsReadOnly = true;
                Select(host, 0, 6);
                host.Editor.usrCommentSelectedLines();
                host.Editor.usrTextMakeUpperCase();
                host.Editor.usrSelectedText = "x";
                Press(host, Keys.Control | Keys.X);

                Assert.Equal("select a;", host.Editor.usrText);
                Assert.Equal("select", Selected(host));
            }
        }
    }
}
