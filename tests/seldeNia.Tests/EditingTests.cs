/*
 * Drives the SQL editor's line, case, whitespace, clipboard, undo, run, date and template commands
 * through key chords, toolbar buttons, menu items and the control's own methods, then checks the
 * resulting text, selection and caret. Two-key chords start with Ctrl+K or Ctrl+R, and one test
 * shows that the second key is consumed by the chord. The date tests seed and read the static
 * clsAppSettings values, and the clipboard test uses the system clipboard, so both touch state
 * that outlives a single EditorHost. The scripting test gets its expected texts by reflection over
 * clsSQLObject.
 */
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
        private static string Selected(EditorHost host) => host.SyntaxEditor.ActiveView.SelectedText;

        /// <summary>
        /// Searches the dialog's controls recursively by name. Single throws when the name matches
        /// no control or several.
        /// </summary>
        private static T Find<T>(Form dialog, string name) where T : Control => (T)dialog.Controls.Find(name, true).Single();

        [Fact]
        public void CommentChordCommentsSelectedLinesAndUncommentButtonRestoresThem()
        {
            using (var host = new EditorHost("select a\n  from t\nwhere x;\n"))
            {
                // Offsets 2 and 12 fall inside the first two lines, yet both whole lines are
                // commented, with -- put at column 0 ahead of the leading spaces. The selection
                // then widens to cover the two full lines.
                host.Select(2, 12);
                host.Press(Keys.Control | Keys.K);
                host.Press(Keys.Control | Keys.C);

                Assert.Equal("--select a\n--  from t\nwhere x;\n", host.Editor.usrText);
                Assert.Equal("--select a\n--  from t", Selected(host));

                host.Click("tsbUncomment");
                Assert.Equal("select a\n  from t\nwhere x;\n", host.Editor.usrText);
            }
        }

        [Fact]
        public void CaseShortcutsWorkWhileTheMenuIsClosedAndKeepTheSelection()
        {
            using (var host = new EditorHost("Select a from t;"))
            {
                // Ctrl+Shift+U upper-cases and Ctrl+U lower-cases only the eight selected
                // characters.
                host.Select(0, 8);
                host.Press(Keys.Control | Keys.Shift | Keys.U);
                Assert.Equal("SELECT A from t;", host.Editor.usrText);

                host.Press(Keys.Control | Keys.U);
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
                // Ctrl+K then Ctrl+U is the uncomment chord, so the comment action fires once and
                // the uncommented text stays the same. Had Ctrl+U also acted alone as lower-case,
                // SELECT would have become select.
                host.Press(Keys.Control | Keys.K);
                host.Press(Keys.Control | Keys.U);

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
                // Ctrl+R then Ctrl+W turns whitespace display on and the menu item turns it off,
                // and the button's check follows both.
                host.Press(Keys.Control | Keys.R);
                host.Press(Keys.Control | Keys.W);
                Assert.True(host.Editor.usrIsWhitespaceVisible);
                Assert.True(button.Checked);

                host.Click("tsmiEditorViewWhitespace");
                Assert.False(host.Editor.usrIsWhitespaceVisible);
                Assert.False(button.Checked);
            }
        }

        [Fact]
        public void TrimButtonTrimsEveryLineAndKeepsTheCaret()
        {
            // Trailing spaces and tabs are removed from each line, and the tab-only line becomes
            // empty. The caret at 5 lies before any removed text and stays.
            using (var host = new EditorHost("select a  \n\t\nfrom t; \t"))
            {
                host.Caret(5);
                host.Click("tsbTrimAllTrailingWhiteSpace");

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
                // The range 7 to 20 lies on the second line. With tab size 4, its six leading
                // spaces become one tab and two spaces, while the inner spaces of "x  y" and the
                // unselected third line are untouched.
                host.Select(7, 20);
                host.Press(Keys.Control | Keys.R);
                host.Press(Keys.Control | Keys.T);
                Assert.Equal("select\n\t  a, \"x  y\"\n   from t;", host.Editor.usrText);

                host.Click("tsmiEditorUntabifySelectedLines");
                Assert.Equal("select\n      a, \"x  y\"\n   from t;", host.Editor.usrText);
            }
        }

        [Fact]
        public void UndoAndRedoByKeysAndToolbarTakeOneActionAtATime()
        {
            using (var host = new EditorHost("select a\nfrom t;"))
            {
                host.Editor.usrSelectAll();
                // Comment and upper-case are separate undo steps. Each undo or redo, by key or by
                // toolbar, moves by exactly one of them.
                host.Editor.usrCommentSelectedLines();
                host.Editor.usrTextMakeUpperCase();

                host.Press(Keys.Control | Keys.Z);
                Assert.Equal("--select a\n--from t;", host.Editor.usrText);
                host.Click("tsbUndo");
                Assert.Equal("select a\nfrom t;", host.Editor.usrText);
                host.Press(Keys.Control | Keys.Y);
                Assert.Equal("--select a\n--from t;", host.Editor.usrText);
                host.Click("tsbRedo");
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

                host.Press(Keys.F5);
                Assert.Equal(1, runs);
                // Ctrl+Enter runs the query without inserting a line break.
                host.Press(Keys.Control | Keys.Enter);
                Assert.Equal(2, runs);
                host.Click("tsbQueryRun");
                Assert.Equal(3, runs);
                host.Click("tsmiEditorQueryRun");
                Assert.Equal(4, runs);
                Assert.Equal("select 1;", host.Editor.usrText);
            }
        }

        [Fact]
        public void ClipboardKeysCutAndPasteAndSelectAll()
        {
            using (var host = new EditorHost("select a, b from t;"))
            {
                // Offsets 7 to 10 hold "a, ". After the cut, offset 9 is just before from, so
                // pasting the three characters leaves the caret at 12.
                host.Select(7, 10);
                host.Press(Keys.Control | Keys.X);
                Assert.Equal("select b from t;", host.Editor.usrText);

                host.Caret(9);
                host.Press(Keys.Control | Keys.V);
                Assert.Equal("select b a, from t;", host.Editor.usrText);
                Assert.Equal(12, host.CaretOffset);

                host.Press(Keys.Control | Keys.A);
                host.Press(Keys.Control | Keys.C);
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
                // The dialog starts from these static settings and writes them back on OK, so they
                // are seeded first.
                clsAppSettings.DateTimePicker_LastValue = new DateTime(2021, 3, 4, 5, 6, 7);
                clsAppSettings.DateTimePicker_IsIncludeTime = true;
                host.Caret(7);
                DateTime shown = DateTime.MinValue;
                bool shownIncludeTime = false;

                using (EditorHost.Answer<frmDateTimeDialog>(dialog =>
                {
                    shown = Find<DateTimePicker>(dialog, "dtpValue").Value;
                    var includeTime = Find<CheckBox>(dialog, "chkIncludeTime");
                    shownIncludeTime = includeTime.Checked;
                    // Unchecking include time makes the inserted text the date alone, placed at
                    // caret 7 between the two spaces, and stores false. The unchanged value is
                    // stored as it was.
                    includeTime.Checked = false;
                    Find<Button>(dialog, "btnOK").PerformClick();
                }))
                    host.Click("tsmiEditorInsertDate");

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

                using (EditorHost.Answer<frmDateTimeDialog>(dialog =>
                {
                    // Cancel discards the checkbox change, so nothing is inserted and both
                    // settings keep their seeded values.
                    Find<CheckBox>(dialog, "chkIncludeTime").Checked = true;
                    Find<Button>(dialog, "btnCancel").PerformClick();
                }))
                    host.Click("tsmiEditorInsertDate");

                Assert.Equal("select 1;", host.Editor.usrText);
                Assert.False(clsAppSettings.DateTimePicker_IsIncludeTime);
                Assert.Equal(new DateTime(2020, 1, 2), clsAppSettings.DateTimePicker_LastValue);
            }
        }

        [Fact]
        public void EachScriptingItemReplacesTheSelectionWithItsOwnTemplate()
        {
            // CRLF is turned into LF so that the templates compare equal to the editor's text.
            var templates = typeof(clsSQLObject).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.Name.StartsWith("Example")).Select(p => ((string)p.GetValue(null)).Replace("\r\n", "\n")).ToList();
            using (var host = new EditorHost())
            {
                var inserted = new List<string>();
                foreach (ToolStripMenuItem item in Leaves(host.Field<ToolStripMenuItem>("tsmiEditorScripting")))
                {
                    // Every leaf replaces SEL in the same text. Taking away 13 characters (before
                    // plus a space is 7, a space plus after is 6) leaves exactly the inserted
                    // template.
                    host.Editor.usrText = "before SEL after";
                    host.Select(7, 10);
                    item.PerformClick();
                    string text = host.Editor.usrText;
                    Assert.StartsWith("before ", text);
                    Assert.EndsWith(" after", text);
                    inserted.Add(text.Substring(7, text.Length - 13));
                }

                // Twelve leaves are clicked. Comparing both lists sorted makes them equal as
                // multisets, so each template comes from exactly one item.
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
                // Offsets 0 to 6 reach the end of the line holding b, so c is not selected. Indent
                // adds four spaces to a and to b but nothing to the empty line.
                host.Select(0, 6);
                host.Editor.usrTextIndentSelectedLines();
                Assert.Equal("    a\n\n      b\nc", host.Editor.usrText);

                // Outdent removes up to the tab size. The first pass takes four spaces from each
                // line and the second takes b's last two, leaving a at column 0.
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
                // Anchor 7 and caret 0 make a backward selection ending at the start of the c
                // line, so c is left out and the two-space blank line is skipped. The caret stays
                // at 0.
                host.Select(7, 0);
                host.Editor.usrCommentSelectedLines();
                Assert.Equal("--a\n  \n--b\nc", host.Editor.usrText);
                Assert.Equal(0, host.CaretOffset);

                // Offset 9 is the b of --b. With no selection only that line is uncommented, and
                // the caret moves back two characters to 7.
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
                host.Select(0, 22);
                // Offset 18 is the start of the where line, so narrowing the selection from 22 to
                // 18 leaves that line uncommented.
                host.Select(0, 18);
                host.Press(Keys.Control | Keys.K);
                host.Press(Keys.Control | Keys.C);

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
                // Only a -- that starts the line's text is removed, once per line. It goes after
                // the indentation of --a, stays inside b -- c, and ----d keeps one pair.
                Assert.Equal("  a\nb -- c\n--d", host.Editor.usrText);
            }
        }

        [Fact]
        public void ReadOnlyDocumentRefusesTextActionsAndKeepsTheSelection()
        {
            using (var host = new EditorHost("select a;"))
            {
                // Comment, upper-case, replacing the selection and cut all leave a read-only
                // document unchanged and keep the select selection.
                host.SyntaxEditor.Document.IsReadOnly = true;
                host.Select(0, 6);
                host.Editor.usrCommentSelectedLines();
                host.Editor.usrTextMakeUpperCase();
                host.Editor.usrSelectedText = "x";
                host.Press(Keys.Control | Keys.X);

                Assert.Equal("select a;", host.Editor.usrText);
                Assert.Equal("select", Selected(host));
            }
        }
    }
}
