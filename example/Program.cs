/*
 * Starts a WinForms window holding one seldeNia editor that fills the form and completes names
 * from a database model built in memory. Main takes an optional file path from the first argument,
 * sets up the editor and its database before loading that file, then hooks QueryRun to print each
 * parsed statement to the console and FileSave to write the text back to the same path.
 * CreateDatabase builds two schemas through AddTable and AddColumn, which each register the new
 * object in its parent's dictionary under its exact name.
 */
namespace DaldaTra.SQLEditor.Example
{
    using System;
    using System.Windows.Forms;
    using DaldaTra.Database;
    using DaldaTra.SQL;

    /// <summary>
    /// A short host for the seldeNia control: it opens the .sql file named on the command line,
    /// completes names from a small database built in code, prints the current statements on Run
    /// and saves the file on Save.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WinForms controls and the clipboard need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Only the first argument is used; with none, filePath stays null, no file is loaded
            // and Save does nothing.
            string filePath = args.Length > 0 ? args[0] : null;

            // The title gets " - " and the path only when a path was given.
            var form = new Form { Text = "seldeNia example" + (filePath != null ? " - " + filePath : string.Empty), Width = 1000, Height = 700 };
            var editor = new seldeNia { Dock = DockStyle.Fill };
            form.Controls.Add(editor);

            editor.usrIsConfigureForDbView = true;
            editor.usrDatabase = CreateDatabase();
            if (filePath != null)
            {
                editor.usrLoadFile(filePath);
            }

            editor.QueryRun += () =>
            {
                // The statement set is fetched on each Run, so the output follows the text as it
                // is at that moment, one console line per statement.
                foreach (clsSQLStatement statement in editor.usrGetCurrentSQLStatementSet().SQLStatements)
                {
                    Console.WriteLine(statement.SQL);
                }
            };
            editor.FileSave += () =>
            {
                // Without a path there is nowhere to save, so the event is ignored.
                if (filePath != null)
                {
                    editor.usrSaveFile(filePath);
                }
            };

            // Blocks until the form is closed.
            Application.Run(form);
        }

        /// <summary>
        /// Two schemas with a few tables, a view, and a column of each category.
        /// </summary>
        private static clsDatabase CreateDatabase()
        {
            // SQL Server type with schemas turned on, so quoted names get [ ] and tables live in
            // each schema's Tables instead of database.Tables.
            var database = new clsDatabase(DatabaseTypeEnum.SQLServer, true);

            var dbo = new clsSchema(database, "dbo");
            var customers = AddTable(database, dbo, "Customers", false);
            AddColumn(customers, "CustomerId", ColumnCategoryEnum.numeric);
            AddColumn(customers, "Name", ColumnCategoryEnum.text);
            AddColumn(customers, "CreatedAt", ColumnCategoryEnum.dateAndTime);
            AddColumn(customers, "IsActive", ColumnCategoryEnum.logical);
            var orders = AddTable(database, dbo, "Orders", false);
            AddColumn(orders, "OrderId", ColumnCategoryEnum.numeric);
            AddColumn(orders, "CustomerId", ColumnCategoryEnum.numeric);
            // The space makes this name need quoting: its NameDelimitedIfNecessary is [Order
            // Date].
            AddColumn(orders, "Order Date", ColumnCategoryEnum.dateAndTime);
            AddColumn(orders, "Payload", ColumnCategoryEnum.other);
            // Passing true marks ActiveCustomers as a view.
            var activeCustomers = AddTable(database, dbo, "ActiveCustomers", true);
            AddColumn(activeCustomers, "CustomerId", ColumnCategoryEnum.numeric);
            AddColumn(activeCustomers, "Name", ColumnCategoryEnum.text);
            // Dictionary.Add throws on a duplicate key, so schema names must be unique in the
            // database.
            database.Schemas.Add(dbo.Name, dbo);

            var sales = new clsSchema(database, "sales");
            var invoices = AddTable(database, sales, "Invoices", false);
            AddColumn(invoices, "InvoiceId", ColumnCategoryEnum.numeric);
            AddColumn(invoices, "Amount", ColumnCategoryEnum.numeric);
            AddColumn(invoices, "Note", ColumnCategoryEnum.text);
            database.Schemas.Add(sales.Name, sales);

            return database;
        }

        private static clsTable AddTable(clsDatabase database, clsSchema schema, string name, bool isView)
        {
            var table = new clsTable(database, name, isView);
            // Keyed by the exact, case-sensitive name; a second table with the same name in one
            // schema makes Add throw.
            schema.Tables.Add(table.Name, table);
            return table;
        }

        private static void AddColumn(clsTable table, string name, ColumnCategoryEnum category)
        {
            var column = new clsColumn(table, name, category);
            table.Columns.Add(column.Name, column);
        }
    }
}
