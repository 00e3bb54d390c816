// Stand-in for the Actipro SyntaxEditor text change actions, which no registry here serves.
using System;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor
{
    /// <summary>
    /// Line and case actions on the view's selection. Each is one document change, so one undo step.
    /// </summary>
    public class EditorViewTextChangeActions : IEditorViewTextChangeActions
    {
        private readonly EditorView _view;

        public EditorViewTextChangeActions(EditorView view)
        {
            _view = view;
        }

        private int TabSize => Math.Max(1, _view.Document.TabSize);

        private string Delimiter => _view.Document.Language?.GetService<LineBasedLineCommenter>()?.StartDelimiter;

        /// <summary>Rewrites the leading white space of each selected line to the same width.</summary>
        public void ConvertTabsToSpaces() => ChangeSelectedLines(line => Lead(line, Width(line), false));

        public void ConvertSpacesToTabs() => ChangeSelectedLines(line => Lead(line, Width(line), true));

        public void TrimAllTrailingWhitespace() => ChangeLines(0, _view.CurrentSnapshot.Lines.Count - 1, line => line.TrimEnd(' ', '\t'), false);

        public void CommentLines()
        {
            string delimiter = Delimiter;
            if (!string.IsNullOrEmpty(delimiter))
                ChangeSelectedLines(line => line.Trim().Length == 0 ? line : delimiter + line);
        }

        public void UncommentLines()
        {
            string delimiter = Delimiter;
            if (string.IsNullOrEmpty(delimiter))
                return;
            ChangeSelectedLines(line =>
            {
                int start = line.Length - line.TrimStart(' ', '\t').Length;
                return string.CompareOrdinal(line, start, delimiter, 0, delimiter.Length) == 0 ? line.Remove(start, delimiter.Length) : line;
            });
        }

        public void Indent()
        {
            string indent = _view.Document.AutoConvertTabsToSpaces ? new string(' ', TabSize) : "\t";
            ChangeSelectedLines(line => line.Length == 0 ? line : indent + line);
        }

        public void Outdent()
        {
            ChangeSelectedLines(line =>
            {
                int width = Width(line);
                return Lead(line, Math.Max(0, width - (width % TabSize == 0 ? TabSize : width % TabSize)), line.TakeWhile(char.IsWhiteSpace).Contains('\t'));
            });
        }

        public void ChangeCharacterCasing(CharacterCasing casing)
        {
            int start = _view.StartOffset;
            int length = _view.EndOffset - start;
            string text = _view.SelectedText;
            string changed = casing == CharacterCasing.Upper ? text.ToUpperInvariant() : text.ToLowerInvariant();
            if (length == 0 || changed == text)
                return;
            TextRange selection = _view.TextRange;
            if (_view.ReplaceText(start, length, changed))
                _view.Select(selection.StartOffset, selection.EndOffset);
        }

        /// <summary>The display width of a line's leading white space.</summary>
        private int Width(string line) => _view.Document.DisplayWidth(line.Substring(0, line.Length - line.TrimStart(' ', '\t').Length));

        /// <summary>The line with its leading white space rebuilt to the given width.</summary>
        private string Lead(string line, int width, bool tabs)
        {
            string rest = line.TrimStart(' ', '\t');
            if (rest.Length == 0)
                return line;
            string lead = tabs ? new string('\t', width / TabSize) + new string(' ', width % TabSize) : new string(' ', width);
            return lead + rest;
        }

        /// <summary>
        /// The lines from the selection's start to its end; a selection that ends at the start of a
        /// line leaves that line out.
        /// </summary>
        private void ChangeSelectedLines(Func<string, string> change)
        {
            ITextSnapshot snapshot = _view.CurrentSnapshot;
            int first = snapshot.OffsetToPosition(_view.StartOffset).Line;
            TextPosition end = snapshot.OffsetToPosition(_view.EndOffset);
            int last = end.Character == 0 && end.Line > first ? end.Line - 1 : end.Line;
            ChangeLines(first, last, change, _view.EndOffset > _view.StartOffset);
        }

        /// <summary>
        /// Replaces the lines as one change. A selection then covers the changed lines; otherwise
        /// the caret keeps its place in its line's text.
        /// </summary>
        private void ChangeLines(int first, int last, Func<string, string> change, bool selectLines)
        {
            ITextSnapshot snapshot = _view.CurrentSnapshot;
            int start = snapshot.Lines[first].StartOffset;
            int end = snapshot.Lines[last].EndOffset;
            string[] lines = snapshot.GetSubstring(start, end - start).Split('\n');
            string[] changed = lines.Select(change).ToArray();
            if (changed.SequenceEqual(lines))
                return;
            string text = string.Join("\n", changed);
            TextPosition anchor = snapshot.OffsetToPosition(_view.TextRange.StartOffset);
            TextPosition caret = snapshot.OffsetToPosition(_view.CaretOffset);
            bool caretFirst = _view.CaretOffset < _view.TextRange.StartOffset;
            if (!_view.ReplaceText(start, end - start, text))
                return;
            if (selectLines)
                _view.Select(caretFirst ? start + text.Length : start, caretFirst ? start : start + text.Length);
            else
                _view.Select(Map(anchor, first, lines, changed), Map(caret, first, lines, changed));
        }

        /// <summary>
        /// An old position in the new text: in the unchanged end of its line it keeps its distance
        /// from the line end, elsewhere its column, clamped to the line.
        /// </summary>
        private int Map(TextPosition position, int first, string[] lines, string[] changed)
        {
            int character = position.Character;
            int i = position.Line - first;
            if (i >= 0 && i < lines.Length)
            {
                string before = lines[i], after = changed[i];
                int same = 0;
                while (same < before.Length && same < after.Length && before[before.Length - 1 - same] == after[after.Length - 1 - same])
                    same++;
                character = character >= before.Length - same ? character + after.Length - before.Length : Math.Min(character, after.Length);
            }
            return _view.CurrentSnapshot.Lines[position.Line].StartOffset + character;
        }
    }
}
