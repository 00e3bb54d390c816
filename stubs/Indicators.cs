// Stand-in for the Actipro SyntaxEditor indicator (bookmark) types, which no registry here serves.
// Drawing the indicator margin is not rebuilt.
using System;
using System.Collections.Generic;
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

    public class BookmarkIndicatorManager : IBookmarkIndicatorManager
    {
        private readonly EditorDocument _document;

        public BookmarkIndicatorManager(EditorDocument document)
        {
            _document = document;
        }

        public int Count => 0;

        public void Toggle(ITextSnapshotLine line) => throw new NotImplementedException();

        public void Clear() { }

        public TagVersionRange<BookmarkIndicatorTag> FindNext(ITextSnapshotLine line, TagSearchOptions<BookmarkIndicatorTag> options) => throw new NotImplementedException();
    }
}
