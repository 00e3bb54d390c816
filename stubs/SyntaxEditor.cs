// Stand-in for the Actipro SyntaxEditor for WinForms control (namespace
// ActiproSoftware.UI.WinForms.Controls.SyntaxEditor), which no registry here serves. The editor is
// a Control whose view is a plain multi-line TextBox; the document model, undo, outlining and the
// language services work for real. Drawing (syntax colours, margins, folding glyphs, whitespace
// marks, current-line and highlight backgrounds) is not rebuilt: those settings are only kept.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Searching;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Indicators;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor
{
    public interface ITextView
    {
        SyntaxEditor SyntaxEditor { get; }
        PropertyDictionary Properties { get; }
    }

    public interface IEditorView : ITextView
    {
        IEditorViewSelection Selection { get; }
        IEditorViewScroller Scroller { get; }
        string SelectedText { get; set; }
        ITextSnapshot CurrentSnapshot { get; }
        IEditorViewTextChangeActions TextChangeActions { get; }
        IEditorViewOverlayPaneCollection OverlayPanes { get; }
        bool IsActive { get; }
        ITextSnapshotReader GetReader();
        void CopyToClipboard();
        void CutToClipboard();
        void PasteFromClipboard();
        /// <summary>Replaces a range of the document as a user edit, unless the document is read-only.</summary>
        bool ReplaceText(int offset, int length, string text);
    }

    public interface IEditorDocument : ICodeDocument
    {
        OutliningMode OutliningMode { get; set; }
        IOutliningManager OutliningManager { get; }
        IUndoHistory UndoHistory { get; }
        bool IsModified { get; set; }
        bool IsReadOnly { get; set; }
        bool AutoConvertTabsToSpaces { get; set; }
        int TabSize { get; set; }
        PropertyDictionary Properties { get; }
        IIndicatorManager IndicatorManager { get; }
        string Text { get; }
        bool LoadFile(string path);
        bool SaveFile(string path, LineTerminator lineTerminator);
    }

    public interface IEditorViewSelection
    {
        int StartOffset { get; set; }
        int EndOffset { get; }
        int CaretOffset { get; set; }
        TextPosition CaretPosition { get; set; }
        TextSnapshotOffset EndSnapshotOffset { get; }
        TextRange TextRange { get; set; }
        TextSnapshotRange SnapshotRange { get; }
        void SelectRange(TextRange range);
        void SelectAll();
    }

    public interface IEditorViewScroller
    {
        void ScrollToCaret();
        void ScrollLineToVisibleMiddle();
    }

    public interface IEditorViewTextChangeActions
    {
        void ConvertTabsToSpaces();
        void ConvertSpacesToTabs();
        void TrimAllTrailingWhitespace();
        void CommentLines();
        void UncommentLines();
        void Indent();
        void Outdent();
        void ChangeCharacterCasing(ActiproSoftware.Text.CharacterCasing casing);
    }

    public interface IOverlayPane
    {
        string Key { get; }
    }

    public interface IEditorViewOverlayPaneCollection
    {
        IOverlayPane this[string key] { get; }
        IOverlayPane AddSearch(bool isReplaceVisible);
    }

    public interface IEditorDocumentTextChangeEventSink
    {
        void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e);
        void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e);
    }

    public class EditorSnapshotChangingEventArgs : EventArgs
    {
        public EditorSnapshotChangingEventArgs(string typedText)
        {
            TypedText = typedText;
        }

        public string TypedText { get; }
    }

    public class EditorSnapshotChangedEventArgs : EventArgs
    {
        public EditorSnapshotChangedEventArgs(TextSnapshotChangedEventArgs change)
        {
            TypedText = change.TypedText;
            OldSnapshot = change.OldSnapshot;
            NewSnapshot = change.NewSnapshot;
        }

        public string TypedText { get; }
        public ITextSnapshot OldSnapshot { get; }
        public ITextSnapshot NewSnapshot { get; }
    }

    public class EditorViewSelectionEventArgs : EventArgs
    {
        public EditorViewSelectionEventArgs(IEditorView view, TextPosition caretPosition, int caretDisplayCharacterColumn)
        {
            View = view;
            CaretPosition = caretPosition;
            CaretDisplayCharacterColumn = caretDisplayCharacterColumn;
        }

        public IEditorView View { get; }
        public TextPosition CaretPosition { get; }
        /// <summary>One-based column, with tabs expanded to the tab size.</summary>
        public int CaretDisplayCharacterColumn { get; }
    }

    public class EditorViewSearchEventArgs : EventArgs
    {
        public EditorViewSearchEventArgs(IEditorView view, ISearchResultSet resultSet)
        {
            View = view;
            ResultSet = resultSet;
        }

        public IEditorView View { get; }
        public ISearchResultSet ResultSet { get; }
    }

    public class OverlayPaneEventArgs : EventArgs
    {
        public OverlayPaneEventArgs(IOverlayPane pane)
        {
            Pane = pane;
        }

        public IOverlayPane Pane { get; }
    }

    /// <summary>
    /// The classification types of the editor's display items.
    /// </summary>
    public class DisplayItemClassificationTypeProvider
    {
        private class ClassificationType : IClassificationType
        {
            public ClassificationType(string key)
            {
                Key = key;
            }

            public string Key { get; }
        }

        /// <summary>
        /// This stub defines only these two display item types, and RegisterAll registers just
        /// them; Actipro's provider offers and registers many more display item classification
        /// types.
        /// </summary>
        private static readonly IClassificationType delimiterMatching = new ClassificationType("DelimiterMatching");
        private static readonly IClassificationType currentLine = new ClassificationType("CurrentLine");

        public IClassificationType DelimiterMatching => delimiterMatching;
        public IClassificationType CurrentLine => currentLine;

        /// <summary>Gives each display item a style in the ambient registry.</summary>
        public void RegisterAll()
        {
            foreach (IClassificationType type in new[] { delimiterMatching, currentLine })
                Highlighting.AmbientHighlightingStyleRegistry.Instance.Register(type);
        }
    }

    /// <summary>
    /// The editor's document: the text model plus the editing settings, outlining and indicators.
    /// </summary>
    public class EditorDocument : TextDocument, IEditorDocument
    {
        private bool _isModified;
        private bool _loading;
        private OutliningMode _outliningMode = OutliningMode.Automatic;

        public EditorDocument()
        {
            OutliningManager = new OutliningManager(this);
            IndicatorManager = new IndicatorManager(this);
            TextChanged += (sender, e) =>
            {
                if ((e.DeletedLength > 0 || e.InsertedLength > 0) && !_loading)
                    IsModified = true;
                OutliningManager.Update();
            };
        }

        public event EventHandler IsModifiedChanged;
        internal event EventHandler LanguageChanged;

        /// <summary>The language's document tagger providers create their taggers for this document.</summary>
        protected override void OnLanguageChanged()
        {
            foreach (ICodeDocumentTaggerProvider provider in Language?.Services.OfType<ICodeDocumentTaggerProvider>() ?? Enumerable.Empty<ICodeDocumentTaggerProvider>())
                provider.OnDocumentLanguageAttached(this);
            LanguageChanged?.Invoke(this, EventArgs.Empty);
        }

        public OutliningManager OutliningManager { get; }
        IOutliningManager IEditorDocument.OutliningManager => OutliningManager;
        public IndicatorManager IndicatorManager { get; }
        IIndicatorManager IEditorDocument.IndicatorManager => IndicatorManager;
        IUndoHistory IEditorDocument.UndoHistory => UndoHistory;
        public bool AutoConvertTabsToSpaces { get; set; }
        public int TabSize { get; set; } = 4;

        public OutliningMode OutliningMode
        {
            get { return _outliningMode; }
            set
            {
                _outliningMode = value;
                OutliningManager.Update();
            }
        }

        public bool IsModified
        {
            get { return _isModified; }
            set
            {
                if (_isModified == value)
                    return;
                _isModified = value;
                IsModifiedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The display width of a text, each tab reaching the next tab stop.</summary>
        internal int DisplayWidth(string text)
        {
            int tabSize = Math.Max(1, TabSize);
            int width = 0;
            foreach (char c in text)
                width = c == '\t' ? (width / tabSize + 1) * tabSize : width + 1;
            return width;
        }

        public bool LoadFile(string path)
        {
            _loading = true;
            SetText(File.ReadAllText(path));
            _loading = false;
            UndoHistory.Clear();
            IsModified = false;
            return true;
        }

        public bool SaveFile(string path, LineTerminator lineTerminator)
        {
            // Only CarriageReturnNewline changes the line ends here, so any other terminator is
            // written with the document's LF line ends, whereas the real SaveFile writes the line
            // terminator it is given.
            string text = lineTerminator == LineTerminator.CarriageReturnNewline ? Text.Replace("\n", "\r\n") : Text;
            File.WriteAllText(path, text, new UTF8Encoding(false));
            return true;
        }
    }

    /// <summary>
    /// The editor's one view. It keeps the selection in document offsets and mirrors the text and
    /// selection into the TextBox, whose own edits come back as document changes.
    /// </summary>
    public class EditorView : IEditorView, IEditorViewSelection, IEditorViewScroller
    {
        private readonly SyntaxEditor _editor;
        private readonly TextBox _textBox;
        private int _anchor;
        private int _caret;
        private bool _syncing;

        internal EditorView(SyntaxEditor editor, TextBox textBox)
        {
            _editor = editor;
            _textBox = textBox;
            TextChangeActions = new EditorViewTextChangeActions(this);
            OverlayPanes = new OverlayPaneCollection(this);
            _textBox.TextChanged += TextBox_TextChanged;
            _textBox.KeyUp += (sender, e) => ReadSelectionFromTextBox();
            _textBox.MouseUp += (sender, e) => ReadSelectionFromTextBox();
            _textBox.Enter += (sender, e) => ReadSelectionFromTextBox();
        }

        public SyntaxEditor SyntaxEditor => _editor;
        public EditorDocument Document => (EditorDocument)_editor.Document;
        public ITextSnapshot CurrentSnapshot => Document.CurrentSnapshot;
        public IEditorViewSelection Selection => this;
        public IEditorViewScroller Scroller => this;
        public IEditorViewTextChangeActions TextChangeActions { get; }
        public OverlayPaneCollection OverlayPanes { get; }
        IEditorViewOverlayPaneCollection IEditorView.OverlayPanes => OverlayPanes;
        public bool IsActive => true;
        public TextBox TextBox => _textBox;
        public PropertyDictionary Properties { get; } = new PropertyDictionary();

        public ITextSnapshotReader GetReader() => CurrentSnapshot.GetReader(_caret);

        #region Selection

        public int StartOffset
        {
            get { return Math.Min(_anchor, _caret); }
            set { Select(value, value); }
        }

        public int EndOffset => Math.Max(_anchor, _caret);

        public int CaretOffset
        {
            get { return _caret; }
            set { Select(value, value); }
        }

        public TextPosition CaretPosition
        {
            get { return CurrentSnapshot.OffsetToPosition(_caret); }
            set { CaretOffset = CurrentSnapshot.PositionToOffset(value); }
        }

        public TextSnapshotOffset EndSnapshotOffset => new TextSnapshotOffset(CurrentSnapshot, EndOffset);

        public TextRange TextRange
        {
            get { return new TextRange(_anchor, _caret); }
            set { Select(value.StartOffset, value.EndOffset); }
        }

        public TextSnapshotRange SnapshotRange => new TextSnapshotRange(CurrentSnapshot, StartOffset, EndOffset);

        public void SelectRange(TextRange range) => Select(range.StartOffset, range.EndOffset);

        public void SelectAll() => Select(0, CurrentSnapshot.Length);

        /// <summary>Selects from anchor to caret, both clamped to the text.</summary>
        public void Select(int anchor, int caret)
        {
            int length = CurrentSnapshot.Length;
            _anchor = Math.Max(0, Math.Min(anchor, length));
            _caret = Math.Max(0, Math.Min(caret, length));
            WriteSelectionToTextBox();
            _editor.RaiseViewSelectionChanged();
        }

        public string SelectedText
        {
            get { return CurrentSnapshot.GetSubstring(StartOffset, EndOffset - StartOffset); }
            set
            {
                int start = StartOffset;
                string text = TextDocument.NormalizeLineEnds(value);
                if (ReplaceText(start, EndOffset - start, text))
                    Select(start + text.Length, start + text.Length);
            }
        }

        public bool ReplaceText(int offset, int length, string text)
        {
            if (Document.IsReadOnly)
                return false;
            Document.Replace(offset, length, text, null);
            return true;
        }

        #endregion

        #region Scroller

        public void ScrollToCaret()
        {
            _textBox.ScrollToCaret();
        }

        /// <summary>
        /// In this stub this only scrolls the caret into view, the same as ScrollToCaret, whereas
        /// the real method brings the caret's line to the middle of the view.
        /// </summary>
        public void ScrollLineToVisibleMiddle()
        {
            _textBox.ScrollToCaret();
        }

        #endregion

        #region Clipboard

        /// <summary>
        /// Only plain text goes on the clipboard, since CanCutCopyDragWithHtml and
        /// CanCutCopyDragWithRtf are kept but never read; the real editor also puts HTML and RTF
        /// formats on the clipboard while those settings are on.
        /// </summary>
        public void CopyToClipboard()
        {
            if (SelectedText.Length > 0)
                Clipboard.SetText(SelectedText);
        }

        public void CutToClipboard()
        {
            if (SelectedText.Length == 0 || Document.IsReadOnly)
                return;
            CopyToClipboard();
            SelectedText = string.Empty;
        }

        public void PasteFromClipboard()
        {
            if (Clipboard.ContainsText())
                SelectedText = Clipboard.GetText();
        }

        #endregion

        #region TextBox mirror

        private bool ViewUsesCrLf => _textBox.Text.Contains("\r\n");

        internal int ToViewOffset(int offset)
        {
            if (!ViewUsesCrLf)
                return offset;
            string text = CurrentSnapshot.Text;
            int lineEnds = 0;
            for (int i = 0; i < offset && i < text.Length; i++)
                if (text[i] == '\n')
                    lineEnds++;
            return offset + lineEnds;
        }

        private int ToDocumentOffset(int viewOffset)
        {
            string viewText = _textBox.Text;
            int offset = 0;
            for (int i = 0; i < viewOffset && i < viewText.Length; i++)
                if (!(viewText[i] == '\r' && i + 1 < viewText.Length && viewText[i + 1] == '\n'))
                    offset++;
            return offset;
        }

        /// <summary>Called after each document change: the TextBox shows the new text.</summary>
        internal void OnDocumentChanged(TextSnapshotChangedEventArgs e)
        {
            if (!_syncing)
            {
                // A change that did not come from the TextBox moves the selection with the text.
                _anchor = MoveOffset(_anchor, e);
                _caret = MoveOffset(_caret, e);
                _syncing = true;
                _textBox.Text = CurrentSnapshot.Text.Replace("\n", Environment.NewLine);
                _syncing = false;
                WriteSelectionToTextBox();
                _editor.RaiseViewSelectionChanged();
            }
            else
            {
                // Typed text: the caret follows it before anyone reads the new text.
                _anchor = _caret = e.Offset + e.InsertedLength;
            }
        }

        private static int MoveOffset(int offset, TextSnapshotChangedEventArgs e)
        {
            if (offset < e.Offset)
                return offset;
            if (offset >= e.Offset + e.DeletedLength)
                return offset + e.InsertedLength - e.DeletedLength;
            return e.Offset + e.InsertedLength;
        }

        private void WriteSelectionToTextBox()
        {
            if (_syncing)
                return;
            _syncing = true;
            int start = ToViewOffset(StartOffset);
            // Mono's TextBox may drop a selection over line ends unless it is first collapsed.
            _textBox.Select(start, 0);
            _textBox.Select(start, ToViewOffset(EndOffset) - start);
            _syncing = false;
        }

        private void ReadSelectionFromTextBox()
        {
            if (_syncing)
                return;
            int start = ToDocumentOffset(_textBox.SelectionStart);
            // Mono's SelectionLength counts line ends wrongly; the selected text is right.
            int end = ToDocumentOffset(_textBox.SelectionStart + _textBox.SelectedText.Length);
            // The caret stays at whichever end it was at before.
            bool caretAtStart = _caret == StartOffset && _caret != EndOffset && end != start;
            if (start == StartOffset && end == EndOffset)
                return;
            _anchor = caretAtStart ? end : start;
            _caret = caretAtStart ? start : end;
            _editor.RaiseViewSelectionChanged();
        }

        /// <summary>The user typed in the TextBox: the difference becomes one document change.</summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_syncing)
                return;
            string oldText = CurrentSnapshot.Text;
            string newText = TextDocument.NormalizeLineEnds(_textBox.Text);
            int prefix = 0;
            while (prefix < oldText.Length && prefix < newText.Length && oldText[prefix] == newText[prefix])
                prefix++;
            int suffix = 0;
            while (suffix < oldText.Length - prefix && suffix < newText.Length - prefix && oldText[oldText.Length - 1 - suffix] == newText[newText.Length - 1 - suffix])
                suffix++;
            string inserted = newText.Substring(prefix, newText.Length - prefix - suffix);
            _syncing = true;
            try
            {
                Document.Replace(prefix, oldText.Length - prefix - suffix, inserted, inserted);
            }
            finally
            {
                _syncing = false;
            }
            ReadSelectionFromTextBox();
            _editor.RaiseViewSelectionChanged();
        }

        #endregion
    }

    /// <summary>
    /// The editor control.
    /// </summary>
    public class SyntaxEditor : Control
    {
        private readonly TextBox _textBox;
        private readonly EditorView _view;
        private readonly EditorDocument _document;

        public SyntaxEditor()
        {
            _document = new EditorDocument();
            _textBox = new TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                AcceptsTab = true,
                WordWrap = false,
                HideSelection = false,
                ScrollBars = ScrollBars.Both,
                AutoSize = false,
            };
            Font = new Font(FontFamily.GenericMonospace, 10F);
            Controls.Add(_textBox);
            _view = new EditorView(this, _textBox);
            _document.TextChanging += (sender, e) => NotifySinks(sink => sink.NotifyDocumentTextChanging(this, new EditorSnapshotChangingEventArgs(e.TypedText)));
            _document.TextChanged += Document_TextChanged;
            _document.IsModifiedChanged += (sender, e) => DocumentIsModifiedChanged?.Invoke(this, EventArgs.Empty);
            _document.IsReadOnlyChanged += (sender, e) => _textBox.ReadOnly = _document.IsReadOnly;
            _document.LanguageChanged += (sender, e) =>
            {
                foreach (ITextViewTaggerProvider provider in _document.Language?.Services.OfType<ITextViewTaggerProvider>() ?? Enumerable.Empty<ITextViewTaggerProvider>())
                    provider.OnViewLanguageAttached(_view);
            };
            _textBox.KeyDown += TextBox_KeyDown;
            _textBox.KeyPress += (sender, e) => OnKeyPress(e);
            _textBox.KeyUp += (sender, e) => OnKeyUp(e);
        }

        public event EventHandler DocumentIsModifiedChanged;
        public event EventHandler<OverlayPaneEventArgs> OverlayPaneOpened;
        public event EventHandler<OverlayPaneEventArgs> OverlayPaneClosed;
        public event EventHandler<EditorViewSelectionEventArgs> ViewSelectionChanged;
        public event EventHandler<EditorViewSearchEventArgs> ViewSearch;

        /// <summary>The open completion list, which gets the command keys first.</summary>
        internal IntelliPrompt.Implementation.CompletionSession CompletionSession { get; set; }

        public IEditorDocument Document => _document;
        public IEditorView ActiveView => _view;
        public IEditorSearchOptions SearchOptions { get; } = new EditorSearchOptions();

        /// <summary>
        /// Kept but never read: Backspace is left to the TextBox, which deletes one character,
        /// whereas the real editor removes spaces back to the previous tab stop while this is on.
        /// </summary>
        public bool CanBackspaceOverSpacesToTabStop { get; set; } = true;
        public bool CanCutCopyDragWithHtml { get; set; } = true;
        public bool CanCutCopyDragWithRtf { get; set; } = true;
        /// <summary>
        /// Kept but never read: the TextBox caret cannot go past a line's end, whereas the real
        /// editor lets the caret move into virtual space there while this is on.
        /// </summary>
        public bool IsVirtualSpaceAtLineEndEnabled { get; set; } = true;
        public bool IsLineNumberMarginVisible { get; set; }
        public bool IsIndicatorMarginVisible { get; set; } = true;
        public bool IsRulerMarginVisible { get; set; }
        public bool IsWhitespaceVisible { get; set; }
        public bool IsCurrentLineHighlightingEnabled { get; set; }
        public bool AreIndentationGuidesVisible { get; set; } = true;
        public bool AreLineModificationMarksVisible { get; set; }
        public bool IsSelectionMarginVisible { get; set; } = true;
        public bool IsOutliningMarginVisible { get; set; } = true;
        public bool IsDefaultContextMenuEnabled { get; set; } = true;
        public bool IsImeEnabled { get; set; } = true;

        public override string Text
        {
            get { return _document == null ? string.Empty : _document.Text; }
            set
            {
                if (_document != null)
                    _document.SetText(value);
            }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set
            {
                base.ContextMenuStrip = value;
                // Mono's TextBox has a menu of its own, which would win over the strip.
                _textBox.ContextMenu = null;
                _textBox.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// The view fills what the docked overlay panes leave; under Mono a docked multi-line
        /// TextBox keeps its first height, so its bounds are set here.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int top = Controls.Cast<Control>().Where(c => c != _textBox && c.Visible && c.Dock == DockStyle.Top).Sum(c => c.Height);
            _textBox.SetBounds(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top));
        }

        /// <summary>The focus goes on to the view, which takes the keys.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _textBox.Focus();
        }

        private void Document_TextChanged(object sender, TextSnapshotChangedEventArgs e)
        {
            _view.OnDocumentChanged(e);
            OnTextChanged(EventArgs.Empty);
            if (e.DeletedLength > 0 || e.InsertedLength > 0)
                NotifySinks(sink => sink.NotifyDocumentTextChanged(this, new EditorSnapshotChangedEventArgs(e)));
        }

        private void NotifySinks(Action<IEditorDocumentTextChangeEventSink> notify)
        {
            if (_document.Language == null)
                return;
            foreach (IEditorDocumentTextChangeEventSink sink in _document.Language.Services.OfType<IEditorDocumentTextChangeEventSink>().ToList())
                notify(sink);
        }

        /// <summary>The host sees the key first. A typed Tab becomes spaces to the next tab stop while AutoConvertTabsToSpaces is on.</summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled || e.KeyData != Keys.Tab || !_document.AutoConvertTabsToSpaces)
                return;
            e.SuppressKeyPress = true;
            TextPosition position = _view.CaretPosition;
            int column = _document.DisplayWidth(_view.CurrentSnapshot.Lines[position.Line].Text.Substring(0, position.Character));
            _view.SelectedText = new string(' ', _document.TabSize - column % _document.TabSize);
        }

        internal void RaiseViewSelectionChanged()
        {
            TextPosition position = _view.CaretPosition;
            int column = _document.DisplayWidth(_view.CurrentSnapshot.Lines[position.Line].Text.Substring(0, position.Character));
            ViewSelectionChanged?.Invoke(this, new EditorViewSelectionEventArgs(_view, position, column + 1));
        }

        internal void RaiseOverlayPaneOpened(IOverlayPane pane) => OverlayPaneOpened?.Invoke(this, new OverlayPaneEventArgs(pane));

        internal void RaiseOverlayPaneClosed(IOverlayPane pane) => OverlayPaneClosed?.Invoke(this, new OverlayPaneEventArgs(pane));

        internal void RaiseViewSearch(ISearchResultSet resultSet) => ViewSearch?.Invoke(this, new EditorViewSearchEventArgs(_view, resultSet));

        /// <summary>
        /// The editor's own commands: undo, redo, clipboard, select all, find and completion.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (CompletionSession != null && CompletionSession.ProcessKey(keyData))
                return true;
            switch (keyData)
            {
                case Keys.Control | Keys.Z:
                    _document.UndoHistory.Undo();
                    return true;
                case Keys.Control | Keys.Y:
                    _document.UndoHistory.Redo();
                    return true;
                case Keys.Control | Keys.C:
                    _view.CopyToClipboard();
                    return true;
                case Keys.Control | Keys.X:
                    _view.CutToClipboard();
                    return true;
                case Keys.Control | Keys.V:
                    _view.PasteFromClipboard();
                    return true;
                case Keys.Control | Keys.A:
                    _view.SelectAll();
                    return true;
                case Keys.Control | Keys.F:
                    _view.OverlayPanes.ShowFind();
                    return true;
                case Keys.Control | Keys.Space:
                    _document.Language?.GetService<ICompletionProvider>()?.RequestSession(_view, false);
                    return true;
            }
            ToolStripMenuItem item = ShortcutItem(ContextMenuStrip?.Items, keyData);
            if (item != null)
            {
                item.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The enabled menu item with these shortcut keys. Mono gives a closed ContextMenuStrip no
        /// shortcut keys, so the editor offers them to its menu.
        /// </summary>
        private static ToolStripMenuItem ShortcutItem(ToolStripItemCollection items, Keys keyData)
        {
            foreach (ToolStripMenuItem item in items?.OfType<ToolStripMenuItem>() ?? Enumerable.Empty<ToolStripMenuItem>())
            {
                if (item.Enabled && item.ShortcutKeys == keyData && !item.HasDropDownItems)
                    return item;
                ToolStripMenuItem child = ShortcutItem(item.DropDownItems, keyData);
                if (child != null)
                    return child;
            }
            return null;
        }
    }
}
