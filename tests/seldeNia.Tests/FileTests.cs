/*
 * Drives the seldeNia control through EditorHost to check file loading and saving, the modified
 * and text-changed events, the status bar, the db-view configuration, the settings properties,
 * read-only mode and tab conversion. Each test builds its own shown host in a using block, so the
 * form is closed and disposed when the test ends. xUnit creates a new instance for each test, so
 * each test gets two fresh temporary paths, and Dispose deletes whichever of them exist. Keys and
 * characters go in through Press and Type, which follow the message path that user input takes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace seldeNia.Tests
{
    public class FileTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file at once, so this path exists from construction
        /// until Dispose.
        /// </summary>
        private readonly string _path = Path.GetTempFileName();
        /// <summary>
        /// A GUID-based name that nothing creates in advance; the file exists only after a save to
        /// it.
        /// </summary>
        private readonly string _newPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sql");

        public void Dispose()
        {
            // Only existing paths are touched. The attributes are reset first because a test may
            // leave the file read-only, and File.Delete throws on a read-only file.
            foreach (string path in new[] { _path, _newPath }.Where(File.Exists))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Joins the position label and the selection-length label with one space, giving strings
        /// such as "Ln 2, Col 10 ( Sel 6 )" that the tests compare whole.
        /// </summary>
        private static string Status(EditorHost host) => host.Field<ToolStripStatusLabel>("tsslPosition").Text + " " + host.Field<ToolStripStatusLabel>("tsslSelectionLength").Text;

        [Fact]
        public void SaveWritesCrLfAndModifiedChangedFollowsEditAndSave()
        {
            // The file uses LF-only line endings, so the later check for CRLF shows that saving
            // converts them rather than writing back the loaded text.
            File.WriteAllText(_path, "SELECT 1\nFROM t;\n");
            // An old write time, so the time recorded after the save can only come from the saved
            // file and not from this load.
            File.SetLastWriteTimeUtc(_path, new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            using (var host = new EditorHost())
            {
                var events = new List<bool>();
                // Records usrIsModified each time the event fires, so both the number and the
                // order of changes are checked.
                host.Editor.DocumentModifiedChanged += () => events.Add(host.Editor.usrIsModified);
                host.Editor.usrLoadFile(_path);
                // Loading must not raise the event at all.
                Assert.Empty(events);

                // Appending a line marks the document modified, so the event gives true; the save
                // clears the flag, so it gives false. The result is exactly [true, false].
                host.Editor.usrText += "-- end\n";
                host.Editor.usrSaveFile(_path);

                Assert.Equal("SELECT 1\r\nFROM t;\r\n-- end\r\n", File.ReadAllText(_path));
                Assert.Equal(new[] { true, false }, events);
                // After the save, the recorded time equals the file's new write time and not the
                // old one set above.
                Assert.Equal(File.GetLastWriteTimeUtc(_path), host.Editor.usrFileLastWriteTimeUtcAtLoad);
            }
        }

        [Fact]
        public void ReadOnlyFileOpensReadOnlyAndSavingOverItWritesNothing()
        {
            File.WriteAllText(_path, "SELECT 1");
            // The read-only attribute on the file is what makes the load put the editor and its
            // TextBox into read-only mode.
            File.SetAttributes(_path, FileAttributes.ReadOnly);
            using (var host = new EditorHost())
            {
                host.Editor.usrLoadFile(_path);
                Assert.True(host.Editor.usrIsReadOnly);
                Assert.True(host.View.ReadOnly);

                // Only the editor's flag is cleared and the text changed, so the save has
                // something to write while the file's attribute stays set.
                host.Editor.usrIsReadOnly = false;
                host.Editor.usrText = "DROP TABLE t";
                string message = null;
                // Answers any modal form that opens during the save with OK and keeps its title;
                // the answering timer stops when the using block ends.
                using (EditorHost.Answer<Form>(form => { message = form.Text; form.DialogResult = DialogResult.OK; }))
                    host.Editor.usrSaveFile(_path);

                // The save shows a form with this title, leaves the file's content as it was, and
                // keeps the document marked modified because nothing was written.
                Assert.Equal("File Is Read-Only", message);
                Assert.Equal("SELECT 1", File.ReadAllText(_path));
                Assert.True(host.Editor.usrIsModified);
            }
        }

        [Fact]
        public void SavingToNewPathLeavesEditorEditableAndRecordsFileTime()
        {
            // The host sets the text after the form is shown, so the document starts as "SELECT 1"
            // with no file behind it.
            using (var host = new EditorHost("SELECT 1"))
            {
                // _newPath does not exist before this call, so the save creates it.
                host.Editor.usrSaveFile(_newPath);

                // Saving to a new, writable file must leave both the control and its TextBox
                // editable, and must record the new file's write time.
                Assert.False(host.Editor.usrIsReadOnly);
                Assert.False(host.View.ReadOnly);
                Assert.Equal(File.GetLastWriteTimeUtc(_newPath), host.Editor.usrFileLastWriteTimeUtcAtLoad);
            }
        }

        [Fact]
        public void ToolbarSaveButtonRaisesFileSave()
        {
            using (var host = new EditorHost())
            {
                int saves = 0;
                host.Editor.FileSave += () => saves++;
                // Clicks the toolbar button through its private field name; the FileSave event
                // must fire exactly once.
                host.Click("tsbFileSave");
                Assert.Equal(1, saves);
            }
        }

        [Fact]
        public void TypingRaisesTextChangedForEachEditAndModifiedChangedOnce()
        {
            using (var host = new EditorHost("SELECT"))
            {
                // Resets the flag so that the first edit below makes exactly one false-to-true
                // change.
                host.Editor.usrIsModified = false;
                int textChanges = 0, modifiedChanges = 0;
                host.Editor.TextChanged += () => textChanges++;
                host.Editor.DocumentModifiedChanged += () => modifiedChanges++;
                // Offset 6 is the end of "SELECT".
                host.Caret(6);

                // Typing " 1" sends two WM_CHAR messages, which make two edits. Backspace then
                // removes the "1", a third edit. TextChanged fires 3 times, while the modified
                // flag changes only on the first edit.
                host.Type(" 1");
                host.Press(Keys.Back);

                Assert.Equal("SELECT ", host.Editor.usrText);
                Assert.Equal(3, textChanges);
                Assert.Equal(1, modifiedChanges);
                Assert.True(host.Editor.usrIsModified);
            }
        }

        [Fact]
        public void StatusBarFollowsCaretAndSelectionFromCodeKeysAndMouse()
        {
            using (var host = new EditorHost("SELECT a\nFROM\tt;\nWHERE x = 1"))
            {
                Assert.Equal("Ln 3, Col 12 ( Sel 0 )", Status(host));
                host.Select(9, 15);
                Assert.Equal("Ln 2, Col 10 ( Sel 6 )", Status(host));

                // The first Right only collapses the selection at the caret, so only Sel changes.
                // The second Right moves one character.
                host.Press(Keys.Right);
                Assert.Equal("Ln 2, Col 10 ( Sel 0 )", Status(host));
                host.Press(Keys.Right);
                Assert.Equal("Ln 2, Col 11 ( Sel 0 )", Status(host));

                // The click point is nudged inside the character at "FROM" + 2 (offset 11, the
                // "O"). lParam packs y into the high 16 bits and x into the low 16 bits, as
                // WM_LBUTTONDOWN (0x201) and WM_LBUTTONUP (0x202) expect, and wParam 1 is
                // MK_LBUTTON. The caret lands before "O", at column 3.
                var point = host.View.GetPositionFromCharIndex(host.View.Text.IndexOf("FROM") + 2);
                int lParam = (point.Y + 3) << 16 | (point.X + 1);
                host.Send(0x201, 1, lParam);
                host.Send(0x202, 0, lParam);
                Assert.Equal("Ln 2, Col 3 ( Sel 0 )", Status(host));
            }
        }

        [Fact]
        public void ConfigureForDbViewShowsAndHidesItemsAndReadsBack()
        {
            using (var host = new EditorHost())
            {
                // Turning the db-view configuration off hides the query-run button and the
                // scripting menu item; Available reads each item's own visibility setting.
                host.Editor.usrIsConfigureForDbView = false;
                Assert.False(host.Editor.usrIsConfigureForDbView);
                Assert.False(host.Field<ToolStripButton>("tsbQueryRun").Available);
                Assert.False(host.Field<ToolStripMenuItem>("tsmiEditorScripting").Available);

                // Turning the configuration back on shows those items again, and the file-save
                // button is visible.
                host.Editor.usrIsConfigureForDbView = true;
                Assert.True(host.Editor.usrIsConfigureForDbView);
                Assert.True(host.Field<ToolStripButton>("tsbFileSave").Visible);
                Assert.True(host.Field<ToolStripMenuItem>("tsmiEditorQueryRun").Available);
            }
        }

        [Fact]
        public void SettingsReadBackAndReachTheEditor()
        {
            using (var host = new EditorHost())
            {
                var editor = host.Editor;
                var syntaxEditor = host.SyntaxEditor;
                // Runs every setting to false and then to true, so a setter that works in only one
                // direction fails one of the two passes.
                foreach (bool value in new[] { false, true })
                {
                    editor.usrIsToolStripVisible = value;
                    editor.usrIsStatusStripVisible = value;
                    editor.usrIsLineNumberMarginVisible = value;
                    editor.usrIsIndicatorMarginVisible = value;
                    editor.usrIsRulerMarginVisible = value;
                    editor.usrIsSelectionMarginVisible = value;
                    editor.usrIsWhitespaceVisible = value;
                    editor.usrIsCurrentLineHighlightingEnabled = value;
                    editor.usrAreIndentationLinesVisible = value;
                    editor.usrAreLineModificationMarksVisible = value;
                    editor.usrIsAutoConvertTabsToSpaces = value;
                    editor.usrIsReadOnly = value;
                    // Tab size is checked by value, 2 and then 8, on both the control and the
                    // document.
                    editor.usrTabSize = value ? 8 : 2;

                    // For true, the getter and every underlying strip, editor or document property
                    // must all read true; for false, their conjunction must read false.
                    Assert.Equal(value, editor.usrIsToolStripVisible && host.Field<ToolStrip>("tsSyntaxEditor").Visible);
                    Assert.Equal(value, editor.usrIsStatusStripVisible && host.Field<StatusStrip>("ssSyntaxEditor").Visible);
                    Assert.Equal(value, editor.usrIsLineNumberMarginVisible && syntaxEditor.IsLineNumberMarginVisible);
                    Assert.Equal(value, editor.usrIsIndicatorMarginVisible && syntaxEditor.IsIndicatorMarginVisible);
                    Assert.Equal(value, editor.usrIsRulerMarginVisible && syntaxEditor.IsRulerMarginVisible);
                    Assert.Equal(value, editor.usrIsSelectionMarginVisible && syntaxEditor.IsSelectionMarginVisible);
                    Assert.Equal(value, editor.usrIsWhitespaceVisible && syntaxEditor.IsWhitespaceVisible && host.Field<ToolStripButton>("tsbShowWhiteSpace").Checked);
                    Assert.Equal(value, editor.usrIsCurrentLineHighlightingEnabled && syntaxEditor.IsCurrentLineHighlightingEnabled);
                    Assert.Equal(value, editor.usrAreIndentationLinesVisible && syntaxEditor.AreIndentationGuidesVisible);
                    Assert.Equal(value, editor.usrAreLineModificationMarksVisible && syntaxEditor.AreLineModificationMarksVisible);
                    Assert.Equal(value, editor.usrIsAutoConvertTabsToSpaces && syntaxEditor.Document.AutoConvertTabsToSpaces);
                    Assert.Equal(value, editor.usrIsReadOnly && syntaxEditor.Document.IsReadOnly && host.View.ReadOnly);
                    Assert.Equal(value ? 8 : 2, editor.usrTabSize);
                    Assert.Equal(value ? 8 : 2, syntaxEditor.Document.TabSize);
                }
            }
        }

        [Fact]
        public void ReadOnlyEditorRefusesTyping()
        {
            using (var host = new EditorHost("SELECT 1"))
            {
                // Read-only is switched on after the constructor has already put the text in
                // place.
                host.Editor.usrIsReadOnly = true;
                host.Caret(8);

                // A typed "0" and a Backspace at the end must both be refused, leaving the
                // document and the TextBox unchanged.
                host.Type("0");
                host.Press(Keys.Back);

                Assert.Equal("SELECT 1", host.Editor.usrText);
                Assert.Equal("SELECT 1", host.View.Text);
            }
        }

        [Fact]
        public void TypedTabBecomesSpacesToTheNextTabStopOnlyWhenConverting()
        {
            using (var host = new EditorHost("ab"))
            {
                // With tab size 4 and the caret after "ab" (column 3), a Tab inserts two spaces to
                // reach column 5. The next Tab inserts four more spaces, reaching column 9, which
                // the status bar shows.
                host.Editor.usrTabSize = 4;
                host.Editor.usrIsAutoConvertTabsToSpaces = true;
                host.Caret(2);
                host.Press(Keys.Tab);
                Assert.Equal("ab  ", host.Editor.usrText);
                host.Press(Keys.Tab);
                Assert.Equal("ab      ", host.Editor.usrText);
                Assert.Equal("Ln 1, Col 9 ( Sel 0 )", Status(host));

                // With conversion off, Tab inserts a real tab character in both the document and
                // the TextBox.
                host.Editor.usrIsAutoConvertTabsToSpaces = false;
                host.Press(Keys.Tab);
                Assert.Equal("ab      \t", host.Editor.usrText);
                Assert.Equal("ab      \t", host.View.Text);
            }
        }
    }
}
