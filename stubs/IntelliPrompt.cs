// Stand-in for the Actipro SyntaxEditor IntelliPrompt completion types, which no registry here
// serves.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt
{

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
        /// <summary>
        /// descriptionProvider is dropped, so items in this stub carry no description, whereas
        /// Actipro's CompletionItem keeps it as its DescriptionProvider and shows it as the item's
        /// tooltip.
        /// </summary>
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

    /// <summary>
    /// A list at the caret. Typing filters it by the word at the caret, Up and Down move the
    /// selection, Enter or Tab puts the selected item's text in place of that word, and Esc,
    /// a caret outside the word or the view losing focus closes it. Filters show as tabs.
    /// </summary>
    public class CompletionSession : ICompletionSession
    {
        private EditorView _view;
        private Panel _popup;
        private TabControl _tabs;
        private ListBox _list;
        private int _start;

        /// <summary>
        /// This setting is never read here, so Open never inserts an item on its own. In Actipro it
        /// lets a single unambiguous match be committed without showing the list.
        /// </summary>
        public bool CanCommitWithoutPopup { get; set; }
        public bool CanFilterUnmatchedItems { get; set; }
        /// <summary>
        /// This setting is never read, and List_DrawItem draws each item's text plainly, whereas
        /// Actipro highlights the typed part of each item when it is set.
        /// </summary>
        public bool CanHighlightMatchedText { get; set; }
        public CompletionMatchOptions MatchOptions { get; set; }
        public List<CompletionItem> Items { get; } = new List<CompletionItem>();
        public List<CompletionFilter> Filters { get; } = new List<CompletionFilter>();
        public bool IsOpen { get; private set; }

        public void SortItems()
        {
            Items.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase));
        }

        public void Open(IEditorView view)
        {
            _view = (EditorView)view;
            SyntaxEditor editor = _view.SyntaxEditor;
            editor.CompletionSession?.Close();
            _start = WordStart(_view.Selection.CaretOffset);

            _list = new ListBox { DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 18, IntegralHeight = false, BorderStyle = BorderStyle.None, BackColor = SystemColors.Window, TabStop = false, Dock = DockStyle.Fill };
            _list.DrawItem += List_DrawItem;
            // A double click commits after the list has handled its mouse events.
            _list.DoubleClick += (sender, e) => editor.BeginInvoke((Func<bool>)Commit);
            _list.MouseUp += (sender, e) => _view.TextBox.Focus();
            _popup = new Panel { BorderStyle = BorderStyle.FixedSingle };
            _popup.Controls.Add(_list);
            if (Filters.Count > 0)
            {
                _tabs = new TabControl { Dock = DockStyle.Top, Height = 22, TabStop = false };
                foreach (CompletionFilter filter in Filters.OrderBy(f => f.DisplayMode == CompletionFilterDisplayMode.All ? 0 : 1))
                    _tabs.TabPages.Add(new TabPage(Convert.ToString(filter.Content ?? filter.Key)) { Tag = filter });
                _tabs.SelectedIndexChanged += (sender, e) => Refresh();
                _tabs.MouseUp += (sender, e) => _view.TextBox.Focus();
                _popup.Controls.Add(_tabs);
            }
            int width = 120;
            using (Graphics g = _view.TextBox.CreateGraphics())
            {
                foreach (CompletionItem item in Items)
                    width = Math.Max(width, (int)g.MeasureString(item.Text, editor.Font).Width + 40);
                if (_tabs != null)
                    width = Math.Max(width, _tabs.TabPages.Cast<TabPage>().Sum(t => (int)g.MeasureString(t.Text, editor.Font).Width + 20) + 8);
            }
            _popup.Size = new Size(width, Math.Min(8, Math.Max(3, Items.Count)) * 18 + 4 + (_tabs?.Height ?? 0));

            IsOpen = true;
            editor.CompletionSession = this;
            editor.Controls.Add(_popup);
            _popup.BringToFront();
            editor.ViewSelectionChanged += View_SelectionChanged;
            _view.TextBox.LostFocus += TextBox_LostFocus;
            Refresh();
            if (IsOpen)
                Place();
        }

        /// <summary>Shows the popup under the start of the word, or above it when there is no room below.</summary>
        private void Place()
        {
            TextBox box = _view.TextBox;
            int index = _view.ToViewOffset(_start);
            Point p = box.GetPositionFromCharIndex(Math.Min(index, Math.Max(0, box.TextLength - 1)));
            if (index >= box.TextLength && index > 0)
            {
                char last = box.Text[index - 1];
                p = last == '\n' ? new Point(1, p.Y + box.Font.Height) : new Point(p.X + TextRenderer.MeasureText(last.ToString(), box.Font, Size.Empty, TextFormatFlags.NoPadding).Width, p.Y);
            }
            p.Offset(box.Left, box.Top);
            int y = p.Y + box.Font.Height + 2;
            if (y + _popup.Height > box.Bottom && p.Y - _popup.Height >= box.Top)
                y = p.Y - _popup.Height;
            _popup.Location = new Point(Math.Max(0, Math.Min(p.X, box.Right - _popup.Width)), y);
        }

        public void Close()
        {
            if (!IsOpen)
                return;
            IsOpen = false;
            SyntaxEditor editor = _view.SyntaxEditor;
            if (editor.CompletionSession == this)
                editor.CompletionSession = null;
            editor.ViewSelectionChanged -= View_SelectionChanged;
            _view.TextBox.LostFocus -= TextBox_LostFocus;
            editor.Controls.Remove(_popup);
            _popup.Dispose();
        }

        /// <summary>The editor passes each command key here while the list is open; true when it was used.</summary>
        internal bool ProcessKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                    if (_list.Items.Count > 0)
                        _list.SelectedIndex = Math.Max(0, Math.Min(_list.Items.Count - 1, _list.SelectedIndex + (keyData == Keys.Up ? -1 : 1)));
                    return true;
                case Keys.Enter:
                case Keys.Tab:
                    if (Commit())
                        return true;
                    Close();
                    return false;
                case Keys.Escape:
                    Close();
                    return true;
            }
            return false;
        }

        /// <summary>Replaces the word at the caret with the selected item's text as one change.</summary>
        private bool Commit()
        {
            if (!IsOpen || _list.SelectedItem == null)
                return false;
            string text = ((CompletionItem)_list.SelectedItem).Text;
            string snapshot = _view.CurrentSnapshot.Text;
            int end = _view.Selection.CaretOffset;
            while (end < snapshot.Length && IsWordChar(snapshot[end]))
                end++;
            Close();
            if (_view.ReplaceText(_start, end - _start, text))
                _view.Selection.CaretOffset = _start + text.Length;
            return true;
        }

        /// <summary>Draws an item's image from its provider, then its text.</summary>
        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            var item = (CompletionItem)_list.Items[e.Index];
            Image image = item.ImageSourceProvider?.GetImageSource();
            if (image != null)
                e.Graphics.DrawImage(image, e.Bounds.X + 1, e.Bounds.Y + 1, 16, 16);
            TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(e.Bounds.X + 20, e.Bounds.Y + 2), e.ForeColor);
        }

        /// <summary>
        /// Lists the items that the selected tab includes (only those matching the typed word when
        /// unmatched items are filtered) and selects the first match; closes when none is left.
        /// </summary>
        private void Refresh()
        {
            string snapshot = _view.CurrentSnapshot.Text;
            int caret = _view.Selection.CaretOffset;
            string word = caret >= _start && caret <= snapshot.Length ? snapshot.Substring(_start, caret - _start) : null;
            if (word == null || !word.All(IsWordChar))
            {
                Close();
                return;
            }
            var filter = (CompletionFilter)_tabs?.SelectedTab?.Tag;
            StringComparison comparison = (MatchOptions & CompletionMatchOptions.IsCaseInsensitive) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int first = -1;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (CompletionItem item in Items)
            {
                if (filter != null && filter.Predicate(this, item) == CompletionFilterResult.Exclude)
                    continue;
                bool matches = item.Text.StartsWith(word, comparison) || (item.Text.Length > 0 && "[\"`".IndexOf(item.Text[0]) >= 0 && item.Text.Substring(1).StartsWith(word, comparison));
                if (!matches && CanFilterUnmatchedItems)
                    continue;
                if (matches && first < 0)
                    first = _list.Items.Count;
                _list.Items.Add(item);
            }
            _list.EndUpdate();
            if (_list.Items.Count == 0 && (_tabs == null || _tabs.SelectedIndex == 0))
                Close();
            else if (_list.Items.Count > 0)
                _list.SelectedIndex = Math.Max(0, first);
        }

        private int WordStart(int offset)
        {
            string text = _view.CurrentSnapshot.Text;
            while (offset > 0 && IsWordChar(text[offset - 1]))
                offset--;
            return offset;
        }

        private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || "_@#$[]\"`".IndexOf(c) >= 0;

        private void View_SelectionChanged(object sender, EditorViewSelectionEventArgs e) => Refresh();

        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            _view.SyntaxEditor.BeginInvoke((Action)(() =>
            {
                if (IsOpen && !_view.TextBox.Focused && !_popup.ContainsFocus)
                    Close();
            }));
        }
    }

    /// <summary>
    /// This empty class shows nothing, whereas Actipro's CollapsedRegionQuickInfoProvider shows the
    /// hidden text of a collapsed outlining region in a tooltip when the pointer rests on it.
    /// </summary>
    public class CollapsedRegionQuickInfoProvider
    {
    }
}
