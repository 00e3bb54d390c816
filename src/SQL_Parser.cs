namespace DaldaTra.SQLEditor
{
    using System;
    using System.Collections.Generic;
    using ActiproSoftware.Text;
    using ActiproSoftware.Text.Lexing;
    using ActiproSoftware.Text.Parsing;
    using ActiproSoftware.Text.Parsing.Implementation;
    using ActiproSoftware.Text.Utility;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt.Implementation;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;
    using DaldaTra.SQL;

    /// <summary>
    /// This holds results for both parse modes. Only one of the two collections is filled,
    /// depending on the prefix marker the text starts with.
    /// </summary>
    public class SQLParseData : IParseData
    {

        private clsSQLStatementSet _sqlStatementSet = new clsSQLStatementSet();
        private List<clsSQLStatementToken> _tokens = new List<clsSQLStatementToken>();

        public clsSQLStatementSet SQLStatementSet => _sqlStatementSet;

        public List<clsSQLStatementToken> SQLStatementTokens => _tokens;
    }

    /// <summary>
    /// Defines a parser that creates parse data containing a simple list of tokens.
    /// </summary>
    public class SQLParser : ParserBase
    {
        /// <summary>
        /// The parse type travels inside the text: a marker line is placed before the SQL, and
        /// Parse checks which marker the snapshot starts with.
        /// </summary>
        private const string PARSE_TYPE_SQL_STATEMENTS = "PARSE_TYPE_SQL_STATEMENTS";
        private const string PARSE_TYPE_TOKENS = "PARSE_TYPE_TOKENS";

        /// <summary>
        /// Initializes a new instance of the SQLParser class.
        /// </summary>
        public SQLParser() : base("SQL") { }

        /// <summary>
        /// Parses the spcified text snapshot into SQL Statements.
        /// </summary>
        /// <param name="text">The text to be parsed.</param>
        /// <returns>A new IParseData object containing the parse results.</returns>
        public static SQLParseData StaticParseSqlStatements(string text)
        {
            // This builds a fresh language instance, which reloads the language definition on
            // every call.
            return (SQLParseData)new SQLSyntaxLanguage().Parse(PARSE_TYPE_SQL_STATEMENTS + Environment.NewLine + text);
        }

        /// <summary>
        /// Parses the spcified text snapshot into tokens.
        /// </summary>
        /// <param name="text">The text to be parsed.</param>
        /// <returns>A new IParseData object containing the parse results.</returns>
        public static SQLParseData StaticParseTokens(string text)
        {
            return (SQLParseData)new SQLSyntaxLanguage().Parse(PARSE_TYPE_TOKENS + Environment.NewLine + text);
        }

        /// <summary>
        /// Parses the specified text range into a list of tokens.
        /// </summary>
        /// <param name="request">The {IParseRequest} to be processed.</param>
        public override IParseData Parse(IParseRequest request)
        {
            SQLParseData parseData = new SQLParseData();

            // Ensure we are working with a valid snapshot
            if (request.Snapshot == null)
            {
                return parseData;
            }

            if (request.Snapshot.Text.StartsWith(PARSE_TYPE_SQL_STATEMENTS))
            {
                // This is the number of characters the marker line puts ahead of the SQL.
                // Subtracting it from token offsets maps them back to the caller's text. The
                // snapshot holds the marker's line end as one character on every platform.
                int skipLocation = PARSE_TYPE_SQL_STATEMENTS.Length + 1;

                parseData.SQLStatementSet.SQL = request.Snapshot.Text.Substring(skipLocation);

                // Read the tokens and create a collection of custom parser tokens
                var tokens = request.Snapshot.GetReader(0);

                bool statementStarted = false;
                clsSQLStatement currentStatement = null;

                while (!tokens.IsAtSnapshotEnd)
                {
                    var token = tokens.ReadToken();
                    if (token is IToken)
                    {
                        string tokenText = request.Snapshot.GetSubstring(token.StartOffset, token.Length);

                        int tokenStart = token.StartOffset - skipLocation;
                        int tokenEnd = token.EndOffset - skipLocation;

                        if (tokenText == PARSE_TYPE_SQL_STATEMENTS)
                        {
                            // The marker token was just read; this extra read also consumes the
                            // token right after it, which is the newline, so neither becomes part
                            // of a statement.
                            tokens.ReadToken();
                            continue;
                        }

                        // Look for the start of a SQL statment first
                        if (token.Key != null && (token.Key.StartsWith("StatementStart") || token.Key.StartsWith("NameStart")))
                        {
                            // A statement-start token that arrives while a statement is already
                            // open falls through and is added as an ordinary token.
                            if (!statementStarted)
                            {
                                statementStarted = true;
                                currentStatement = new clsSQLStatement();
                                parseData.SQLStatementSet.SQLStatements.Add(currentStatement);

                                currentStatement.Tokens.Add(new clsSQLStatementToken(token.Key, tokenText, tokenStart, tokenEnd));
                                continue;
                            }
                        }

                        // Look for the end of a SQL statment (EOF) and switch off state flag
                        if ((token.Key != null && token.Key == "StatementEnd") && statementStarted)
                        {
                            statementStarted = false;
                            currentStatement.Tokens.Add(new clsSQLStatementToken(token.Key, tokenText, tokenStart, tokenEnd));
                            currentStatement = null;
                        }
                        else if (statementStarted)
                        {
                            currentStatement.Tokens.Add(new clsSQLStatementToken(token.Key, tokenText, tokenStart, tokenEnd));
                        }
                    }
                }

                // Query sets should NEVER start with whitespace, line terminators or comments.  Contex IntelliSense relies on this.
                foreach (clsSQLStatement statement in parseData.SQLStatementSet.SQLStatements)
                {
                    // Eliminate any leading tokens that don't start a statement.  This can be an issue on partil or invalid statements
                    if (statement.Tokens[0].IsNameStart)
                    {
                        // When the second token is name text, it becomes the statement's name.
                        if (statement.TokenCount >= 2 && statement.Tokens[1].IsNameText)
                        {
                            statement.Name = statement.Tokens[1].Text.Trim();
                        }
                        // Leading tokens before the first statement start are removed.
                        for (int i = 0; i < statement.TokenCount; i++)
                        {
                            if (statement.Tokens[i].IsStatementStart == true)
                            {
                                statement.Tokens.RemoveRange(0, i);
                                break;
                            }
                        }
                    }
                }
                // These objects are built only after the leading tokens are trimmed, since callers
                // rely on each statement beginning with its start token.
                parseData.SQLStatementSet.InitializeSQLObjects();
                parseData.SQLStatementSet.Validate();
            }
            else if (request.Snapshot.Text.StartsWith(PARSE_TYPE_TOKENS))
            {
                int skipLocation = PARSE_TYPE_TOKENS.Length + 1;

                // Read the tokens and create a collection of custom parser tokens
                var tokens = request.Snapshot.GetReader(0);

                while (!tokens.IsAtSnapshotEnd)
                {
                    var token = tokens.ReadToken();
                    if (token is IToken)
                    {
                        string tokenText = request.Snapshot.GetSubstring(token.StartOffset, token.Length);

                        int tokenStart = token.StartOffset - skipLocation;
                        int tokenEnd = token.EndOffset - skipLocation;

                        if (tokenText == PARSE_TYPE_TOKENS)
                        {
                            tokens.ReadToken();
                        }
                        else
                        {
                            parseData.SQLStatementTokens.Add(new clsSQLStatementToken(token.Key, tokenText, tokenStart, tokenEnd));
                        }
                    }
                }
            }
            return parseData;
        }

        /// <summary>
        /// Parses the statement context around the caret of the specified view.
        /// </summary>
        /// <param name="view">The editor view to be processed.</param>
        public static SQLParserResult StaticParseContext(IEditorView view)
        {
            SQLParserResult parserResult = new SQLParserResult();

            // Get current statement text and offset position
            int triggerPosition = view.Selection.StartOffset;
            string SQLStatement = string.Empty;
            // With outlining on, only the statement node under the caret is parsed, and the caret
            // is converted to an offset relative to that node.
            if (view.SyntaxEditor.Document.OutliningMode == OutliningMode.None)
            {
                SQLStatement = view.SyntaxEditor.Text;
            }
            else
            {
                IOutliningNode outlineNode = view.SyntaxEditor.Document.OutliningManager.RootNode.FindNodeRecursive(triggerPosition);
                // When the caret sits just past a node's end, the lookup is retried one character
                // to the left.
                if (outlineNode == null && triggerPosition - 1 >= 0)
                {
                    outlineNode = view.SyntaxEditor.Document.OutliningManager.RootNode.FindNodeRecursive(triggerPosition - 1);
                }

                if (outlineNode == null)
                {
                    return null;
                }

                triggerPosition = triggerPosition - outlineNode.SnapshotRange.StartOffset;
                SQLStatement = outlineNode.SnapshotRange.Text;
            }

            // Parse tokens of the current statement
            parserResult.FullStatementTokens = StaticParseTokens(SQLStatement).SQLStatementTokens;
            // A trailing statement terminator is dropped so that it cannot become the active token
            // or a context token.
            if (parserResult.FullStatementTokens.Count > 0 && parserResult.FullStatementTokens[parserResult.FullStatementTokens.Count - 1].IsStatementEnd)
            {
                parserResult.FullStatementTokens.RemoveAt(parserResult.FullStatementTokens.Count - 1);
            }

            // Determine index of current token so we can analyze trailing context
            int activeTokenIndex = -1;
            for (int i = 0; i < parserResult.FullStatementTokens.Count; i++)
            {
                // The bounds are inclusive at both ends. A caret between two adjacent tokens
                // therefore matches the earlier one first.
                if (triggerPosition >= parserResult.FullStatementTokens[i].StartOffset && triggerPosition <= parserResult.FullStatementTokens[i].EndOffset)
                {
                    parserResult.FullStatementTokens[i].IsActiveToken = true;
                    activeTokenIndex = i;
                    break;
                }
            }

            // Exit if not touching a valid token
            if (activeTokenIndex < 0)
            {
                return null;
            }

            parserResult.ActiveToken = parserResult.FullStatementTokens[activeTokenIndex];

            // Remove ALL whitespace except tokens directly touching the current token
            for (int i = parserResult.FullStatementTokens.Count - 1; i >= 0; i--)
            {
                if (!parserResult.FullStatementTokens[i].IsActiveToken)
                {
                    if (parserResult.FullStatementTokens[i].IsWhitespace || parserResult.FullStatementTokens[i].IsLineTerminator || parserResult.FullStatementTokens[i].IsComment)
                    {
                        parserResult.FullStatementTokens.RemoveAt(i);
                    }
                }
            }

            // Refresh active token index, which may have changed
            for (int i = 0; i < parserResult.FullStatementTokens.Count; i++)
            {
                if (parserResult.FullStatementTokens[i] == parserResult.ActiveToken)
                {
                    activeTokenIndex = i;
                    break;
                }
            }

            // Assign subquery IDs and levels to all tokens
            int statementLevel = 0;
            // A "(" at index 0 is handled outside the loop below, so it is counted here.
            int openParenthesisCount = parserResult.FullStatementTokens[0].IsOpenParenthesis ? 1 : 0;
            List<int> statementLevelID = new List<int>();
            int lastStatementID = 1;
            // statementLevelID works as a stack of statement IDs. The last entry is the current
            // statement and the one before it is the parent. IDs only ever increase: 1 is the top
            // level, and each subquery takes the next number.
            statementLevelID.Add(lastStatementID);
            // Top level tokens are always statement 1 at level 0
            parserResult.FullStatementTokens[0].Level = statementLevel;
            parserResult.FullStatementTokens[0].StatementID = statementLevelID[statementLevelID.Count - 1];
            for (int i = 1; i < parserResult.FullStatementTokens.Count; i++)
            {
                // A subquery is detected only when a statement-start token immediately follows
                // "(". The "(" is moved into the subquery's level and ID.
                if (parserResult.FullStatementTokens[i].IsStatementStart && parserResult.FullStatementTokens[i - 1].IsOpenParenthesis)
                {
                    statementLevel++;

                    // Tokens in and immediately before a SubQuery start are at the previous level
                    parserResult.FullStatementTokens[i - 1].Level = statementLevel;
                    parserResult.FullStatementTokens[i].Level = statementLevel;

                    lastStatementID++;
                    statementLevelID.Add(lastStatementID);
                    parserResult.FullStatementTokens[i - 1].StatementID = statementLevelID[statementLevelID.Count - 1];
                    parserResult.FullStatementTokens[i].StatementID = statementLevelID[statementLevelID.Count - 1];
                    if (statementLevelID.Count > 1)
                    {
                        parserResult.FullStatementTokens[i].ParentStatementID = statementLevelID[statementLevelID.Count - 2];
                        parserResult.FullStatementTokens[i - 1].ParentStatementID = statementLevelID[statementLevelID.Count - 2];
                    }
                }
                else if (parserResult.FullStatementTokens[i].IsOpenParenthesis)
                {
                    // Every open parenthesis is counted, subquery openers included.
                    openParenthesisCount++;
                    // Tokens in a parenthesis group are at the same level
                    parserResult.FullStatementTokens[i].Level = statementLevel;
                    parserResult.FullStatementTokens[i].StatementID = statementLevelID[statementLevelID.Count - 1];
                    if (statementLevelID.Count > 1)
                    {
                        parserResult.FullStatementTokens[i].ParentStatementID = statementLevelID[statementLevelID.Count - 2];
                    }
                }
                else if (parserResult.FullStatementTokens[i].IsCloseParenthesis)
                {
                    openParenthesisCount--;

                    // This closes the subquery when the count of open subqueries is one more than
                    // the count of parentheses still open. For example, in "(SELECT (1))" the
                    // inner ")" brings the count from 2 to 1; level 1 minus 1 gives 0, so the
                    // subquery stays open. The outer ")" brings it to 0; 1 minus 0 gives 1, so the
                    // level and ID stack are popped.
                    if (statementLevel - openParenthesisCount == 1)
                    {
                        parserResult.FullStatementTokens[i].Level = statementLevel;
                        parserResult.FullStatementTokens[i].StatementID = statementLevelID[statementLevelID.Count - 1];
                        if (statementLevelID.Count > 1)
                        {
                            parserResult.FullStatementTokens[i].ParentStatementID = statementLevelID[statementLevelID.Count - 2];
                        }
                        statementLevel--;
                        statementLevelID.RemoveAt(statementLevelID.Count - 1);
                    }
                    else
                    {
                        // Tokens in and immediately before a SubQuery end are at the previous level
                        parserResult.FullStatementTokens[i].Level = statementLevel;
                        parserResult.FullStatementTokens[i].StatementID = statementLevelID[statementLevelID.Count - 1];
                        if (statementLevelID.Count > 1)
                        {
                            parserResult.FullStatementTokens[i].ParentStatementID = statementLevelID[statementLevelID.Count - 2];
                        }
                    }
                }
                else
                {
                    parserResult.FullStatementTokens[i].Level = statementLevel;
                    parserResult.FullStatementTokens[i].StatementID = statementLevelID[statementLevelID.Count - 1];
                    if (statementLevelID.Count > 1)
                    {
                        parserResult.FullStatementTokens[i].ParentStatementID = statementLevelID[statementLevelID.Count - 2];
                    }
                }
            }

            // Get all tokens at the same statement level as the active token
            List<string> subQueryIDs = new List<string>();
            for (int i = 0; i < parserResult.FullStatementTokens.Count; i++)
            {
                if (parserResult.FullStatementTokens[i].StatementID == parserResult.ActiveToken.StatementID)
                {
                    // Include tokens directly at this level
                    parserResult.ContextStatementTokens.Add(parserResult.FullStatementTokens[i]);
                }
                else if (parserResult.FullStatementTokens[i].ParentStatementID == parserResult.ActiveToken.StatementID)
                {
                    // Substitute tokens in SubQuery at lower levels with an system identifier token
                    string SubQueryIdentifier = "ZZZ_SUBQUERY_" + parserResult.FullStatementTokens[i].StatementID.ToString();

                    if (!subQueryIDs.Contains(SubQueryIdentifier))
                    {
                        subQueryIDs.Add(SubQueryIdentifier);
                        // The end offset starts at -1 and is extended to the last token of the
                        // subquery as more of that subquery's tokens are found.
                        clsSQLStatementToken newToken = new clsSQLStatementToken("Identifier", SubQueryIdentifier, parserResult.FullStatementTokens[i].StartOffset, -1);
                        newToken.IsSubQuery = true;
                        newToken.Level = parserResult.FullStatementTokens[i].Level;
                        newToken.StatementID = parserResult.FullStatementTokens[i].StatementID;
                        newToken.ParentStatementID = parserResult.FullStatementTokens[i].ParentStatementID;
                        parserResult.ContextStatementTokens.Add(newToken);
                    }
                    else
                    {
                        // This assumes the placeholder is still the last context token. No token
                        // from the active statement can come between tokens of a single child
                        // subquery.
                        parserResult.ContextStatementTokens[parserResult.ContextStatementTokens.Count - 1].EndOffset = parserResult.FullStatementTokens[i].EndOffset;
                    }

                }
            }

            // Refresh active token index, which may have changed
            for (int i = 0; i < parserResult.ContextStatementTokens.Count; i++)
            {
                if (parserResult.ContextStatementTokens[i] == parserResult.ActiveToken)
                {
                    activeTokenIndex = i;
                    break;
                }
            }

            // Bookmark any system reference before the one we found
            List<clsSQLStatementToken> prevTokens = new List<clsSQLStatementToken>();
            // Walking left from the caret, this collects a dotted chain such as "s.t.":
            // identifiers and periods must alternate. Identifiers are stored nearest-first, so the
            // last entry is the outermost qualifier.
            if ((parserResult.ActiveToken.IsPeriodChar || parserResult.ActiveToken.IsIdentifier))
            {
                for (int i = activeTokenIndex - 1; i >= 0; i--)
                {
                    clsSQLStatementToken token = parserResult.ContextStatementTokens[i];
                    clsSQLStatementToken lastToken = parserResult.ContextStatementTokens[i + 1];
                    if (!(token.IsPeriodChar || token.IsIdentifier))
                    {
                        break;
                    }

                    // Bad chain, exit
                    if (token.Type == lastToken.Type)
                    {
                        return null;
                    }

                    if (token.IsIdentifier)
                    {
                        prevTokens.Add(token);
                    }
                }
            }


            // Collect Selectable FROM tables and anything defined in a JOIN clause if present
            int fromClauseStartID = -1;
            int fromClauseEndID = -1;
            for (int i = 0; i <= parserResult.ContextStatementTokens.Count - 1; i++)
            {
                if (parserResult.ContextStatementTokens[i].IsKeywordClauseFrom)
                {
                    fromClauseStartID = i;
                    break;
                }
            }
            if (fromClauseStartID >= 0)
            {
                // The FROM clause runs to the token before the next clause keyword, or to the end
                // of the statement.
                fromClauseEndID = parserResult.ContextStatementTokens.Count - 1;
                for (int i = fromClauseStartID + 1; i <= parserResult.ContextStatementTokens.Count - 1; i++)
                {
                    if (parserResult.ContextStatementTokens[i].IsKeywordClause)
                    {
                        fromClauseEndID = i - 1;
                        break;
                    }
                }
                if (fromClauseEndID < 0)
                {                    // Invalid FROM clause, cannot process further
                    return null;
                }
            }

            // A FROM keyword with nothing after it produces no table list.
            if (fromClauseStartID >= 0 && fromClauseEndID > fromClauseStartID)
            {
                List<clsSQLStatementToken> fromClauseTokens = new List<clsSQLStatementToken>();
                for (int fromTokenCounter = fromClauseStartID; fromTokenCounter <= fromClauseEndID; fromTokenCounter++)
                {
                    parserResult.ContextStatementTokens[fromTokenCounter].IsTokenInTableClause = true;
                    clsSQLStatementToken currentToken = parserResult.ContextStatementTokens[fromTokenCounter];
                    if ((!(currentToken.IsComment || currentToken.IsWhitespace || currentToken.IsLineTerminator || currentToken.IsKeywordAs)))
                    {
                        fromClauseTokens.Add(currentToken);
                    }
                }
                // This walks backwards so that "x y" reads as table x with alias y. Index 0, the
                // FROM keyword itself, is never treated as a table.
                for (int i = fromClauseTokens.Count - 1; i > 0; i--)
                {
                    if (fromClauseTokens[i].IsIdentifier)
                    {
                        clsSQLStatementDbTable fromTableEntry = new clsSQLStatementDbTable();

                        // Get table Identifier       
                        // Get optional Alias for table Identifier

                        // We _might_ be dealing with an Alias, an expression alone may be a name
                        if (fromClauseTokens[i - 1].IsIdentifier)
                        {
                            fromClauseTokens[i].IsTableAlias = true;
                            fromTableEntry.Alias = fromClauseTokens[i].Text;
                            fromClauseTokens[i - 1].IsTableIdentifier = true;
                            fromTableEntry.Identifiers.Add(fromClauseTokens[i - 1]);
                            // Eliminate the processed tokens and continue processing
                            fromClauseTokens.RemoveAt(i);
                            fromClauseTokens.RemoveAt(i - 1);
                            // After removal, i lands on the token that comes before the pair, and
                            // this is where the period check runs next.
                            i -= 2;
                        }
                        else
                        {// No alias defined, have only expression, leave as-is
                            fromTableEntry.Alias = string.Empty;
                            fromClauseTokens[i].IsTableIdentifier = true;
                            fromTableEntry.Identifiers.Add(fromClauseTokens[i]);                            
                            // Eliminate the processed tokens and continue processing
                            fromClauseTokens.RemoveAt(i);
                            i--;
                        }
                        // Collect any compound table identifiers, join together with '.'
                        while (i > 0 && (fromClauseTokens[i].IsPeriodChar && fromClauseTokens[i - 1].IsIdentifier))
                        {
                            fromClauseTokens[i - 1].IsTableIdentifier = true;
                            fromTableEntry.Identifiers.Add(fromClauseTokens[i - 1]);
                            // Eliminate the processed tokens and continue processing
                            fromClauseTokens.RemoveAt(i);
                            fromClauseTokens.RemoveAt(i - 1);
                            i -= 2;
                        }
                        // Valid FROM can have schema or Identifiers, a Identifier is required.  Add what we hav
                        parserResult.ContextStatementTableList.Add(fromTableEntry);
                        // The index already points past the processed tokens, offset the loop decrement
                        i++;
                    }
                }
            }

            // Finish parsing trailing tokens to identify any Column reference tokens.
            if (prevTokens.Count > 0)
            {
                // The last collected token is the outermost qualifier, it may be a FROM alias
                clsSQLStatementToken finalToken = prevTokens[prevTokens.Count - 1];
                foreach (clsSQLStatementDbTable fromTableInfo in parserResult.ContextStatementTableList)
                {
                    // Aliases are compared case-insensitively. A table with no alias has an empty
                    // Alias, which matches no identifier text.
                    if (fromTableInfo.Alias.ToLower() == finalToken.Text.ToLower())
                    {
                        // Found reference to FROM Alias, replace final qualifier with complete Table Identifiers
                        prevTokens.RemoveAt(prevTokens.Count - 1);
                        foreach (clsSQLStatementToken fromTableToken in fromTableInfo.Identifiers)
                        {
                            prevTokens.Add(fromTableToken);
                        }
                        // Can only reference single table, exit processing loop
                        break;
                    }
                }

                // Menu provider cannot handle more than two context identifiers (needs 4-part designator at most)
                if (prevTokens.Count == 1)
                {
                    parserResult.ActiveToken.ContextIdentifier1 = prevTokens[0].TextNoDelimiter;
                }
                else if (prevTokens.Count == 2)
                {
                    parserResult.ActiveToken.ContextIdentifier1 = prevTokens[0].TextNoDelimiter;
                    parserResult.ActiveToken.ContextIdentifier2 = prevTokens[1].TextNoDelimiter;
                }
            }


            return parserResult;
        }
    }
}
