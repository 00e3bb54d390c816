// Stand-in for the Actipro SyntaxEditor tagging types (ActiproSoftware.Text.Tagging), which no
// registry here serves: tagger providers registered on a language create their taggers when a
// document gets the language. Drawing tags is not rebuilt.
using System;
using ActiproSoftware.Text.Tagging;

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

    public class TextViewTaggerProvider<TTagger> where TTagger : class
    {
        public TextViewTaggerProvider(object key)
        {
            Key = key;
        }

        public object Key { get; }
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

    public class DelimiterHighlightTagger
    {
    }

    public class BookmarkIndicatorTag
    {
        public bool IsEnabled { get; set; } = true;
    }
}
