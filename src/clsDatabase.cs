using System;
using System.Collections.Generic;

namespace DaldaTra.Database
{
    /// <summary>
    /// The kind of database. It decides how names are quoted.
    /// </summary>
    public enum DatabaseTypeEnum
    {
        DB2I,
        SQLServer,
        SQLite,
        Snowflake
    }

    /// <summary>
    /// The broad kind of a column's data type. It picks the column's completion icon.
    /// </summary>
    public enum ColumnCategoryEnum
    {
        dateAndTime,
        logical,
        numeric,
        text,
        other
    }

    /// <summary>
    /// A database's schemas and tables, keyed by their exact (case-sensitive) names. Without
    /// schemas the tables are in Tables, otherwise in each schema's Tables.
    /// </summary>
    public class clsDatabase
    {
        // Reserved words, and every word that Sql.langdef lexes as a keyword, are quoted even
        // though they are plain identifiers.
        private static readonly HashSet<string> _keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "BETWEEN", "BY", "CASE", "CHECK",
            "COLUMN", "CONSTRAINT", "CREATE", "CROSS", "CURRENT", "DATABASE", "DEFAULT", "DELETE",
            "DESC", "DISTINCT", "DROP", "ELSE", "END", "EXCEPT", "EXISTS", "FOR", "FOREIGN", "FROM",
            "FULL", "GRANT", "GROUP", "HAVING", "IN", "INDEX", "INNER", "INSERT", "INTERSECT", "INTO",
            "IS", "JOIN", "KEY", "LEFT", "LIKE", "LIMIT", "NOT", "NULL", "OF", "ON", "OR", "ORDER",
            "OUTER", "PRIMARY", "REFERENCES", "RIGHT", "ROW", "SCHEMA", "SELECT", "SET", "TABLE",
            "THEN", "TO", "TOP", "UNION", "UNIQUE", "UPDATE", "USER", "VALUES", "VIEW", "WHEN",
            "WHERE", "WITH", "ATTACH", "BEGIN", "BULK", "CAST", "COMMIT", "COPY", "DECLARE", "ESCAPE",
            "EXEC", "EXECUTE", "FUNCTION", "IF", "MERGE", "OFFSET", "OPTION", "OVER", "PARTITION",
            "PROCEDURE", "PUT", "QUALIFY", "REVOKE", "ROLLBACK", "STAGE", "TRANSACTION", "TRUNCATE",
            "USE", "VACUUM", "WINDOW"
        };

        public clsDatabase(DatabaseTypeEnum databaseType, bool isSchemas)
        {
            DatabaseType = databaseType;
            IsSchemas = isSchemas;
        }

        public DatabaseTypeEnum DatabaseType { get; }

        public bool IsSchemas { get; }

        public Dictionary<string, clsSchema> Schemas { get; } = new Dictionary<string, clsSchema>();

        public Dictionary<string, clsTable> Tables { get; } = new Dictionary<string, clsTable>();

        /// <summary>
        /// Returns a plain identifier that is no keyword as it is, anything else quoted with
        /// [ ] on SQL Server and " " on the others.
        /// </summary>
        internal string DelimitIfNecessary(string name)
        {
            if (IsPlainIdentifier(name) && !_keywords.Contains(name)) return name;

            if (DatabaseType == DatabaseTypeEnum.SQLServer)
            {
                return "[" + name.Replace("]", "]]") + "]";
            }
            else
            {
                return "\"" + name.Replace("\"", "\"\"") + "\"";
            }
        }

        /// <summary>
        /// True for ASCII letters, digits and underscores, not starting with a digit.
        /// </summary>
        private static bool IsPlainIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            if (name[0] >= '0' && name[0] <= '9') return false;

            foreach (char c in name)
            {
                bool isPlain = (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_';
                if (!isPlain) return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A schema and its tables, keyed by their exact names.
    /// </summary>
    public class clsSchema
    {
        private readonly clsDatabase _database;

        public clsSchema(clsDatabase database, string name)
        {
            _database = database;
            Name = name;
        }

        public string Name { get; }

        public string NameDelimitedIfNecessary
        {
            get { return _database.DelimitIfNecessary(Name); }
        }

        public Dictionary<string, clsTable> Tables { get; } = new Dictionary<string, clsTable>();
    }

    /// <summary>
    /// A table or view and its columns, keyed by their exact names.
    /// </summary>
    public class clsTable
    {
        public clsTable(clsDatabase database, string name, bool isView)
        {
            Database = database;
            Name = name;
            IsView = isView;
        }

        internal clsDatabase Database { get; }

        public string Name { get; }

        public string NameDelimitedIfNecessary
        {
            get { return Database.DelimitIfNecessary(Name); }
        }

        public bool IsView { get; }

        public Dictionary<string, clsColumn> Columns { get; } = new Dictionary<string, clsColumn>();
    }

    /// <summary>
    /// A column of a table; the table's database decides how its name is quoted.
    /// </summary>
    public class clsColumn
    {
        private readonly clsTable _table;

        public clsColumn(clsTable table, string name, ColumnCategoryEnum category)
        {
            _table = table;
            Name = name;
            Category = category;
        }

        public string Name { get; }

        public string NameDelimitedIfNecessary
        {
            get { return _table.Database.DelimitIfNecessary(Name); }
        }

        public ColumnCategoryEnum Category { get; }
    }
}
