namespace DaldaTra.SQLEditor
{
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining.Implementation;

    /// <summary>
    /// A node for one SQL statement, from its start (or its name line) through its end.
    /// </summary>
    public class SQLStatementOutliningNodeDefinition : OutliningNodeDefinition
    {
        public SQLStatementOutliningNodeDefinition() : base("SQLStatement") { }
    }

    /// <summary>
    /// A node for a "-- #region" ... "-- #endregion" range between statements.
    /// </summary>
    public class OuterRangeOutliningNodeDefinition : OutliningNodeDefinition
    {
        public OuterRangeOutliningNodeDefinition() : base("OuterRange") { }
    }

    /// <summary>
    /// A node for a "-- #region" ... "-- #endregion" range inside a statement.
    /// </summary>
    public class InnerRangeOutliningNodeDefinition : OutliningNodeDefinition
    {
        public InnerRangeOutliningNodeDefinition() : base("InnerRange") { }
    }
}
