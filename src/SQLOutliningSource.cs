namespace DaldaTra.SQLEditor
{
    using ActiproSoftware.Text;
    using ActiproSoftware.Text.Lexing;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining.Implementation;

    /// <summary>
    /// Implements the SQLEditor preview project outlining definition source.
    /// </summary>
    internal class SQLOutliningSource : RangeOutliningSourceBase
    {
        /// <summary>
        /// The three node definitions are static, so every outlining source shares them; they are
        /// created on the first construction and reused after that.
        /// </summary>
        private static SQLStatementOutliningNodeDefinition sqlStatementDefinition = null;
        private static OuterRangeOutliningNodeDefinition outerRangeDefinition = null;
        private static InnerRangeOutliningNodeDefinition innerRangeDefinition = null;

        /// <summary>
        /// Initializes a new instance of the SQLOutliningSource class.
        /// </summary>
        /// <param name="snapshot">The text snapshot to work with.</param>
        public SQLOutliningSource(ITextSnapshot snapshot) : base(snapshot)
        {
            // Create local definitions if not yet created
            if (sqlStatementDefinition == null)
            {
                sqlStatementDefinition = new SQLStatementOutliningNodeDefinition();
                // Each definition is marked as an implementation node, and this applies to every
                // document because the definitions are shared.
                sqlStatementDefinition.IsImplementation = true;
            }
            if (outerRangeDefinition == null)
            {
                outerRangeDefinition = new OuterRangeOutliningNodeDefinition();
                outerRangeDefinition.IsImplementation = true;
            }
            if (innerRangeDefinition == null)
            {
                innerRangeDefinition = new InnerRangeOutliningNodeDefinition();
                innerRangeDefinition.IsImplementation = true;
            }

            // Ensure we are working with a valid snapshot
            if (snapshot != null)
            {
                // Each region kind (statement, outer, inner) tracks at most one open region at a
                // time, so regions of the same kind never nest.
                bool basicStatementRegionStarted = false;
                int basicStatementRegionStartOffset = 0;
                bool outerRegionStarted = false;
                int outerRegionStartOffset = 0;
                bool innerRegionStarted = false;
                int innerRegionStartOffset = 0;
                // The folding start is the end of the last line terminator or block comment, not
                // the token's own start. Leading keywords and comments on the same line then stay
                // inside the fold. It is 0 until one is seen.
                int lastTerminatorEndOffset = 0;

                var tokens = snapshot.GetReader(0);
                while (!tokens.IsAtSnapshotEnd)
                {
                    var token = tokens.ReadToken();
                    // Tokens with a null key are skipped entirely, so they can neither start nor
                    // end a region.
                    if (token is IToken && token.Key != null)
                    {
                        // Take note of line endings or end of comment blocks to be used for creating outlining regions
                        if (token.Key == "LineTerminator" || token.Key == "CommentEndDelimiter")
                        {
                            lastTerminatorEndOffset = token.EndOffset;
                        }

                        // Check for basic statement region start
                        if (!basicStatementRegionStarted)
                        {
                            // Find next statement start, normally an Identifier (Keyword) or possible Punctuation (open parenthesis)
                            if (token.Key.StartsWith("StatementStart") || token.Key.StartsWith("NameStart"))
                            {
                                basicStatementRegionStarted = true;
                                basicStatementRegionStartOffset = lastTerminatorEndOffset;
                                // The token that opens a statement is not checked as a region
                                // comment or a statement end.
                                continue;
                            }
                        }

                        // Check for outer region start
                        if (!basicStatementRegionStarted && !outerRegionStarted && token.Key.Trim().Equals("CommentText"))
                        {
                            // Start an outer region at the top when reading a block comment that starts with "#region" - ignore case
                            if (snapshot.GetSubstring(token.StartOffset, token.Length).Trim().ToLower().StartsWith("#region"))
                            {
                                outerRegionStarted = true;
                                outerRegionStartOffset = lastTerminatorEndOffset;
                            }
                        }

                        // Check for inner region start
                        else if (basicStatementRegionStarted && !innerRegionStarted && token.Key.Trim().Equals("CommentText"))
                        {
                            // Start an inner region after the start of a statement block when reading a block comment that starts with "#region" - ignore case
                            if (snapshot.GetSubstring(token.StartOffset, token.Length).Trim().ToLower().StartsWith("#region"))
                            {
                                innerRegionStarted = true;
                                innerRegionStartOffset = lastTerminatorEndOffset;
                            }
                        }

                        // Check for outer region end
                        else if (!basicStatementRegionStarted && outerRegionStarted && token.Key.Trim().Equals("CommentText"))
                        {
                            // Only a matching "#endregion" between statements closes the outer
                            // region. If the file ends while it is still open, no node is created
                            // for it.
                            if (snapshot.GetSubstring(token.StartOffset, token.Length).Trim().ToLower().StartsWith("#endregion"))
                            {
                                // Create the outer range node to collapse down to a single line
                                this.AddNode(new TextRange(outerRegionStartOffset, token.StartOffset + token.Length), outerRangeDefinition);

                                // Clear flags to accept new regions
                                outerRegionStarted = false;
                            }
                        }

                        // Check for inner region end
                        else if (basicStatementRegionStarted && innerRegionStarted && token.Key.Trim().Equals("CommentText"))
                        {
                            // End an inner region inside a statement block when reading a block comment that starts with "#endregion" - ignore case
                            if (snapshot.GetSubstring(token.StartOffset, token.Length).Trim().ToLower().StartsWith("#endregion"))
                            {
                                // Create the inner range node to collapse down to a single line
                                this.AddNode(new TextRange(innerRegionStartOffset, token.StartOffset + token.Length), innerRangeDefinition);

                                // Clear flags to accept new regions
                                innerRegionStarted = false;
                            }
                        }

                        // Check for basic statement region end
                        else if (basicStatementRegionStarted && token.Key == "StatementEnd")
                        {
                            // Statement is complete, create the outlining region. An inner region
                            // still open ends with it, unfolded.
                            basicStatementRegionStarted = false;
                            innerRegionStarted = false;
                            // The statement node runs through the end of the "StatementEnd" token,
                            // so the terminator folds along with the statement.
                            this.AddNode(new TextRange(basicStatementRegionStartOffset, token.StartOffset + token.Length), sqlStatementDefinition);
                        }
                    }
                }

                // Close any remaining uncreated basic statement region node
                if (basicStatementRegionStarted)
                {
                    // A trailing statement with no terminator folds up to the end of the snapshot.
                    // This covers partial text while it is being typed.
                    this.AddNode(new TextRange(basicStatementRegionStartOffset, snapshot.Length), sqlStatementDefinition);
                }
            }
        }
    }
}
