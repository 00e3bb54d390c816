using System;
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;

namespace DaldaTra.SQLEditor
{
    /// <summary>
    /// Pairs the two-character opening and closing marks of a multi-line comment token; any other
    /// position falls through to the base bracket matching.
    /// </summary>
    public class SQLStructureMatcher : ActiproSoftware.Text.Analysis.Implementation.StructureMatcher
    {
        public SQLStructureMatcher()
        { }

        public override IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options)
        {
            // A deleted offset cannot be read, so it is rejected before a reader is created.
            if (snapshotOffset.IsDeleted)
                throw new ArgumentNullException(nameof(snapshotOffset));

            // Create a reader that we'll use to find the structures and tag our structure match results.
            // The reader is positioned at `snapshotOffset.Offset`.
            ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);

            // It is important to set the default token buffer size since it affects performance.
            // This size should be the maximum lookback required to find the structure delimiters.
            reader.Options.DefaultTokenLoadBufferLength = 250;

            // Set this to the expected lookback required for a typical token start delimiter.
            reader.Options.InitialTokenLoadBufferLength = 4;

            // Get the token at the snapshot offset
            IToken token = reader.Token;
            if (token != null)
            {
                // If the token isn't a multi-line comment, back up one token and check it instead.
                // This allows us to treat a multi-line comment end delimiter like it's a match for one
                // of the delimiters of the comment without having to do an "outdent".
                //
                // The Token.Key will only be non-null if the token has already been classified by the
                // colorizer.  This snippet depends on prior work achieving deterministic results.
                if ((token.Key != null) && (token.Key != "MultiLineCommentText") && reader.IsAtTokenStart)
                    token = reader.ReadTokenReverse();

                if ((token != null) && (token.Key != null) && (token.Key == "MultiLineCommentText"))
                {
                    // Check to see if the requested offset was near the beginning or end of the token
                    bool isSource = snapshotOffset.Offset <= token.StartOffset + 2;
                    // Both flags can be true when the comment is four characters or fewer, in
                    // which case the opening mark is treated as the source.
                    bool isResult = snapshotOffset.Offset >= token.EndOffset - 2;
                    if (isSource || isResult)
                    {
                        string tokenText = reader.TokenText;
                        if ((token.Length >= 4) && tokenText.EndsWith("*/", StringComparison.Ordinal))
                        {
                            StructureMatchResultCollection result = new StructureMatchResultCollection();
                            // Navigating to this result lands before the opening mark.
                            result.Add(new StructureMatchResult(new TextSnapshotRange(reader.Snapshot,
                                token.StartOffset, token.StartOffset + 2))
                            { IsSource = isSource, NavigationSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.StartOffset) });

                            // Navigating to this result lands after the closing mark, so a jump
                            // moves across the whole comment.
                            result.Add(new StructureMatchResult(new TextSnapshotRange(reader.Snapshot,
                                token.EndOffset - 2, token.EndOffset))
                            { IsSource = !isSource, NavigationSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset) });

                            return new StructureMatchResultSet(result);
                        }
                    }
                }
            }

            // Reached when there is no token, a non-comment token, an unterminated comment, or a
            // cursor more than two characters inside either mark.
            return base.Match(snapshotOffset, options);
        }
    }
}
