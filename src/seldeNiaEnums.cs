/*
 * Declares the callback signatures and action enumerations that editor commands are routed
 * through. Each action delegate carries one value of its matching enum, and the parameterless
 * delegates signal document, text, run and save events.
 */
namespace DaldaTra.SQLEditor
{
    #region Delegates

    // Delegates

    public delegate void DocumentModifiedChangedDelegate();
    /// <summary>
    /// QueryRunDelegate takes no argument, unlike QueryRunActionDelegate, which carries a
    /// QueryRunActionEnum value.
    /// </summary>
    public delegate void QueryRunDelegate();
    public delegate void TextChangedDelegate();


    public delegate void WhitespaceActionDelegate(WhitespaceActionEnum whitespaceAction);
    public delegate void CommentActionDelegate(CommentActionEnum commentAction);
    public delegate void GotoActionDelegate(GotoActionEnum gotoAction);
    public delegate void HighlightActionDelegate(HighlightActionEnum highlightAction);
    public delegate void BookmarkActionDelegate(BookmarkActionEnum bookmarkAction);
    public delegate void OutlineActionDelegate(OutlineActionEnum outlineAction);
    public delegate void QueryRunActionDelegate(QueryRunActionEnum queryRunAction);
    public delegate void FileSaveDelegate();

    #endregion

    #region Enums

    /// <summary>
    /// Values are written out explicitly, starting from zero, so members keep their numbers if the
    /// list is reordered.
    /// </summary>
    public enum WhitespaceActionEnum
    {
        WhitespaceToggleVisible = 0,
        WhitespaceTrimAllTrailing = 1,
        WhitespaceTabifySelectedLines = 2,
        WhitespaceUntabifySelectedLines = 3
    }

    public enum CommentActionEnum
    {
        CommentSelectedLines = 0,
        UncommentSelectedLines = 1
    }

    public enum GotoActionEnum
    {
        GotoTopOfStatement = 0,
        GotoBottomOfStatement = 1,
        GotoPreviousStatement = 2,
        GotoNextStatement = 3
    }

    public enum HighlightActionEnum
    {
        HighlightSelectedText = 0,
        HighlightClearAll = 1
    }

    public enum BookmarkActionEnum
    {
        BookmarkToggle = 0,
        BookmarkGotoNext = 1,
        BookmarkGotoPrevious = 2,
        BookmarkClearAll = 3
    }

    public enum OutlineActionEnum
    {
        OutlineToggle = 0,
        OutlineCollapseChildNodes = 1,
        OutlineCollapseAll = 2,
        OutlineExpandAll = 3
    }

    public enum QueryRunActionEnum
    {
        /// <summary>
        /// QueryRun is the only named value, so QueryRunActionDelegate handlers have a single case
        /// to handle.
        /// </summary>
        QueryRun = 0
    }

    #endregion
}
