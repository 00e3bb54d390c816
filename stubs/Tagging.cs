// Stand-in for the Actipro SyntaxEditor tagging types (ActiproSoftware.Text.Tagging), which no
// registry here serves: tagger providers registered on a language create their taggers when a
// document gets the language. Drawing tags is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;

namespace ActiproSoftware.Text.Tagging
{
    public class TagSearchOptions<T>
    {
        public bool CanWrap { get; set; }
        public bool SearchUp { get; set; }
        public Func<TagVersionRange<T>, bool> Filter { get; set; }
    }

    public class TagVersionRange<T>
    {
        public TagVersionRange(ITextVersionRange versionRange, T tag)
        {
            VersionRange = versionRange;
            Tag = tag;
        }

        public ITextVersionRange VersionRange { get; }
        public T Tag { get; }
    }
}

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>A provider that creates a tagger for a document.</summary>
    public interface ICodeDocumentTaggerProvider
    {
        void OnDocumentLanguageAttached(ICodeDocument document);
    }

    /// <summary>A provider that creates a tagger for a view.</summary>
    public interface ITextViewTaggerProvider
    {
        void OnViewLanguageAttached(ITextView view);
    }

    /// <summary>
    /// Creates one TTagger per view, through its constructor that takes the view, and keeps it
    /// in the view's properties under the provider's key.
    /// </summary>
    public class TextViewTaggerProvider<TTagger> : ITextViewTaggerProvider where TTagger : class
    {
        public TextViewTaggerProvider(object key)
        {
            Key = key;
        }

        public object Key { get; }

        public void OnViewLanguageAttached(ITextView view)
        {
            if (!view.Properties.ContainsKey(Key))
                view.Properties[Key] = Activator.CreateInstance(typeof(TTagger), view);
        }
    }

    /// <summary>
    /// Creates one TTagger per document, through its constructor that takes the document, and
    /// keeps it in the document's properties under the provider's key.
    /// </summary>
    public class CodeDocumentTaggerProvider<TTagger> : ICodeDocumentTaggerProvider where TTagger : class
    {
        public CodeDocumentTaggerProvider(object key)
        {
            Key = key;
        }

        public object Key { get; }

        public void OnDocumentLanguageAttached(ICodeDocument document)
        {
            if (document is TextDocument textDocument && !textDocument.Properties.ContainsKey(Key))
                textDocument.Properties[Key] = Activator.CreateInstance(typeof(TTagger), document);
        }
    }

    /// <summary>
    /// Asks the language's structure matcher at each caret move and text change of its view,
    /// and keeps the matched ranges. Drawing them is not rebuilt.
    /// </summary>
    public class DelimiterHighlightTagger
    {
        private readonly IEditorView _view;

        public DelimiterHighlightTagger(ITextView view)
        {
            _view = (IEditorView)view;
            view.SyntaxEditor.ViewSelectionChanged += (sender, e) => Update();
            view.SyntaxEditor.TextChanged += (sender, e) => Update();
        }

        /// <summary>The delimiter ranges paired at the caret, empty when nothing is paired.</summary>
        public IReadOnlyList<TextSnapshotRange> Ranges { get; private set; } = new TextSnapshotRange[0];

        private void Update()
        {
            ITextSnapshot snapshot = _view.CurrentSnapshot;
            StructureMatcher matcher = _view.SyntaxEditor.Document.Language?.GetService<StructureMatcher>();
            Ranges = matcher == null ? new TextSnapshotRange[0]
                : matcher.Match(new TextSnapshotOffset(snapshot, _view.Selection.CaretOffset), null).Results.Select(r => r.SnapshotRange).ToList();
        }
    }

    public class BookmarkIndicatorTag
    {
        public bool IsEnabled { get; set; } = true;
    }
}
