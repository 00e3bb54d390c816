/*
 * A SQL editing user control built around an editor control. The constructor installs a SQL
 * language with a completion provider, then routes the editor's action events, the toolbar buttons
 * and the context-menu items either to the usr* methods, which act on the active view and its
 * document, or to events the host handles. Statement navigation, the outline commands and the
 * document map all walk the same outlining tree, at most three levels below the root, and find the
 * caret's node by its offset. Find-all results pass from Syntaxeditor_ViewSearch to the search
 * list through _lastResultSet. File load and save keep the read-only flag and the last write time
 * in step with the disk.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Searching;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Indicators;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Primitives;
using DaldaTra.Common;
using DaldaTra.Controls.sbDataGridView;
using DaldaTra.Database;
using DaldaTra.SQL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DaldaTra.SQLEditor
{
    public partial class seldeNia : UserControl
    {

        #region  Member Variables  -------------------------------------------------------

        //previous search result
        private ISearchResultSet _lastResultSet = null;

        //debug datagridview
        private sbDataGridView _dgvDebug;

        //sidebar width is initialized the first time it is shown
        private bool _isSidebarFirstTimeShown = true;

        #endregion

        #region  Events  -----------------------------------------------------------------

        /// <summary>
        /// Raised from syntaxeditor_DocumentModifiedChanged with no arguments, so a subscriber must
        /// read usrIsModified to learn the new state.
        /// </summary>
        public event DocumentModifiedChangedDelegate DocumentModifiedChanged;
        /// <summary>
        /// Shares its name with the TextChanged event inherited from Control and hides it. Code
        /// holding a reference of this type subscribes to this parameterless version, which
        /// Syntaxeditor_TextChanged raises on every edit.
        /// </summary>
        public event TextChangedDelegate TextChanged;
        /// <summary>
        /// The control never runs a query itself. The run toolbar button, the run menu item and the
        /// editor's query-run action only raise this event, and nothing happens when it has no
        /// subscribers.
        /// </summary>
        public event QueryRunDelegate QueryRun;
        /// <summary>
        /// Raised only by the save toolbar button; the subscriber does the actual writing, for
        /// example through usrSaveFile.
        /// </summary>
        public event FileSaveDelegate FileSave;
        #endregion

        #region  Properties
        /// <summary>
        /// Set by usrLoadFile and usrSaveFile from FileInfo.LastWriteTimeUtc. It stays
        /// DateTime.MinValue until one of them has run.
        /// </summary>
        public DateTime usrFileLastWriteTimeUtcAtLoad { get; set; } = DateTime.MinValue;

        #endregion

        #region  Constructors  -----------------------------------------------------------
        /// <summary>
        /// The order inside matters. InitializeComponent must come first because it creates
        /// syntaxeditor, the sidebar and the status labels that every later statement touches.
        /// </summary>
        public seldeNia()
        {
            InitializeComponent();

            //assign custom events handlers
            syntaxeditor.CommentAction += new CommentActionDelegate(Syntaxeditor_CommentAction);
            // A method-group subscription, equivalent to the explicit delegate construction used
            // for the other actions.
            syntaxeditor.BookmarkAction += Syntaxeditor_BookmarkAction;
            syntaxeditor.OutlineAction += new OutlineActionDelegate(Syntaxeditor_OutlineAction);
            syntaxeditor.WhitespaceAction += new WhitespaceActionDelegate(Syntaxeditor_WhitespaceAction);
            syntaxeditor.QueryRunAction += new QueryRunActionDelegate(Syntaxeditor_QueryRunAction);
            syntaxeditor.HighlightAction += new HighlightActionDelegate(Syntaxeditor_HighlightAction);
            syntaxeditor.GotoAction += new GotoActionDelegate(Syntaxeditor_GotoAction);
            syntaxeditor.ViewSearch += new EventHandler<EditorViewSearchEventArgs>(Syntaxeditor_ViewSearch);
            // This handler is wired here rather than in the designer. The other editor events,
            // such as selection, key and overlay-pane events, are hooked up by
            // InitializeComponent.
            this.syntaxeditor.TextChanged += new System.EventHandler(this.Syntaxeditor_TextChanged);

            // The splitter and the tab control start hidden and are shown together by
            // usrToggleSidebar or by a find-all search.
            splSidebar.Visible = false;
            tabSidebar.Visible = false;

            //initialize labels
            tsslPosition.Text = "Ln 1, Col 1";
            // Placeholder until the first selection change replaces it with the "( Sel n )" form
            // built in syntaxeditor_ViewSelectionChanged.
            tsslSelectionLength.Text = "0";
            tsslStatus.Text = string.Empty;

            //debug datagridview
            _dgvDebug = new sbDataGridView();
            // The debug grid only displays DataTables produced by the debug buttons, so every
            // editing and reordering path is switched off.
            _dgvDebug.AllowUserToAddRows = false;
            _dgvDebug.AllowUserToDeleteRows = false;
            _dgvDebug.AllowUserToOrderColumns = false;
            _dgvDebug.Font = new Font("Calibri", 10F, System.Drawing.FontStyle.Regular);
            // It is created in code and added to the debug tab after the property grid that the
            // designer places there. Docking it to fill and bringing it to the front puts it on
            // top; each debug handler then sets Visible on the grid and on propertyGridDebug to
            // choose which one shows.
            tpgDebug.Controls.Add(_dgvDebug);
            _dgvDebug.Dock = DockStyle.Fill;
            _dgvDebug.BringToFront();
            _dgvDebug.ReadOnly = true;


            //newer completion provider must be registered via language
            syntaxeditor.Document.Language = new SQLSyntaxLanguage();
            // The provider is registered on the language, so UpdateCompletionProviderOptions can
            // fetch it back through GetService. The registration therefore has to precede that
            // call, or the options step finds nothing and returns.
            syntaxeditor.Document.Language.RegisterService<ICompletionProvider>(new SQLCompletionProvider());
            UpdateCompletionProviderOptions();

            //registering all classification types is required for it to work correctly
            var typeProvider = new DisplayItemClassificationTypeProvider();
            // Without RegisterAll the CurrentLine classification type used on the next lines would
            // not be registered.
            typeProvider.RegisterAll();

            //custom current line highlighting
            var stylingRegistry = ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance;
            // The registry comes from a static Instance, so changing this style's background
            // affects the ambient current-line style, not only this control.
            var style = stylingRegistry[typeProvider.CurrentLine];
            // A very light grey, so the caret line stands out only faintly against a white
            // background.
            style.Background = Color.FromArgb(248, 248, 248);

            // Default value is true
            this.syntaxeditor.CanBackspaceOverSpacesToTabStop = false;
            // Default value is true
            this.syntaxeditor.CanCutCopyDragWithHtml = false;
            // Default value is true
            this.syntaxeditor.CanCutCopyDragWithRtf = false;
            // Default value is true
            this.syntaxeditor.IsVirtualSpaceAtLineEndEnabled = false;    
        }

        /// <summary>
        /// Any enum value not listed falls through the switch and does nothing. The toggle goes
        /// through the usrIsWhitespaceVisible setter so that the toolbar button's checked state
        /// follows.
        /// </summary>
        private void Syntaxeditor_WhitespaceAction(WhitespaceActionEnum whitespaceAction)
        {
            switch (whitespaceAction)
            {
                case WhitespaceActionEnum.WhitespaceToggleVisible:
                    this.usrIsWhitespaceVisible = !this.usrIsWhitespaceVisible;
                    break;

                case WhitespaceActionEnum.WhitespaceTrimAllTrailing:
                    this.usrTrimAllTrailingWhitespace();
                    break;

                case WhitespaceActionEnum.WhitespaceTabifySelectedLines:
                    this.usrTextConvertSpacesToTabs();
                    break;

                case WhitespaceActionEnum.WhitespaceUntabifySelectedLines:
                    this.usrTextConvertTabsToSpaces();
                    break;
            }
        }

        /// <summary>
        /// Maps each outline action from the editor onto the matching usr outlining method;
        /// unlisted values are ignored.
        /// </summary>
        private void Syntaxeditor_OutlineAction(OutlineActionEnum outlineAction)
        {
            switch (outlineAction)
            {
                case OutlineActionEnum.OutlineToggle:
                    this.usrOutliningToggleCurrent();
                    break;
                case OutlineActionEnum.OutlineCollapseChildNodes:
                    this.usrOutliningCurrentCollapseChildNodes();
                    break;
                case OutlineActionEnum.OutlineExpandAll:
                    this.usrOutliningExpandAll();
                    break;
                case OutlineActionEnum.OutlineCollapseAll:
                    this.usrOutliningCollapseAll();
                    break;
            }
        }

        /// <summary>
        /// Maps bookmark actions onto the bookmark methods, each of which returns focus to the
        /// editor when it is done.
        /// </summary>
        private void Syntaxeditor_BookmarkAction(BookmarkActionEnum bookmarkAction)
        {
            switch (bookmarkAction)
            {
                case BookmarkActionEnum.BookmarkToggle:
                    this.usrBookmarkToggle();
                    break;
                case BookmarkActionEnum.BookmarkGotoPrevious:
                    this.usrBookmarkGotoPrevious();
                    break;
                case BookmarkActionEnum.BookmarkGotoNext:
                    this.usrBookmarkGotoNext();
                    break;
                case BookmarkActionEnum.BookmarkClearAll:
                    this.usrBookmarkClearAll();
                    break;
            }
        }

        /// <summary>
        /// Only the comment and uncomment values are handled; any other value does nothing.
        /// </summary>
        private void Syntaxeditor_CommentAction(CommentActionEnum commentAction)
        {
            switch (commentAction)
            {
                case CommentActionEnum.CommentSelectedLines:
                    this.usrCommentSelectedLines();
                    break;

                case CommentActionEnum.UncommentSelectedLines:
                    this.usrUncommentSelectedLines();
                    break;
            }
        }

        /// <summary>
        /// The action value is not inspected, so every query-run action value raises the same
        /// QueryRun event.
        /// </summary>
        private void Syntaxeditor_QueryRunAction(QueryRunActionEnum queryRunAction)
        {
            if (this.QueryRun != null)
                this.QueryRun();
        }

        /// <summary>
        /// Both highlight methods are private and reach the highlight tagger through TryGetTagger.
        /// </summary>
        private void Syntaxeditor_HighlightAction(HighlightActionEnum highlightAction)
        {
            switch (highlightAction)
            {
                case HighlightActionEnum.HighlightSelectedText:
                    this.usrHighlightSelectedText();
                    break;

                case HighlightActionEnum.HighlightClearAll:
                    this.usrHighlightClearAll();
                    break;
            }
        }

        /// <summary>
        /// Each goto value calls a statement-navigation method that walks the outlining tree from
        /// the caret offset.
        /// </summary>
        private void Syntaxeditor_GotoAction(GotoActionEnum gotoAction)
        {
            switch (gotoAction)
            {
                case GotoActionEnum.GotoTopOfStatement:
                    this.usrGotoTopOfStatement();
                    break;

                case GotoActionEnum.GotoBottomOfStatement:
                    this.usrGotoBottomOfStatement();
                    break;

                case GotoActionEnum.GotoPreviousStatement:
                    this.usrGotoPreviousStatement();
                    break;

                case GotoActionEnum.GotoNextStatement:
                    this.usrGotoNextStatement();
                    break;
            }
        }

        /// <summary>
        /// Called from the constructor after the provider is registered. It returns quietly when
        /// the editor is missing or when the registered service is not a SQLCompletionProvider,
        /// because the as-cast then yields null.
        /// </summary>
        private void UpdateCompletionProviderOptions()
        {
            if (this.syntaxeditor == null)
                return;

            // Get accesss to the SQLCompletionProvider since it is registered as a language service which
            // allows us to set various behaviors of the provider - types of completion items it will display
            // and whether filter tabs will be visible to the end user
            var completionProvider = syntaxeditor
                .Document
                .Language
                .GetService<ICompletionProvider>() as SQLCompletionProvider;

            if (completionProvider == null)
                return;

            // Enable the filter tabs within the completion UI 
            completionProvider.FilterTabsVisible = true;

            // Hide items that don't match the typed text
            completionProvider.FilterUnmatchedItems = true;

            //Show filter button items that can be used to toggle global/local and base types displayed
            completionProvider.InheritedFilterButtonVisible = true;


            // Show the filter button items that can be used to toggle the display of items based on the
            // type of member.
            completionProvider.MemberTypeFilterButtonsVisible = true;
        }

        #endregion

        /// <summary>
        /// Empty handler; it contains no statements.
        /// </summary>
        private void syntaxeditor_DocumentParseDataChanged(object sender, EventArgs e)
        {
        }

        #region  Properties ------------------------------------------------------------

        /// <summary>
        /// The database is stored in the editor's Tag, so any other code writing Tag replaces it.
        /// The getter casts directly and would throw InvalidCastException if Tag held another type.
        /// </summary>
        public clsDatabase usrDatabase
        {
            get
            {

                if (this.syntaxeditor.Tag == null)

                    return null;

                else

                    return (clsDatabase)this.syntaxeditor.Tag;

            }

            set
            {
                this.syntaxeditor.Tag = value;
            }
        }

        /// <summary>
        /// The setter shows or hides the run, save and scripting items together. The getter reads
        /// Available instead of Visible, because a menu item's Visible reports false while its menu
        /// is closed, whereas Available returns the value that was last set.
        /// </summary>
        public bool usrIsConfigureForDbView
        {
            get { return this.tsmiEditorScripting.Available; }
            set
            {
                this.tsbQueryRun.Visible = value;
                this.tsbFileSave.Visible = value;
                this.tssFileSave.Visible = value;
                this.tsmiEditorQueryRun.Visible = value;
                this.tssEditorSaveFile.Visible = value;
                this.tsmiEditorScripting.Visible = value;
                this.tssEditorScripting.Visible = value;
            }
        }

        #endregion

        #region private event processing methods -----------------------------------------

        /// <summary>
        /// Fires for every view; only the active one updates the status strip, so an inactive view
        /// cannot overwrite the labels.
        /// </summary>
        private void syntaxeditor_ViewSelectionChanged(object sender, EditorViewSelectionEventArgs e)
        {

            // Only update the status labels if the view is active
            if (!e.View.IsActive)

                return;

            // Uses the display line and column, which fit the initial "Ln 1, Col 1" text set in
            // the constructor.
            this.tsslPosition.Text = string.Format("Ln {0}, Col {1}",

                e.CaretPosition.DisplayLine, e.CaretDisplayCharacterColumn);

            // The "#,##0" format adds thousands separators, so a 12345-character selection shows
            // "( Sel 12,345 )" and an empty one "( Sel 0 )".
            this.tsslSelectionLength.Text = $"( Sel {this.syntaxeditor.ActiveView.Selection.TextRange.AbsoluteLength:#,##0} )";
        }

        /// <summary>
        /// Only find-all searches fill the sidebar. Other operations return here and leave the
        /// previous list and _lastResultSet untouched.
        /// </summary>
        private void Syntaxeditor_ViewSearch(object sender, EditorViewSearchEventArgs e)
        {
            if (e.ResultSet.OperationType != SearchOperationType.FindAll)

                return;

            // Both sidebar parts are shown directly, without going through usrToggleSidebar, so
            // the first-show width logic and the toolbar button's checked state are not updated
            // here.
            this.splSidebar.Visible = true;
            this.tabSidebar.Visible = true;
            this.tabSidebar.SelectedTab = tpgSearch;
            // BeginUpdate and EndUpdate bracket the fill so the list repaints once, not once per
            // result.
            this.lvwSearchResults.BeginUpdate();
            this.lvwSearchResults.Items.Clear();

            string line;
            bool isFirstLine = true;

            // The result set's text is read line by line. Its first line becomes the summary label
            // and each later line becomes one list item, so the list holds one item fewer than the
            // text has lines.
            using (StringReader reader = new StringReader(e.ResultSet.ToString()))
                while ((line = reader.ReadLine()) != null)
                {
                    if (isFirstLine)
                    {
                        isFirstLine = false;
                        this.lblSearchResults.Text = line;
                    }
                    else
                    {
                        lvwSearchResults.Items.Add(line);
                    }
                }

            this.lvwSearchResults.EndUpdate();
            this.lvwSearchResults.Focus();

            // Selecting the first item raises SelectedIndexChanged. That handler maps item 0 to
            // index -1, so the caret does not move from this selection.
            if (lvwSearchResults.Items.Count > 0)
                lvwSearchResults.Items[0].Selected = true;

            // Stored for lvwSearchResults_SelectedIndexChanged, which later turns a clicked list
            // item back into a result range.
            _lastResultSet = e.ResultSet;
        }

        /// <summary>
        /// Nothing happens until a find-all has run or while no single item is selected; the list
        /// allows only one selection.
        /// </summary>
        private void lvwSearchResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_lastResultSet == null)
                return;

            if (lvwSearchResults.SelectedItems.Count != 1)
                return;

            // List item n maps to result n - 1. For example, clicking item 3 uses Results[2],
            // while item 0 gives -1 and is skipped by the bounds check below.
            int searchResultIndex = lvwSearchResults.SelectedItems[0].Index - 1;

            // The bounds check also covers a list that holds more lines than the result set has
            // entries.
            if (searchResultIndex >= 0 && searchResultIndex < _lastResultSet.Results.Count)
            {
                // The stored ranges belong to the snapshot taken when the search ran, so both
                // branches below translate them before use.
                var searchResult = _lastResultSet.Results[searchResultIndex];

                TextSnapshotRange activeReplaceRange;

                if (searchResult.ReplaceSnapshotRange.IsDeleted)

                    // Replace range is no longer valid, so highlight the find range instead

                    activeReplaceRange = searchResult
                        .FindSnapshotRange
                        .TranslateTo(syntaxeditor.ActiveView.CurrentSnapshot, TextRangeTrackingModes.Default);

                else

                    // Translate the range since the actual text may have changed since the search was performed
                    activeReplaceRange = searchResult
                        .ReplaceSnapshotRange
                        .TranslateTo(syntaxeditor.ActiveView.CurrentSnapshot, TextRangeTrackingModes.Default);

                // Select the replace range
                this.syntaxeditor.ActiveView.Selection.SelectRange( activeReplaceRange.TextRange );

                // Scroll the replace range into view
                this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
            }
        }

        /// <summary>
        /// The setter replaces the whole document text.
        /// </summary>
        public string usrText
        {
            get { return syntaxeditor.Text; }
            set { syntaxeditor.Text = value; }
        }

        /// <summary>
        /// The getter trims, so leading and trailing whitespace of the selection is lost. The
        /// setter replaces the selection with the given text, which is how the scripting and
        /// insert-date handlers insert their text.
        /// </summary>
        public string usrSelectedText
        {
            get { return this.syntaxeditor.ActiveView.SelectedText.Trim(); }
            set { this.syntaxeditor.ActiveView.SelectedText = value; }
        }

        /// <summary>
        /// Re-parses the whole document on every read. It keeps every non-comment token and writes
        /// each line-terminator token as Environment.NewLine, so the result has one line ending
        /// style and a line holding only a comment leaves just its line break behind.
        /// </summary>
        public string usrTextNoComment
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                SQLParseData pr = SQLParser.StaticParseTokens(this.usrText);

                foreach (clsSQLStatementToken t in pr.SQLStatementTokens)
                {
                    if (!t.IsComment)
                    {
                        if (t.IsLineTerminator)
                            sb.Append(Environment.NewLine);
                        else
                            sb.Append(t.Text);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns the untrimmed selection when there is one. Otherwise it returns the outlining
        /// node around the caret, or an empty string when no node is found.
        /// </summary>
        public string usrCurrentStatement
        {
            get
            {
                string outRes = string.Empty;

                if (this.syntaxeditor.ActiveView.SelectedText.Length > 0)
                {
                    outRes = this.syntaxeditor.ActiveView.SelectedText;
                }
                else
                {
                    int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
                    IOutliningNode outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos);

                    // When the caret sits just past a node's last character, the lookup at the
                    // caret misses. Trying one offset to the left catches that case, and the >= 0
                    // guard avoids asking for offset -1 at the document start.
                    if (outNode == null && selPos - 1 >= 0)
                    {
                        outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos - 1);
                    }

                    if (outNode != null)
                    {
                        // Prepends the text from the start of the node's first line up to the node
                        // start. A statement indented by two spaces is therefore returned with
                        // those two spaces, so the first line keeps the same indentation as the
                        // rest.
                        outRes = this.syntaxeditor.Document.CurrentSnapshot.GetSubstring(outNode.SnapshotRange.StartLine.StartOffset, outNode.SnapshotRange.StartOffset - outNode.SnapshotRange.StartLine.StartOffset) +  outNode.SnapshotRange.Text;
                    }
                }

                return outRes;
            }
        }

        /// <summary>
        /// Uses the same caret lookup as usrCurrentStatement but selects only the node's own range,
        /// so any text before the node on its first line is not selected.
        /// </summary>
        public void usrSelectCurrentStatement()
        {
            int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
            IOutliningNode outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos);

            if (outNode == null && selPos - 1 >= 0)
            {
                outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos - 1);
            }

            if (outNode != null)
            {
                this.syntaxeditor.ActiveView.Selection.TextRange = outNode.SnapshotRange;
            }
        }
        #endregion

        #region Public methods -----------------------------------------------------------

        /// <summary>
        /// The clipboard methods act on the active view's selection through the editor's own
        /// commands.
        /// </summary>
        public void usrCopyToClipboard()
        {
            this.syntaxeditor.ActiveView.CopyToClipboard();
        }

        public void usrCutToClipboard()
        {
            this.syntaxeditor.ActiveView.CutToClipboard();
        }

        public void usrPasteFromClipboard()
        {

            this.syntaxeditor.ActiveView.PasteFromClipboard();
        }

        /// <summary>
        /// Read by tsbUndo_Click and cmsEditor_Opening so that undo is only offered when the
        /// history has something to undo.
        /// </summary>
        public bool usrCanUndoLastChange
        {
            get
            {
                return this.syntaxeditor.Document.UndoHistory.CanUndo;
            }
        }

        public bool usrCanRedoLastChange
        {
            get
            {
                return this.syntaxeditor.Document.UndoHistory.CanRedo;
            }
        }

        /// <summary>
        /// Calls Undo without a check; tsbUndo_Click tests usrCanUndoLastChange first, while the
        /// context-menu item relies on being disabled in cmsEditor_Opening.
        /// </summary>
        public void usrUndoLastChange()
        {
            this.syntaxeditor.Document.UndoHistory.Undo();
        }

        public void usrRedoLastChange()
        {
            this.syntaxeditor.Document.UndoHistory.Redo();
        }

        /// <summary>
        /// Parses only the text returned by usrCurrentStatement, which is the selection or the
        /// statement at the caret. When neither exists, the parser receives an empty string.
        /// </summary>
        public clsSQLStatementSet usrGetCurrentSQLStatementSet()
        {
            SQLParseData psr = SQLParser.StaticParseSqlStatements(this.usrCurrentStatement);
            return psr.SQLStatementSet;
        }

        /// <summary>
        /// Parses the full document text instead of just the current statement.
        /// </summary>
        public clsSQLStatementSet usrGetSQLStatementSet()
        {
            SQLParseData psr = SQLParser.StaticParseSqlStatements(this.usrText);
            return psr.SQLStatementSet;
        }



        #region File IO

        /// <summary>
        /// Any exception from LoadFile propagates before the FileInfo lines run, leaving the
        /// read-only flag and the last write time as they were. A read-only attribute on disk makes
        /// the document read-only too, which blocks editing.
        /// </summary>
        public void usrLoadFile(string filePath)
        {
            this.syntaxeditor.Document.LoadFile(filePath);

            var fi = new FileInfo(filePath);
            usrIsReadOnly = fi.IsReadOnly;
            this.usrFileLastWriteTimeUtcAtLoad = fi.LastWriteTimeUtc;
        }

        /// <summary>
        /// Refuses to overwrite a read-only file. It shows a message and returns without saving, so
        /// the document stays marked as modified and the stored write time is unchanged.
        /// </summary>
        public void usrSaveFile(string filePath)
        {
            var fi = new FileInfo(filePath);

            if (fi.Exists && fi.IsReadOnly)
            {
                MessageBox.Show(this.FindForm(), "'" + fi.FullName + "' is set to read-only.  Please remove read-only attribute and resave.", "File Is Read-Only", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Always writes CR LF line endings, whatever endings the file had when it was loaded.
            this.syntaxeditor.Document.SaveFile(filePath, ActiproSoftware.Text.LineTerminator.CarriageReturnNewline);
            // Clearing the modified flag raises DocumentIsModifiedChanged, which reaches the host
            // through DocumentModifiedChanged.
            this.syntaxeditor.Document.IsModified = false;
            // FileInfo keeps the attributes and times it read earlier. Refresh re-reads them so
            // the values stored below describe the file just written, including a file that did
            // not exist before the save.
            fi.Refresh();
            this.usrIsReadOnly = fi.IsReadOnly;
            this.usrFileLastWriteTimeUtcAtLoad = fi.LastWriteTimeUtc;
        }
        #endregion
        #endregion

        #region Public events -------------------------------------------------------------

        /// <summary>
        /// Relays every change of the inner editor's text to TextChanged subscribers; nothing is
        /// raised when there are none.
        /// </summary>
        private void Syntaxeditor_TextChanged(object sender, EventArgs e)
        {
            if (this.TextChanged != null)

                this.TextChanged();

        }

        /// <summary>
        /// Setting this property, for example to false after an external save, also raises
        /// DocumentModifiedChanged through the document's change event.
        /// </summary>
        public bool usrIsModified
        {
            get
            {
                return this.syntaxeditor.Document.IsModified;
            }

            set
            {
				this.syntaxeditor.Document.IsModified = value;
			}
        }

        /// <summary>
        /// Wired in the designer to the editor's DocumentIsModifiedChanged event.
        /// </summary>
        private void syntaxeditor_DocumentModifiedChanged(object sender, EventArgs e)
        {

            // Documents have an event called IsModifiedChanged that can be used to know when an actual modification has happened after the load
            if (this.DocumentModifiedChanged != null)

                this.DocumentModifiedChanged();

        }

        /// <summary>
        /// Also set by usrLoadFile and usrSaveFile from the file's read-only attribute, so a value
        /// assigned here is overwritten on the next load or save.
        /// </summary>
        public bool usrIsReadOnly
        {
            get
            {
                return this.syntaxeditor.Document.IsReadOnly;
            }

            set
            {
                this.syntaxeditor.Document.IsReadOnly = value;
            }
        }

        /// <summary>
        /// The visibility properties below pass straight through to the tool strip, the status
        /// strip or the editor's own settings.
        /// </summary>
        public bool usrIsToolStripVisible
        {
            get
            {
                return this.tsSyntaxEditor.Visible;
            }

            set
            {
                this.tsSyntaxEditor.Visible = value;
            }
        }

        public bool usrIsStatusStripVisible
        {
            get
            {
                return this.ssSyntaxEditor.Visible;
            }

            set
            {
                this.ssSyntaxEditor.Visible = value;
            }
        }


        public bool usrCanBackspaceOverSpacesToTabStop
        {
            get
            {
                return this.syntaxeditor.CanBackspaceOverSpacesToTabStop;
            }

            set
            {
                this.syntaxeditor.CanBackspaceOverSpacesToTabStop = value;
            }
        }

        public bool usrIsVirtualSpaceAtLineEndEnabled
        {
            get
            {
                return this.syntaxeditor.IsVirtualSpaceAtLineEndEnabled;
            }

            set
            {
                this.syntaxeditor.IsVirtualSpaceAtLineEndEnabled = value;
            }
        }

        public bool usrIsLineNumberMarginVisible
        {
            get
            {
                return this.syntaxeditor.IsLineNumberMarginVisible;
            }

            set
            {
                this.syntaxeditor.IsLineNumberMarginVisible = value;
            }
        }

        public bool usrIsIndicatorMarginVisible
        {
            get
            {
                return this.syntaxeditor.IsIndicatorMarginVisible;
            }

            set
            {
                this.syntaxeditor.IsIndicatorMarginVisible = value;
            }
        }

        public bool usrIsRulerMarginVisible
        {
            get
            {
                return this.syntaxeditor.IsRulerMarginVisible;
            }

            set
            {
                this.syntaxeditor.IsRulerMarginVisible = value;
            }
        }

        /// <summary>
        /// After setting the editor, the setter reads the value back into the toolbar button's
        /// Checked state. Every whitespace toggle path, whether editor action, toolbar or menu,
        /// goes through here, which keeps the button in sync.
        /// </summary>
        public bool usrIsWhitespaceVisible
        {
            get
            {
                return this.syntaxeditor.IsWhitespaceVisible;
            }

            set
            {
                this.syntaxeditor.IsWhitespaceVisible = value;
                this.tsbShowWhiteSpace.Checked = this.syntaxeditor.IsWhitespaceVisible;
            }
        }

        public bool usrIsCurrentLineHighlightingEnabled
        {
            get
            {
                return this.syntaxeditor.IsCurrentLineHighlightingEnabled;
            }

            set
            {
                this.syntaxeditor.IsCurrentLineHighlightingEnabled = value;
            }
        }

        public bool usrAreIndentationLinesVisible
        {
            get
            {
                return this.syntaxeditor.AreIndentationGuidesVisible;
            }

            set
            {
                this.syntaxeditor.AreIndentationGuidesVisible = value;
            }
        }

        public bool usrAreLineModificationMarksVisible
        {
            get
            {
                return this.syntaxeditor.AreLineModificationMarksVisible;
            }

            set
            {
                this.syntaxeditor.AreLineModificationMarksVisible = value;
            }
        }

        public bool usrIsSelectionMarginVisible
        {
            get
            {
                return this.syntaxeditor.IsSelectionMarginVisible;
            }

            set
            {
                this.syntaxeditor.IsSelectionMarginVisible = value;
            }
        }

        public bool usrIsAutoConvertTabsToSpaces
        {
            get
            {
                return this.syntaxeditor.Document.AutoConvertTabsToSpaces;
            }

            set
            {
                this.syntaxeditor.Document.AutoConvertTabsToSpaces = value;
            }
        }

        /// <summary>
        /// Passed straight to the document, where it governs tab expansion and the tabify and
        /// untabify actions.
        /// </summary>
        public int usrTabSize
        {
            get
            {
                return this.syntaxeditor.Document.TabSize;
            }

            set
            {
                this.syntaxeditor.Document.TabSize = value;
            }
        }

        /// <summary>
        /// The getter reports true only for Automatic mode. The setter switches the outlining mode
        /// and the outlining margin together, so the margin is never shown without outlining.
        /// </summary>
        public bool usrIsOutlining
        {
            get
            {
                return (this.syntaxeditor.Document.OutliningMode == OutliningMode.Automatic);
            }

            set
            {
                if (value == true)
                {
                    this.syntaxeditor.Document.OutliningMode = OutliningMode.Automatic;
                    this.syntaxeditor.IsOutliningMarginVisible = true;
                }
                else
                {
                    this.syntaxeditor.Document.OutliningMode = OutliningMode.None;
                    this.syntaxeditor.IsOutliningMarginVisible = false;
                }
            }
        }

        /// <summary>
        /// Selects the whole document in the active view.
        /// </summary>
        public void usrSelectAll()
        {
            this.syntaxeditor.ActiveView.Selection.SelectAll();
        }

        /// <summary>
        /// The text-change actions below work on the active view's selected lines, or on the caret
        /// line when nothing is selected, as the editor's own actions do.
        /// </summary>
        public void usrTextConvertTabsToSpaces()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.ConvertTabsToSpaces();
        }

        public void usrTextConvertSpacesToTabs()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.ConvertSpacesToTabs();
        }

        public void usrTrimAllTrailingWhitespace()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.TrimAllTrailingWhitespace();
        }

        public void usrCommentSelectedLines()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.CommentLines();
        }

        public void usrUncommentSelectedLines()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.UncommentLines();
        }

        public void usrTextIndentSelectedLines()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.Indent();
        }

        public void usrTextOutdentSelectedLines()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.Outdent();
        }

        /// <summary>
        /// Changes the casing of the selection through the editor's casing action, which makes the
        /// change one undoable edit.
        /// </summary>
        public void usrTextMakeLowerCase()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.ChangeCharacterCasing(ActiproSoftware.Text.CharacterCasing.Lower);
        }

        public void usrTextMakeUpperCase()
        {
            this.syntaxeditor.ActiveView.TextChangeActions.ChangeCharacterCasing(ActiproSoftware.Text.CharacterCasing.Upper);
        }

        /// <summary>
        /// The tagger is looked up in the document's property bag under its own type. If none is
        /// stored there, nothing is highlighted, but focus still returns to the editor.
        /// </summary>
        private void usrHighlightSelectedText()
        {
            if (this.TryGetTagger(out var tagger))

                tagger.HighlightRange(this.syntaxeditor.ActiveView.Selection.SnapshotRange);
            this.syntaxeditor.Focus();
        }

        /// <summary>
        /// Returns without asking when there is nothing to clear. Otherwise it clears only after a
        /// Yes in the confirmation box, which is captioned with the owning form's title.
        /// </summary>
        private void usrHighlightClearAll()
        {
            if (this.TryGetTagger(out HighlightRangeTagger tagger))
            {

                // Check to see if there is anything to clear
                if (tagger.Count == 0)

                    return;


                // Ask user if they are sure
                if (MessageBox.Show(this.FindForm(), "Clear All Highlighting?", this.FindForm().Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)

                    return;


                // Clear all highlighting
                tagger.Clear();
            }
            this.syntaxeditor.Focus();

        }

        /// <summary>
        /// The key is the tagger's Type, so at most one highlight tagger is found per document.
        /// </summary>
        private bool TryGetTagger(out HighlightRangeTagger tagger)
        {
            return this.syntaxeditor.Document.Properties.TryGetValue(typeof(HighlightRangeTagger), out tagger);

        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so no confirmation box appears when there are no
        /// bookmarks at all.
        /// </summary>
        public void usrBookmarkClearAll()
        {
            // Confirm deletion
            if (this.syntaxeditor.Document.IndicatorManager.Bookmarks.Count > 0 && MessageBox.Show(this.FindForm(),
                                "Clear All Bookmarks?", this.FindForm().Text, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.syntaxeditor.Document.IndicatorManager.Bookmarks.Clear();
            }

            this.syntaxeditor.Focus();

        }

        /// <summary>
        /// The search starts from the line at the selection's end and wraps past the document end.
        /// When no enabled bookmark exists, the caret stays put but its line is still scrolled to
        /// the middle.
        /// </summary>
        public void usrBookmarkGotoNext()
        {
            // Get the next bookmark
            var searchOptions = new TagSearchOptions<BookmarkIndicatorTag>
            {
                CanWrap = true,
                SearchUp = false,
                // Skip disabled bookmarks
                Filter = tr => tr.Tag.IsEnabled
            };

            TagVersionRange<BookmarkIndicatorTag> nextBookmarkTVR = this.syntaxeditor.Document.IndicatorManager.Bookmarks.FindNext(this.syntaxeditor.ActiveView.Selection.EndSnapshotOffset.Line, searchOptions);

            if (nextBookmarkTVR != null)
            {

                // The bookmark range is tied to a document version, so it is translated to the
                // current snapshot before its start offset is used as the caret.
                this.syntaxeditor.ActiveView.Selection.CaretOffset = nextBookmarkTVR.VersionRange.Translate(this.syntaxeditor.ActiveView.CurrentSnapshot).StartOffset;

            }

            this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
            this.syntaxeditor.Focus();
        }

        /// <summary>
        /// Uses the same FindNext call as usrBookmarkGotoNext; the SearchUp option is what reverses
        /// the direction.
        /// </summary>
        public void usrBookmarkGotoPrevious()
        {
            // Get the previous bookmark
            var searchOptions = new TagSearchOptions<BookmarkIndicatorTag>
            {
                CanWrap = true,
                SearchUp = true,
                // Skip disabled bookmarks
                Filter = tr => tr.Tag.IsEnabled
            };
            TagVersionRange<BookmarkIndicatorTag> previousBookmarkTVR = this.syntaxeditor.Document.IndicatorManager.Bookmarks.FindNext(this.syntaxeditor.ActiveView.Selection.EndSnapshotOffset.Line, searchOptions);

            if (previousBookmarkTVR != null)
            {

                this.syntaxeditor.ActiveView.Selection.CaretOffset = previousBookmarkTVR.VersionRange.Translate(this.syntaxeditor.ActiveView.CurrentSnapshot).StartOffset;
            }

            this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
            this.syntaxeditor.Focus();
        }

        /// <summary>
        /// Acts on the line holding the selection's end, so with a multi-line selection the
        /// bookmark goes on its last line.
        /// </summary>
        public void usrBookmarkToggle()
        {
            // If the line indicated by the caret has a bookmark, toggle it off, otherwise turn it on
            this.syntaxeditor.Document.IndicatorManager.Bookmarks.Toggle(this.syntaxeditor.ActiveView.Selection.EndSnapshotOffset.Line);
            this.syntaxeditor.Focus();
        }

        /// <summary>
        /// F8 is also handled in tabSidebar_KeyDown, so the sidebar can be toggled whether focus is
        /// in the editor or in the sidebar.
        /// </summary>
        private void syntaxeditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                this.usrToggleSidebar();
            }
        }

        #region search panel functions

        public void usrFind()
        {
            this.usrOpenSearchPane(false);
        }

        public void usrFindAndReplace()
        {
            this.usrOpenSearchPane(true);
        }

        /// <summary>
        /// usrFind and usrFindAndReplace share this method and differ only in whether the replace
        /// row is shown.
        /// </summary>
        private void usrOpenSearchPane(bool isReplaceVisible)
        {
            var pane = (SearchOverlayPane)this.syntaxeditor.ActiveView.OverlayPanes["Search"];
            if (pane != null)	// if pane was already opened this will always be true
            {
                pane.IsReplaceVisible = isReplaceVisible;
                // A reopened pane takes the editor's current search options, so settings from the
                // previous search carry over.
                pane.SearchOptions = this.syntaxeditor.ActiveView.SyntaxEditor.SearchOptions; // updates with previous search options
            }
            else // if pane was not already opened it will get a search options reference
				pane = this.syntaxeditor.ActiveView.OverlayPanes.AddSearch(isReplaceVisible) as SearchOverlayPane;

			if (pane != null)
			{
				// Replaces the find text with the current selection. With nothing selected, the
				// find text becomes an empty string and the earlier search text is dropped.
				pane.SearchOptions.FindText = this.syntaxeditor.ActiveView.SelectedText; // always updates to selected view text
				pane.Activate();
			}
		}

        /// <summary>
        /// Raised by the editor whenever an overlay pane opens; the body treats the pane as a
        /// SearchOverlayPane.
        /// </summary>
        private void syntaxeditor_OverlayPaneOpened(object sender, OverlayPaneEventArgs e)
        {
            var pane = e.Pane as SearchOverlayPane;
            // Showing the find-all button is what lets a user produce the FindAll result sets that
            // Syntaxeditor_ViewSearch lists in the sidebar.
            pane.IsFindAllButtonVisible = true;
            // The first two child controls take the editor's font, and another is rebuilt at 10
            // points from its own font family.
            pane.Controls[0].Font = this.syntaxeditor.Font;
            pane.Controls[1].Font = this.syntaxeditor.Font;
            pane.Controls[11].Font = new Font(pane.Controls[11].Font.FontFamily, 10F);
            // The width is capped at 500 and otherwise kept 100 narrower than the editor. For
            // example, a 464-wide editor gives 364, and a 900-wide editor gives 500.
            pane.Width = Math.Min(500,this.syntaxeditor.Width - 100);

            //Per steer from Actipro in ticket #AR096522, this is required to get the SearchOverlayPane width to refresh for all options controls
            syntaxeditor.Width += 1;
            // The two steps leave the editor's width exactly as it was; only the resize in between
            // matters.
            syntaxeditor.Width -= 1;
         
        }

        private void syntaxeditor_OverlayPaneClosed(object sender, OverlayPaneEventArgs e)
        {
        }
        #endregion


        #endregion

        #region top-level toolbar functions ----------------------------------------------

        /// <summary>
        /// The toolbar handlers below call the same usr methods as the context menu and the editor
        /// actions, so each behaves the same from every entry point.
        /// </summary>
        private void tsbShowWhiteSpace_Click(object sender, EventArgs e)
        {
            this.usrIsWhitespaceVisible = !this.usrIsWhitespaceVisible;
        }

        private void tsbTrimAllTrailingWhiteSpace_Click(object sender, EventArgs e)
        {
            this.usrTrimAllTrailingWhitespace();
        }

        /// <summary>
        /// Checks the undo history first, so clicking with nothing to undo does nothing.
        /// </summary>
        private void tsbUndo_Click(object sender, EventArgs e)
        {
            if (this.usrCanUndoLastChange)
                this.usrUndoLastChange();
        }

        private void tsbRedo_Click(object sender, EventArgs e)
        {
            if (this.usrCanRedoLastChange)
                this.usrRedoLastChange();
        }

        private void tsbCommentSelectedLines_Click(object sender, EventArgs e)
        {
            this.usrCommentSelectedLines();
        }

        private void tsbUncomment_Click(object sender, EventArgs e)
        {
            this.usrUncommentSelectedLines();
        }

        private void tsbFind_Click(object sender, EventArgs e)
        {
            this.usrFind();
        }

        #endregion

        #region -  sidebar -

        /// <summary>
        /// Widths are computed from the editor before the visibility flips, because the editor
        /// fills the space the sidebar gives up. On the first show the sidebar gets a quarter of
        /// the editor's width, for example 464 / 4 = 116 in integer division; on later shows a
        /// width above half the editor is cut back to half.
        /// </summary>
        public void usrToggleSidebar()
        {
            if (this.splSidebar.Visible == false)
            {
                if (this._isSidebarFirstTimeShown)
                {
                    this._isSidebarFirstTimeShown = false;
                    tabSidebar.Width = this.syntaxeditor.Width / 4;
                }
                else if (tabSidebar.Width > this.syntaxeditor.Width / 2)
                {
                    //don't make it wider than the control itself
                    tabSidebar.Width = this.syntaxeditor.Width / 2;
                }
            }

            // The splitter, the tab control and the toolbar button are all set from the splitter's
            // new state, which keeps the three consistent.
            this.splSidebar.Visible = !splSidebar.Visible;
            this.tabSidebar.Visible = splSidebar.Visible;
            this.tsbSideBar.Checked = splSidebar.Visible;

            if (tabSidebar.Visible)
            {
                // The document map is rebuilt each time the sidebar opens on the map tab, so it
                // reflects edits made while the sidebar was hidden.
                if (tabSidebar.SelectedTab == tpgMap)
                {
                    //selecting the map, so refresh the map
                    tsbDocumentMapRefresh_Click(null, null);
                    tvwDocumentMap.Focus();
                }

                else if (tabSidebar.SelectedTab == tpgSearch)
                {
                    //selecting search results, so focus on results
                    lvwSearchResults.Focus();
                }
            }
            else
            {
                // When the sidebar closes, focus goes back to the editor instead of staying on a
                // hidden control.
                this.syntaxeditor.Focus();
            }
        }

        private void tsbSideBar_Click(object sender, EventArgs e)
        {
            this.usrToggleSidebar();
        }

        #endregion

        #region -  debug panel -
        /// <summary>
        /// Debug view listing every token of the current snapshot from offset 0 to the end. It
        /// shows the grid and hides the property grid, clearing the grid's old data first.
        /// </summary>
        private void tsbDebugParseAllTokens_Click(object sender, EventArgs e)
        {
            _dgvDebug.DataSource = null;
            _dgvDebug.Visible = true;
            this.propertyGridDebug.Visible = false;
            this.propertyGridDebug.SelectedObject = null;

            ITextSnapshotReader tokenReader = this.syntaxeditor.ActiveView.CurrentSnapshot.GetReader(0);

            DataTable dt = new DataTable();
            dt.Columns.Add("#", typeof(int));
            dt.Columns.Add("start", typeof(int));
            dt.Columns.Add("end", typeof(int));
            dt.Columns.Add("key");
            dt.Columns.Add("text");

            int r = 0;

            // Tokens the reader returns as null are skipped without adding a row.
            while (!tokenReader.IsAtSnapshotEnd)
            {
                var t = tokenReader.ReadToken();

                if (t != null)
                {
                    string s = this.syntaxeditor.ActiveView.CurrentSnapshot.GetSubstring(t.StartOffset, t.Length);

                    //show line terminators as readable text
                    if (s == "\r\n") s = "{CR}{LF}";
                    else if (s == "\r") s = "{CR}";
                    else if (s == "\n") s = "{LF}";

                    // Spaces become middle dots and tabs become », so whitespace tokens stay
                    // visible in the grid. Line terminators were already spelled out above.
                    s = s.Replace(' ', '·');
                    s = s.Replace('\t', '»');

                    // Rows are numbered from 1 because r is incremented before use, and a token
                    // without a key shows {NULL}.
                    dt.Rows.Add(++r, t.StartOffset, t.EndOffset, t.Key ?? "{NULL}", s);
                }
            }

            _dgvDebug.DataSource = dt;
            _dgvDebug.usrAutoSizeCols(-1, 300);

        }

        /// <summary>
        /// Shows the parser's full-statement tokens for the caret position. Nothing is shown when
        /// the parser returns no result.
        /// </summary>
        private void tsbDebugCurrentStatement_Click(object sender, EventArgs e)
        {
            _dgvDebug.DataSource = null;
            _dgvDebug.Visible = true;
            this.propertyGridDebug.Visible = false;
            this.propertyGridDebug.SelectedObject = null;

            SQLParserResult psr = SQLParser.StaticParseContext(this.syntaxeditor.ActiveView);

            if (psr == null) return;
            List<clsSQLStatementToken> tks = psr.FullStatementTokens;

            DataTable dt = new DataTable();
            dt.Columns.Add("start", typeof(int));
            dt.Columns.Add("end", typeof(int));
            dt.Columns.Add("type");
            dt.Columns.Add("text");
            dt.Columns.Add("level", typeof(int));
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("parent_id", typeof(int));
            dt.Columns.Add("active");
            dt.Columns.Add("tb_clause");
            dt.Columns.Add("tb_alias");
            dt.Columns.Add("tb_id");
            dt.Columns.Add("context_1");
            dt.Columns.Add("context_2");

            for (int i = 0; i < tks.Count; i++)
            {
                // A token is listed when it is the active token, whatever its kind, or when it is
                // not whitespace, a line terminator or a comment. The caret's own token therefore
                // shows even when it is whitespace.
                if (tks[i].IsActiveToken || (!tks[i].IsWhitespace && !tks[i].IsLineTerminator && !tks[i].IsComment))
                {
                    // Boolean flags become short labels or empty strings, so an empty cell means
                    // false and scanning the grid is easier.
                    dt.Rows.Add(tks[i].StartOffset,
                        tks[i].EndOffset,
                        tks[i].Type,
                        tks[i].DisplayText,
                        tks[i].Level,
                        tks[i].StatementID, tks[i].ParentStatementID,
                        tks[i].IsActiveToken ? "active" : string.Empty,
                        tks[i].IsTokenInTableClause ? "tb clause" : string.Empty,
                        tks[i].IsTableAlias ? "tb alias" : string.Empty,
                        tks[i].IsTableIdentifier ? "tb id" : string.Empty,
                        tks[i].ContextIdentifier1,
                        tks[i].ContextIdentifier2);
                }

            }

            _dgvDebug.DataSource = dt;
            _dgvDebug.usrAutoSizeCols(-1, 300);
        }

        /// <summary>
        /// Same table as tsbDebugCurrentStatement_Click, but built from the context-statement
        /// tokens, with a subquery column in place of parent_id.
        /// </summary>
        private void tsbDebugCurrentStatement2_Click(object sender, EventArgs e)
        {
            _dgvDebug.DataSource = null;
            _dgvDebug.Visible = true;
            this.propertyGridDebug.Visible = false;
            this.propertyGridDebug.SelectedObject = null;

            SQLParserResult psr = SQLParser.StaticParseContext(this.syntaxeditor.ActiveView);

            if (psr == null) return;

            List<clsSQLStatementToken> tks = psr.ContextStatementTokens;

            DataTable dt = new DataTable();
            dt.Columns.Add("start", typeof(int));
            dt.Columns.Add("end", typeof(int));
            dt.Columns.Add("type");
            dt.Columns.Add("text");
            dt.Columns.Add("level", typeof(int));
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("subquery");
            dt.Columns.Add("active");
            dt.Columns.Add("tb_clause");
            dt.Columns.Add("tb_alias");
            dt.Columns.Add("tb_id");
            dt.Columns.Add("context_1");
            dt.Columns.Add("context_2");

            for (int i = 0; i < tks.Count; i++)
            {
                if (tks[i].IsActiveToken || (!tks[i].IsWhitespace && !tks[i].IsLineTerminator && !tks[i].IsComment))
                {
                    dt.Rows.Add(tks[i].StartOffset,
                        tks[i].EndOffset,
                        tks[i].Type,
                        tks[i].DisplayText,
                        tks[i].Level,
                        tks[i].StatementID,
                        tks[i].IsSubQuery ? "subquery" : string.Empty,
                        tks[i].IsActiveToken ? "active" : string.Empty,
                        tks[i].IsTokenInTableClause ? "tb clause" : string.Empty,
                        tks[i].IsTableAlias ? "tb alias" : string.Empty,
                        tks[i].IsTableIdentifier ? "tb id" : string.Empty,
                        tks[i].ContextIdentifier1,
                        tks[i].ContextIdentifier2);
                }
            }

            _dgvDebug.DataSource = dt;
            _dgvDebug.usrAutoSizeCols(-1, 300);
        }

        /// <summary>
        /// Hides the grid and shows the whole parse result in the property grid instead. A null
        /// result leaves the grid empty.
        /// </summary>
        private void tsbDebugCurrentStatement3_Click(object sender, EventArgs e)
        {
            _dgvDebug.DataSource = null;
            _dgvDebug.Visible = false;
            this.propertyGridDebug.Visible = true;
            this.propertyGridDebug.SelectedObject = SQLParser.StaticParseContext(this.syntaxeditor.ActiveView);
        }


        #endregion

        #region   -  outlining ( document sections ) -
        /// <summary>
        /// Collapses three levels below the root: top-level nodes, their children and their
        /// grandchildren. Nodes nested any deeper keep their state.
        /// </summary>
        public void usrOutliningCollapseAll()
        {

            IOutliningNode root = this.syntaxeditor.Document.OutliningManager.RootNode;
            for (int i = 0; i < root.Count; i++)
            {
                IOutliningNode node2 = root[i];
                node2.IsCollapsed = true;
                for (int x = 0; x < node2.Count; x++)
                {
                    IOutliningNode node3 = node2[x];
                    node3.IsCollapsed = true;
                    for (int y = 0; y < node3.Count; y++)
                    {
                        node3[y].IsCollapsed = true;
                    }
                }

            }
        }

        /// <summary>
        /// The mirror of usrOutliningCollapseAll, expanding the same three levels and no deeper.
        /// </summary>
        public void usrOutliningExpandAll()
        {
            IOutliningNode root = this.syntaxeditor.Document.OutliningManager.RootNode;
            for (int i = 0; i < root.Count; i++)
            {
                IOutliningNode node2 = root[i];
                node2.IsCollapsed = false;
                for (int x = 0; x < node2.Count; x++)
                {
                    IOutliningNode node3 = node2[x];
                    node3.IsCollapsed = false;
                    for (int y = 0; y < node3.Count; y++)
                    {
                        node3[y].IsCollapsed = false;
                    }
                }

            }
        }

        /// <summary>
        /// Finds the node with the same caret lookup as usrCurrentStatement, including the
        /// one-offset-left fallback, and flips its collapsed state. With no node found, nothing
        /// happens.
        /// </summary>
        public void usrOutliningToggleCurrent()
        {
            int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
            IOutliningNode outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos);

            if (outNode == null && selPos - 1 >= 0)
            {
                outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos - 1);
            }

            if (outNode != null)
            {
                outNode.IsCollapsed = !outNode.IsCollapsed;
            }

        }

        public void usrOutliningCurrentCollapseChildNodes()
        {
            int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
            IOutliningNode outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos);

            if (outNode == null && selPos - 1 >= 0)
            {
                outNode = this.syntaxeditor.Document.OutliningManager.RootNode.FindNodeRecursive(selPos - 1);
            }

            if (outNode != null)
            {

                // An inner-range node is replaced by its parent, so the command collapses that
                // node together with its siblings instead of only the inner node's own children.
                if (outNode.Definition is InnerRangeOutliningNodeDefinition)
                {
                    outNode = outNode.ParentNode;
                }

                // Only the direct children are collapsed; their descendants keep their own state.
                for (int i = 0; i < outNode.Count; i++)
                {
                    outNode[i].IsCollapsed = true;
                }
            }

        }
        #endregion

        #region  - general goto functions -
        /// <summary>
        /// Converts the one-based line to zero-based and checks only the upper bound. For example,
        /// with 10 lines, an input of 11 gives index 10, which is above 9, so the method returns
        /// without moving.
        /// </summary>
        public void usrGotoLineNumber(int lineNumberOneBased)
        {
            int lineNumberZero = lineNumberOneBased - 1;
            if (lineNumberZero > this.syntaxeditor.ActiveView.CurrentSnapshot.Lines.Count - 1) return;
            this.syntaxeditor.ActiveView.Selection.CaretPosition =
                new ActiproSoftware.Text.TextPosition(lineNumberZero, 0);
            this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
        }
        #endregion

        #region  - statement goto functions -

        /// <summary>
        /// Walks the top-level nodes from last to first and picks the nearest statement that ends
        /// before the caret, checking statements one level inside outer-range nodes as well. With
        /// statements at [0,20] and [25,40] and the caret at 30, [25,40] is skipped because it ends
        /// at 40, and the caret moves to 0.
        /// </summary>
        public void usrGotoPreviousStatement()
        {
            int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
            IOutliningNode root = this.syntaxeditor.Document.OutliningManager.RootNode;

            bool isHit = false;
            for (int i = root.Count - 1; i >= 0; i--)
            {
                IOutliningNode node2 = root[i];
                if (node2.Definition is SQLStatementOutliningNodeDefinition)
                {
                    // The comparison is strict, so a statement ending exactly at the caret is not
                    // the previous one, and the statement containing the caret is never chosen.
                    if (node2.SnapshotRange.EndOffset < selPos)
                    {
                        isHit = true;
                        this.syntaxeditor.ActiveView.Selection.StartOffset = node2.SnapshotRange.StartOffset;
                        this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                        break;
                    }
                }

                if (node2.Definition is OuterRangeOutliningNodeDefinition)
                {
                    //continue checking through subsections
                    for (int x = node2.Count - 1; x >= 0; x--)
                    {

                        if (node2[x].Definition is SQLStatementOutliningNodeDefinition)
                        {
                            if (node2[x].SnapshotRange.EndOffset < selPos)
                            {
                                isHit = true;
                                this.syntaxeditor.ActiveView.Selection.StartOffset = node2[x].SnapshotRange.StartOffset;
                                this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                                break;
                            }
                        }
                    }
                }

                // isHit carries a match found in the inner loop out to the outer loop; the inner
                // break leaves only the inner loop.
                if (isHit)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the first statement, at top level or one level inside an outer range, whose range
        /// includes the caret at either end, and moves the caret to its start. A caret outside
        /// every statement, or inside a statement nested deeper, leaves the caret where it is.
        /// </summary>
        public void usrGotoTopOfStatement()
        {
            int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
            IOutliningNode root = this.syntaxeditor.Document.OutliningManager.RootNode;
            bool isHit = false;
            for (int i = 0; i < root.Count; i++)
            {
                IOutliningNode node2 = root[i];
                if (node2.Definition is SQLStatementOutliningNodeDefinition)
                {
                    if (node2.SnapshotRange.StartOffset <= selPos)
                    {
                        // Both bounds are inclusive, so a caret just after a statement's last
                        // character still counts as inside it.
                        if (node2.SnapshotRange.EndOffset >= selPos)
                        {
                            this.syntaxeditor.ActiveView.Selection.StartOffset = node2.SnapshotRange.StartOffset;
                            this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                            isHit = true;
                            break;
                        }
                    }
                }

                if (node2.Definition is OuterRangeOutliningNodeDefinition)
                {
                    //continue checking through subsections
                    for (int k = 0; k < node2.Count; k++)
                    {

                        if (node2[k].Definition is SQLStatementOutliningNodeDefinition)
                        {
                            if (node2[k].SnapshotRange.StartOffset <= selPos)
                            {
                                if (node2[k].SnapshotRange.EndOffset >= selPos)
                                {
                                    isHit = true;
                                    this.syntaxeditor.ActiveView.Selection.StartOffset = node2[k].SnapshotRange.StartOffset;
                                    this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                                    break;
                                }
                            }
                        }
                    }
                }

                if (isHit)
                {
                    break;
                }

            }
        }

        /// <summary>
        /// Same search as usrGotoTopOfStatement, but the caret lands on the statement's end offset
        /// instead of its start.
        /// </summary>
        public void usrGotoBottomOfStatement()
        {
            int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
            IOutliningNode root = this.syntaxeditor.Document.OutliningManager.RootNode;
            bool isHit = false;
            for (int i = 0; i < root.Count; i++)
            {
                IOutliningNode node2 = root[i];
                if (node2.Definition is SQLStatementOutliningNodeDefinition)
                {
                    if (node2.SnapshotRange.StartOffset <= selPos)
                    {
                        if (node2.SnapshotRange.EndOffset >= selPos)
                        {
                            this.syntaxeditor.ActiveView.Selection.StartOffset = node2.SnapshotRange.EndOffset;
                            this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                            isHit = true;
                            break;
                        }
                    }
                }

                if (node2.Definition is OuterRangeOutliningNodeDefinition)
                {
                    //continue checking through subsections
                    for (int k = 0; k < node2.Count; k++)
                    {

                        if (node2[k].Definition is SQLStatementOutliningNodeDefinition)
                        {
                            if (node2[k].SnapshotRange.StartOffset <= selPos)
                            {
                                if (node2[k].SnapshotRange.EndOffset >= selPos)
                                {
                                    isHit = true;
                                    this.syntaxeditor.ActiveView.Selection.StartOffset = node2[k].SnapshotRange.EndOffset;
                                    this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                                    break;
                                }
                            }
                        }
                    }
                }

                if (isHit)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Picks, in document order, the first statement that starts after the caret. With
        /// statements at [0,20], [25,40] and [45,60] and the caret at 30, the caret moves to 45;
        /// with none after it, the caret stays.
        /// </summary>
        public void usrGotoNextStatement()
        {

            int selPos = this.syntaxeditor.ActiveView.Selection.StartOffset;
            IOutliningNode root = this.syntaxeditor.Document.OutliningManager.RootNode;

            bool isHit = false;
            for (int i = 0; i < root.Count; i++)
            {
                IOutliningNode node2 = root[i];
                if (node2.Definition is SQLStatementOutliningNodeDefinition)
                {
                    if (node2.SnapshotRange.StartOffset > selPos)
                    {
                        isHit = true;
                        this.syntaxeditor.ActiveView.Selection.StartOffset = node2.SnapshotRange.StartOffset;
                        this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                        break;
                    }
                }

                if (node2.Definition is OuterRangeOutliningNodeDefinition)
                {
                    //continue checking through subsections
                    for (int k = 0; k < node2.Count; k++)
                    {

                        if (node2[k].Definition is SQLStatementOutliningNodeDefinition)
                        {
                            if (node2[k].SnapshotRange.StartOffset > selPos)
                            {
                                isHit = true;
                                this.syntaxeditor.ActiveView.Selection.StartOffset = node2[k].SnapshotRange.StartOffset;
                                this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
                                break;
                            }
                        }
                    }
                }

                if (isHit)
                {
                    break;
                }
            }

        }

        #endregion

        #region context menu processing
        /// <summary>
        /// Refreshes the menu state each time the menu opens, because undo history and whitespace
        /// visibility can change between openings.
        /// </summary>
        private void cmsEditor_Opening(object sender, CancelEventArgs e)
        {
            this.tsmiEditorUndo.Enabled = usrCanUndoLastChange;
            this.tsmiEditorRedo.Enabled = usrCanRedoLastChange;
            this.tsmiEditorViewWhitespace.Checked = usrIsWhitespaceVisible;
        }

        private void tsmiEditorSelectCurrentStatement_Click(object sender, EventArgs e)
        {
            this.usrSelectCurrentStatement();
        }

        /// <summary>
        /// The dialog is given the current line count. On OK the chosen one-based line goes to
        /// usrGotoLineNumber; on cancel nothing moves.
        /// </summary>
        private void gotoLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmGotoLineDialog dlg = new frmGotoLineDialog(this.syntaxeditor.ActiveView.CurrentSnapshot.Lines.Count))
            {
                if (dlg.ShowDialog(this.ParentForm) != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    this.usrGotoLineNumber(dlg.usrSelectedLineNumberOneBased);
                }
            }
        }

        private void tsmiEditorGotoTopOfCurrentStatement_Click(object sender, EventArgs e)
        {
            this.usrGotoTopOfStatement();
        }

        private void tsmiEditorGotoBottomOfCurrentStatement_Click(object sender, EventArgs e)
        {
            this.usrGotoBottomOfStatement();
        }

        private void tsmiEditorGotoPreviousStatement_Click(object sender, EventArgs e)
        {
            this.usrGotoPreviousStatement();
        }

        private void tsmiEditorGotoNextStatement_Click(object sender, EventArgs e)
        {
            this.usrGotoNextStatement();
        }

        private void tsmiEditorUndo_Click(object sender, EventArgs e)
        {
            this.usrUndoLastChange();
        }

        private void tsmiEditorRedo_Click(object sender, EventArgs e)
        {
            this.usrRedoLastChange();
        }

        private void tsmiEditorCut_Click(object sender, EventArgs e)
        {
            this.usrCutToClipboard();
        }

        private void tsmiEditorCopy_Click(object sender, EventArgs e)
        {
            this.usrCopyToClipboard();
        }

        private void tsmiEditorPaste_Click(object sender, EventArgs e)
        {
            this.usrPasteFromClipboard();
        }

        private void tsmiEditorViewWhitespace_Click(object sender, EventArgs e)
        {
            this.usrIsWhitespaceVisible = !this.usrIsWhitespaceVisible;
        }

        private void tsmiEditorTrimAllTrailingWhitespace_Click(object sender, EventArgs e)
        {
            this.usrTrimAllTrailingWhitespace();
        }

        private void tsmiEditorTabifySelectedLines_Click(object sender, EventArgs e)
        {
            this.usrTextConvertSpacesToTabs();
        }

        private void tsmiEditorUntabifySelectedLines_Click(object sender, EventArgs e)
        {
            this.usrTextConvertTabsToSpaces();
        }

        private void tsmiEditorOutliningToggle_Click(object sender, EventArgs e)
        {
            this.usrOutliningToggleCurrent();
        }

        private void tsmiEditorOutliningCollapseChildNodes_Click(object sender, EventArgs e)
        {
            this.usrOutliningCurrentCollapseChildNodes();
        }

        private void tsmiEditorOutliningCollapseAll_Click(object sender, EventArgs e)
        {
            this.usrOutliningCollapseAll();
        }

        private void tsmiEditorOutliningExpandAll_Click(object sender, EventArgs e)
        {
            this.usrOutliningExpandAll();
        }

        private void tsmiEditorAdvancedCommentSelection_Click(object sender, EventArgs e)
        {
            this.usrCommentSelectedLines();
        }

        private void tsmiEditorAdvancedUncommentSelection_Click(object sender, EventArgs e)
        {
            this.usrUncommentSelectedLines();
        }

        private void tsmiEditorMakeUpperCase_Click(object sender, EventArgs e)
        {
            this.usrTextMakeUpperCase();
        }

        private void tsmiEditorMakeLowerCase_Click(object sender, EventArgs e)
        {
            this.usrTextMakeLowerCase();
        }

        /// <summary>
        /// Each scripting item inserts a fixed sample script from clsSQLObject through
        /// usrSelectedText, replacing any selection or inserting at the caret.
        /// </summary>
        private void tsmiScriptingSnowflakeLoadUnloadCommands_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleSnowflakeLoadUnloadCommands;
        }

        private void tsmiScriptingExportCurrentDbToDelimitedText_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleExportToDelimitedTextFile;
        }

        private void tsmiScriptingExportCurrentDbToSQlite_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleExportToSQLiteDatabase;
        }

        private void tsmiScriptingImportDelimitedTextToSQLite_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportDelimitedTextIntoSQLite;
        }

        private void tsmiScriptingImportFixedTextToSQLite_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportFixedWidthTextIntoSQLite;
        }


        /// <summary>
        /// Same pattern as the other scripting items, with a different sample text.
        /// </summary>
        private void tsmiScriptingImportDelimitedTextToSQLServer_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportDelimitedTextIntoSQLServer;
        }

        private void tsmiScriptingImportFixedTextToSQLServer_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportFixedWidthTextIntoSQLServer;
        }

        private void tsmiScriptingImportSQLServerDbToSQLServer_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportSQLServerIntoSQLServer;
        }

        private void tsmiScriptingImportSQLiteDbToSQLServer_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportSQLiteIntoSQLServer;
        }

        /// <summary>
        /// The three items inserting samples into the same target share this pattern and differ
        /// only in the clsSQLObject member they read.
        /// </summary>
        private void tsmiScriptingImportDelimitedTextToSnowflake_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportDelimitedTextIntoSnowflake;
        }

        private void tsmiScriptingImportSQLServerDbToSnowflake_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportSQLServerIntoSnowflake;
        }

        private void tsmiScriptingImportSQLiteDbToSnowflake_Click(object sender, EventArgs e)
        {
            this.usrSelectedText = clsSQLObject.ExampleImportSQLiteIntoSnowflake;
        }

        private void tsmiEditorBookmarkToggle_Click(object sender, EventArgs e)
        {
            this.usrBookmarkToggle();
        }

        private void tsmiEditorBookmarkGotoPrevious_Click(object sender, EventArgs e)
        {
            this.usrBookmarkGotoPrevious();
        }

        private void tsmiEditorBookmarkGotoNext_Click(object sender, EventArgs e)
        {
            this.usrBookmarkGotoNext();
        }

        private void tsmiEditorBookmarkClearAll_Click(object sender, EventArgs e)
        {
            this.usrBookmarkClearAll();
        }

        /// <summary>
        /// The menu item and the toolbar button raise the same QueryRun event as the editor's
        /// query-run action.
        /// </summary>
        private void tsmiEditorQueryRun_Click(object sender, EventArgs e)
        {
            if (this.QueryRun != null) this.QueryRun();
        }

        private void tsbQueryRun_Click(object sender, EventArgs e)
        {
            if (this.QueryRun != null) this.QueryRun();
        }

        /// <summary>
        /// Saving is left to the subscriber, which decides the path and can call usrSaveFile.
        /// </summary>
        private void tsbFileSave_Click(object sender, EventArgs e)
        {
            if (this.FileSave != null) this.FileSave();
        }
        #endregion

        #region  - document map -

        /// <summary>
        /// Rebuilds the tree from scratch from up to three outlining levels below the root. Each
        /// tree node is labelled with the one-based line number and the trimmed text of the node's
        /// first line, and its Tag holds the zero-based line index that tvwDocumentMap_AfterSelect
        /// jumps to.
        /// </summary>
        private void tsbDocumentMapRefresh_Click(object sender, EventArgs e)
		{
			// Trimming spaces, tabs and hyphens removes indentation and comment dashes from the
			// ends, so "-- Section A" shows as "Section A".
			char[] trimChars = { ' ', '\t', '-' };
			IOutliningNode root = this.syntaxeditor.Document.OutliningManager.RootNode;
			int totalLines = this.syntaxeditor.Document.CurrentSnapshot.GetTextStatistics().Lines;
			int maxDigits = totalLines.ToString().Length;

			//clear 
			this.tvwDocumentMap.Nodes.Clear();

			//processing is done between BeginUpdate and EndUpdate to avoid flicker
			this.tvwDocumentMap.BeginUpdate();

			TextSnapshotRange snapRng;
			for (int i = 0; i < root.Count; i++)
			{
				IOutliningNode node2 = root[i];
				snapRng = node2.SnapshotRange;
				TreeNode newNode2 = new TreeNode(string.Format("({0}): {1}", (snapRng.StartPosition.Line + 1).ToString().PadLeft(maxDigits), snapRng.StartLine.Text.Trim(trimChars)));
				newNode2.Tag = snapRng.StartLine.Index;
				// Image 0 with grey text marks range nodes and image 1 marks statements. At the
				// top level the split is on outer-range definitions; one level down it is on
				// inner-range definitions.
				if (node2.Definition is OuterRangeOutliningNodeDefinition)
				{
					newNode2.ImageIndex = 0;
					newNode2.ForeColor = Color.Gray;
				}
				else
				{
					newNode2.ImageIndex = 1;
				}
				newNode2.SelectedImageIndex = newNode2.ImageIndex;

				this.tvwDocumentMap.Nodes.Add(newNode2);

				for (int j = 0; j < node2.Count; j++)
				{
					IOutliningNode node3 = node2[j];
					snapRng = node3.SnapshotRange;
					TreeNode newNode3 = new TreeNode(string.Format("({0}): {1}", (snapRng.StartPosition.Line + 1).ToString().PadLeft(maxDigits), snapRng.StartLine.Text.Trim(trimChars)));
					newNode3.Tag = snapRng.StartLine.Index;
					if (node3.Definition is InnerRangeOutliningNodeDefinition)
					{
						newNode3.ImageIndex = 0;
						newNode3.ForeColor = Color.Gray;
					}
					else
					{
						newNode3.ImageIndex = 1;
					}
					newNode3.SelectedImageIndex = newNode3.ImageIndex;

					newNode2.Nodes.Add(newNode3);
					for (int x = 0; x < node3.Count; x++)
					{
						snapRng = node3[x].SnapshotRange;
						TreeNode newNode4 = new TreeNode(string.Format("({0}): {1}", (snapRng.StartPosition.Line + 1).ToString().PadLeft(maxDigits), snapRng.StartLine.Text.Trim(trimChars)));
						newNode4.Tag = snapRng.StartLine.Index;
						// Nodes at the third level always get the range image and grey text,
						// whatever their definition.
						newNode4.ImageIndex = 0; //inner nodes have same image
						newNode4.SelectedImageIndex = newNode4.ImageIndex;
						newNode4.ForeColor = Color.Gray;

						newNode3.Nodes.Add(newNode4);
					}
				}

				//expand outer nodes only
				if (node2.Definition is OuterRangeOutliningNodeDefinition)
				{
					newNode2.Expand();
				}

			}

			this.tvwDocumentMap.EndUpdate();

		}

		private void tvwDocumentMap_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (this.tvwDocumentMap.SelectedNode is null)

				return;


			// Tags are always ints set by tsbDocumentMapRefresh_Click, so the unboxing cast holds
			// for every node. The bound check below covers a document that has lost lines since
			// the map was built.
			int selLineNumber = (int)this.tvwDocumentMap.SelectedNode.Tag;
			if (selLineNumber > this.syntaxeditor.Document.CurrentSnapshot.GetTextStatistics().Lines - 1) return;
			this.syntaxeditor.ActiveView.Selection.CaretPosition =
				new ActiproSoftware.Text.TextPosition(selLineNumber, 0);
			this.syntaxeditor.ActiveView.Scroller.ScrollLineToVisibleMiddle();
		}

		#endregion

		#region  - search panel -

		/// <summary>
		/// The list has one column and no header; stretching that column to the list's width keeps
		/// long result lines from being cut at the column edge.
		/// </summary>
		private void lvwSearchResults_Resize(object sender, EventArgs e)
		{
			this.lvwSearchResults.Columns[0].Width = this.lvwSearchResults.Width;
		}

		#endregion


		/// <summary>
		/// The dialog is seeded with the last value and the include-time choice kept in
		/// clsAppSettings. On OK both are saved back and the formatted text replaces the selection;
		/// cancel changes nothing.
		/// </summary>
		private void tsmiEditorInsertDate_Click(object sender, EventArgs e)
		{
			using (var dlg = new frmDateTimeDialog())
			{
				dlg.usrInitialize(clsAppSettings.DateTimePicker_LastValue, clsAppSettings.DateTimePicker_IsIncludeTime);
				if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
				{
					clsAppSettings.DateTimePicker_LastValue = dlg.usrValueAsDateTime;
					clsAppSettings.DateTimePicker_IsIncludeTime = dlg.usrIsIncludeTime;

					this.usrSelectedText = dlg.usrValueAsString;
				}
			}
		}

        #region - syntax highlighting -
        /// <summary>
        /// The menu and toolbar handlers here share usrHighlightSelectedText and
        /// usrHighlightClearAll with the editor's highlight action.
        /// </summary>
        private void tsmiEditorHighlightSelectedText_Click(object sender, EventArgs e)
        {
            this.usrHighlightSelectedText();
        }

        private void tsmiEditorHighlightClearAll_Click(object sender, EventArgs e)
        {
            this.usrHighlightClearAll();
        }

        private void tsbHighlightSelectedText_Click(object sender, EventArgs e)
        {
            this.usrHighlightSelectedText();
        }

        private void tsbHighlightingClearAll_Click(object sender, EventArgs e)
        {
            this.usrHighlightClearAll();
        }
        #endregion

        /// <summary>
        /// Handles F8 while focus is in the sidebar, mirroring syntaxeditor_KeyDown, so the same
        /// key can close the sidebar it opened.
        /// </summary>
        private void tabSidebar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                this.usrToggleSidebar();
            }
        }
    }
}
