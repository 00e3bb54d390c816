// Stand-in for the Actipro SyntaxEditor structure matching types (ActiproSoftware.Text.Analysis),
// which no registry here serves.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Analysis.Implementation;

namespace ActiproSoftware.Text.Analysis
{
    public interface IStructureMatchOptions { }

    public interface IStructureMatchResultSet
    {
        IReadOnlyList<StructureMatchResult> Results { get; }
    }
}

namespace ActiproSoftware.Text.Analysis.Implementation
{
    using ActiproSoftware.Text.Lexing;

    public class StructureMatchResult
    {
        public StructureMatchResult(TextSnapshotRange range)
        {
            SnapshotRange = range;
        }

        public TextSnapshotRange SnapshotRange { get; }
        public bool IsSource { get; set; }
        public TextSnapshotOffset NavigationSnapshotOffset { get; set; }
    }

    public class StructureMatchResultCollection : List<StructureMatchResult> { }

    public class StructureMatchResultSet : IStructureMatchResultSet
    {
        public StructureMatchResultSet(StructureMatchResultCollection results)
        {
            Results = results;
        }

        public IReadOnlyList<StructureMatchResult> Results { get; }
    }

    public class StructureMatcher
    {
        /// <summary>
        /// Only parentheses are paired here. The angle, curly and square brace switches are stored
        /// but never read, and Match ignores its options argument, whereas Actipro's
        /// StructureMatcher also pairs those braces when their switches are on.
        /// </summary>
        public bool CanMatchAngleBraces { get; set; }
        public bool CanMatchCurlyBraces { get; set; }
        public bool CanMatchSquareBraces { get; set; }
        public bool CanMatchParentheses { get; set; }
        public int OpenParenthesisTokenId { get; set; }
        public int CloseParenthesisTokenId { get; set; }

        /// <summary>
        /// Pairs the parenthesis token under the offset, or else the one before it, with its
        /// partner, counting nesting; an unpaired or absent parenthesis gives an empty set.
        /// </summary>
        public virtual IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options)
        {
            var results = new StructureMatchResultCollection();
            if (!CanMatchParentheses || snapshotOffset.IsDeleted)
                return new StructureMatchResultSet(results);
            ITextSnapshot snapshot = snapshotOffset.Snapshot;
            List<IToken> tokens = snapshot.Tokens.ToList();
            int source = IndexOfParenthesis(tokens, snapshotOffset.Offset);
            if (source < 0)
                source = IndexOfParenthesis(tokens, snapshotOffset.Offset - 1);
            if (source < 0)
                return new StructureMatchResultSet(results);
            int step = tokens[source].Id == OpenParenthesisTokenId ? 1 : -1;
            int depth = 0;
            for (int i = source; i >= 0 && i < tokens.Count; i += step)
            {
                if (tokens[i].Id == OpenParenthesisTokenId)
                    depth += step;
                else if (tokens[i].Id == CloseParenthesisTokenId)
                    depth -= step;
                if (depth != 0)
                    continue;
                IToken open = tokens[Math.Min(source, i)];
                IToken close = tokens[Math.Max(source, i)];
                results.Add(new StructureMatchResult(new TextSnapshotRange(snapshot, open.StartOffset, open.EndOffset))
                { IsSource = step == 1, NavigationSnapshotOffset = new TextSnapshotOffset(snapshot, open.StartOffset) });
                results.Add(new StructureMatchResult(new TextSnapshotRange(snapshot, close.StartOffset, close.EndOffset))
                { IsSource = step == -1, NavigationSnapshotOffset = new TextSnapshotOffset(snapshot, close.EndOffset) });
                break;
            }
            return new StructureMatchResultSet(results);
        }

        private int IndexOfParenthesis(List<IToken> tokens, int offset)
        {
            return tokens.FindIndex(t => t.StartOffset <= offset && offset < t.EndOffset
                && (t.Id == OpenParenthesisTokenId || t.Id == CloseParenthesisTokenId));
        }
    }
}
