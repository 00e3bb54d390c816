// Stand-in for the Actipro SyntaxEditor IntelliPrompt completion types, which no registry here
// serves.
using System.Collections.Generic;
using System.Drawing;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt
{
    using System;

    public enum CompletionFilterResult { Include, Exclude }

    public enum CompletionFilterDisplayMode { All, Tabbed }

    [Flags]
    public enum CompletionMatchOptions { None = 0, IsCaseInsensitive = 1, TargetsDisplayText = 2 }

    public interface IImageSourceProvider
    {
        Image GetImageSource();
    }

    public interface ICompletionItem
    {
        string Text { get; }
        object Tag { get; }
    }

    public interface ICompletionSession
    {
        bool IsOpen { get; }
    }

    public interface ICompletionProvider
    {
        bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
    }

    public delegate CompletionFilterResult CompletionFilterPredicate(ICompletionSession session, ICompletionItem item);
}

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public abstract class CompletionProviderBase : ICompletionProvider
    {
        public abstract bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
    }

    public class CompletionItem : ICompletionItem
    {
        public CompletionItem(string text, IImageSourceProvider imageSourceProvider, object descriptionProvider)
        {
            Text = text;
            ImageSourceProvider = imageSourceProvider;
        }

        public string Text { get; }
        public IImageSourceProvider ImageSourceProvider { get; }
        public object Tag { get; set; }
    }

    public class CompletionFilter
    {
        public CompletionFilter(string key, CompletionFilterPredicate predicate)
        {
            Key = key;
            Predicate = predicate;
        }

        public string Key { get; }
        public CompletionFilterPredicate Predicate { get; }
        public CompletionFilterDisplayMode DisplayMode { get; set; }
        public object Content { get; set; }
    }

    public class CompletionSession : ICompletionSession
    {
        public bool CanCommitWithoutPopup { get; set; }
        public bool CanFilterUnmatchedItems { get; set; }
        public bool CanHighlightMatchedText { get; set; }
        public CompletionMatchOptions MatchOptions { get; set; }
        public List<CompletionItem> Items { get; } = new List<CompletionItem>();
        public List<CompletionFilter> Filters { get; } = new List<CompletionFilter>();
        public bool IsOpen { get; private set; }

        public void SortItems()
        {
            Items.Sort((a, b) => string.Compare(a.Text, b.Text, System.StringComparison.OrdinalIgnoreCase));
        }

        public void Open(IEditorView view)
        {
            IsOpen = true;
        }
    }

    public class CollapsedRegionQuickInfoProvider
    {
    }
}
