using System;
using System.Windows.Forms;

namespace DaldaTra.SQLEditor
{
    partial class seldeNia
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region  Windows Form Designer generated code


		private sbSyntaxEditor syntaxeditor;
		private System.Windows.Forms.ToolStrip tsSyntaxEditor;
		private System.Windows.Forms.StatusStrip ssSyntaxEditor;
		private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
		private System.Windows.Forms.ToolStripStatusLabel tsslPosition;
		private System.Windows.Forms.ToolStripButton tsbShowWhiteSpace;
		private System.Windows.Forms.ToolStripButton tsbComment;
		private System.Windows.Forms.ToolStripButton tsbUncomment;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton tsbFind;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private ToolStrip tsDebug;
		private ToolStripButton tsbDebugParseAllTokens;
        private Splitter splSidebar;
        private ToolStripButton tsbDebugCurrentStatement;
        private ToolStripButton tsbDebugCurrentStatement2;
        private PropertyGrid propertyGridDebug;
        private ToolStripButton tsbDebugCurrentStatement3;
        private ContextMenuStrip cmsEditor;
        private ToolStripMenuItem tsmiEditorSelectCurrentStatement;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsmiEditorUndo;
        private ToolStripMenuItem tsmiEditorRedo;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiEditorCut;
        private ToolStripMenuItem tsmiEditorCopy;
        private ToolStripMenuItem tsmiEditorPaste;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem tsmiEditorViewWhitespace;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiEditorOutlining;
        private ToolStripMenuItem tsmiEditorOutliningToggle;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem tsmiEditorOutliningCollapseAll;
        private ToolStripMenuItem tsmiEditorOutliningExpandAll;
        private ToolStripMenuItem tsmiEditorScripting;
        private ToolStripMenuItem tsmiScriptingExportCurrentDbToDelimitedText;
        private ToolStripMenuItem tsmiScriptingExportCurrentDbToSQlite;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem tsmiScriptingImportDelimitedTextToSQLite;
        private ToolStripMenuItem tsmiScriptingImportFixedTextToSQLite;
        private ToolStripMenuItem tsmiScriptingImportDelimitedTextToSQLServer;
        private ToolStripMenuItem tsmiScriptingImportFixedTextToSQLServer;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem tsmiScriptingImportSQLServerDbToSQLServer;
        private ToolStripMenuItem tsmiScriptingImportSQLiteDbToSQLServer;
        private ToolStripMenuItem tsmiEditorTrimAllTrailingWhitespace;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiEditorBookmark;
        private ToolStripMenuItem tsmiEditorBookmarkToggle;
        private ToolStripMenuItem tsmiEditorBookmarkGotoPrevious;
        private ToolStripMenuItem tsmiEditorBookmarkGotoNext;
        private ToolStripMenuItem tsmiEditorBookmarkClearAll;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripSeparator tssEditorScripting;
        private ToolStripMenuItem tsmiEditorQueryRun;
        private ToolStripSeparator tssEditorSaveFile;
        private ToolStripMenuItem tsmiEditorGotoPreviousStatement;
        private ToolStripMenuItem tsmiEditorGotoNextStatement;
        private ToolStripButton tsbQueryRun;
        private ToolStripSeparator tssFileSave;
        private ToolStripButton tsbFileSave;
        private ToolStripButton tsbTrimAllTrailingWhiteSpace;
        private Panel pnlSearchResultsTop;
        private Label lblSearchResults;
        private TabControl tabSidebar;
        private TabPage tpgSearch;
        private TabPage tpgMap;
        private TabPage tpgDebug;
        private ToolStrip tsDocumentMap;
        private ToolStripButton tsbDocumentMapRefresh;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripMenuItem tsmiScriptingImportDelimitedTextToSnowflake;
		private ToolStripMenuItem tsmiScriptingImportSQLServerDbToSnowflake;
		private ToolStripMenuItem tsmiScriptingImportSQLiteDbToSnowflake;
		private ToolStripMenuItem tsmiScriptingSnowflakeLoadUnloadCommands;
		private ToolStripSeparator toolStripMenuItem9;
		private ToolStripMenuItem tsmiEditorGotoTopOfCurrentStatement;
        private ToolStripButton tsbSideBar;
        private ToolStripMenuItem tsmiEditorInsertDate;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tsmiEditorTabifySelectedLines;
        private ToolStripMenuItem tsmiEditorUntabifySelectedLines;
        private ToolStripMenuItem tsmiEditorMakeUpperCase;
        private ToolStripMenuItem makeLowerCaseToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiEditorCommentSelection;
        private ToolStripMenuItem tsmiEditorUncommentSelection;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripStatusLabel tsslSelectionLength;
        private ListView lvwSearchResults;
        private ColumnHeader columnHeader1;
        private ToolStripMenuItem tsmiEditorOutliningCollapseChildNodes;
        private TreeView tvwDocumentMap;
        private ImageList imgDocumentMap;
        private Label label1;
        private ToolStripMenuItem tsmiEditorHighlightSelectedText;
        private ToolStripMenuItem tsmiEditorHighlightClearAll;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripDropDownButton tsddbBookmark;
        private ToolStripMenuItem tsmiBookmarkToggle;
        private ToolStripMenuItem tsmiBookmarkPrevious;
        private ToolStripMenuItem tsmiBookmarkNext;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem tsmiBookmarkClearAll;
        private ToolStripButton tsbHighlightSelectedText;
        private ToolStripButton tsbHighlightingClearAll;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem gotoLineToolStripMenuItem;
        private ToolStripDropDownButton tsddbOutlining;
        private ToolStripMenuItem tsmiOutliningCurrentToggle;
        private ToolStripMenuItem tsmiOutliningCurrentCollapseChildren;
        private ToolStripMenuItem tsmiOutliningDocumentCollapseAll;
        private ToolStripMenuItem tsmiOutliningDocumentExpandAll;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripDropDownButton tsddbGoto;
        private ToolStripMenuItem tsmiGotoTopOfCurrentStatement;
        private ToolStripMenuItem tsmiGotoBottomOfCurrentStatement;
        private ToolStripMenuItem tsmiGotoPreviousStatement;
        private ToolStripMenuItem tsmiGotoNextStatement;
        private ToolStripSeparator toolStripMenuItem19;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripSeparator toolStripMenuItem23;
        private ToolStripMenuItem tsmiEditorGotoBottomOfCurrentStatement;
        private ToolStripSeparator toolStripMenuItem24;
        private ToolStripSeparator toolStripMenuItem22;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator6;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(seldeNia));
            this.cmsEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiEditorQueryRun = new System.Windows.Forms.ToolStripMenuItem();
            this.tssEditorSaveFile = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorInsertDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorSelectCurrentStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.gotoLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorGotoTopOfCurrentStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorGotoBottomOfCurrentStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorGotoPreviousStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorGotoNextStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorHighlightSelectedText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorHighlightClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorCommentSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorUncommentSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorMakeUpperCase = new System.Windows.Forms.ToolStripMenuItem();
            this.makeLowerCaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorViewWhitespace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorTrimAllTrailingWhitespace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorTabifySelectedLines = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorUntabifySelectedLines = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorOutlining = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorOutliningToggle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorOutliningCollapseChildNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorOutliningExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorOutliningCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorBookmarkToggle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorBookmarkGotoPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditorBookmarkGotoNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorBookmarkClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tssEditorScripting = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditorScripting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingSnowflakeLoadUnloadCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiScriptingExportCurrentDbToDelimitedText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingExportCurrentDbToSQlite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiScriptingImportDelimitedTextToSnowflake = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingImportSQLServerDbToSnowflake = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingImportSQLiteDbToSnowflake = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiScriptingImportDelimitedTextToSQLite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingImportFixedTextToSQLite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiScriptingImportDelimitedTextToSQLServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingImportFixedTextToSQLServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingImportSQLServerDbToSQLServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScriptingImportSQLiteDbToSQLServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSyntaxEditor = new System.Windows.Forms.ToolStrip();
            this.tsbQueryRun = new System.Windows.Forms.ToolStripButton();
            this.tsbFileSave = new System.Windows.Forms.ToolStripButton();
            this.tssFileSave = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShowWhiteSpace = new System.Windows.Forms.ToolStripButton();
            this.tsbTrimAllTrailingWhiteSpace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbComment = new System.Windows.Forms.ToolStripButton();
            this.tsbUncomment = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbGoto = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiGotoTopOfCurrentStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGotoBottomOfCurrentStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGotoPreviousStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGotoNextStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbOutlining = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiOutliningCurrentToggle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOutliningCurrentCollapseChildren = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOutliningDocumentCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutliningDocumentExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbBookmark = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiBookmarkToggle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBookmarkPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBookmarkNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBookmarkClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHighlightSelectedText = new System.Windows.Forms.ToolStripButton();
            this.tsbHighlightingClearAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSideBar = new System.Windows.Forms.ToolStripButton();
            this.ssSyntaxEditor = new System.Windows.Forms.StatusStrip();
            this.tsslPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSelectionLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.propertyGridDebug = new System.Windows.Forms.PropertyGrid();
            this.tsDebug = new System.Windows.Forms.ToolStrip();
            this.tsbDebugParseAllTokens = new System.Windows.Forms.ToolStripButton();
            this.tsbDebugCurrentStatement = new System.Windows.Forms.ToolStripButton();
            this.tsbDebugCurrentStatement2 = new System.Windows.Forms.ToolStripButton();
            this.tsbDebugCurrentStatement3 = new System.Windows.Forms.ToolStripButton();
            this.splSidebar = new System.Windows.Forms.Splitter();
            this.pnlSearchResultsTop = new System.Windows.Forms.Panel();
            this.lblSearchResults = new System.Windows.Forms.Label();
            this.tabSidebar = new System.Windows.Forms.TabControl();
            this.tpgMap = new System.Windows.Forms.TabPage();
            this.tvwDocumentMap = new System.Windows.Forms.TreeView();
            this.imgDocumentMap = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.tsDocumentMap = new System.Windows.Forms.ToolStrip();
            this.tsbDocumentMapRefresh = new System.Windows.Forms.ToolStripButton();
            this.tpgSearch = new System.Windows.Forms.TabPage();
            this.lvwSearchResults = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tpgDebug = new System.Windows.Forms.TabPage();
            this.syntaxeditor = new DaldaTra.SQLEditor.sbSyntaxEditor();
            this.cmsEditor.SuspendLayout();
            this.tsSyntaxEditor.SuspendLayout();
            this.ssSyntaxEditor.SuspendLayout();
            this.tsDebug.SuspendLayout();
            this.pnlSearchResultsTop.SuspendLayout();
            this.tabSidebar.SuspendLayout();
            this.tpgMap.SuspendLayout();
            this.tsDocumentMap.SuspendLayout();
            this.tpgSearch.SuspendLayout();
            this.tpgDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsEditor
            // 
            this.cmsEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEditorQueryRun,
            this.tssEditorSaveFile,
            this.tsmiEditorInsertDate,
            this.toolStripMenuItem6,
            this.tsmiEditorSelectCurrentStatement,
            this.toolStripMenuItem12,
            this.gotoLineToolStripMenuItem,
            this.toolStripMenuItem23,
            this.tsmiEditorGotoTopOfCurrentStatement,
            this.tsmiEditorGotoBottomOfCurrentStatement,
            this.toolStripMenuItem24,
            this.tsmiEditorGotoPreviousStatement,
            this.tsmiEditorGotoNextStatement,
            this.toolStripMenuItem17,
            this.tsmiEditorHighlightSelectedText,
            this.tsmiEditorHighlightClearAll,
            this.toolStripMenuItem4,
            this.tsmiEditorUndo,
            this.tsmiEditorRedo,
            this.toolStripMenuItem3,
            this.tsmiEditorCut,
            this.tsmiEditorCopy,
            this.tsmiEditorPaste,
            this.toolStripMenuItem8,
            this.tsmiEditorCommentSelection,
            this.tsmiEditorUncommentSelection,
            this.toolStripMenuItem11,
            this.tsmiEditorMakeUpperCase,
            this.makeLowerCaseToolStripMenuItem,
            this.toolStripMenuItem2,
            this.tsmiEditorViewWhitespace,
            this.toolStripMenuItem16,
            this.tsmiEditorTrimAllTrailingWhitespace,
            this.toolStripMenuItem14,
            this.tsmiEditorTabifySelectedLines,
            this.tsmiEditorUntabifySelectedLines,
            this.toolStripMenuItem1,
            this.tsmiEditorOutlining,
            this.tsmiEditorBookmark,
            this.tssEditorScripting,
            this.tsmiEditorScripting});
			this.cmsEditor.Name = "cmsEditor";
			this.cmsEditor.Size = new System.Drawing.Size(341, 666);
			this.cmsEditor.Opening += new System.ComponentModel.CancelEventHandler(this.cmsEditor_Opening);
			// 
			// tsmiEditorQueryRun
			// 
			this.tsmiEditorQueryRun.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorQueryRun.Image")));
			this.tsmiEditorQueryRun.Name = "tsmiEditorQueryRun";
            this.tsmiEditorQueryRun.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.tsmiEditorQueryRun.ShowShortcutKeys = false;
			this.tsmiEditorQueryRun.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorQueryRun.Text = "Run            F5  ( or Ctrl+Enter on selection )";
			this.tsmiEditorQueryRun.ToolTipText = "run query";
			this.tsmiEditorQueryRun.Click += new System.EventHandler(this.tsmiEditorQueryRun_Click);
			// 
			// tssEditorSaveFile
			// 
			this.tssEditorSaveFile.Name = "tssEditorSaveFile";
			this.tssEditorSaveFile.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorInsertDate
			// 
			this.tsmiEditorInsertDate.Name = "tsmiEditorInsertDate";
			this.tsmiEditorInsertDate.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorInsertDate.Text = "Insert Date ...";
			this.tsmiEditorInsertDate.ToolTipText = "inserts selected date/time value";
			this.tsmiEditorInsertDate.Click += new System.EventHandler(this.tsmiEditorInsertDate_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorSelectCurrentStatement
			// 
			this.tsmiEditorSelectCurrentStatement.Name = "tsmiEditorSelectCurrentStatement";
			this.tsmiEditorSelectCurrentStatement.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.A)));
			this.tsmiEditorSelectCurrentStatement.ShowShortcutKeys = false;
			this.tsmiEditorSelectCurrentStatement.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorSelectCurrentStatement.Text = "Select Current Statement                    Ctrl+Shift+A";
			this.tsmiEditorSelectCurrentStatement.Click += new System.EventHandler(this.tsmiEditorSelectCurrentStatement_Click);
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(337, 6);
			// 
			// gotoLineToolStripMenuItem
			// 
			this.gotoLineToolStripMenuItem.Name = "gotoLineToolStripMenuItem";
			this.gotoLineToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
			this.gotoLineToolStripMenuItem.ShowShortcutKeys = false;
			this.gotoLineToolStripMenuItem.Size = new System.Drawing.Size(340, 22);
			this.gotoLineToolStripMenuItem.Text = "Goto Line                                               Ctrl+G";
			this.gotoLineToolStripMenuItem.Click += new System.EventHandler(this.gotoLineToolStripMenuItem_Click);
			// 
			// toolStripMenuItem23
			// 
			this.toolStripMenuItem23.Name = "toolStripMenuItem23";
			this.toolStripMenuItem23.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorGotoTopOfCurrentStatement
			// 
			this.tsmiEditorGotoTopOfCurrentStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorGotoTopOfCurrentStatement.Image")));
			this.tsmiEditorGotoTopOfCurrentStatement.Name = "tsmiEditorGotoTopOfCurrentStatement";
			this.tsmiEditorGotoTopOfCurrentStatement.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorGotoTopOfCurrentStatement.Text = "Goto Top of Current Statement          Ctrl+J, Ctrl+T";
			this.tsmiEditorGotoTopOfCurrentStatement.Click += new System.EventHandler(this.tsmiEditorGotoTopOfCurrentStatement_Click);
			// 
			// tsmiEditorGotoBottomOfCurrentStatement
			// 
			this.tsmiEditorGotoBottomOfCurrentStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorGotoBottomOfCurrentStatement.Image")));
			this.tsmiEditorGotoBottomOfCurrentStatement.Name = "tsmiEditorGotoBottomOfCurrentStatement";
			this.tsmiEditorGotoBottomOfCurrentStatement.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorGotoBottomOfCurrentStatement.Text = "Goto Bottom of Current Statement   Ctrl+J, Ctrl+B";
			this.tsmiEditorGotoBottomOfCurrentStatement.Click += new System.EventHandler(this.tsmiEditorGotoBottomOfCurrentStatement_Click);
			// 
			// toolStripMenuItem24
			// 
			this.toolStripMenuItem24.Name = "toolStripMenuItem24";
			this.toolStripMenuItem24.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorGotoPreviousStatement
			// 
			this.tsmiEditorGotoPreviousStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorGotoPreviousStatement.Image")));
			this.tsmiEditorGotoPreviousStatement.Name = "tsmiEditorGotoPreviousStatement";
			this.tsmiEditorGotoPreviousStatement.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorGotoPreviousStatement.Text = "Goto Previous Statement                    Ctrl+J, Ctrl+P";
			this.tsmiEditorGotoPreviousStatement.ToolTipText = "goto previous statement";
			this.tsmiEditorGotoPreviousStatement.Click += new System.EventHandler(this.tsmiEditorGotoPreviousStatement_Click);
			// 
			// tsmiEditorGotoNextStatement
			// 
			this.tsmiEditorGotoNextStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorGotoNextStatement.Image")));
			this.tsmiEditorGotoNextStatement.Name = "tsmiEditorGotoNextStatement";
			this.tsmiEditorGotoNextStatement.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorGotoNextStatement.Text = "Goto Next Statement                           Ctrl+J, Ctrl+N";
			this.tsmiEditorGotoNextStatement.ToolTipText = "goto next statement";
			this.tsmiEditorGotoNextStatement.Click += new System.EventHandler(this.tsmiEditorGotoNextStatement_Click);
			// 
			// toolStripMenuItem17
			// 
			this.toolStripMenuItem17.Name = "toolStripMenuItem17";
			this.toolStripMenuItem17.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorHighlightSelectedText
			// 
			this.tsmiEditorHighlightSelectedText.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorHighlightSelectedText.Image")));
			this.tsmiEditorHighlightSelectedText.Name = "tsmiEditorHighlightSelectedText";
			this.tsmiEditorHighlightSelectedText.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorHighlightSelectedText.Text = "Highlight Selected Text                       Ctrl+K, Ctrl+H";
			this.tsmiEditorHighlightSelectedText.Click += new System.EventHandler(this.tsmiEditorHighlightSelectedText_Click);
			// 
			// tsmiEditorHighlightClearAll
			// 
			this.tsmiEditorHighlightClearAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorHighlightClearAll.Image")));
			this.tsmiEditorHighlightClearAll.Name = "tsmiEditorHighlightClearAll";
			this.tsmiEditorHighlightClearAll.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorHighlightClearAll.Text = "Clear All Highlighting                         Ctrl+K, Ctrl+X";
			this.tsmiEditorHighlightClearAll.Click += new System.EventHandler(this.tsmiEditorHighlightClearAll_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorUndo
			// 
			this.tsmiEditorUndo.BackColor = System.Drawing.Color.Yellow;
			this.tsmiEditorUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorUndo.Image")));
			this.tsmiEditorUndo.Name = "tsmiEditorUndo";
			this.tsmiEditorUndo.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorUndo.Text = "Undo";
			this.tsmiEditorUndo.Visible = false;
			this.tsmiEditorUndo.Click += new System.EventHandler(this.tsmiEditorUndo_Click);
			// 
			// tsmiEditorRedo
			// 
			this.tsmiEditorRedo.BackColor = System.Drawing.Color.Yellow;
			this.tsmiEditorRedo.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorRedo.Image")));
			this.tsmiEditorRedo.Name = "tsmiEditorRedo";
			this.tsmiEditorRedo.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorRedo.Text = "Redo";
			this.tsmiEditorRedo.Visible = false;
			this.tsmiEditorRedo.Click += new System.EventHandler(this.tsmiEditorRedo_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.BackColor = System.Drawing.Color.Yellow;
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(337, 6);
			this.toolStripMenuItem3.Visible = false;
			// 
			// tsmiEditorCut
			// 
			this.tsmiEditorCut.BackColor = System.Drawing.Color.Yellow;
			this.tsmiEditorCut.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorCut.Image")));
			this.tsmiEditorCut.Name = "tsmiEditorCut";
			this.tsmiEditorCut.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorCut.Text = "Cut";
			this.tsmiEditorCut.Visible = false;
			this.tsmiEditorCut.Click += new System.EventHandler(this.tsmiEditorCut_Click);
			// 
			// tsmiEditorCopy
			// 
			this.tsmiEditorCopy.BackColor = System.Drawing.Color.Yellow;
			this.tsmiEditorCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorCopy.Image")));
			this.tsmiEditorCopy.Name = "tsmiEditorCopy";
			this.tsmiEditorCopy.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorCopy.Text = "Copy";
			this.tsmiEditorCopy.Visible = false;
			this.tsmiEditorCopy.Click += new System.EventHandler(this.tsmiEditorCopy_Click);
			// 
			// tsmiEditorPaste
			// 
			this.tsmiEditorPaste.BackColor = System.Drawing.Color.Yellow;
			this.tsmiEditorPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorPaste.Image")));
			this.tsmiEditorPaste.Name = "tsmiEditorPaste";
			this.tsmiEditorPaste.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorPaste.Text = "Paste";
			this.tsmiEditorPaste.Visible = false;
			this.tsmiEditorPaste.Click += new System.EventHandler(this.tsmiEditorPaste_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.BackColor = System.Drawing.Color.Yellow;
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(337, 6);
			this.toolStripMenuItem8.Visible = false;
			// 
			// tsmiEditorCommentSelection
			// 
			this.tsmiEditorCommentSelection.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorCommentSelection.Image")));
			this.tsmiEditorCommentSelection.Name = "tsmiEditorCommentSelection";
			this.tsmiEditorCommentSelection.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorCommentSelection.Text = "Comment Selection                            Ctrl+K, Ctrl+C";
			this.tsmiEditorCommentSelection.Click += new System.EventHandler(this.tsmiEditorAdvancedCommentSelection_Click);
			// 
			// tsmiEditorUncommentSelection
			// 
			this.tsmiEditorUncommentSelection.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorUncommentSelection.Image")));
			this.tsmiEditorUncommentSelection.Name = "tsmiEditorUncommentSelection";
			this.tsmiEditorUncommentSelection.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorUncommentSelection.Text = "Uncomment Selection                        Ctrl+K, Ctrl+U";
			this.tsmiEditorUncommentSelection.Click += new System.EventHandler(this.tsmiEditorAdvancedUncommentSelection_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorMakeUpperCase
			// 
			this.tsmiEditorMakeUpperCase.Name = "tsmiEditorMakeUpperCase";
			this.tsmiEditorMakeUpperCase.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.U)));
			this.tsmiEditorMakeUpperCase.ShowShortcutKeys = false;
			this.tsmiEditorMakeUpperCase.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorMakeUpperCase.Text = "Make Upper Case                                Ctrl+Shift+U";
			this.tsmiEditorMakeUpperCase.Click += new System.EventHandler(this.tsmiEditorMakeUpperCase_Click);
			// 
			// makeLowerCaseToolStripMenuItem
			// 
			this.makeLowerCaseToolStripMenuItem.Name = "makeLowerCaseToolStripMenuItem";
			this.makeLowerCaseToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.makeLowerCaseToolStripMenuItem.ShowShortcutKeys = false;
			this.makeLowerCaseToolStripMenuItem.Size = new System.Drawing.Size(340, 22);
			this.makeLowerCaseToolStripMenuItem.Text = "Make Lower Case                                Ctrl+U";
			this.makeLowerCaseToolStripMenuItem.Click += new System.EventHandler(this.tsmiEditorMakeLowerCase_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorViewWhitespace
			// 
			this.tsmiEditorViewWhitespace.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorViewWhitespace.Image")));
			this.tsmiEditorViewWhitespace.Name = "tsmiEditorViewWhitespace";
			this.tsmiEditorViewWhitespace.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorViewWhitespace.Text = "View White Space                               Ctrl+R, Ctrl+W";
			this.tsmiEditorViewWhitespace.Click += new System.EventHandler(this.tsmiEditorViewWhitespace_Click);
			// 
			// toolStripMenuItem16
			// 
			this.toolStripMenuItem16.Name = "toolStripMenuItem16";
			this.toolStripMenuItem16.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorTrimAllTrailingWhitespace
			// 
			this.tsmiEditorTrimAllTrailingWhitespace.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorTrimAllTrailingWhitespace.Image")));
			this.tsmiEditorTrimAllTrailingWhitespace.Name = "tsmiEditorTrimAllTrailingWhitespace";
			this.tsmiEditorTrimAllTrailingWhitespace.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorTrimAllTrailingWhitespace.Text = "Trim All Trailing White Space            Ctrl+R, Ctrl+X";
			this.tsmiEditorTrimAllTrailingWhitespace.Click += new System.EventHandler(this.tsmiEditorTrimAllTrailingWhitespace_Click);
			// 
			// toolStripMenuItem14
			// 
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			this.toolStripMenuItem14.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorTabifySelectedLines
			// 
			this.tsmiEditorTabifySelectedLines.Name = "tsmiEditorTabifySelectedLines";
			this.tsmiEditorTabifySelectedLines.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorTabifySelectedLines.Text = "Tabify Selected Lines                          Ctrl+R, Ctrl+T";
			this.tsmiEditorTabifySelectedLines.Click += new System.EventHandler(this.tsmiEditorTabifySelectedLines_Click);
			// 
			// tsmiEditorUntabifySelectedLines
			// 
			this.tsmiEditorUntabifySelectedLines.Name = "tsmiEditorUntabifySelectedLines";
			this.tsmiEditorUntabifySelectedLines.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorUntabifySelectedLines.Text = "Untabify Selected Lines                     Ctrl+R, Ctrl+S";
			this.tsmiEditorUntabifySelectedLines.Click += new System.EventHandler(this.tsmiEditorUntabifySelectedLines_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorOutlining
			// 
			this.tsmiEditorOutlining.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEditorOutliningToggle,
            this.toolStripMenuItem10,
            this.tsmiEditorOutliningCollapseChildNodes,
            this.toolStripMenuItem21,
            this.tsmiEditorOutliningExpandAll,
            this.tsmiEditorOutliningCollapseAll});
			this.tsmiEditorOutlining.Name = "tsmiEditorOutlining";
			this.tsmiEditorOutlining.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorOutlining.Text = "Outlining";
			// 
			// tsmiEditorOutliningToggle
			// 
			this.tsmiEditorOutliningToggle.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorOutliningToggle.Image")));
			this.tsmiEditorOutliningToggle.Name = "tsmiEditorOutliningToggle";
			this.tsmiEditorOutliningToggle.Size = new System.Drawing.Size(335, 22);
			this.tsmiEditorOutliningToggle.Text = "Toggle Current Node                       Ctrl+M, Ctrl+M";
			this.tsmiEditorOutliningToggle.Click += new System.EventHandler(this.tsmiEditorOutliningToggle_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(332, 6);
			// 
			// tsmiEditorOutliningCollapseChildNodes
			// 
			this.tsmiEditorOutliningCollapseChildNodes.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorOutliningCollapseChildNodes.Image")));
			this.tsmiEditorOutliningCollapseChildNodes.Name = "tsmiEditorOutliningCollapseChildNodes";
			this.tsmiEditorOutliningCollapseChildNodes.Size = new System.Drawing.Size(335, 22);
			this.tsmiEditorOutliningCollapseChildNodes.Text = "Collapse Current Node Children   Ctrl+M, Ctrl+I";
			this.tsmiEditorOutliningCollapseChildNodes.Click += new System.EventHandler(this.tsmiEditorOutliningCollapseChildNodes_Click);
			// 
			// toolStripMenuItem21
			// 
			this.toolStripMenuItem21.Name = "toolStripMenuItem21";
			this.toolStripMenuItem21.Size = new System.Drawing.Size(332, 6);
			// 
			// tsmiEditorOutliningExpandAll
			// 
			this.tsmiEditorOutliningExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorOutliningExpandAll.Image")));
			this.tsmiEditorOutliningExpandAll.Name = "tsmiEditorOutliningExpandAll";
			this.tsmiEditorOutliningExpandAll.Size = new System.Drawing.Size(335, 22);
			this.tsmiEditorOutliningExpandAll.Text = "Expand All Document Nodes        Ctrl+M, Ctrl+L";
			this.tsmiEditorOutliningExpandAll.Click += new System.EventHandler(this.tsmiEditorOutliningExpandAll_Click);
			// 
			// tsmiEditorOutliningCollapseAll
			// 
			this.tsmiEditorOutliningCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorOutliningCollapseAll.Image")));
			this.tsmiEditorOutliningCollapseAll.Name = "tsmiEditorOutliningCollapseAll";
			this.tsmiEditorOutliningCollapseAll.Size = new System.Drawing.Size(335, 22);
			this.tsmiEditorOutliningCollapseAll.Text = "Collapse All Document Nodes      Ctrl+M, Ctrl+O";
			this.tsmiEditorOutliningCollapseAll.Click += new System.EventHandler(this.tsmiEditorOutliningCollapseAll_Click);
			// 
			// tsmiEditorBookmark
			// 
			this.tsmiEditorBookmark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEditorBookmarkToggle,
            this.tsmiEditorBookmarkGotoPrevious,
            this.tsmiEditorBookmarkGotoNext,
            this.toolStripMenuItem5,
            this.tsmiEditorBookmarkClearAll});
			this.tsmiEditorBookmark.Name = "tsmiEditorBookmark";
			this.tsmiEditorBookmark.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorBookmark.Text = "Bookmarks";
			// 
			// tsmiEditorBookmarkToggle
			// 
			this.tsmiEditorBookmarkToggle.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorBookmarkToggle.Image")));
			this.tsmiEditorBookmarkToggle.Name = "tsmiEditorBookmarkToggle";
			this.tsmiEditorBookmarkToggle.Size = new System.Drawing.Size(277, 22);
			this.tsmiEditorBookmarkToggle.Text = "Toggle Bookmark           Ctrl+K, Ctrl+K";
			this.tsmiEditorBookmarkToggle.Click += new System.EventHandler(this.tsmiEditorBookmarkToggle_Click);
			// 
			// tsmiEditorBookmarkGotoPrevious
			// 
			this.tsmiEditorBookmarkGotoPrevious.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorBookmarkGotoPrevious.Image")));
			this.tsmiEditorBookmarkGotoPrevious.Name = "tsmiEditorBookmarkGotoPrevious";
			this.tsmiEditorBookmarkGotoPrevious.Size = new System.Drawing.Size(277, 22);
			this.tsmiEditorBookmarkGotoPrevious.Text = "Previous Bookmark        Ctrl+K, Ctrl+P";
			this.tsmiEditorBookmarkGotoPrevious.Click += new System.EventHandler(this.tsmiEditorBookmarkGotoPrevious_Click);
			// 
			// tsmiEditorBookmarkGotoNext
			// 
			this.tsmiEditorBookmarkGotoNext.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorBookmarkGotoNext.Image")));
			this.tsmiEditorBookmarkGotoNext.Name = "tsmiEditorBookmarkGotoNext";
			this.tsmiEditorBookmarkGotoNext.Size = new System.Drawing.Size(277, 22);
			this.tsmiEditorBookmarkGotoNext.Text = "Next Bookmark               Ctrl+K, Ctrl+N";
			this.tsmiEditorBookmarkGotoNext.Click += new System.EventHandler(this.tsmiEditorBookmarkGotoNext_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(274, 6);
			// 
			// tsmiEditorBookmarkClearAll
			// 
			this.tsmiEditorBookmarkClearAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiEditorBookmarkClearAll.Image")));
			this.tsmiEditorBookmarkClearAll.Name = "tsmiEditorBookmarkClearAll";
			this.tsmiEditorBookmarkClearAll.Size = new System.Drawing.Size(277, 22);
			this.tsmiEditorBookmarkClearAll.Text = "Clear All Bookmarks      Ctrl+K, Ctrl+L";
			this.tsmiEditorBookmarkClearAll.Click += new System.EventHandler(this.tsmiEditorBookmarkClearAll_Click);
			// 
			// tssEditorScripting
			// 
			this.tssEditorScripting.Name = "tssEditorScripting";
			this.tssEditorScripting.Size = new System.Drawing.Size(337, 6);
			// 
			// tsmiEditorScripting
			// 
			this.tsmiEditorScripting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiScriptingSnowflakeLoadUnloadCommands,
            this.toolStripMenuItem9,
            this.tsmiScriptingExportCurrentDbToDelimitedText,
            this.tsmiScriptingExportCurrentDbToSQlite,
            this.toolStripMenuItem13,
            this.tsmiScriptingImportDelimitedTextToSnowflake,
            this.tsmiScriptingImportSQLServerDbToSnowflake,
            this.tsmiScriptingImportSQLiteDbToSnowflake,
            this.toolStripMenuItem7,
            this.tsmiScriptingImportDelimitedTextToSQLite,
            this.tsmiScriptingImportFixedTextToSQLite,
            this.toolStripMenuItem15,
            this.tsmiScriptingImportDelimitedTextToSQLServer,
            this.tsmiScriptingImportFixedTextToSQLServer,
            this.tsmiScriptingImportSQLServerDbToSQLServer,
            this.tsmiScriptingImportSQLiteDbToSQLServer});
			this.tsmiEditorScripting.Name = "tsmiEditorScripting";
			this.tsmiEditorScripting.Size = new System.Drawing.Size(340, 22);
			this.tsmiEditorScripting.Text = "Scripting";
			// 
			// tsmiScriptingSnowflakeLoadUnloadCommands
			// 
			this.tsmiScriptingSnowflakeLoadUnloadCommands.Name = "tsmiScriptingSnowflakeLoadUnloadCommands";
			this.tsmiScriptingSnowflakeLoadUnloadCommands.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingSnowflakeLoadUnloadCommands.Text = "Snowflake Data Load/Unload Commands";
			this.tsmiScriptingSnowflakeLoadUnloadCommands.Click += new System.EventHandler(this.tsmiScriptingSnowflakeLoadUnloadCommands_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(319, 6);
			// 
			// tsmiScriptingExportCurrentDbToDelimitedText
			// 
			this.tsmiScriptingExportCurrentDbToDelimitedText.Name = "tsmiScriptingExportCurrentDbToDelimitedText";
			this.tsmiScriptingExportCurrentDbToDelimitedText.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingExportCurrentDbToDelimitedText.Text = "Export Current Database --> Delimited Text File";
			this.tsmiScriptingExportCurrentDbToDelimitedText.Click += new System.EventHandler(this.tsmiScriptingExportCurrentDbToDelimitedText_Click);
			// 
			// tsmiScriptingExportCurrentDbToSQlite
			// 
			this.tsmiScriptingExportCurrentDbToSQlite.Name = "tsmiScriptingExportCurrentDbToSQlite";
			this.tsmiScriptingExportCurrentDbToSQlite.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingExportCurrentDbToSQlite.Text = "Export Current Database --> SQLite";
			this.tsmiScriptingExportCurrentDbToSQlite.Click += new System.EventHandler(this.tsmiScriptingExportCurrentDbToSQlite_Click);
			// 
			// toolStripMenuItem13
			// 
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			this.toolStripMenuItem13.Size = new System.Drawing.Size(319, 6);
			// 
			// tsmiScriptingImportDelimitedTextToSnowflake
			// 
			this.tsmiScriptingImportDelimitedTextToSnowflake.Name = "tsmiScriptingImportDelimitedTextToSnowflake";
			this.tsmiScriptingImportDelimitedTextToSnowflake.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportDelimitedTextToSnowflake.Text = "Import Delimited Text File --> Snowflake";
			this.tsmiScriptingImportDelimitedTextToSnowflake.Click += new System.EventHandler(this.tsmiScriptingImportDelimitedTextToSnowflake_Click);
			// 
			// tsmiScriptingImportSQLServerDbToSnowflake
			// 
			this.tsmiScriptingImportSQLServerDbToSnowflake.Name = "tsmiScriptingImportSQLServerDbToSnowflake";
			this.tsmiScriptingImportSQLServerDbToSnowflake.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportSQLServerDbToSnowflake.Text = "Import SQL Server --> Snowflake";
			this.tsmiScriptingImportSQLServerDbToSnowflake.Click += new System.EventHandler(this.tsmiScriptingImportSQLServerDbToSnowflake_Click);
			// 
			// tsmiScriptingImportSQLiteDbToSnowflake
			// 
			this.tsmiScriptingImportSQLiteDbToSnowflake.Name = "tsmiScriptingImportSQLiteDbToSnowflake";
			this.tsmiScriptingImportSQLiteDbToSnowflake.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportSQLiteDbToSnowflake.Text = "Import SQLite --> Snowflake";
			this.tsmiScriptingImportSQLiteDbToSnowflake.Click += new System.EventHandler(this.tsmiScriptingImportSQLiteDbToSnowflake_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(319, 6);
			// 
			// tsmiScriptingImportDelimitedTextToSQLite
			// 
			this.tsmiScriptingImportDelimitedTextToSQLite.Name = "tsmiScriptingImportDelimitedTextToSQLite";
			this.tsmiScriptingImportDelimitedTextToSQLite.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportDelimitedTextToSQLite.Text = "Import Delimited Text File --> SQLite";
			this.tsmiScriptingImportDelimitedTextToSQLite.Click += new System.EventHandler(this.tsmiScriptingImportDelimitedTextToSQLite_Click);
			// 
			// tsmiScriptingImportFixedTextToSQLite
			// 
			this.tsmiScriptingImportFixedTextToSQLite.Name = "tsmiScriptingImportFixedTextToSQLite";
			this.tsmiScriptingImportFixedTextToSQLite.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportFixedTextToSQLite.Text = "Import Fixed Width Text File --> SQLite";
			this.tsmiScriptingImportFixedTextToSQLite.Click += new System.EventHandler(this.tsmiScriptingImportFixedTextToSQLite_Click);
			// 
			// toolStripMenuItem15
			// 
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			this.toolStripMenuItem15.Size = new System.Drawing.Size(319, 6);
			// 
			// tsmiScriptingImportDelimitedTextToSQLServer
			// 
			this.tsmiScriptingImportDelimitedTextToSQLServer.Name = "tsmiScriptingImportDelimitedTextToSQLServer";
			this.tsmiScriptingImportDelimitedTextToSQLServer.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportDelimitedTextToSQLServer.Text = "Import Delimited Text File --> SQL Server";
			this.tsmiScriptingImportDelimitedTextToSQLServer.Click += new System.EventHandler(this.tsmiScriptingImportDelimitedTextToSQLServer_Click);
			// 
			// tsmiScriptingImportFixedTextToSQLServer
			// 
			this.tsmiScriptingImportFixedTextToSQLServer.Name = "tsmiScriptingImportFixedTextToSQLServer";
			this.tsmiScriptingImportFixedTextToSQLServer.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportFixedTextToSQLServer.Text = "Import Fixed Width Text File --> SQL Server";
			this.tsmiScriptingImportFixedTextToSQLServer.Click += new System.EventHandler(this.tsmiScriptingImportFixedTextToSQLServer_Click);
			// 
			// tsmiScriptingImportSQLServerDbToSQLServer
			// 
			this.tsmiScriptingImportSQLServerDbToSQLServer.Name = "tsmiScriptingImportSQLServerDbToSQLServer";
			this.tsmiScriptingImportSQLServerDbToSQLServer.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportSQLServerDbToSQLServer.Text = "Import SQL Server --> SQL Server";
			this.tsmiScriptingImportSQLServerDbToSQLServer.Click += new System.EventHandler(this.tsmiScriptingImportSQLServerDbToSQLServer_Click);
			// 
			// tsmiScriptingImportSQLiteDbToSQLServer
			// 
			this.tsmiScriptingImportSQLiteDbToSQLServer.Name = "tsmiScriptingImportSQLiteDbToSQLServer";
			this.tsmiScriptingImportSQLiteDbToSQLServer.Size = new System.Drawing.Size(322, 22);
			this.tsmiScriptingImportSQLiteDbToSQLServer.Text = "Import SQLite --> SQL Server";
			this.tsmiScriptingImportSQLiteDbToSQLServer.Click += new System.EventHandler(this.tsmiScriptingImportSQLiteDbToSQLServer_Click);
			// 
			// tsSyntaxEditor
			// 
			this.tsSyntaxEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbQueryRun,
            this.tsbFileSave,
            this.tssFileSave,
            this.tsbShowWhiteSpace,
            this.tsbTrimAllTrailingWhiteSpace,
            this.toolStripSeparator1,
            this.tsbUndo,
            this.tsbRedo,
            this.toolStripSeparator2,
            this.tsbFind,
            this.toolStripSeparator5,
            this.tsbComment,
            this.tsbUncomment,
            this.toolStripSeparator4,
            this.tsddbGoto,
            this.toolStripSeparator7,
            this.tsddbOutlining,
            this.toolStripSeparator6,
            this.tsddbBookmark,
            this.toolStripSeparator10,
            this.tsbHighlightSelectedText,
            this.tsbHighlightingClearAll,
            this.toolStripSeparator3,
            this.tsbSideBar});
			this.tsSyntaxEditor.Location = new System.Drawing.Point(0, 0);
			this.tsSyntaxEditor.Name = "tsSyntaxEditor";
			this.tsSyntaxEditor.Size = new System.Drawing.Size(849, 25);
			this.tsSyntaxEditor.TabIndex = 1;
			// 
			// tsbQueryRun
			// 
			this.tsbQueryRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbQueryRun.Image = ((System.Drawing.Image)(resources.GetObject("tsbQueryRun.Image")));
			this.tsbQueryRun.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbQueryRun.Name = "tsbQueryRun";
			this.tsbQueryRun.Size = new System.Drawing.Size(23, 22);
			this.tsbQueryRun.Text = "run query";
			this.tsbQueryRun.ToolTipText = "run query ( F5 ) or (Ctrl+Enter on selection)";
			this.tsbQueryRun.Click += new System.EventHandler(this.tsbQueryRun_Click);
			// 
			// tsbFileSave
			// 
			this.tsbFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbFileSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbFileSave.Image")));
			this.tsbFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbFileSave.Name = "tsbFileSave";
			this.tsbFileSave.Size = new System.Drawing.Size(23, 22);
			this.tsbFileSave.Text = "tsbFileSave";
			this.tsbFileSave.ToolTipText = "save file (Ctrl+S)";
			this.tsbFileSave.Click += new System.EventHandler(this.tsbFileSave_Click);
			// 
			// tssFileSave
			// 
			this.tssFileSave.Name = "tssFileSave";
			this.tssFileSave.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbShowWhiteSpace
			// 
			this.tsbShowWhiteSpace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowWhiteSpace.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowWhiteSpace.Image")));
			this.tsbShowWhiteSpace.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbShowWhiteSpace.Name = "tsbShowWhiteSpace";
			this.tsbShowWhiteSpace.Size = new System.Drawing.Size(23, 22);
			this.tsbShowWhiteSpace.Text = "ws";
			this.tsbShowWhiteSpace.ToolTipText = "view white space ( Ctrl+R, Ctrl+W )";
			this.tsbShowWhiteSpace.Click += new System.EventHandler(this.tsbShowWhiteSpace_Click);
			// 
			// tsbTrimAllTrailingWhiteSpace
			// 
			this.tsbTrimAllTrailingWhiteSpace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbTrimAllTrailingWhiteSpace.Image = ((System.Drawing.Image)(resources.GetObject("tsbTrimAllTrailingWhiteSpace.Image")));
			this.tsbTrimAllTrailingWhiteSpace.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbTrimAllTrailingWhiteSpace.Name = "tsbTrimAllTrailingWhiteSpace";
			this.tsbTrimAllTrailingWhiteSpace.Size = new System.Drawing.Size(23, 22);
			this.tsbTrimAllTrailingWhiteSpace.ToolTipText = "trim all trailing whitespace ( Ctrl+R, Ctrl+X )";
			this.tsbTrimAllTrailingWhiteSpace.Click += new System.EventHandler(this.tsbTrimAllTrailingWhiteSpace_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbUndo
			// 
			this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
			this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUndo.Name = "tsbUndo";
			this.tsbUndo.Size = new System.Drawing.Size(23, 22);
			this.tsbUndo.Text = "toolStripButton1";
			this.tsbUndo.ToolTipText = "undo ( Ctrl+Z )";
			this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
			// 
			// tsbRedo
			// 
			this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tsbRedo.Image")));
			this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRedo.Name = "tsbRedo";
			this.tsbRedo.Size = new System.Drawing.Size(23, 22);
			this.tsbRedo.Text = "toolStripButton2";
			this.tsbRedo.ToolTipText = "redo ( Ctrl+Y )";
			this.tsbRedo.Click += new System.EventHandler(this.tsbRedo_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbFind
			// 
			this.tsbFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbFind.Image = ((System.Drawing.Image)(resources.GetObject("tsbFind.Image")));
			this.tsbFind.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbFind.Name = "tsbFind";
			this.tsbFind.Size = new System.Drawing.Size(23, 22);
			this.tsbFind.Text = "find";
			this.tsbFind.ToolTipText = "find in current document ( Ctrl+F )";
			this.tsbFind.Click += new System.EventHandler(this.tsbFind_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbComment
			// 
			this.tsbComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbComment.Image = ((System.Drawing.Image)(resources.GetObject("tsbComment.Image")));
			this.tsbComment.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbComment.Name = "tsbComment";
			this.tsbComment.Size = new System.Drawing.Size(23, 22);
			this.tsbComment.Text = "comment";
			this.tsbComment.ToolTipText = "comment selected lines  ( Ctrl+K, Ctrl+C )";
			this.tsbComment.Click += new System.EventHandler(this.tsbCommentSelectedLines_Click);
			// 
			// tsbUncomment
			// 
			this.tsbUncomment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbUncomment.Image = ((System.Drawing.Image)(resources.GetObject("tsbUncomment.Image")));
			this.tsbUncomment.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUncomment.Name = "tsbUncomment";
			this.tsbUncomment.Size = new System.Drawing.Size(23, 22);
			this.tsbUncomment.Text = "uncomment";
			this.tsbUncomment.ToolTipText = "uncomment selected lines  ( Ctrl+K, Ctrl+U )";
			this.tsbUncomment.Click += new System.EventHandler(this.tsbUncomment_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tsddbGoto
			// 
			this.tsddbGoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsddbGoto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGotoTopOfCurrentStatement,
            this.tsmiGotoBottomOfCurrentStatement,
            this.toolStripMenuItem22,
            this.tsmiGotoPreviousStatement,
            this.tsmiGotoNextStatement});
			this.tsddbGoto.Image = ((System.Drawing.Image)(resources.GetObject("tsddbGoto.Image")));
			this.tsddbGoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsddbGoto.Name = "tsddbGoto";
			this.tsddbGoto.Size = new System.Drawing.Size(29, 22);
			this.tsddbGoto.Text = "toolStripDropDownButton1";
			// 
			// tsmiGotoTopOfCurrentStatement
			// 
			this.tsmiGotoTopOfCurrentStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiGotoTopOfCurrentStatement.Image")));
			this.tsmiGotoTopOfCurrentStatement.Name = "tsmiGotoTopOfCurrentStatement";
			this.tsmiGotoTopOfCurrentStatement.Size = new System.Drawing.Size(339, 22);
			this.tsmiGotoTopOfCurrentStatement.Text = "Goto Top of Current Statement          Ctrl+J, Ctrl+T";
			this.tsmiGotoTopOfCurrentStatement.Click += new System.EventHandler(this.tsmiEditorGotoTopOfCurrentStatement_Click);
			// 
			// tsmiGotoBottomOfCurrentStatement
			// 
			this.tsmiGotoBottomOfCurrentStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiGotoBottomOfCurrentStatement.Image")));
			this.tsmiGotoBottomOfCurrentStatement.Name = "tsmiGotoBottomOfCurrentStatement";
			this.tsmiGotoBottomOfCurrentStatement.Size = new System.Drawing.Size(339, 22);
			this.tsmiGotoBottomOfCurrentStatement.Text = "Goto Bottom of Current Statement   Ctrl+J, Ctrl+B";
			this.tsmiGotoBottomOfCurrentStatement.Click += new System.EventHandler(this.tsmiEditorGotoBottomOfCurrentStatement_Click);
			// 
			// toolStripMenuItem22
			// 
			this.toolStripMenuItem22.Name = "toolStripMenuItem22";
			this.toolStripMenuItem22.Size = new System.Drawing.Size(336, 6);
			// 
			// tsmiGotoPreviousStatement
			// 
			this.tsmiGotoPreviousStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiGotoPreviousStatement.Image")));
			this.tsmiGotoPreviousStatement.Name = "tsmiGotoPreviousStatement";
			this.tsmiGotoPreviousStatement.Size = new System.Drawing.Size(339, 22);
			this.tsmiGotoPreviousStatement.Text = "Goto Previous Statement                    Ctrl+J, Ctrl+P";
			this.tsmiGotoPreviousStatement.ToolTipText = "goto previous statement";
			this.tsmiGotoPreviousStatement.Click += new System.EventHandler(this.tsmiEditorGotoPreviousStatement_Click);
			// 
			// tsmiGotoNextStatement
			// 
			this.tsmiGotoNextStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsmiGotoNextStatement.Image")));
			this.tsmiGotoNextStatement.Name = "tsmiGotoNextStatement";
			this.tsmiGotoNextStatement.Size = new System.Drawing.Size(339, 22);
			this.tsmiGotoNextStatement.Text = "Goto Next Statement                           Ctrl+J, Ctrl+N";
			this.tsmiGotoNextStatement.ToolTipText = "goto next statement";
			this.tsmiGotoNextStatement.Click += new System.EventHandler(this.tsmiEditorGotoNextStatement_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// tsddbOutlining
			// 
			this.tsddbOutlining.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsddbOutlining.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOutliningCurrentToggle,
            this.toolStripMenuItem19,
            this.tsmiOutliningCurrentCollapseChildren,
            this.toolStripMenuItem20,
            this.tsmiOutliningDocumentCollapseAll,
            this.tsmiOutliningDocumentExpandAll});
			this.tsddbOutlining.Image = ((System.Drawing.Image)(resources.GetObject("tsddbOutlining.Image")));
			this.tsddbOutlining.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsddbOutlining.Name = "tsddbOutlining";
			this.tsddbOutlining.Size = new System.Drawing.Size(29, 22);
			this.tsddbOutlining.Text = "toolStripDropDownButton1";
			// 
			// tsmiOutliningCurrentToggle
			// 
			this.tsmiOutliningCurrentToggle.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOutliningCurrentToggle.Image")));
			this.tsmiOutliningCurrentToggle.Name = "tsmiOutliningCurrentToggle";
			this.tsmiOutliningCurrentToggle.Size = new System.Drawing.Size(335, 22);
			this.tsmiOutliningCurrentToggle.Text = "Toggle Current Node                       Ctrl+M, Ctrl+M";
			this.tsmiOutliningCurrentToggle.Click += new System.EventHandler(this.tsmiEditorOutliningToggle_Click);
			// 
			// toolStripMenuItem19
			// 
			this.toolStripMenuItem19.Name = "toolStripMenuItem19";
			this.toolStripMenuItem19.Size = new System.Drawing.Size(332, 6);
			// 
			// tsmiOutliningCurrentCollapseChildren
			// 
			this.tsmiOutliningCurrentCollapseChildren.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOutliningCurrentCollapseChildren.Image")));
			this.tsmiOutliningCurrentCollapseChildren.Name = "tsmiOutliningCurrentCollapseChildren";
			this.tsmiOutliningCurrentCollapseChildren.Size = new System.Drawing.Size(335, 22);
			this.tsmiOutliningCurrentCollapseChildren.Text = "Collapse Current Node Children   Ctrl+M, Ctrl+I";
			this.tsmiOutliningCurrentCollapseChildren.Click += new System.EventHandler(this.tsmiEditorOutliningCollapseChildNodes_Click);
			// 
			// toolStripMenuItem20
			// 
			this.toolStripMenuItem20.Name = "toolStripMenuItem20";
			this.toolStripMenuItem20.Size = new System.Drawing.Size(332, 6);
			// 
			// tsmiOutliningDocumentCollapseAll
			// 
			this.tsmiOutliningDocumentCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOutliningDocumentCollapseAll.Image")));
			this.tsmiOutliningDocumentCollapseAll.Name = "tsmiOutliningDocumentCollapseAll";
			this.tsmiOutliningDocumentCollapseAll.Size = new System.Drawing.Size(335, 22);
			this.tsmiOutliningDocumentCollapseAll.Text = "Collapse All Document Nodes      Ctrl+M, Ctrl+O";
			this.tsmiOutliningDocumentCollapseAll.Click += new System.EventHandler(this.tsmiEditorOutliningCollapseAll_Click);
			// 
			// tsmiOutliningDocumentExpandAll
			// 
			this.tsmiOutliningDocumentExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOutliningDocumentExpandAll.Image")));
			this.tsmiOutliningDocumentExpandAll.Name = "tsmiOutliningDocumentExpandAll";
			this.tsmiOutliningDocumentExpandAll.Size = new System.Drawing.Size(335, 22);
			this.tsmiOutliningDocumentExpandAll.Text = "Expand All Document Nodes        Ctrl+M, Ctrl+L";
			this.tsmiOutliningDocumentExpandAll.Click += new System.EventHandler(this.tsmiEditorOutliningExpandAll_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// tsddbBookmark
			// 
			this.tsddbBookmark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsddbBookmark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBookmarkToggle,
            this.tsmiBookmarkPrevious,
            this.tsmiBookmarkNext,
            this.toolStripMenuItem18,
            this.tsmiBookmarkClearAll});
			this.tsddbBookmark.Image = ((System.Drawing.Image)(resources.GetObject("tsddbBookmark.Image")));
			this.tsddbBookmark.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsddbBookmark.Name = "tsddbBookmark";
			this.tsddbBookmark.Size = new System.Drawing.Size(29, 22);
			this.tsddbBookmark.Text = "toolStripDropDownButton1";
			// 
			// tsmiBookmarkToggle
			// 
			this.tsmiBookmarkToggle.Image = ((System.Drawing.Image)(resources.GetObject("tsmiBookmarkToggle.Image")));
			this.tsmiBookmarkToggle.Name = "tsmiBookmarkToggle";
			this.tsmiBookmarkToggle.Size = new System.Drawing.Size(265, 22);
			this.tsmiBookmarkToggle.Text = "Toggle Bookmark        Ctrl+K, Ctrl+K";
			this.tsmiBookmarkToggle.Click += new System.EventHandler(this.tsmiEditorBookmarkToggle_Click);
			// 
			// tsmiBookmarkPrevious
			// 
			this.tsmiBookmarkPrevious.Image = ((System.Drawing.Image)(resources.GetObject("tsmiBookmarkPrevious.Image")));
			this.tsmiBookmarkPrevious.Name = "tsmiBookmarkPrevious";
			this.tsmiBookmarkPrevious.Size = new System.Drawing.Size(265, 22);
			this.tsmiBookmarkPrevious.Text = "Previous Bookmark    Ctrl+K, Ctrl+P";
			this.tsmiBookmarkPrevious.Click += new System.EventHandler(this.tsmiEditorBookmarkGotoPrevious_Click);
			// 
			// tsmiBookmarkNext
			// 
			this.tsmiBookmarkNext.Image = ((System.Drawing.Image)(resources.GetObject("tsmiBookmarkNext.Image")));
			this.tsmiBookmarkNext.Name = "tsmiBookmarkNext";
			this.tsmiBookmarkNext.Size = new System.Drawing.Size(265, 22);
			this.tsmiBookmarkNext.Text = "Next Bookmark           Ctrl+K, Ctrl+N";
			this.tsmiBookmarkNext.Click += new System.EventHandler(this.tsmiEditorBookmarkGotoNext_Click);
			// 
			// toolStripMenuItem18
			// 
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			this.toolStripMenuItem18.Size = new System.Drawing.Size(262, 6);
			// 
			// tsmiBookmarkClearAll
			// 
			this.tsmiBookmarkClearAll.Image = ((System.Drawing.Image)(resources.GetObject("tsmiBookmarkClearAll.Image")));
			this.tsmiBookmarkClearAll.Name = "tsmiBookmarkClearAll";
			this.tsmiBookmarkClearAll.Size = new System.Drawing.Size(265, 22);
			this.tsmiBookmarkClearAll.Text = "Clear All Bookmarks   Ctrl+K, Ctrl+L";
			this.tsmiBookmarkClearAll.Click += new System.EventHandler(this.tsmiEditorBookmarkClearAll_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbHighlightSelectedText
			// 
			this.tsbHighlightSelectedText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbHighlightSelectedText.Image = ((System.Drawing.Image)(resources.GetObject("tsbHighlightSelectedText.Image")));
			this.tsbHighlightSelectedText.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbHighlightSelectedText.Name = "tsbHighlightSelectedText";
			this.tsbHighlightSelectedText.Size = new System.Drawing.Size(23, 22);
			this.tsbHighlightSelectedText.Text = "highlight selected text";
			this.tsbHighlightSelectedText.ToolTipText = "highlight selected text ( Ctrl+K, Ctrl+H )";
			this.tsbHighlightSelectedText.Click += new System.EventHandler(this.tsbHighlightSelectedText_Click);
			// 
			// tsbHighlightingClearAll
			// 
			this.tsbHighlightingClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbHighlightingClearAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbHighlightingClearAll.Image")));
			this.tsbHighlightingClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbHighlightingClearAll.Name = "tsbHighlightingClearAll";
			this.tsbHighlightingClearAll.Size = new System.Drawing.Size(23, 22);
			this.tsbHighlightingClearAll.Text = "clear all highlighting";
			this.tsbHighlightingClearAll.ToolTipText = "clear all highlighting ( Ctrl+K, Ctrl+X )";
			this.tsbHighlightingClearAll.Click += new System.EventHandler(this.tsbHighlightingClearAll_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbSideBar
			// 
			this.tsbSideBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbSideBar.Image = ((System.Drawing.Image)(resources.GetObject("tsbSideBar.Image")));
			this.tsbSideBar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSideBar.Name = "tsbSideBar";
			this.tsbSideBar.Size = new System.Drawing.Size(49, 22);
			this.tsbSideBar.Text = "sidebar";
			this.tsbSideBar.ToolTipText = "show/hide sidebar (F8)";
			this.tsbSideBar.Click += new System.EventHandler(this.tsbSideBar_Click);
			// 
			// ssSyntaxEditor
			// 
			this.ssSyntaxEditor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ssSyntaxEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslPosition,
            this.tsslSelectionLength,
            this.tsslStatus});
			this.ssSyntaxEditor.Location = new System.Drawing.Point(0, 378);
			this.ssSyntaxEditor.Name = "ssSyntaxEditor";
			this.ssSyntaxEditor.Size = new System.Drawing.Size(849, 22);
			this.ssSyntaxEditor.SizingGrip = false;
			this.ssSyntaxEditor.TabIndex = 2;
			this.ssSyntaxEditor.Text = "ssSyntaxEditor";
			// 
			// tsslPosition
			// 
			this.tsslPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsslPosition.Name = "tsslPosition";
			this.tsslPosition.Size = new System.Drawing.Size(73, 17);
			this.tsslPosition.Text = "<position>";
			// 
			// tsslSelectionLength
			// 
			this.tsslSelectionLength.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsslSelectionLength.Name = "tsslSelectionLength";
			this.tsslSelectionLength.Size = new System.Drawing.Size(117, 17);
			this.tsslSelectionLength.Text = "<selection length>";
			this.tsslSelectionLength.ToolTipText = "selection length";
			// 
			// tsslStatus
			// 
			this.tsslStatus.Name = "tsslStatus";
			this.tsslStatus.Size = new System.Drawing.Size(644, 17);
			this.tsslStatus.Spring = true;
			this.tsslStatus.Text = "<status>";
			this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// propertyGridDebug
			// 
			this.propertyGridDebug.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridDebug.Location = new System.Drawing.Point(0, 25);
			this.propertyGridDebug.Name = "propertyGridDebug";
			this.propertyGridDebug.Size = new System.Drawing.Size(371, 302);
			this.propertyGridDebug.TabIndex = 5;
			this.propertyGridDebug.Visible = false;
			// 
			// tsDebug
			// 
			this.tsDebug.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDebugParseAllTokens,
            this.tsbDebugCurrentStatement,
            this.tsbDebugCurrentStatement2,
            this.tsbDebugCurrentStatement3});
			this.tsDebug.Location = new System.Drawing.Point(0, 0);
			this.tsDebug.Name = "tsDebug";
			this.tsDebug.Size = new System.Drawing.Size(371, 25);
			this.tsDebug.TabIndex = 4;
			this.tsDebug.Text = "toolStrip1";
			// 
			// tsbDebugParseAllTokens
			// 
			this.tsbDebugParseAllTokens.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbDebugParseAllTokens.Image = ((System.Drawing.Image)(resources.GetObject("tsbDebugParseAllTokens.Image")));
			this.tsbDebugParseAllTokens.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDebugParseAllTokens.Name = "tsbDebugParseAllTokens";
			this.tsbDebugParseAllTokens.Size = new System.Drawing.Size(66, 22);
			this.tsbDebugParseAllTokens.Text = "document";
			this.tsbDebugParseAllTokens.ToolTipText = "parse all tokens in document";
			this.tsbDebugParseAllTokens.Click += new System.EventHandler(this.tsbDebugParseAllTokens_Click);
			// 
			// tsbDebugCurrentStatement
			// 
			this.tsbDebugCurrentStatement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbDebugCurrentStatement.Image = ((System.Drawing.Image)(resources.GetObject("tsbDebugCurrentStatement.Image")));
			this.tsbDebugCurrentStatement.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDebugCurrentStatement.Name = "tsbDebugCurrentStatement";
			this.tsbDebugCurrentStatement.Size = new System.Drawing.Size(49, 22);
			this.tsbDebugCurrentStatement.Text = "current";
			this.tsbDebugCurrentStatement.ToolTipText = "parse current statement";
			this.tsbDebugCurrentStatement.Click += new System.EventHandler(this.tsbDebugCurrentStatement_Click);
			// 
			// tsbDebugCurrentStatement2
			// 
			this.tsbDebugCurrentStatement2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbDebugCurrentStatement2.Image = ((System.Drawing.Image)(resources.GetObject("tsbDebugCurrentStatement2.Image")));
			this.tsbDebugCurrentStatement2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDebugCurrentStatement2.Name = "tsbDebugCurrentStatement2";
			this.tsbDebugCurrentStatement2.Size = new System.Drawing.Size(58, 22);
			this.tsbDebugCurrentStatement2.Text = "current 2";
			this.tsbDebugCurrentStatement2.ToolTipText = "parse current statement";
			this.tsbDebugCurrentStatement2.Click += new System.EventHandler(this.tsbDebugCurrentStatement2_Click);
			// 
			// tsbDebugCurrentStatement3
			// 
			this.tsbDebugCurrentStatement3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbDebugCurrentStatement3.Image = ((System.Drawing.Image)(resources.GetObject("tsbDebugCurrentStatement3.Image")));
			this.tsbDebugCurrentStatement3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDebugCurrentStatement3.Name = "tsbDebugCurrentStatement3";
			this.tsbDebugCurrentStatement3.Size = new System.Drawing.Size(58, 22);
			this.tsbDebugCurrentStatement3.Text = "current 3";
			this.tsbDebugCurrentStatement3.ToolTipText = "parse current statement";
			this.tsbDebugCurrentStatement3.Click += new System.EventHandler(this.tsbDebugCurrentStatement3_Click);
			// 
			// splSidebar
			// 
			this.splSidebar.Dock = System.Windows.Forms.DockStyle.Right;
			this.splSidebar.Location = new System.Drawing.Point(464, 25);
			this.splSidebar.Name = "splSidebar";
			this.splSidebar.Size = new System.Drawing.Size(6, 353);
			this.splSidebar.TabIndex = 5;
			this.splSidebar.TabStop = false;
			this.splSidebar.Visible = false;
			// 
			// pnlSearchResultsTop
			// 
			this.pnlSearchResultsTop.Controls.Add(this.lblSearchResults);
			this.pnlSearchResultsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSearchResultsTop.Location = new System.Drawing.Point(3, 3);
			this.pnlSearchResultsTop.Name = "pnlSearchResultsTop";
			this.pnlSearchResultsTop.Size = new System.Drawing.Size(365, 25);
			this.pnlSearchResultsTop.TabIndex = 7;
			// 
			// lblSearchResults
			// 
			this.lblSearchResults.AutoSize = true;
			this.lblSearchResults.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSearchResults.Location = new System.Drawing.Point(3, 3);
			this.lblSearchResults.Name = "lblSearchResults";
			this.lblSearchResults.Size = new System.Drawing.Size(95, 17);
			this.lblSearchResults.TabIndex = 1;
			this.lblSearchResults.Text = "search results: ";
			// 
			// tabSidebar
			// 
			this.tabSidebar.Controls.Add(this.tpgMap);
			this.tabSidebar.Controls.Add(this.tpgSearch);
			this.tabSidebar.Controls.Add(this.tpgDebug);
			this.tabSidebar.Dock = System.Windows.Forms.DockStyle.Right;
			this.tabSidebar.Location = new System.Drawing.Point(470, 25);
			this.tabSidebar.Name = "tabSidebar";
			this.tabSidebar.SelectedIndex = 0;
			this.tabSidebar.Size = new System.Drawing.Size(379, 353);
			this.tabSidebar.TabIndex = 10;
			this.tabSidebar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabSidebar_KeyDown);
			// 
			// tpgMap
			// 
			this.tpgMap.Controls.Add(this.tvwDocumentMap);
			this.tpgMap.Controls.Add(this.label1);
			this.tpgMap.Controls.Add(this.tsDocumentMap);
			this.tpgMap.Location = new System.Drawing.Point(4, 22);
			this.tpgMap.Name = "tpgMap";
			this.tpgMap.Padding = new System.Windows.Forms.Padding(3);
			this.tpgMap.Size = new System.Drawing.Size(371, 327);
			this.tpgMap.TabIndex = 1;
			this.tpgMap.Text = "document map";
			this.tpgMap.UseVisualStyleBackColor = true;
			// 
			// tvwDocumentMap
			// 
			this.tvwDocumentMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvwDocumentMap.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tvwDocumentMap.ImageIndex = 0;
			this.tvwDocumentMap.ImageList = this.imgDocumentMap;
			this.tvwDocumentMap.Location = new System.Drawing.Point(3, 28);
			this.tvwDocumentMap.Name = "tvwDocumentMap";
			this.tvwDocumentMap.SelectedImageIndex = 0;
			this.tvwDocumentMap.Size = new System.Drawing.Size(365, 296);
			this.tvwDocumentMap.TabIndex = 13;
			this.tvwDocumentMap.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDocumentMap_AfterSelect);
			// 
			// imgDocumentMap
			// 
			this.imgDocumentMap.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgDocumentMap.ImageStream")));
			this.imgDocumentMap.TransparentColor = System.Drawing.Color.Transparent;
			this.imgDocumentMap.Images.SetKeyName(0, "editor_outlining_range.png");
			this.imgDocumentMap.Images.SetKeyName(1, "editor_outlining_statement.png");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(41, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "document map";
			// 
			// tsDocumentMap
			// 
			this.tsDocumentMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDocumentMapRefresh});
			this.tsDocumentMap.Location = new System.Drawing.Point(3, 3);
			this.tsDocumentMap.Name = "tsDocumentMap";
			this.tsDocumentMap.Size = new System.Drawing.Size(365, 25);
			this.tsDocumentMap.TabIndex = 10;
			this.tsDocumentMap.Text = "toolStrip1";
			// 
			// tsbDocumentMapRefresh
			// 
			this.tsbDocumentMapRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDocumentMapRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbDocumentMapRefresh.Image")));
			this.tsbDocumentMapRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDocumentMapRefresh.Name = "tsbDocumentMapRefresh";
			this.tsbDocumentMapRefresh.Size = new System.Drawing.Size(23, 22);
			this.tsbDocumentMapRefresh.Text = "refresh";
			this.tsbDocumentMapRefresh.ToolTipText = "refresh document map";
			this.tsbDocumentMapRefresh.Click += new System.EventHandler(this.tsbDocumentMapRefresh_Click);
			// 
			// tpgSearch
			// 
			this.tpgSearch.Controls.Add(this.lvwSearchResults);
			this.tpgSearch.Controls.Add(this.pnlSearchResultsTop);
			this.tpgSearch.Location = new System.Drawing.Point(4, 22);
			this.tpgSearch.Name = "tpgSearch";
			this.tpgSearch.Padding = new System.Windows.Forms.Padding(3);
			this.tpgSearch.Size = new System.Drawing.Size(371, 327);
			this.tpgSearch.TabIndex = 0;
			this.tpgSearch.Text = "search results";
			this.tpgSearch.UseVisualStyleBackColor = true;
			// 
			// lvwSearchResults
			// 
			this.lvwSearchResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.lvwSearchResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwSearchResults.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvwSearchResults.FullRowSelect = true;
			this.lvwSearchResults.GridLines = true;
			this.lvwSearchResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwSearchResults.HideSelection = false;
			this.lvwSearchResults.Location = new System.Drawing.Point(3, 28);
			this.lvwSearchResults.MultiSelect = false;
			this.lvwSearchResults.Name = "lvwSearchResults";
			this.lvwSearchResults.Size = new System.Drawing.Size(365, 296);
			this.lvwSearchResults.TabIndex = 13;
			this.lvwSearchResults.UseCompatibleStateImageBehavior = false;
			this.lvwSearchResults.View = System.Windows.Forms.View.Details;
			this.lvwSearchResults.SelectedIndexChanged += new System.EventHandler(this.lvwSearchResults_SelectedIndexChanged);
			this.lvwSearchResults.Resize += new System.EventHandler(this.lvwSearchResults_Resize);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "colLine";
			this.columnHeader1.Width = 163;
			// 
			// tpgDebug
			// 
			this.tpgDebug.Controls.Add(this.propertyGridDebug);
			this.tpgDebug.Controls.Add(this.tsDebug);
			this.tpgDebug.Location = new System.Drawing.Point(4, 22);
			this.tpgDebug.Name = "tpgDebug";
			this.tpgDebug.Size = new System.Drawing.Size(371, 327);
			this.tpgDebug.TabIndex = 2;
			this.tpgDebug.Text = "debug";
			this.tpgDebug.ToolTipText = "parser debug info";
			this.tpgDebug.UseVisualStyleBackColor = true;
			// 
			// syntaxeditor
			// 
			this.syntaxeditor.AllowDrop = true;
			this.syntaxeditor.ContextMenuStrip = this.cmsEditor;
			this.syntaxeditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.syntaxeditor.IsDefaultContextMenuEnabled = false;
			this.syntaxeditor.IsImeEnabled = false;
			this.syntaxeditor.Location = new System.Drawing.Point(0, 25);
			this.syntaxeditor.Name = "syntaxeditor";
			this.syntaxeditor.Size = new System.Drawing.Size(464, 353);
			this.syntaxeditor.TabIndex = 0;
			this.syntaxeditor.DocumentIsModifiedChanged += new System.EventHandler(this.syntaxeditor_DocumentModifiedChanged);
			this.syntaxeditor.OverlayPaneClosed += new System.EventHandler<ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.OverlayPaneEventArgs>(this.syntaxeditor_OverlayPaneClosed);
			this.syntaxeditor.OverlayPaneOpened += new System.EventHandler<ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.OverlayPaneEventArgs>(this.syntaxeditor_OverlayPaneOpened);
			this.syntaxeditor.ViewSelectionChanged += new System.EventHandler<ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.EditorViewSelectionEventArgs>(this.syntaxeditor_ViewSelectionChanged);
			this.syntaxeditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.syntaxeditor_KeyDown);
			// 
			// seldeNia
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.syntaxeditor);
			this.Controls.Add(this.splSidebar);
			this.Controls.Add(this.tabSidebar);
			this.Controls.Add(this.ssSyntaxEditor);
			this.Controls.Add(this.tsSyntaxEditor);
			this.Name = "seldeNia";
			this.Size = new System.Drawing.Size(849, 400);
			this.cmsEditor.ResumeLayout(false);
			this.tsSyntaxEditor.ResumeLayout(false);
			this.tsSyntaxEditor.PerformLayout();
			this.ssSyntaxEditor.ResumeLayout(false);
			this.ssSyntaxEditor.PerformLayout();
			this.tsDebug.ResumeLayout(false);
			this.tsDebug.PerformLayout();
			this.pnlSearchResultsTop.ResumeLayout(false);
			this.pnlSearchResultsTop.PerformLayout();
			this.tabSidebar.ResumeLayout(false);
			this.tpgMap.ResumeLayout(false);
			this.tpgMap.PerformLayout();
			this.tsDocumentMap.ResumeLayout(false);
			this.tsDocumentMap.PerformLayout();
			this.tpgSearch.ResumeLayout(false);
			this.tpgDebug.ResumeLayout(false);
			this.tpgDebug.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
