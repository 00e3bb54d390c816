/*
 * Turns two-key Ctrl chords into the editor's public action events. ProcessCmdKey stores a chord's
 * first key in _chordFirstKey, and on the next key it looks up the second key in the table the
 * constructor builds, then runs the matching action, which raises one event. Ctrl+Enter raises
 * QueryRunAction directly, and every other key goes on to SyntaxEditor's own handling. An event
 * with no handler is skipped, because each action uses ?.Invoke.
 */
namespace DaldaTra.SQLEditor
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;

    /// <summary>
    /// The editor of seldeNia. It raises the action events from the two-key chords that the menus
    /// and tooltips announce (Ctrl+K, Ctrl+C and so on), and QueryRunAction from Ctrl+Enter.
    /// </summary>
    public class sbSyntaxEditor : SyntaxEditor
    {
        public event CommentActionDelegate CommentAction;
        public event BookmarkActionDelegate BookmarkAction;
        public event OutlineActionDelegate OutlineAction;
        public event WhitespaceActionDelegate WhitespaceAction;
        public event QueryRunActionDelegate QueryRunAction;
        public event HighlightActionDelegate HighlightAction;
        public event GotoActionDelegate GotoAction;

        // The first key of a chord that waits for its second key, or None.
        private Keys _chordFirstKey = Keys.None;

        /// <summary>
        /// Maps a chord's first key to a table that maps its second key to an action. For example,
        /// K then C runs CommentAction with CommentSelectedLines. The same second key means
        /// different things under different first keys: X trims trailing whitespace after R, but
        /// clears highlights after K.
        /// </summary>
        private Dictionary<Keys, Dictionary<Keys, System.Action>> _chords;

        public sbSyntaxEditor()
        {
            // The lambdas read the event fields when the key is pressed, not when the table is
            // built, so handlers added after construction are still raised.
            _chords = new Dictionary<Keys, Dictionary<Keys, System.Action>>
            {
                { Keys.R, new Dictionary<Keys, System.Action>
                    {
                        { Keys.W, () => WhitespaceAction?.Invoke(WhitespaceActionEnum.WhitespaceToggleVisible) },
                        { Keys.X, () => WhitespaceAction?.Invoke(WhitespaceActionEnum.WhitespaceTrimAllTrailing) },
                        { Keys.T, () => WhitespaceAction?.Invoke(WhitespaceActionEnum.WhitespaceTabifySelectedLines) },
                        { Keys.S, () => WhitespaceAction?.Invoke(WhitespaceActionEnum.WhitespaceUntabifySelectedLines) },
                    }
                },
                { Keys.K, new Dictionary<Keys, System.Action>
                    {
                        { Keys.C, () => CommentAction?.Invoke(CommentActionEnum.CommentSelectedLines) },
                        { Keys.U, () => CommentAction?.Invoke(CommentActionEnum.UncommentSelectedLines) },
                        { Keys.H, () => HighlightAction?.Invoke(HighlightActionEnum.HighlightSelectedText) },
                        { Keys.X, () => HighlightAction?.Invoke(HighlightActionEnum.HighlightClearAll) },
                        { Keys.K, () => BookmarkAction?.Invoke(BookmarkActionEnum.BookmarkToggle) },
                        { Keys.N, () => BookmarkAction?.Invoke(BookmarkActionEnum.BookmarkGotoNext) },
                        { Keys.P, () => BookmarkAction?.Invoke(BookmarkActionEnum.BookmarkGotoPrevious) },
                        { Keys.L, () => BookmarkAction?.Invoke(BookmarkActionEnum.BookmarkClearAll) },
                    }
                },
                { Keys.J, new Dictionary<Keys, System.Action>
                    {
                        { Keys.T, () => GotoAction?.Invoke(GotoActionEnum.GotoTopOfStatement) },
                        { Keys.B, () => GotoAction?.Invoke(GotoActionEnum.GotoBottomOfStatement) },
                        { Keys.P, () => GotoAction?.Invoke(GotoActionEnum.GotoPreviousStatement) },
                        { Keys.N, () => GotoAction?.Invoke(GotoActionEnum.GotoNextStatement) },
                    }
                },
                { Keys.M, new Dictionary<Keys, System.Action>
                    {
                        { Keys.M, () => OutlineAction?.Invoke(OutlineActionEnum.OutlineToggle) },
                        { Keys.I, () => OutlineAction?.Invoke(OutlineActionEnum.OutlineCollapseChildNodes) },
                        { Keys.O, () => OutlineAction?.Invoke(OutlineActionEnum.OutlineCollapseAll) },
                        { Keys.L, () => OutlineAction?.Invoke(OutlineActionEnum.OutlineExpandAll) },
                    }
                },
            };
        }

        /// <summary>
        /// Chords are seen before the editor's and the menus' own shortcuts, and both keys of a
        /// chord are used up.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Strips the modifier bits so the key code can be matched against the table; for
            // example, Ctrl+Shift+K gives Keys.K.
            Keys keyCode = keyData & Keys.KeyCode;
            // A lone modifier press, such as Ctrl held down again before the second key, passes
            // through without touching _chordFirstKey. This way pressing Ctrl between the two keys
            // does not cancel a pending chord.
            if (keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey || keyCode == Keys.Menu)
                return base.ProcessCmdKey(ref msg, keyData);

            // Any key after a first key ends the chord, whether it matches or not, and that key is
            // swallowed. So Ctrl+K followed by Ctrl+Z does nothing at all, rather than undoing.
            if (_chordFirstKey != Keys.None)
            {
                Keys first = _chordFirstKey;
                _chordFirstKey = Keys.None;
                // The second key must carry Ctrl and no other modifier, so Ctrl+K followed by a
                // plain C or by Ctrl+Shift+C clears the chord with no action. _chords[first]
                // cannot miss, because first was stored only after the ContainsKey check below.
                if ((keyData & Keys.Modifiers) == Keys.Control && _chords[first].TryGetValue(keyCode, out System.Action action))
                    action();
                return true;
            }

            // Shift or Alt together with the first key, as in Ctrl+Shift+K, fails this equality,
            // so such combinations still reach the base class and the menus.
            if ((keyData & Keys.Modifiers) == Keys.Control && _chords.ContainsKey(keyCode))
            {
                _chordFirstKey = keyCode;
                return true;
            }

            // Only the exact combination Ctrl+Enter matches; Ctrl+Shift+Enter falls through to the
            // base. While a chord is pending, Ctrl+Enter only ends the chord and does not run the
            // query.
            if (keyData == (Keys.Control | Keys.Enter))
            {
                QueryRunAction?.Invoke(QueryRunActionEnum.QueryRun);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
