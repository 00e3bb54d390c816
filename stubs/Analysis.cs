// Stand-in for the Actipro SyntaxEditor structure matching types (ActiproSoftware.Text.Analysis),
// which no registry here serves.
using System.Collections.Generic;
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
        public bool CanMatchAngleBraces { get; set; }
        public bool CanMatchCurlyBraces { get; set; }
        public bool CanMatchSquareBraces { get; set; }
        public bool CanMatchParentheses { get; set; }
        public int OpenParenthesisTokenId { get; set; }
        public int CloseParenthesisTokenId { get; set; }

        public virtual IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options)
        {
            return new StructureMatchResultSet(new StructureMatchResultCollection());
        }
    }
}
