/*
 * Provides SQL auto-completion for the editor, using the clsDatabase stored in the editor's Tag. A
 * session opens in two ways: when a period is typed right after a completed identifier, or when
 * RequestSession is called directly. RequestSession parses the statement around the caret and
 * counts how many qualifiers come before it. From that count it lists schemas, tables and views,
 * or columns. It then adds the columns of the one table the statement names, and then the other
 * identifiers already used in the statement. Items are deduplicated by "kind:text" keys. Filter
 * tabs are added if enabled, and the popup opens only if at least one item was added.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using DaldaTra.Database;
using DaldaTra.SQL;
using System.Collections.Generic;
using System.Windows.Forms;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Text.Implementation;

namespace DaldaTra.SQLEditor
{
    public class SQLCompletionProvider : CompletionProviderBase, IEditorDocumentTextChangeEventSink
    {

        #region Event Handling
        /// <summary>
        /// The explicit interface method forwards to a protected virtual method, so a subclass can
        /// override the behaviour without reimplementing the interface.
        /// </summary>
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            OnDocumentTextChanged(editor, e);
        }


        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
            OnDocumentTextChanging(editor, e);
        }


        protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            if (editor == null) return;
            if (e == null) return;
            // Only a single typed period triggers completion; pasted text or any other typed
            // character is ignored.
            if (e.TypedText == ".")
            {
                // The reader starts at the caret, steps back through the period just typed, and
                // then reads the token that comes before it. For "dbo." that token is "dbo".
                ITextSnapshotReader reader = editor.ActiveView.GetReader();
                reader.ReadCharacterReverseThrough('.');
                IToken token = reader.ReadTokenReverse();
                if (token != null)
                {
                    // The token's key is wrapped with empty text and zero positions only so that
                    // IsCompletedIdentifier can be asked of it.
                    clsSQLStatementToken SQLToken = new clsSQLStatementToken(token.Key, string.Empty, 0, 0);
                    if (SQLToken.IsCompletedIdentifier)
                    {
                        // Passing false means the list is always shown, even when only one item
                        // matches.
                        this.RequestSession(editor.ActiveView, false);
                    }
                }
            }
        }


        /// <summary>
        /// Left empty as an override point; nothing happens before a text change.
        /// </summary>
        protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// When true, RequestSession adds an "all" tab plus one tab for each kind of item it added.
        /// </summary>
        public bool FilterTabsVisible { get; set; } = false;
        /// <summary>
        /// Copied into each session's CanFilterUnmatchedItems.
        /// </summary>
        public bool FilterUnmatchedItems { get; set; } = false;
        public bool InheritedFilterButtonVisible { get; set; } = false;
        public bool MemberTypeFilterButtonsVisible { get; set; } = false;
        #endregion

        /// <summary>
        /// Returns true only when a popup was opened. It returns false when the Tag holds no
        /// clsDatabase, when parsing gives no active token, when no lookup fits the caret position,
        /// or when nothing was found.
        /// </summary>
        public override bool RequestSession(IEditorView view, bool canCommitWithoutPopup)
        {
            clsDatabase database = null;
            if (view.SyntaxEditor.Tag != null)
            {
                if (view.SyntaxEditor.Tag is clsDatabase)
                {
                    database = (clsDatabase)view.SyntaxEditor.Tag;
                }
            }
            if (database == null) return false;

            // The parse result supplies the active token and its qualifiers, the tables named in
            // the statement, and all of the statement's tokens, and every later step reads from
            // it.
            SQLParserResult parserResult = SQLParser.StaticParseContext(view);
            if (parserResult == null) return false;
            if (parserResult.ActiveToken == null) return false;

            // where are we in the table/schema parameter
            int IdentifierNumber = 0;
            // IdentifierNumber counts the qualifiers before the caret. For "dbo.Orders.|"
            // ContextIdentifier2 is "dbo" and ContextIdentifier1 is "Orders", giving 2, and
            // columns are listed. For "dbo.|" only ContextIdentifier1 is set, giving 1.
            if (parserResult.ActiveToken.ContextIdentifier2 != string.Empty)
                IdentifierNumber = 2;
            else if (parserResult.ActiveToken.ContextIdentifier1 != string.Empty)
                IdentifierNumber = 1;
            // If the caret sits on a period but no qualifier was found before it, there is nothing
            // to complete.
            if (parserResult.ActiveToken.IsPeriodChar)
            {
                if (IdentifierNumber == 0) return false;
            }

            CompletionSession session = new CompletionSession();
            session.CanCommitWithoutPopup = canCommitWithoutPopup;
            session.CanFilterUnmatchedItems = FilterUnmatchedItems;
            session.CanHighlightMatchedText = true;
            // Typed text is matched case-insensitively against the display text of each item.
            session.MatchOptions = (CompletionMatchOptions.IsCaseInsensitive | CompletionMatchOptions.TargetsDisplayText);

            // flags for which kinds of items were added
            bool Schemas = false;
            bool Tables = false;
            bool Views = false;
            bool Columns = false;
            // items that we are looking for 
            bool LookingForSchemas = false;
            bool LookingForTablesInSchema = false;
            bool LookingForColumnsInSchema = false;
            bool LookingForContextTableInSchema = false;
            bool LookingForTablesNoSchema = false;
            bool LookingForColumnsNoSchema = false;
            bool LookingForContextTableNoSchema = false;

            // which schemas and/or tables are we looking for 
            string LookingForSchema = string.Empty;
            string LookingForTable = string.Empty;

            // if we can find an approved table in this code,
            // we need to record it so it can be used
            string ContextTableSchema = string.Empty;
            string ContextTableName = string.Empty;

            // For databases with schemas: 0 qualifiers lists schemas, 1 lists the tables and views
            // of that schema, and 2 lists the columns of schema.table. Without schemas: 0 lists
            // all tables, 1 lists that table's columns, and 2 matches no branch, so the method
            // returns false further down.
            if (database.IsSchemas)
            {
                if (IdentifierNumber == 0)
                {
                    LookingForSchemas = true;

                    // A context table is used only when the statement names exactly one table and
                    // that table has exactly two identifiers. The code reads Identifiers[0] as the
                    // table name and Identifiers[1] as the schema, so "dbo.Orders" is expected to
                    // arrive as [Orders, dbo].
                    if (parserResult.ContextStatementTableList.Count == 1)
                    {
                        if (parserResult.ContextStatementTableList[0].Identifiers.Count == 2)
                        {
                            LookingForContextTableInSchema = true;
                            ContextTableName = parserResult.ContextStatementTableList[0].Identifiers[0].TextNoDelimiter;
                            ContextTableSchema = parserResult.ContextStatementTableList[0].Identifiers[1].TextNoDelimiter;
                        }
                    }
                }
                else if (IdentifierNumber == 1)
                {
                    LookingForTablesInSchema = true;
                    LookingForSchema = parserResult.ActiveToken.ContextIdentifier1;
                }
                else if (IdentifierNumber == 2)
                {
                    LookingForColumnsInSchema = true;
                    LookingForTable = parserResult.ActiveToken.ContextIdentifier1;
                    LookingForSchema = parserResult.ActiveToken.ContextIdentifier2;
                }
            }
            else
            {
                if (IdentifierNumber == 0)
                {
                    LookingForTablesNoSchema = true;
                    if (parserResult.ContextStatementTableList.Count == 1)
                    {
                        if (parserResult.ContextStatementTableList[0].Identifiers.Count == 1)
                        {
                            LookingForContextTableNoSchema = true;
                            ContextTableName = parserResult.ContextStatementTableList[0].Identifiers[0].TextNoDelimiter;
                        }
                    }
                }
                else if (IdentifierNumber == 1)
                {
                    LookingForColumnsNoSchema = true;
                    LookingForTable = parserResult.ActiveToken.ContextIdentifier1;
                }
            }

            // Holds keys such as "table:Orders" or "column:Id" for every item added, plus the bare
            // text of each "other" item, so the same name of the same kind is never added twice.
            List<string> Duplicates = new List<string>();

            if (LookingForSchemas)
            {
                foreach (clsSchema schema in database.Schemas.Values)
                {
                    Schemas = true;
                    CompletionItem citem = new CompletionItem(schema.NameDelimitedIfNecessary, new SQLCompletionImageSourceProvider(schema), null);
                    citem.Tag = "schema";
                    // The Tag was set on the line above, so the key here is always "schema:"
                    // followed by the display text.
                    if (!Duplicates.Contains(citem.Tag?.ToString() + ":" + citem.Text))
                    {
                        session.Items.Add(citem);
                        Duplicates.Add(citem.Tag?.ToString() + ":" + citem.Text);
                    }
                }
            }
            else if (LookingForTablesInSchema)
            {
                // An exact-case key match limits the search to that one schema and stops after it.
                // Without an exact match, every schema whose name matches case-insensitively is
                // used, so "DBO" finds "dbo" and, if two schemas differ only in case, both are
                // listed.
                bool UseThisSchema = database.Schemas.ContainsKey(LookingForSchema);
                foreach (clsSchema schema in database.Schemas.Values)
                {
                    if (UseThisSchema)
                    {
                        if (schema.Name != LookingForSchema) continue;
                    }
                    else
                    {
                        if (schema.Name.ToLower() != LookingForSchema.ToLower()) continue;
                    }
                    foreach (clsTable table in schema.Tables.Values)
                    {
                        // Only non-view tables set Tables; views set Views instead, so the
                        // "tables" and "views" tabs stay separate.
                        Tables |= !table.IsView;
                        CompletionItem citem = new CompletionItem(table.NameDelimitedIfNecessary, new SQLCompletionImageSourceProvider(table), null);
                        if (table.IsView) Views = true;
                        citem.Tag = table.IsView ? "view" : "table";
                        if (!Duplicates.Contains(citem.Tag?.ToString() + ":" + citem.Text))
                        {
                            session.Items.Add(citem);
                            Duplicates.Add(citem.Tag?.ToString() + ":" + citem.Text);
                        }
                    }
                    if (UseThisSchema) break;
                }
            }
            else if (LookingForColumnsInSchema)
            {
                bool UseThisSchema = database.Schemas.ContainsKey(LookingForSchema);
                // The exact table lookup is tried only when the schema itself matched exactly.
                // Otherwise tables are compared case-insensitively within every schema that
                // matches.
                bool UseThisTable = (UseThisSchema && database.Schemas[LookingForSchema].Tables.ContainsKey(LookingForTable));

                foreach (clsSchema schema in database.Schemas.Values)
                {
                    if (UseThisSchema)
                    {
                        if (schema.Name != LookingForSchema) continue;
                    }
                    else
                    {
                        if (schema.Name.ToLower() != LookingForSchema.ToLower()) continue;
                    }
                    foreach (clsTable table in schema.Tables.Values)
                    {
                        if (UseThisTable)
                        {
                            if (table.Name != LookingForTable) continue;
                        }
                        else
                        {
                            if (table.Name.ToLower() != LookingForTable.ToLower()) continue;
                        }

                        // Columns is set as soon as a table matches, even when that table has no
                        // columns.
                        Columns = true;
                        foreach (clsColumn column in table.Columns.Values)
                        {
                            CompletionItem citem = new CompletionItem(column.NameDelimitedIfNecessary, new SQLCompletionImageSourceProvider(column), null);
                            citem.Tag = "column";
                            if (!Duplicates.Contains(citem.Tag?.ToString() + ":" + citem.Text))
                            {
                                session.Items.Add(citem);
                                Duplicates.Add(citem.Tag?.ToString() + ":" + citem.Text);
                            }
                        }
                        if (UseThisTable) break;
                    }
                }
            }
            else if (LookingForTablesNoSchema)
            {
                foreach (clsTable table in database.Tables.Values)
                {
                    // On DB2I databases, tables whose names end in "(log)" are left out of the
                    // list.
                    if (database.DatabaseType == DatabaseTypeEnum.DB2I)
                    {
                        if (table.Name.EndsWith("(log)")) continue;
                    }

                    Tables |= !table.IsView;

                    CompletionItem citem = new CompletionItem(table.NameDelimitedIfNecessary, new SQLCompletionImageSourceProvider(table), null);
                    if(table.IsView) Views = true;
                    citem.Tag = table.IsView ? "view" : "table";
                    if (!Duplicates.Contains(citem.Tag?.ToString() + ":" + citem.Text))
                    {
                        session.Items.Add(citem);
                        Duplicates.Add(citem.Tag?.ToString() + ":" + citem.Text);
                    }
                }
            }
            else if (LookingForColumnsNoSchema)
            {
                // Same pattern as with schemas: an exact key match takes that one table and stops;
                // otherwise every table whose name matches case-insensitively contributes its
                // columns.
                bool UseThisTable = database.Tables.ContainsKey(LookingForTable);
                foreach (clsTable table in database.Tables.Values)
                {
                    if (UseThisTable)
                    {
                        if(table.Name != LookingForTable) continue;
                    }
                    else
                    {
                        if (table.Name.ToLower() != LookingForTable.ToLower()) continue;
                    }
                    Columns = true;
                    foreach (clsColumn column in table.Columns.Values)
                    {
                        CompletionItem citem = new CompletionItem(column.NameDelimitedIfNecessary, new SQLCompletionImageSourceProvider(column), null);
                        citem.Tag = "column";
                        if (!Duplicates.Contains(citem.Tag?.ToString() + ":" + citem.Text))
                        {
                            session.Items.Add(citem);
                            Duplicates.Add(citem.Tag?.ToString() + ":" + citem.Text);
                        }
                    }
                    if (UseThisTable) break;
                }
            }
            else
            {
                // Reached for a database without schemas when there are two qualifiers; no session
                // is offered.
                return false;
            }

            // add the columns of the only table named in the statement
            if (LookingForContextTableInSchema && !LookingForColumnsInSchema)
            {
                bool UseThisSchema = database.Schemas.ContainsKey(ContextTableSchema);
                bool UseThisTable = (UseThisSchema && database.Schemas[ContextTableSchema].Tables.ContainsKey(ContextTableName));
                foreach (clsSchema schema in database.Schemas.Values)
                {
                    if (UseThisSchema)
                    {
                        if (schema.Name != ContextTableSchema) continue;
                    }
                    else
                    {
                        if (schema.Name.ToLower() != ContextTableSchema.ToLower()) continue;
                    }
                    foreach (clsTable table in schema.Tables.Values)
                    {
                        if (UseThisTable)
                        {
                            if (table.Name != ContextTableName) continue;
                        }
                        else
                        {
                            if (table.Name.ToLower() != ContextTableName.ToLower()) continue;
                        }
                        Columns = true;
                        foreach (clsColumn column in table.Columns.Values)
                        {
                            CompletionItem citem = new CompletionItem(column.NameDelimitedIfNecessary, new SQLCompletionImageSourceProvider(column), null);
                            citem.Tag = "column";
                            if (!Duplicates.Contains(citem.Tag?.ToString() + ":" + citem.Text))
                            {
                                session.Items.Add(citem);
                                Duplicates.Add(citem.Tag?.ToString() + ":" + citem.Text);
                            }
                        }
                        if (UseThisTable) break;
                    }
                }
            }
            else if (LookingForContextTableNoSchema && !LookingForColumnsNoSchema)
            {
                // The same column lookup as above for databases without schemas, keyed only by the
                // single named table's name.
                bool UseThisTable = database.Tables.ContainsKey(ContextTableName);
                foreach (clsTable table in database.Tables.Values)
                {
                    if (UseThisTable)
                    {
                        if (table.Name != ContextTableName) continue;
                    }
                    else
                    {
                        if (table.Name.ToLower() != ContextTableName.ToLower()) continue;
                    }

                    Columns = true;
                    foreach (clsColumn column in table.Columns.Values)
                    {
                        CompletionItem citem = new CompletionItem(column.NameDelimitedIfNecessary, new SQLCompletionImageSourceProvider(column), null);
                        citem.Tag = "column";

                        if (!Duplicates.Contains(citem.Tag?.ToString() + ":" + citem.Text))
                        {
                            session.Items.Add(citem);
                            Duplicates.Add(citem.Tag?.ToString() + ":" + citem.Text);
                        }
                    }
                    if (UseThisTable) break;
                }
            }

            // Each identifier already in the statement, other than the active token, is offered as
            // an "other" item with no icon. This happens only if its text is not already present
            // under any kind or as an earlier "other" item.
            bool Others = false;
            foreach (clsSQLStatementToken statementToken in parserResult.FullStatementTokens)
            {
                if (statementToken.IsIdentifier && !statementToken.IsActiveToken)
                {
                    if (!Duplicates.Contains("schema:" + statementToken.Text) &&
                        !Duplicates.Contains("table:" + statementToken.Text) &&
                        !Duplicates.Contains("view:" + statementToken.Text) &&
                        !Duplicates.Contains("column:" + statementToken.Text) &&
                        !Duplicates.Contains(statementToken.Text))
                    {
                        Duplicates.Add(statementToken.Text);
                        Others = true;
                        CompletionItem citem = new CompletionItem(statementToken.Text, null, null);
                        citem.Tag = "other";
                        session.Items.Add(citem);
                    }
                }
            }

            // The "all" tab is always added when tabs are shown. The others are added only for
            // kinds that have items. Each predicate compares item.Tag, which every item added in
            // this method has.
            if (FilterTabsVisible)
            {
                // show a tab control with all,  tables, views, columns, schemas, and other options
                session.Filters.Add(new CompletionFilter("all",
                        new CompletionFilterPredicate(
                    delegate (ICompletionSession mysession, ICompletionItem item)
                    {
                        return CompletionFilterResult.Include;
                    }))
                { DisplayMode = CompletionFilterDisplayMode.All, Content = "all" });
                if (Schemas)
                {
                    session.Filters.Add(new CompletionFilter("schemas",
                        new CompletionFilterPredicate(
                            delegate (ICompletionSession mysession, ICompletionItem item)
                            {
                                if (item.Tag.ToString().Equals("schema"))
                                {
                                    return CompletionFilterResult.Include;
                                }
                                else
                                {
                                    return CompletionFilterResult.Exclude;
                                }
                            }))
                    { DisplayMode = CompletionFilterDisplayMode.Tabbed, Content = "schemas" });
                }
                if (Tables)
                {
                    session.Filters.Add(new CompletionFilter("tables",
                        new CompletionFilterPredicate(
                            delegate (ICompletionSession mysession, ICompletionItem item)
                            {
                                if (item.Tag.ToString().Equals("table"))
                                {
                                    return CompletionFilterResult.Include;
                                }
                                else
                                {
                                    return CompletionFilterResult.Exclude;
                                }
                            }))
                    { DisplayMode = CompletionFilterDisplayMode.Tabbed, Content = "tables" });
                }
                if (Views)
                {
                    session.Filters.Add(new CompletionFilter("views",
                        new CompletionFilterPredicate(
                            delegate (ICompletionSession mysession, ICompletionItem item)
                            {
                                if (item.Tag.ToString().Equals("view"))
                                {
                                    return CompletionFilterResult.Include;
                                }
                                else
                                {
                                    return CompletionFilterResult.Exclude;
                                }
                            }))
                    { DisplayMode = CompletionFilterDisplayMode.Tabbed, Content = "views" });
                }
                if (Columns)
                {
                    session.Filters.Add(new CompletionFilter("columns",
                        new CompletionFilterPredicate(
                            delegate (ICompletionSession mysession, ICompletionItem item)
                            {
                                if (item.Tag.ToString().Equals("column"))
                                {
                                    return CompletionFilterResult.Include;
                                }
                                else
                                {
                                    return CompletionFilterResult.Exclude;
                                }
                            }))
                    { DisplayMode = CompletionFilterDisplayMode.Tabbed, Content = "columns" });
                }
                if (Others)
                {
                    session.Filters.Add(new CompletionFilter("other",
                        new CompletionFilterPredicate(
                            delegate (ICompletionSession mysession, ICompletionItem item)
                            {
                                if (item.Tag.ToString().Equals("other"))
                                {
                                    return CompletionFilterResult.Include;
                                }
                                else
                                {
                                    return CompletionFilterResult.Exclude;
                                }
                            }))
                    { DisplayMode = CompletionFilterDisplayMode.Tabbed, Content = "other" });
                }
            }

            // The caret is scrolled into view first so the popup opens beside it. Items are sorted
            // before opening because they were added in kind order, not alphabetical order.
            if (session.Items.Count > 0)
            {
                view.Scroller.ScrollToCaret();
                session.SortItems();
                session.Open(view);
                return true;
            }
            return false;
        }
    }
}
