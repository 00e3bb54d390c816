namespace DaldaTra.SQL
{
    using System.Collections.Generic;

    /// <summary>
    /// The context of the statement under the caret, as SQLParser.StaticParseContext finds it.
    /// </summary>
    public class SQLParserResult
    {
        /// <summary>
        /// The statement's tokens; only the active token is kept of whitespace and comments.
        /// </summary>
        public List<clsSQLStatementToken> FullStatementTokens { get; set; } = new List<clsSQLStatementToken>();

        /// <summary>
        /// The tokens of the active token's subquery level, a child subquery standing as one token.
        /// </summary>
        public List<clsSQLStatementToken> ContextStatementTokens { get; } = new List<clsSQLStatementToken>();

        /// <summary>
        /// The tables of the FROM clause at that level.
        /// </summary>
        public List<clsSQLStatementDbTable> ContextStatementTableList { get; } = new List<clsSQLStatementDbTable>();

        /// <summary>
        /// The token under the caret.
        /// </summary>
        public clsSQLStatementToken ActiveToken { get; set; }
    }
}
