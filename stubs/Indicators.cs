// Stand-in for the Actipro SyntaxEditor indicator (bookmark) types, which no registry here serves.
// Drawing the indicator margin is not rebuilt.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Indicators
{
    public interface IBookmarkIndicatorManager
    {
        int Count { get; }
        void Toggle(ITextSnapshotLine line);
        void Clear();
        TagVersionRange<BookmarkIndicatorTag> FindNext(ITextSnapshotLine line, TagSearchOptions<BookmarkIndicatorTag> options);
    }

    public interface IIndicatorManager
    {
        IBookmarkIndicatorManager Bookmarks { get; }
    }

    public class IndicatorManager : IIndicatorManager
    {
        public IndicatorManager(EditorDocument document)
        {
            Bookmarks = new BookmarkIndicatorManager(document);
        }

        public IBookmarkIndicatorManager Bookmarks { get; }
    }

    /// <summary>
    /// Bookmarks on document lines. Each keeps the range of its line, translated to the current
    /// text, so it follows that text across edits.
    /// </summary>
    public class BookmarkIndicatorManager : IBookmarkIndicatorManager
    {
        private readonly EditorDocument _document;
        private readonly List<TagVersionRange<BookmarkIndicatorTag>> _bookmarks = new List<TagVersionRange<BookmarkIndicatorTag>>();

        public BookmarkIndicatorManager(EditorDocument document)
        {
            _document = document;
        }

        public int Count => _bookmarks.Count;

        private int LineOf(TagVersionRange<BookmarkIndicatorTag> bookmark) => bookmark.VersionRange.Translate(_document.CurrentSnapshot).StartPosition.Line;

        /// <summary>Removes the bookmarks on the line, or adds one when it has none.</summary>
        public void Toggle(ITextSnapshotLine line)
        {
            if (_bookmarks.RemoveAll(b => LineOf(b) == line.Index) == 0)
                _bookmarks.Add(new TagVersionRange<BookmarkIndicatorTag>(new TextVersionRange(new TextSnapshotRange(_document.CurrentSnapshot, line.StartOffset, line.EndOffset)), new BookmarkIndicatorTag()));
        }

        public void Clear() => _bookmarks.Clear();

        /// <summary>
        /// The first bookmark after the line (before it when searching up) that passes the filter;
        /// with wrapping, the search goes on from the other end up to the line itself.
        /// </summary>
        public TagVersionRange<BookmarkIndicatorTag> FindNext(ITextSnapshotLine line, TagSearchOptions<BookmarkIndicatorTag> options)
        {
            var found = _bookmarks.Where(b => options.Filter == null || options.Filter(b))
                .Select(b => new { Bookmark = b, Line = LineOf(b) }).OrderBy(b => b.Line).ToList();
            if (options.SearchUp)
                found.Reverse();
            var next = found.FirstOrDefault(b => options.SearchUp ? b.Line < line.Index : b.Line > line.Index);
            if (next == null && options.CanWrap)
                next = found.FirstOrDefault();
            return next?.Bookmark;
        }
    }
}
