namespace DaldaTra.SQLEditor
{
    using System.Collections.Generic;
    using System.Linq;
    using ActiproSoftware.Text;

    /// <summary>
    /// Keeps the ranges of a document that the user highlighted. The ranges follow their text
    /// across edits. Drawing their background is left to the editor.
    /// </summary>
    public class HighlightRangeTagger
    {
        private readonly ICodeDocument _document;
        private readonly List<TextSnapshotRange> _ranges = new List<TextSnapshotRange>();

        public HighlightRangeTagger(ICodeDocument document)
        {
            _document = document;
        }

        public int Count => _ranges.Count;

        /// <summary>
        /// The highlighted ranges in the document's current text.
        /// </summary>
        public IEnumerable<TextSnapshotRange> Ranges => _ranges.Select(r => r.TranslateTo(_document.CurrentSnapshot, TextRangeTrackingModes.Default));

        public void HighlightRange(TextSnapshotRange range)
        {
            _ranges.Add(range);
        }

        public void Clear()
        {
            _ranges.Clear();
        }
    }
}
