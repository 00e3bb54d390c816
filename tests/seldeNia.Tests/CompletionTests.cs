using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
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
            var categories = new[] { ColumnCategoryEnum.numeric, ColumnCategoryEnum.text, ColumnCategoryEnum.dateAndTime, ColumnCategoryEnum.logical };
            for (int i = 0; i < columns.Length; i++)
                table.Columns.Add(columns[i], new clsColumn(table, columns[i], categories[i]));
            schema.Tables.Add(name, table);
        }

        private static EditorHost Host(string text, clsDatabase database, int caret)
        {
            var host = new EditorHost(text);
            host.Editor.usrDatabase = database;
            TextBox(host).Focus();
            host.Caret(caret);
            return host;
        }

        private static TextBox TextBox(EditorHost host) => ((EditorView)host.SyntaxEditor.ActiveView).TextBox;

        /// <summary>Types into the view as a user does, one character at a time.</summary>
        private static void Type(EditorHost host, string text)
        {
            foreach (char c in text)
            {
                TextBox(host).SelectedText = c.ToString();
                Application.DoEvents();
            }
        }

        /// <summary>A key as the editor's key handling gets it.</summary>
        private static void Key(EditorHost host, Keys keys)
        {
            var msg = Message.Create(TextBox(host).Handle, 0x100, IntPtr.Zero, IntPtr.Zero);
            typeof(SyntaxEditor).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host.SyntaxEditor, new object[] { msg, keys });
            Application.DoEvents();
        }

        private static ListBox List(EditorHost host) => host.SyntaxEditor.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<ListBox>()).FirstOrDefault();

        private static string[] Items(EditorHost host) => List(host)?.Items.Cast<CompletionItem>().Select(i => i.Text).ToArray();

        private static string[] Tabs(EditorHost host) => List(host).Parent.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();

        [Fact]
        public void CtrlSpaceOffersSchemasAndTheColumnsOfTheOnlyTableInFrom()
        {
            using (var host = Host("SELECT \nFROM dbo.Customers", Database(), 7))
            {
                Key(host, Keys.Control | Keys.Space);
                Assert.Subset(Items(host).ToHashSet(), new[] { "dbo", "sales", "CustomerId", "Name", "CreatedAt", "IsActive" }.ToHashSet());
            }
            using (var host = Host("SELECT \nFROM dbo.Customers, dbo.Orders", Database(), 7))
            {
                Key(host, Keys.Control | Keys.Space);
                Assert.Contains("sales", Items(host));
                Assert.DoesNotContain("Name", Items(host));
            }
        }

        [Fact]
        public void TypingSchemaAndPeriodOpensItsTablesAndViews()
        {
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                Type(host, "dbo.");
                Assert.Subset(Items(host).ToHashSet(), new[] { "ActiveCustomers", "Customers", "Orders" }.ToHashSet());
                Assert.DoesNotContain("Invoices", Items(host));
            }
        }

        [Fact]
        public void TypingSchemaTableAndPeriodOpensItsColumns()
        {
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                Type(host, "dbo.Orders.");
                Assert.Subset(Items(host).ToHashSet(), new[] { "OrderId", "[Order Date]", "Payload" }.ToHashSet());
                Assert.DoesNotContain("CustomerId", Items(host));
            }
        }

        [Fact]
        public void TypingAliasAndPeriodOpensTheColumnsOfItsTable()
        {
            using (var host = Host("SELECT \nFROM dbo.Orders o", Database(), 7))
            {
                Type(host, "o.");
                Assert.Subset(Items(host).ToHashSet(), new[] { "OrderId", "[Order Date]", "Payload" }.ToHashSet());
                Assert.DoesNotContain("sales", Items(host));
            }
        }

        [Fact]
        public void WithoutSchemasTablesThenColumnsAreOffered()
        {
            using (var host = Host("SELECT * FROM ", Database(false), 14))
            {
                Key(host, Keys.Control | Keys.Space);
                Assert.Subset(Items(host).ToHashSet(), new[] { "ActiveCustomers", "Customers", "Orders" }.ToHashSet());
                Key(host, Keys.Escape);
                Type(host, "Orders.");
                Assert.Subset(Items(host).ToHashSet(), new[] { "OrderId", "\"Order Date\"", "Payload" }.ToHashSet());
            }
        }

        [Fact]
        public void FilterTabsShowOnlyKindsWithItemsAndEachTabItsKind()
        {
            clsDatabase database = Database();
            var reports = new clsSchema(database, "rpt");
            Table(database, reports, "Totals", true, "Total");
            database.Schemas.Add(reports.Name, reports);
            using (var host = Host("SELECT * FROM ", database, 14))
            {
                Type(host, "sales.");
                Assert.Equal(new[] { "all", "tables", "other" }, Tabs(host));
            }
            using (var host = Host("SELECT * FROM ", database, 14))
            {
                Type(host, "rpt.");
                Assert.Equal(new[] { "all", "views", "other" }, Tabs(host));
            }
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                Type(host, "dbo.");
                Assert.Equal(new[] { "all", "tables", "views", "other" }, Tabs(host));
                List(host).Parent.Controls.OfType<TabControl>().Single().SelectedIndex = 2;
                Assert.Equal(new[] { "ActiveCustomers" }, Items(host));
            }
        }

        [Fact]
        public void NamesFromTheDatabaseHaveIconsAndOtherNamesNone()
        {
            using (var host = Host("SELECT \nFROM dbo.Customers", Database(), 7))
            {
                Key(host, Keys.Control | Keys.Space);
                var items = List(host).Items.Cast<CompletionItem>().ToDictionary(i => i.Text);
                Assert.All(new[] { "dbo", "Name", "CreatedAt" }, name => Assert.NotNull(items[name].ImageSourceProvider.GetImageSource()));
                Assert.Null(items["Customers"].ImageSourceProvider);
            }
        }

        [Fact]
        public void ChoosingAnItemReplacesTheTypedWordInOneUndoableChange()
        {
            using (var host = Host("SELECT \nFROM dbo.Orders", Database(), 7))
            {
                Key(host, Keys.Control | Keys.Space);
                Type(host, "or");
                Assert.Equal(new[] { "OrderId", "Orders", "[Order Date]" }, Items(host));
                Key(host, Keys.Down);
                Key(host, Keys.Down);
                Key(host, Keys.Enter);
                Assert.Null(List(host));
                Assert.Equal("SELECT [Order Date]\nFROM dbo.Orders", host.Editor.usrText);
                Key(host, Keys.Control | Keys.Z);
                Assert.Equal("SELECT or\nFROM dbo.Orders", host.Editor.usrText);
            }
        }

        [Fact]
        public void NoListOpensWithoutDatabaseOrWithNothingToOffer()
        {
            using (var host = Host("SELECT * FROM ", null, 14))
            {
                Type(host, "dbo.");
                Key(host, Keys.Control | Keys.Space);
                Assert.Null(List(host));
            }
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                Type(host, "dbo.Orders.OrderId.");
                Assert.Null(List(host));
                Type(host, " .");
                Key(host, Keys.Control | Keys.Space);
                Assert.Null(List(host));
            }
        }

        [Fact]
        public void TypingNarrowsTheListAndLeavingTheWordOrEscClosesIt()
        {
            using (var host = Host("SELECT * FROM ", Database(), 14))
            {
                Type(host, "dbo.cu");
                Assert.Equal(new[] { "Customers" }, Items(host));
                Type(host, "x");
                Assert.Null(List(host));
                Type(host, ".");
                host.Caret(3);
                Assert.Null(List(host));
                host.Caret(host.Editor.usrText.Length);
                Key(host, Keys.Control | Keys.Space);
                Key(host, Keys.Escape);
                Assert.Null(List(host));
                Assert.Equal("SELECT * FROM dbo.cux.", host.Editor.usrText);
            }
        }

        [Fact]
        public void NamesAreQuotedOnlyWhenNeededInTheDatabaseTypesQuotes()
        {
            var server = new clsDatabase(DatabaseTypeEnum.SQLServer, true);
            var snowflake = new clsDatabase(DatabaseTypeEnum.Snowflake, true);
            Assert.Equal("Order_2", new clsSchema(server, "Order_2").NameDelimitedIfNecessary);
            Assert.Equal("[Order]", new clsSchema(server, "Order").NameDelimitedIfNecessary);
            Assert.Equal("[stage]", new clsSchema(server, "stage").NameDelimitedIfNecessary);
            Assert.Equal("[2nd]", new clsSchema(server, "2nd").NameDelimitedIfNecessary);
            Assert.Equal("[a]]b]", new clsSchema(server, "a]b").NameDelimitedIfNecessary);
            Assert.Equal("\"Order Date\"", new clsSchema(snowflake, "Order Date").NameDelimitedIfNecessary);
            Assert.Equal("\"a\"\"b\"", new clsSchema(snowflake, "a\"b").NameDelimitedIfNecessary);
        }
    }
}
