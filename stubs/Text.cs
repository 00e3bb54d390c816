// Stand-in for the Actipro SyntaxEditor text model (ActiproSoftware.Text), which no registry here
// serves: documents hold their text as immutable snapshots with "\n" line ends, each change makes a
// new snapshot, and ranges translate between the snapshots of one document.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text
{
    public enum TextRangeTrackingModes { Default = 0 }

    public enum LineTerminator { Newline, CarriageReturnNewline }

    public enum CharacterCasing { Lower, Upper }

    public interface ITextDocument
    {
        ITextSnapshot CurrentSnapshot { get; }
    }

    public interface ICodeDocument : ITextDocument
    {
        ISyntaxLanguage Language { get; set; }
    }

    public interface ISyntaxLanguage
    {
        string Key { get; }
        void RegisterService<T>(T service) where T : class;
        T GetService<T>() where T : class;
        IEnumerable<object> Services { get; }
        List<IToken> Tokenize(string text);
    }

    public interface ITextSnapshotLine
    {
        int Index { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        string Text { get; }
    }

    public interface ITextSnapshotLineCollection
    {
        int Count { get; }
        ITextSnapshotLine this[int index] { get; }
    }

    public interface ITextStatistics
    {
        int Lines { get; }
    }

    public interface ITextSnapshotReaderOptions
    {
        int DefaultTokenLoadBufferLength { get; set; }
        int InitialTokenLoadBufferLength { get; set; }
    }

    public interface ITextSnapshotReader
    {
        ITextSnapshotReaderOptions Options { get; }
        IToken Token { get; }
        bool IsAtTokenStart { get; }
        bool IsAtSnapshotEnd { get; }
        string TokenText { get; }
        ITextSnapshot Snapshot { get; }
        IToken ReadToken();
        IToken ReadTokenReverse();
        bool ReadCharacterReverseThrough(char c);
    }

    public interface ITextSnapshot
    {
        ITextDocument Document { get; }
        int Version { get; }
        string Text { get; }
        int Length { get; }
        ITextSnapshotLineCollection Lines { get; }
        IReadOnlyList<IToken> Tokens { get; }
        string GetSubstring(int offset, int length);
        ITextSnapshotReader GetReader(int offset);
        ITextStatistics GetTextStatistics();
        TextPosition OffsetToPosition(int offset);
        int PositionToOffset(TextPosition position);
    }

    public interface ITextVersionRange
    {
        TextSnapshotRange Translate(ITextSnapshot snapshot);
    }

    public interface IUndoHistory
    {
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool Undo();
        bool Redo();
    }

    public interface IClassificationType
    {
        string Key { get; }
    }

    /// <summary>
    /// Properties attached to a document, keyed by any object.
    /// </summary>
    public class PropertyDictionary : Dictionary<object, object>
    {
        public bool TryGetValue<T>(object key, out T value)
        {
            if (base.TryGetValue(key, out object found) && found is T typed)
            {
                value = typed;
                return true;
            }
            value = default(T);
            return false;
        }
    }

    public struct TextRange
    {
        public TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; }
        public int EndOffset { get; }
        public int FirstOffset => Math.Min(StartOffset, EndOffset);
        public int LastOffset => Math.Max(StartOffset, EndOffset);
        public int AbsoluteLength => Math.Abs(EndOffset - StartOffset);
        public bool Contains(int offset) => offset >= FirstOffset && offset < LastOffset;
    }

    public struct TextPosition
    {
        public TextPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        /// <summary>Zero-based line.</summary>
        public int Line { get; }
        /// <summary>Zero-based character.</summary>
        public int Character { get; }
        /// <summary>One-based line, as shown to a user.</summary>
        public int DisplayLine => Line + 1;
        public int DisplayCharacter => Character + 1;
    }

    public struct TextSnapshotOffset
    {
        public TextSnapshotOffset(ITextSnapshot snapshot, int offset)
        {
            Snapshot = snapshot;
            Offset = offset;
        }

        public ITextSnapshot Snapshot { get; }
        public int Offset { get; }
        public bool IsDeleted => Snapshot == null || Offset < 0 || Offset > Snapshot.Length;
        public ITextSnapshotLine Line => Snapshot.Lines[Snapshot.OffsetToPosition(Offset).Line];
        public TextPosition Position => Snapshot.OffsetToPosition(Offset);
    }

    public struct TextSnapshotRange
    {
        public TextSnapshotRange(ITextSnapshot snapshot, int startOffset, int endOffset)
        {
            Snapshot = snapshot;
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public TextSnapshotRange(ITextSnapshot snapshot, TextRange range) : this(snapshot, range.StartOffset, range.EndOffset) { }

        public ITextSnapshot Snapshot { get; }
        public int StartOffset { get; }
        public int EndOffset { get; }
        public bool IsDeleted => Snapshot == null;
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public string Text => Snapshot.GetSubstring(Math.Min(StartOffset, EndOffset), Math.Abs(EndOffset - StartOffset));
        public TextPosition StartPosition => Snapshot.OffsetToPosition(StartOffset);
        public TextPosition EndPosition => Snapshot.OffsetToPosition(EndOffset);
        public ITextSnapshotLine StartLine => Snapshot.Lines[StartPosition.Line];
        public ITextSnapshotLine EndLine => Snapshot.Lines[EndPosition.Line];

        /// <summary>
        /// The modes argument is ignored in this stub, which only moves offsets by the recorded
        /// changes, unlike Actipro, which applies the given tracking modes to decide how range
        /// edges follow text inserted or deleted at them.
        /// </summary>
        public TextSnapshotRange TranslateTo(ITextSnapshot snapshot, TextRangeTrackingModes modes)
        {
            if (IsDeleted || snapshot == null || ReferenceEquals(snapshot, Snapshot))
                return IsDeleted ? this : new TextSnapshotRange(snapshot ?? Snapshot, StartOffset, EndOffset);
            TextDocument document = (TextDocument)Snapshot.Document;
            return new TextSnapshotRange(snapshot,
                document.TranslateOffset(StartOffset, Snapshot.Version, snapshot.Version, false),
                document.TranslateOffset(EndOffset, Snapshot.Version, snapshot.Version, true));
        }

        public static implicit operator TextRange(TextSnapshotRange range) => range.TextRange;
    }

    /// <summary>
    /// A range kept in one snapshot that is translated to later snapshots on demand.
    /// </summary>
    public class TextVersionRange : ITextVersionRange
    {
        private readonly TextSnapshotRange _range;

        public TextVersionRange(TextSnapshotRange range)
        {
            _range = range;
        }

        public TextSnapshotRange Translate(ITextSnapshot snapshot) => _range.TranslateTo(snapshot, TextRangeTrackingModes.Default);
    }

    /// <summary>
    /// One change between two versions of a document.
    /// </summary>
    internal struct TextChange
    {
        public int Offset;
        public int DeletedLength;
        public int InsertedLength;
    }

    internal class TextSnapshotLine : ITextSnapshotLine
    {
        private readonly TextSnapshot _snapshot;

        public TextSnapshotLine(TextSnapshot snapshot, int index, int start, int end)
        {
            _snapshot = snapshot;
            Index = index;
            StartOffset = start;
            EndOffset = end;
        }

        public int Index { get; }
        public int StartOffset { get; }
        /// <summary>The offset of the line end, or of the snapshot end on the last line.</summary>
        public int EndOffset { get; }
        public string Text => _snapshot.GetSubstring(StartOffset, EndOffset - StartOffset);
    }

    internal class TextSnapshotLineCollection : ITextSnapshotLineCollection
    {
        private readonly List<ITextSnapshotLine> _lines;

        public TextSnapshotLineCollection(List<ITextSnapshotLine> lines)
        {
            _lines = lines;
        }

        public int Count => _lines.Count;
        public ITextSnapshotLine this[int index] => _lines[index];
    }

    internal class TextStatistics : ITextStatistics
    {
        public int Lines { get; set; }
    }

    public class TextSnapshot : ITextSnapshot
    {
        private readonly ISyntaxLanguage _language;
        private List<IToken> _tokens;
        private TextSnapshotLineCollection _lines;

        public TextSnapshot(TextDocument document, int version, string text, ISyntaxLanguage language)
        {
            Document = document;
            Version = version;
            Text = text;
            _language = language;
        }

        public ITextDocument Document { get; }
        public int Version { get; }
        public string Text { get; }
        public int Length => Text.Length;

        public IReadOnlyList<IToken> Tokens
        {
            get
            {
                if (_tokens == null)
                    _tokens = _language != null ? _language.Tokenize(Text) : Lexing.Token.Whole(Text);
                return _tokens;
            }
        }

        public ITextSnapshotLineCollection Lines
        {
            get
            {
                if (_lines == null)
                {
                    var lines = new List<ITextSnapshotLine>();
                    int start = 0;
                    for (int i = 0; i < Text.Length; i++)
                    {
                        if (Text[i] == '\n')
                        {
                            lines.Add(new TextSnapshotLine(this, lines.Count, start, i));
                            start = i + 1;
                        }
                    }
                    lines.Add(new TextSnapshotLine(this, lines.Count, start, Text.Length));
                    _lines = new TextSnapshotLineCollection(lines);
                }
                return _lines;
            }
        }

        public string GetSubstring(int offset, int length) => Text.Substring(offset, length);

        public ITextSnapshotReader GetReader(int offset) => new TextSnapshotReader(this, offset);

        public ITextStatistics GetTextStatistics() => new TextStatistics { Lines = Lines.Count };

        public TextPosition OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, Length));
            // The last line that starts at or before the offset.
            int low = 0, high = Lines.Count - 1;
            while (low < high)
            {
                int middle = (low + high + 1) / 2;
                if (Lines[middle].StartOffset <= offset)
                    low = middle;
                else
                    high = middle - 1;
            }
            return new TextPosition(low, offset - Lines[low].StartOffset);
        }

        public int PositionToOffset(TextPosition position)
        {
            int line = Math.Max(0, Math.Min(position.Line, Lines.Count - 1));
            ITextSnapshotLine snapshotLine = Lines[line];
            return snapshotLine.StartOffset + Math.Max(0, Math.Min(position.Character, snapshotLine.EndOffset - snapshotLine.StartOffset));
        }
    }

    /// <summary>
    /// Holds the current snapshot of a text, the changes between its versions and the undo steps.
    /// </summary>
    public class TextDocument : ICodeDocument
    {
        private readonly List<TextChange> _changes = new List<TextChange>();
        private ISyntaxLanguage _language;
        private TextSnapshot _currentSnapshot;

        public TextDocument()
        {
            _currentSnapshot = new TextSnapshot(this, 0, string.Empty, null);
            UndoHistory = new UndoHistory(this);
        }

        /// <summary>Raised before each change, with the typed text when the user typed it.</summary>
        public event EventHandler<TextSnapshotChangedEventArgs> TextChanging;

        /// <summary>Raised after each change with the old and the new snapshot.</summary>
        public event EventHandler<TextSnapshotChangedEventArgs> TextChanged;

        public ITextSnapshot CurrentSnapshot => _currentSnapshot;

        public ISyntaxLanguage Language
        {
            get { return _language; }
            set
            {
                _language = value;
                TextSnapshot old = _currentSnapshot;
                _currentSnapshot = new TextSnapshot(this, old.Version, old.Text, value);
                OnLanguageChanged();
                TextChanged?.Invoke(this, new TextSnapshotChangedEventArgs(old, _currentSnapshot, null, 0, 0, 0));
            }
        }

        public PropertyDictionary Properties { get; } = new PropertyDictionary();

        public UndoHistory UndoHistory { get; }

        /// <summary>Raised when IsReadOnly changes.</summary>
        public event EventHandler IsReadOnlyChanged;

        private bool _isReadOnly;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                _isReadOnly = value;
                IsReadOnlyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Text
        {
            get { return _currentSnapshot.Text; }
            set { SetText(value); }
        }

        public static string NormalizeLineEnds(string text) => (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');

        /// <summary>Replaces the whole text as one undoable change.</summary>
        public void SetText(string text)
        {
            Replace(0, _currentSnapshot.Length, text, null);
        }

        /// <summary>
        /// Replaces length characters at offset with text, making a new snapshot and an undo step.
        /// </summary>
        public void Replace(int offset, int length, string text, string typedText)
        {
            ApplyChange(offset, length, NormalizeLineEnds(text), typedText, true);
        }

        internal void ApplyChange(int offset, int length, string text, string typedText, bool recordUndo)
        {
            TextSnapshot old = _currentSnapshot;
            string deleted = old.Text.Substring(offset, length);
            if (deleted == text)
                return;
            TextChanging?.Invoke(this, new TextSnapshotChangedEventArgs(old, old, typedText, offset, length, text.Length));
            _changes.Add(new TextChange { Offset = offset, DeletedLength = length, InsertedLength = text.Length });
            _currentSnapshot = new TextSnapshot(this, old.Version + 1, old.Text.Substring(0, offset) + text + old.Text.Substring(offset + length), _language);
            if (recordUndo)
                UndoHistory.Record(offset, deleted, text);
            TextChanged?.Invoke(this, new TextSnapshotChangedEventArgs(old, _currentSnapshot, typedText, offset, length, text.Length));
        }

        protected virtual void OnLanguageChanged() { }

        /// <summary>
        /// Maps an offset of one version onto a later version. An end offset stays before text
        /// inserted at it, a start offset moves past it only when the text was inserted before it.
        /// </summary>
        internal int TranslateOffset(int offset, int fromVersion, int toVersion, bool isEnd)
        {
            for (int v = fromVersion; v < toVersion && v < _changes.Count; v++)
            {
                TextChange change = _changes[v];
                if (offset < change.Offset || (offset == change.Offset && (isEnd || change.DeletedLength > 0)))
                    continue;
                if (offset >= change.Offset + change.DeletedLength)
                    offset += change.InsertedLength - change.DeletedLength;
                else
                    offset = change.Offset;
            }
            return offset;
        }
    }

    public class TextSnapshotChangedEventArgs : EventArgs
    {
        public TextSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, string typedText, int offset, int deletedLength, int insertedLength)
        {
            OldSnapshot = oldSnapshot;
            NewSnapshot = newSnapshot;
            TypedText = typedText;
            Offset = offset;
            DeletedLength = deletedLength;
            InsertedLength = insertedLength;
        }

        public ITextSnapshot OldSnapshot { get; }
        public ITextSnapshot NewSnapshot { get; }
        public string TypedText { get; }
        public int Offset { get; }
        public int DeletedLength { get; }
        public int InsertedLength { get; }
    }

    /// <summary>
    /// Undo and redo steps; each is itself applied as a new change.
    /// </summary>
    public class UndoHistory : IUndoHistory
    {
        private struct Step
        {
            public int Offset;
            public string Deleted;
            public string Inserted;
        }

        private readonly TextDocument _document;
        private readonly List<Step> _undo = new List<Step>();
        private readonly List<Step> _redo = new List<Step>();

        public UndoHistory(TextDocument document)
        {
            _document = document;
        }

        public bool CanUndo => _undo.Count > 0;
        public bool CanRedo => _redo.Count > 0;

        internal void Record(int offset, string deleted, string inserted)
        {
            _undo.Add(new Step { Offset = offset, Deleted = deleted, Inserted = inserted });
            _redo.Clear();
        }

        public void Clear()
        {
            _undo.Clear();
            _redo.Clear();
        }

        public bool Undo()
        {
            if (!CanUndo)
                return false;
            Step step = _undo[_undo.Count - 1];
            _undo.RemoveAt(_undo.Count - 1);
            _redo.Add(step);
            _document.ApplyChange(step.Offset, step.Inserted.Length, step.Deleted, null, false);
            return true;
        }

        public bool Redo()
        {
            if (!CanRedo)
                return false;
            Step step = _redo[_redo.Count - 1];
            _redo.RemoveAt(_redo.Count - 1);
            _undo.Add(step);
            _document.ApplyChange(step.Offset, step.Deleted.Length, step.Inserted, null, false);
            return true;
        }
    }
}
