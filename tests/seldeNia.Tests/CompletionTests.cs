/*
 * Checks the completion list that the SQL editor opens from a small in-memory schema model. The
 * tests cover which schemas, tables, views and columns it offers for a caret position and typed
 * prefix, its filter tabs and icons, how choosing an item edits the text, and when no list opens
 * at all. Database and Table build the model and Host attaches it to a fresh editor. List, Items
 * and Tabs read the open list back out of the editor's child controls. The last test checks
 * NameDelimitedIfNecessary directly for SQL Server and Snowflake.
 */
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using DaldaTra.Database;
using Xunit;

namespace seldeNia.Tests
{
    public class CompletionTests
    {
        /// <summary>The example's database: schemas dbo and sales, tables, a view, a column of each category.</summary>
        private static clsDatabase Database(bool isSchemas = true)
        {
            // Without schemas the database is SQLite and only dbo's tables are copied into its
            // flat table list, so sales and Invoices do not exist in that variant.
            var database = new clsDatabase(isSchemas ? DatabaseTypeEnum.SQLServer : DatabaseTypeEnum.SQLite, isSchemas);
            var dbo = new clsSchema(database, "dbo");
            Table(database, dbo, "Customers", false, "CustomerId", "Name", "CreatedAt", "IsActive");
            Table(database, dbo, "Orders", false, "OrderId", "Order Date", "Payload");
            Table(database, dbo, "ActiveCustomers", true, "CustomerId");
            var sales = new clsSchema(database, "sales");
            Table(database, sales, "Invoices", false, "InvoiceId");
            if (isSchemas)
            {
                database.Schemas.Add(dbo.Name, dbo);
                database.Schemas.Add(sales.Name, sales);
            }
            else
            {
                foreach (clsTable table in dbo.Tables.Values)
                    database.Tables.Add(table.Name, table);
            }
            return database;
        }

        private static void Table(clsDatabase database, clsSchema schema, string name, bool isView, params string[] columns)
        {
            var table = new clsTable(database, name, isView);
            // Column i gets category i from this array, so the columns map in order to numeric,
            // text, date-and-time and logical. A fifth column would index past the array.
            var categories = new[] { ColumnCategoryEnum.numeric, ColumnCategoryEnum.text, ColumnCategoryEnum.dateAndTime, ColumnCategoryEnum.logical };
            for (int i = 0; i < columns.Length; i++)
                table.Columns.Add(columns[i], new clsColumn(table, columns[i], categories[i]));
            schema.Tables.Add(name, table);
        }

        private static EditorHost Host(string text, clsDatabase database, int caret)
        {
            var host = new EditorHost(text);
            host.Editor.usrDatabase = database;
            host.View.Focus();
            host.Caret(caret);
            return host;
        }

        /// <summary>
        /// Looks for a ListBox inside a Panel child of the editor. A null result is what the tests
        /// use to assert that no list is open.
        /// </summary>
        private static ListBox List(EditorHost host) => host.SyntaxEditor.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<ListBox>()).FirstOrDefault();

        /// <summary>
        /// Gives null, not an empty array, when no list is open.
        /// </summary>
        private static string[] Items(EditorHost host) => List(host)?.Items.Cast<CompletionItem>().Select(i => i.Text).ToArray();

        /// <summary>
        /// The filter tabs are a TabControl sharing the list's parent.
        /// </summary>
        private static string[] Tabs(EditorHost host) => List(host).Parent.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();

        [Fact]
        public void CtrlSpaceOffersSchemasAndTheColumnsOfTheOnlyTableInFrom()
        {
            // Caret 7 sits after SELECT and before the line break. With a single table in FROM,
            // its columns are offered along with the schemas.
            using (var host = Host("SELECT \nFROM dbo.Customers", Database(), 7))
            {
                host.Press(Keys.Control | Keys.Space);
                Assert.Subset(Items(host).ToHashSet(), new[] { "dbo", "sales", "CustomerId", "Name", "CreatedAt", "IsActive" }.ToHashSet());
            }
            // With two tables in FROM, no columns are offered, but the schemas still are.
            using (var host = Host("SELECT \nFROM dbo.Customers, dbo.Orders", Database(), 7))
            {
                host.Press(Keys.Control | Keys.Space);
                Assert.Contains("sales", Items(host));
                Assert.DoesNotContain("Name", Items(host));
            }
        }

        [Fact]
        public void TypingSchemaAndPeriodOpensItsTablesAndViews()
        {
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                host.Type("dbo.");
                Assert.Subset(Items(host).ToHashSet(), new[] { "ActiveCustomers", "Customers", "Orders" }.ToHashSet());
                // Only the tables and view of the schema before the period appear, and Invoices
                // belongs to sales.
                Assert.DoesNotContain("Invoices", Items(host));
            }
        }

        [Fact]
        public void TypingSchemaTableAndPeriodOpensItsColumns()
        {
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                host.Type("dbo.Orders.");
                // Order Date contains a space, so in a SQL Server database it is offered in
                // brackets.
                Assert.Subset(Items(host).ToHashSet(), new[] { "OrderId", "[Order Date]", "Payload" }.ToHashSet());
                Assert.DoesNotContain("CustomerId", Items(host));
            }
        }

        [Fact]
        public void TypingAliasAndPeriodOpensTheColumnsOfItsTable()
        {
            // The alias o resolves through FROM to dbo.Orders, and after an alias only that
            // table's columns appear, with no schemas.
            using (var host = Host("SELECT \nFROM dbo.Orders o", Database(), 7))
            {
                host.Type("o.");
                Assert.Subset(Items(host).ToHashSet(), new[] { "OrderId", "[Order Date]", "Payload" }.ToHashSet());
                Assert.DoesNotContain("sales", Items(host));
            }
        }

        [Fact]
        public void WithoutSchemasTablesThenColumnsAreOffered()
        {
            using (var host = Host("SELECT * FROM ", Database(false), 14))
            {
                // With no schemas, Ctrl+Space after FROM offers the tables directly. Escape closes
                // that list, and a table name plus a period then gives columns in SQLite's double
                // quotes.
                host.Press(Keys.Control | Keys.Space);
                Assert.Subset(Items(host).ToHashSet(), new[] { "ActiveCustomers", "Customers", "Orders" }.ToHashSet());
                host.Press(Keys.Escape);
                host.Type("Orders.");
                Assert.Subset(Items(host).ToHashSet(), new[] { "OrderId", "\"Order Date\"", "Payload" }.ToHashSet());
            }
        }

        [Fact]
        public void FilterTabsShowOnlyKindsWithItemsAndEachTabItsKind()
        {
            clsDatabase database = Database();
            // rpt holds only a view and sales only a table, so each tab strip drops the kind with
            // no items while all and other remain.
            var reports = new clsSchema(database, "rpt");
            Table(database, reports, "Totals", true, "Total");
            database.Schemas.Add(reports.Name, reports);
            using (var host = Host("SELECT * FROM ", database, 14))
            {
                host.Type("sales.");
                Assert.Equal(new[] { "all", "tables", "other" }, Tabs(host));
            }
            using (var host = Host("SELECT * FROM ", database, 14))
            {
                host.Type("rpt.");
                Assert.Equal(new[] { "all", "views", "other" }, Tabs(host));
            }
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                host.Type("dbo.");
                Assert.Equal(new[] { "all", "tables", "views", "other" }, Tabs(host));
                // In this four-tab strip, index 2 is the views tab, which shows only the view.
                List(host).Parent.Controls.OfType<TabControl>().Single().SelectedIndex = 2;
                Assert.Equal(new[] { "ActiveCustomers" }, Items(host));
            }
        }

        [Fact]
        public void NamesFromTheDatabaseHaveIconsAndOtherNamesNone()
        {
            using (var host = Host("SELECT \nFROM dbo.Customers", Database(), 7))
            {
                host.Press(Keys.Control | Keys.Space);
                var items = List(host).Items.Cast<CompletionItem>().ToDictionary(i => i.Text);
                Assert.All(new[] { "dbo", "Name", "CreatedAt" }, name => Assert.NotNull(items[name].ImageSourceProvider.GetImageSource()));
                // In this list Customers has no image provider, while the schema and column names
                // yield an image.
                Assert.Null(items["Customers"].ImageSourceProvider);
            }
        }

        [Fact]
        public void ChoosingAnItemReplacesTheTypedWordInOneUndoableChange()
        {
            using (var host = Host("SELECT \nFROM dbo.Orders", Database(), 7))
            {
                host.Press(Keys.Control | Keys.Space);
                host.Type("or");
                // The prefix or matches names ignoring case, including the bracketed [Order Date].
                // The text after Enter shows that the two Down presses chose that third item.
                Assert.Equal(new[] { "OrderId", "Orders", "[Order Date]" }, Items(host));
                host.Press(Keys.Down);
                host.Press(Keys.Down);
                host.Press(Keys.Enter);
                Assert.Null(List(host));
                Assert.Equal("SELECT [Order Date]\nFROM dbo.Orders", host.Editor.usrText);
                host.Press(Keys.Control | Keys.Z);
                // A single undo brings back the typed or, so replacing the word with the item is
                // one undo step.
                Assert.Equal("SELECT or\nFROM dbo.Orders", host.Editor.usrText);
            }
        }

        [Fact]
        public void NoListOpensWithoutDatabaseOrWithNothingToOffer()
        {
            // With a null database, neither the period nor Ctrl+Space opens a list.
            using (var host = Host("SELECT * FROM ", null, 14))
            {
                host.Type("dbo.");
                host.Press(Keys.Control | Keys.Space);
                Assert.Null(List(host));
            }
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                // A period after a column opens nothing. Neither does a period after a space, with
                // or without Ctrl+Space.
                host.Type("dbo.Orders.OrderId.");
                Assert.Null(List(host));
                host.Type(" .");
                host.Press(Keys.Control | Keys.Space);
                Assert.Null(List(host));
            }
        }

        [Fact]
        public void TypingNarrowsTheListAndLeavingTheWordOrEscClosesIt()
        {
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                // cu is matched as a prefix ignoring case, so Customers stays and ActiveCustomers,
                // which only contains cu, is left out.
                host.Type("dbo.cu");
                Assert.Equal(new[] { "Customers" }, Items(host));
                host.Type("x");
                Assert.Null(List(host));
                host.Type(".");
                host.Caret(3);
                Assert.Null(List(host));
                host.Caret(host.Editor.usrText.Length);
                host.Press(Keys.Control | Keys.Space);
                host.Press(Keys.Escape);
                Assert.Null(List(host));
                // Escape closes the list and inserts nothing.
                Assert.Equal("SELECT * FROM dbo.cux.", host.Editor.usrText);
            }
        }

        [Fact]
        public void NamesAreQuotedOnlyWhenNeededInTheDatabaseTypesQuotes()
        {
            var server = new clsDatabase(DatabaseTypeEnum.SQLServer, true);
            var snowflake = new clsDatabase(DatabaseTypeEnum.Snowflake, true);
            // For SQL Server, Order and stage get brackets, a leading digit forces brackets, and
            // an inner ] is doubled, while Order_2 stays bare.
            Assert.Equal("Order_2", new clsSchema(server, "Order_2").NameDelimitedIfNecessary);
            Assert.Equal("[Order]", new clsSchema(server, "Order").NameDelimitedIfNecessary);
            Assert.Equal("[stage]", new clsSchema(server, "stage").NameDelimitedIfNecessary);
            Assert.Equal("[2nd]", new clsSchema(server, "2nd").NameDelimitedIfNecessary);
            Assert.Equal("[a]]b]", new clsSchema(server, "a]b").NameDelimitedIfNecessary);
            // Snowflake uses double quotes and doubles an inner quote.
            Assert.Equal("\"Order Date\"", new clsSchema(snowflake, "Order Date").NameDelimitedIfNecessary);
            Assert.Equal("\"a\"\"b\"", new clsSchema(snowflake, "a\"b").NameDelimitedIfNecessary);
        }
    }
}
