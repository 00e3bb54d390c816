/*
 * Holds ready-made SQL scripts, one read-only static property each, for moving data between text
 * files, SQL Server, SQLite and Snowflake. Each script begins with a comment line naming its
 * target and declares its inputs before any statement uses them: SnowSQL !define variables, T-SQL
 * DECLAREs or SQLite named parameters. Every literal passes through CrLf once, when the static
 * properties are initialized, so each property returns text with \r\n line ends. In these verbatim
 * strings a doubled quote "" stands for one quote character in the script.
 */
namespace DaldaTra.SQL
{
    /// <summary>
    /// Example scripts for the editor's scripting menu. The values to fill in are declared once
    /// at the top of each script.
    /// </summary>
    public static class clsSQLObject
    {
        /// <summary>
        /// !set variable_substitution=true must come before the first &amp;{...} so SnowSQL
        /// replaces the !define names; files are PUT under load/ and unloaded under unload/, so GET
        /// downloads only the unloaded files.
        /// </summary>
        public static string ExampleSnowflakeLoadUnloadCommands { get; } = CrLf(@"-- Snowflake: PUT a local file to a stage and COPY it INTO a table, then COPY the table INTO the stage and GET it (run in SnowSQL).
!set variable_substitution=true;
!define file_path=C:/data/input.csv;
!define download_folder=C:/data/output/;
!define stage_name=my_stage;
!define table_name=my_db.public.my_table;
CREATE STAGE IF NOT EXISTS &{stage_name} FILE_FORMAT = (TYPE = CSV SKIP_HEADER = 1 FIELD_OPTIONALLY_ENCLOSED_BY = '""');
PUT 'file://&{file_path}' @&{stage_name}/load/ AUTO_COMPRESS = TRUE OVERWRITE = TRUE;
COPY INTO &{table_name} FROM @&{stage_name}/load/ ON_ERROR = 'ABORT_STATEMENT';
COPY INTO @&{stage_name}/unload/ FROM &{table_name} FILE_FORMAT = (TYPE = CSV COMPRESSION = NONE) HEADER = TRUE OVERWRITE = TRUE;
LIST @&{stage_name};
GET @&{stage_name}/unload/ 'file://&{download_folder}';
");

        public static string ExampleExportToDelimitedTextFile { get; } = CrLf(@"-- SQL Server: export every table of the current database to its own delimited text file with bcp (xp_cmdshell must be enabled; the files are written on the server).
DECLARE @FolderPath NVARCHAR(260) = N'C:\data\export\';
DECLARE @Delimiter NVARCHAR(10) = N',';
DECLARE @Table NVARCHAR(300);
DECLARE @Cmd NVARCHAR(4000);
DECLARE curTables CURSOR LOCAL FAST_FORWARD FOR
    SELECT QUOTENAME(TABLE_SCHEMA) + N'.' + QUOTENAME(TABLE_NAME) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE';
OPEN curTables;
FETCH NEXT FROM curTables INTO @Table;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @Cmd = N'bcp ""' + QUOTENAME(DB_NAME()) + N'.' + @Table + N'"" out ""' + @FolderPath
        + REPLACE(REPLACE(REPLACE(@Table, N'[', N''), N']', N''), N'.', N'_') + N'.txt"" -c -t""' + @Delimiter + N'"" -T -S ' + @@SERVERNAME;
    EXEC master.dbo.xp_cmdshell @Cmd;
    FETCH NEXT FROM curTables INTO @Table;
END;
CLOSE curTables;
DEALLOCATE curTables;
");

        /// <summary>
        /// VACUUM INTO writes a copy of the current database to the file named by :file_path.
        /// </summary>
        public static string ExampleExportToSQLiteDatabase { get; } = CrLf(@"-- SQLite: export the whole current database into a new SQLite database file (the file must not exist yet).
-- Parameters: :file_path = the target file, e.g. 'C:\data\export.db'.
VACUUM INTO :file_path;
");

        public static string ExampleImportDelimitedTextIntoSQLite { get; } = CrLf(@"-- SQLite: import a delimited text file through a staging table of lines, splitting each line on the delimiter.
-- Parameters: :file_path (e.g. 'C:\data\input.csv'), :delimiter (e.g. ','), :skip_lines (1 skips a header line).
-- readfile() comes with the sqlite3 shell (fileio extension). Edit my_table and its columns below; quoted fields are not unquoted.
CREATE TEMP TABLE staging (line_no INTEGER, line TEXT);
INSERT INTO staging (line_no, line)
SELECT key, value FROM json_each('[' || replace(json_quote(replace(replace(CAST(readfile(:file_path) AS TEXT),
    char(13), ''), char(10), char(1))), '\u0001', '"",""') || ']');
INSERT INTO my_table (col1, col2, col3)
SELECT json_extract(j, '$[0]'), json_extract(j, '$[1]'), json_extract(j, '$[2]')
FROM (SELECT '[' || replace(json_quote(replace(line, :delimiter, char(1))), '\u0001', '"",""') || ']' AS j
      FROM staging WHERE line_no >= :skip_lines AND line <> '');
DROP TABLE staging;
");

        /// <summary>
        /// Stages lines the same way as the delimited import, then cuts the fields with 1-based
        /// substr: characters 1-10, 11-30 and 31-38, each trimmed.
        /// </summary>
        public static string ExampleImportFixedWidthTextIntoSQLite { get; } = CrLf(@"-- SQLite: import a fixed width text file through a staging table of lines, cutting the fields with substr().
-- Parameters: :file_path (e.g. 'C:\data\input.txt'), :skip_lines (1 skips a header line).
-- readfile() comes with the sqlite3 shell (fileio extension). Edit my_table, its columns and the field positions below.
CREATE TEMP TABLE staging (line_no INTEGER, line TEXT);
INSERT INTO staging (line_no, line)
SELECT key, value FROM json_each('[' || replace(json_quote(replace(replace(CAST(readfile(:file_path) AS TEXT),
    char(13), ''), char(10), char(1))), '\u0001', '"",""') || ']');
INSERT INTO my_table (col1, col2, col3)
SELECT trim(substr(line, 1, 10)), trim(substr(line, 11, 20)), trim(substr(line, 31, 8))
FROM staging WHERE line_no >= :skip_lines AND line <> '';
DROP TABLE staging;
");

        public static string ExampleImportDelimitedTextIntoSQLServer { get; } = CrLf(@"-- SQL Server: import a delimited text file into an existing table with BULK INSERT (the path is read on the server).
DECLARE @FilePath NVARCHAR(260) = N'C:\data\input.csv';
DECLARE @TableName NVARCHAR(300) = N'dbo.MyTable';
DECLARE @Delimiter NVARCHAR(10) = N',';
DECLARE @FirstRow INT = 2; -- 2 skips a header line
DECLARE @Sql NVARCHAR(MAX);
-- BULK INSERT takes no variables, so the statement is built as text.
SET @Sql = N'BULK INSERT ' + @TableName + N' FROM ''' + REPLACE(@FilePath, N'''', N'''''') + N''''
    + N' WITH (FIELDTERMINATOR = ''' + @Delimiter + N''', ROWTERMINATOR = ''\n'', FIRSTROW = ' + CAST(@FirstRow AS NVARCHAR(10)) + N', TABLOCK);';
EXEC sp_executesql @Sql;
");

        /// <summary>
        /// Only a row terminator is given, so each line lands whole in #Staging.Line. The INSERT is
        /// built as text because the target name sits in a variable, and #Staging, created in the
        /// outer batch, is visible inside sp_executesql.
        /// </summary>
        public static string ExampleImportFixedWidthTextIntoSQLServer { get; } = CrLf(@"-- SQL Server: import a fixed width text file; BULK INSERT loads the lines into a staging table, then SUBSTRING cuts the fields.
DECLARE @FilePath NVARCHAR(260) = N'C:\data\input.txt';
DECLARE @TableName NVARCHAR(300) = N'dbo.MyTable';
DECLARE @Sql NVARCHAR(MAX);
CREATE TABLE #Staging (Line NVARCHAR(4000));
SET @Sql = N'BULK INSERT #Staging FROM ''' + REPLACE(@FilePath, N'''', N'''''') + N''' WITH (ROWTERMINATOR = ''\n'');';
EXEC sp_executesql @Sql;
-- Edit the column list and the start and length of each field.
SET @Sql = N'INSERT INTO ' + @TableName + N' (Col1, Col2, Col3)
    SELECT RTRIM(SUBSTRING(Line, 1, 10)), RTRIM(SUBSTRING(Line, 11, 20)), RTRIM(SUBSTRING(Line, 31, 8)) FROM #Staging;';
EXEC sp_executesql @Sql;
DROP TABLE #Staging;
");

        /// <summary>
        /// The linked server is added only when sys.servers has no entry of that name, so a later
        /// run does not add it twice; the source is then read by its four-part name,
        /// server.database.schema.table.
        /// </summary>
        public static string ExampleImportSQLServerIntoSQLServer { get; } = CrLf(@"-- SQL Server: copy a table from another SQL Server, through a linked server, into an existing table here.
DECLARE @LinkedServer SYSNAME = N'SourceServer';
DECLARE @SourceTable NVARCHAR(400) = N'SourceDb.dbo.SourceTable';
DECLARE @TargetTable NVARCHAR(300) = N'dbo.TargetTable';
DECLARE @Sql NVARCHAR(MAX);
IF NOT EXISTS (SELECT 1 FROM sys.servers WHERE name = @LinkedServer)
    EXEC sp_addlinkedserver @server = @LinkedServer, @srvproduct = N'SQL Server';
SET @Sql = N'INSERT INTO ' + @TargetTable + N' SELECT * FROM ' + QUOTENAME(@LinkedServer) + N'.' + @SourceTable + N';';
EXEC sp_executesql @Sql;
");

        /// <summary>
        /// MSDASQL opens the SQLite file through the ODBC driver named in the connection string and
        /// runs the inner SELECT there; the quotes around the provider, connection string and query
        /// are doubled because the whole statement is itself a literal.
        /// </summary>
        public static string ExampleImportSQLiteIntoSQLServer { get; } = CrLf(@"-- SQL Server: copy a table from a SQLite file into an existing table with OPENROWSET
-- (needs the SQLite3 ODBC driver and 'Ad Hoc Distributed Queries' enabled with sp_configure).
DECLARE @SQLiteFile NVARCHAR(260) = N'C:\data\source.db';
DECLARE @SourceTable NVARCHAR(128) = N'source_table';
DECLARE @TargetTable NVARCHAR(300) = N'dbo.TargetTable';
DECLARE @Sql NVARCHAR(MAX);
SET @Sql = N'INSERT INTO ' + @TargetTable + N' SELECT * FROM OPENROWSET(''MSDASQL'', ''Driver={SQLite3 ODBC Driver};Database='
    + @SQLiteFile + N';'', ''SELECT * FROM ' + @SourceTable + N''');';
EXEC sp_executesql @Sql;
");

        /// <summary>
        /// The field delimiter comes from the delimiter variable, and PURGE = TRUE removes the
        /// staged files once they have loaded.
        /// </summary>
        public static string ExampleImportDelimitedTextIntoSnowflake { get; } = CrLf(@"-- Snowflake: load a delimited text file into an existing table; PUT uploads it to a stage, COPY INTO loads it (run in SnowSQL).
!set variable_substitution=true;
!define file_path=C:/data/input.csv;
!define stage_name=my_stage;
!define table_name=my_db.public.my_table;
!define delimiter=,;
CREATE STAGE IF NOT EXISTS &{stage_name};
PUT 'file://&{file_path}' @&{stage_name} AUTO_COMPRESS = TRUE OVERWRITE = TRUE;
COPY INTO &{table_name} FROM @&{stage_name}
    FILE_FORMAT = (TYPE = CSV FIELD_DELIMITER = '&{delimiter}' SKIP_HEADER = 1 FIELD_OPTIONALLY_ENCLOSED_BY = '""') PURGE = TRUE;
");

        /// <summary>
        /// bcp -c writes tab-separated fields without a header line, which is why COPY uses
        /// FIELD_DELIMITER '\t' and no SKIP_HEADER.
        /// </summary>
        public static string ExampleImportSQLServerIntoSnowflake { get; } = CrLf(@"-- Snowflake: load a SQL Server table exported with bcp into an existing table (run in SnowSQL).
-- Export first in a command prompt: bcp ""SELECT * FROM SourceDb.dbo.MyTable"" queryout <export_file> -c -T -S SourceServer
!set variable_substitution=true;
!define export_file=C:/data/export/my_table.txt;
!define stage_name=my_stage;
!define table_name=my_db.public.my_table;
CREATE STAGE IF NOT EXISTS &{stage_name};
PUT 'file://&{export_file}' @&{stage_name} AUTO_COMPRESS = TRUE OVERWRITE = TRUE;
COPY INTO &{table_name} FROM @&{stage_name} FILE_FORMAT = (TYPE = CSV FIELD_DELIMITER = '\t') PURGE = TRUE;
");

        /// <summary>
        /// sqlite3 -header writes a header row, which SKIP_HEADER = 1 skips.
        /// </summary>
        public static string ExampleImportSQLiteIntoSnowflake { get; } = CrLf(@"-- Snowflake: load a SQLite table exported to CSV into an existing table (run in SnowSQL).
-- Export first in a command prompt: sqlite3 -header -csv C:\data\source.db ""SELECT * FROM my_table;"" > <export_file>
!set variable_substitution=true;
!define export_file=C:/data/export/my_table.csv;
!define stage_name=my_stage;
!define table_name=my_db.public.my_table;
CREATE STAGE IF NOT EXISTS &{stage_name};
PUT 'file://&{export_file}' @&{stage_name} AUTO_COMPRESS = TRUE OVERWRITE = TRUE;
COPY INTO &{table_name} FROM @&{stage_name}
    FILE_FORMAT = (TYPE = CSV SKIP_HEADER = 1 FIELD_OPTIONALLY_ENCLOSED_BY = '""') PURGE = TRUE;
");

        /// <summary>
        /// Gives the script \r\n line ends whatever line ends the source file has.
        /// </summary>
        private static string CrLf(string script)
        {
            // Turning \r\n into \n first keeps existing \r\n from becoming \r\r\n: "a\r\nb\nc"
            // becomes "a\nb\nc", then "a\r\nb\r\nc".
            return script.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
