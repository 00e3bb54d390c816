namespace DaldaTra.SQL
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The statements parsed from one text, in order.
    /// </summary>
    public class clsSQLStatementSet
    {
        /// <summary>
        /// The text that was parsed.
        /// </summary>
        public string SQL { get; set; } = string.Empty;

        public List<clsSQLStatement> SQLStatements { get; } = new List<clsSQLStatement>();

        /// <summary>
        /// Builds each statement's SQL text from its tokens.
        /// </summary>
        public void InitializeSQLObjects()
        {
            foreach (clsSQLStatement statement in SQLStatements)
            {
                statement.SQL = string.Concat(statement.Tokens.Select(t => t.Text));
            }
        }

        /// <summary>
        /// True when every statement begins with its start token.
        /// </summary>
        public bool Validate()
        {
            return SQLStatements.All(s => s.TokenCount > 0 && s.Tokens[0].IsStatementStart);
        }

        public override string ToString()
        {
            return SQL;
        }
    }

    /// <summary>
    /// One statement: its tokens from the start token through the statement end, if any.
    /// </summary>
    public class clsSQLStatement
    {
        public List<clsSQLStatementToken> Tokens { get; } = new List<clsSQLStatementToken>();

        public int TokenCount => Tokens.Count;

        /// <summary>
        /// The text of the "-- name --" line before the statement, if there was one.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        public string SQL { get; set; } = string.Empty;

        public override string ToString()
        {
            return SQL;
        }
    }

    /// <summary>
    /// A table named in a FROM clause, with its optional alias.
    /// </summary>
    public class clsSQLStatementDbTable
    {
        public string Alias { get; set; } = string.Empty;

        /// <summary>
        /// The parts of the table name, innermost first: the table, then the schema.
        /// </summary>
        public List<clsSQLStatementToken> Identifiers { get; } = new List<clsSQLStatementToken>();
    }

    /// <summary>
    /// One lexer token of a statement. The flags are read from the token key that the language
    /// definition gives.
    /// </summary>
    public class clsSQLStatementToken
    {
        private readonly string _key;

        public clsSQLStatementToken(string key, string text, int startOffset, int endOffset)
        {
            _key = key ?? string.Empty;
            Text = text ?? string.Empty;
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public string Text { get; }

        public int StartOffset { get; }

        public int EndOffset { get; set; }

        /// <summary>
        /// The token category: the same for every identifier, otherwise the key.
        /// </summary>
        public string Type => IsIdentifier ? "Identifier" : _key;

        /// <summary>
        /// The text with line ends, spaces and tabs shown as marks.
        /// </summary>
        public string DisplayText => Text.Replace("\r", "{CR}").Replace("\n", "{LF}").Replace(' ', '·').Replace('\t', '»');

        /// <summary>
        /// The text without identifier delimiters.
        /// </summary>
        public string TextNoDelimiter
        {
            get
            {
                if (_key == "DelimitedIdentifier" && Text.Length >= 2)
                {
                    return Text.Substring(1, Text.Length - 2);
                }
                return Text;
            }
        }

        public bool IsActiveToken { get; set; }
        public int Level { get; set; }
        public int StatementID { get; set; }
        public int ParentStatementID { get; set; }
        public bool IsSubQuery { get; set; }
        public bool IsTokenInTableClause { get; set; }
        public bool IsTableAlias { get; set; }
        public bool IsTableIdentifier { get; set; }
        public string ContextIdentifier1 { get; set; } = string.Empty;
        public string ContextIdentifier2 { get; set; } = string.Empty;

        public bool IsNameStart => _key.StartsWith("NameStart");
        public bool IsNameText => _key == "NameText";
        public bool IsStatementStart => _key.StartsWith("StatementStart");
        public bool IsStatementEnd => _key == "StatementEnd";
        public bool IsWhitespace => _key == "Whitespace";
        public bool IsLineTerminator => _key == "LineTerminator" || _key == "CommentEndDelimiter";

        /// <summary>
        /// Comment marks and text, and the "-- name --" line; not the line end that closes a
        /// comment.
        /// </summary>
        public bool IsComment => _key == "CommentStartDelimiter" || _key == "CommentText" || _key == "MultiLineCommentText" || IsNameStart || IsNameText || _key == "NameEndDelimiter";

        public bool IsOpenParenthesis => _key == "OpenParenthesis";
        public bool IsCloseParenthesis => _key == "CloseParenthesis";
        public bool IsPeriodChar => _key == "Period";
        public bool IsIdentifier => _key == "Identifier" || _key == "DelimitedIdentifier";

        /// <summary>
        /// A whole identifier, so that a period typed after it starts completion.
        /// </summary>
        public bool IsCompletedIdentifier => IsIdentifier;

        public bool IsKeywordClauseFrom => _key == "FromKeyword";
        public bool IsKeywordClause => _key == "ClauseKeyword";
        public bool IsKeywordAs => _key == "AsKeyword";
    }
}
