using System.Linq;
using Xunit;

namespace seldeNia.Tests
{
    public class StatementTests
    {
        [Fact]
        public void StatementSetHoldsEachStatementFromItsStartKeyword()
        {
            using (var host = new EditorHost("-- two statements\nSELECT a FROM t;\n\n  update t set a = 1;\n"))
            {
                var set = host.Editor.usrGetSQLStatementSet();

                Assert.Equal(2, set.SQLStatements.Count);
                Assert.Equal("SELECT", set.SQLStatements[0].Tokens[0].Text);
                Assert.Equal("update", set.SQLStatements[1].Tokens[0].Text);
                Assert.True(set.SQLStatements.All(s => s.Tokens[0].IsStatementStart));
            }
        }
    }
}
