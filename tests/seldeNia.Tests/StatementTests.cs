/*
 * Checks the SQL editor's parsing by driving a live editor through the EditorHost helper:
 * splitting text into statements, picking the current statement from a selection or the caret,
 * stripping comments, resolving dotted qualifiers, and numbering nested subqueries. Each test
 * builds its own host in a using block, so the editor is disposed when the test ends. The last
 * test clicks the debug page's buttons and reads the tables they bind to the grid.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DaldaTra.Controls.sbDataGridView;
using DaldaTra.SQL;
using DaldaTra.SQLEditor;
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
                // Leading comment lines and leading spaces are skipped, so each statement starts
                // at its SELECT or update keyword; its SQL keeps the trailing semicolon and keeps
                // the keyword's case.
                var set = host.Editor.usrGetSQLStatementSet();

                Assert.Equal(2, set.SQLStatements.Count);
                Assert.Equal("SELECT", set.SQLStatements[0].Tokens[0].Text);
                Assert.Equal("update", set.SQLStatements[1].Tokens[0].Text);
                Assert.Equal("update t set a = 1;", set.SQLStatements[1].SQL);
                Assert.True(set.Validate());
            }
            // A start keyword that is the last token still loses the name line before it.
            using (var host = new EditorHost("-- step one --\nSELECT"))
            {
                // The closing "--" of the name line is trimmed off, giving the name "step one".
                var statement = host.Editor.usrGetSQLStatementSet().SQLStatements.Single();
                Assert.Equal("step one", statement.Name);
                Assert.Equal("SELECT", statement.SQL);
            }
        }

        [Fact]
        public void RightClickInTheViewOpensTheControlsMenu()
        {
            using (var host = new EditorHost("SELECT 1;"))
            {
                // Mono's own TextBox menu would open modally, so it must be gone first.
                Assert.Null(host.View.ContextMenu);
                // The press and the release are sent at the same point, and the editor's own menu
                // has to be visible once the release is handled.
                host.Send(0x204, 2, 0x00100010);
                host.Send(0x205, 0, 0x00100010);
                var menu = host.Field<ContextMenuStrip>("cmsEditor");
                Assert.True(menu.Visible);
                // Closing the menu means no strip is left open when the host is disposed.
                menu.Close();
            }
        }

        [Fact]
        public void CurrentStatementSetIsTheSelectionOrTheNamedStatementAtTheCaret()
        {
            using (var host = new EditorHost("SELECT 1;\n-- load step --\nSELECT 2\nFROM t;\n"))
            {
                // Offset 30 is the "C" of "SELECT 2", which lies past the name line at offsets 10
                // to 24, so the caret's statement takes "load step" as its name.
                host.Caret(30);
                var current = host.Editor.usrGetCurrentSQLStatementSet().SQLStatements.Single();
                Assert.Equal("load step", current.Name);
                Assert.Equal("SELECT 2\nFROM t;", current.SQL);

                // Offsets 0 to 9 cover "SELECT 1;"; the selection wins over the statement at the
                // caret.
                host.Select(0, 9);
                Assert.Equal("SELECT 1;", host.Editor.usrGetCurrentSQLStatementSet().SQLStatements.Single().SQL);
            }
        }

        [Fact]
        public void TextNoCommentDropsCommentsAndKeepsLineBreaks()
        {
            using (var host = new EditorHost("SELECT 1 -- one\n/* two\nthree */SELECT 2;\n-- name --\nSELECT 3"))
            {
                string nl = System.Environment.NewLine;
                // The line comment goes but its line feed stays; the block comment takes its inner
                // line break with it. Line feeds come back as Environment.NewLine.
                Assert.Equal("SELECT 1 " + nl + "SELECT 2;" + nl + nl + "SELECT 3", host.Editor.usrTextNoComment);
            }
        }

        [Fact]
        public void ContextParseFindsQualifiersOfSchemaTableAndAlias()
        {
            const string text = "SELECT c. FROM dbo.Customers c;\nSELECT * FROM sales.;\nSELECT * FROM sales.Invoices.;\n";
            using (var host = new EditorHost(text))
            {
                // Offset 9 is just after "c.", so the alias c resolves to table Customers in
                // schema dbo.
                host.Caret(9);
                SQLParserResult alias = SQLParser.StaticParseContext(host.SyntaxEditor.ActiveView);
                Assert.Equal(".", alias.ActiveToken.Text);
                Assert.Equal(new[] { "Customers", "dbo" }, new[] { alias.ActiveToken.ContextIdentifier1, alias.ActiveToken.ContextIdentifier2 });
                Assert.Equal("c", alias.ContextStatementTableList.Single().Alias);

                // Adding 6 puts the caret right after "sales.", so only one qualifier is found and
                // the second is empty.
                host.Caret(text.IndexOf("sales.;") + 6);
                SQLParserResult schema = SQLParser.StaticParseContext(host.SyntaxEditor.ActiveView);
                Assert.Equal(new[] { "sales", "" }, new[] { schema.ActiveToken.ContextIdentifier1, schema.ActiveToken.ContextIdentifier2 });

                host.Editor.usrIsOutlining = false;
                // Adding 9 puts the caret right after "Invoices.", giving the table first and the
                // schema second.
                host.Caret(text.IndexOf("Invoices.;") + 9);
                SQLParserResult table = SQLParser.StaticParseContext(host.SyntaxEditor.ActiveView);
                Assert.Equal(new[] { "Invoices", "sales" }, new[] { table.ActiveToken.ContextIdentifier1, table.ActiveToken.ContextIdentifier2 });
            }
        }

        [Fact]
        public void ContextParseGivesSubqueriesTheirOwnLevelAndId()
        {
            // With outlining off the whole text is parsed, so a leading "(" and leading white
            // space reach index 0 of the token list.
            using (var host = new EditorHost("(SELECT a FROM t) UNION SELECT b FROM u x"))
            {
                host.Editor.usrIsOutlining = false;
                // Offset 30 is just after the second SELECT, so the caret lies in the outer
                // statement.
                host.Caret(30);
                SQLParserResult result = SQLParser.StaticParseContext(host.SyntaxEditor.ActiveView);

                // The parenthesised subquery is statement 2 and the outer query is statement 1;
                // the parentheses belong to the subquery.
                Assert.Equal(new[] { 2, 2, 1, 1 }, result.FullStatementTokens.Where(t => t.Text == "(" || t.Text == ")" || t.Text == "UNION" || t.Text == "u").Select(t => t.StatementID));
                Assert.Equal(1, result.FullStatementTokens[0].Level);
                // In the outer statement the subquery is represented by a single token named after
                // its statement id.
                Assert.Equal("ZZZ_SUBQUERY_2", result.ContextStatementTokens[0].Text);
                var table = result.ContextStatementTableList.Single();
                Assert.Equal("x", table.Alias);
                Assert.Equal("u", table.Identifiers.Single().Text);

                // The leading blanks before a lone word must not stop it from becoming the active
                // token.
                host.Editor.usrText = "  x";
                host.Caret(3);
                Assert.Equal("x", SQLParser.StaticParseContext(host.SyntaxEditor.ActiveView).ActiveToken.Text);
            }
        }

        [Fact]
        public void DebugPageShowsDocumentTokensAndTheCurrentStatement()
        {
            using (var host = new EditorHost("SELECT a\tFROM (SELECT b FROM t) x;\n"))
            {
                var grid = host.Editor.Controls.Find("tpgDebug", true).Single().Controls.OfType<sbDataGridView>().Single();
                host.Click("tsbDebugParseAllTokens");
                var document = (DataTable)grid.DataSource;
                // The tab spanning offsets 8 to 9 appears as a Whitespace row shown as "»".
                Assert.Equal(new object[] { 4, 8, 9, "Whitespace", "»" }, document.Rows[3].ItemArray);
                Assert.Equal("{LF}", document.Rows[document.Rows.Count - 1]["text"]);

                // Offset 23 is just after "b", inside the subquery, so row 5 for "b" carries id 2
                // and is marked active.
                host.Caret(23);
                host.Click("tsbDebugCurrentStatement");
                var full = (DataTable)grid.DataSource;
                Assert.Equal(new object[] { "b", 2, "active" }, new[] { full.Rows[5]["text"], full.Rows[5]["id"], full.Rows[5]["active"] });

                host.Click("tsbDebugCurrentStatement2");
                // This view lists only the subquery's tokens, parentheses included, without white
                // space.
                Assert.Equal(new object[] { "(", "SELECT", "b", "FROM", "t", ")" }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["text"]));

                host.Click("tsbDebugCurrentStatement3");
                // This button hands the whole parse result to the property grid.
                Assert.Equal("b", ((SQLParserResult)host.Field<PropertyGrid>("propertyGridDebug").SelectedObject).ActiveToken.Text);
            }
        }
    }
}
