/*
 * Builds the SQL language for the editor. The constructor loads the lexer and classification from
 * an embedded definition, then registers services that work on its tokens: parenthesis matching
 * with delimiter highlighting, the parser, the outliner with QuickInfo for collapsed regions, a
 * line commenter and range highlighting. SQLParser's static helpers create a new instance on every
 * call, so this whole setup, including the resource read, runs each time they parse.
 */
namespace DaldaTra.SQLEditor
{
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using ActiproSoftware.Text;
    using ActiproSoftware.Text.Analysis.Implementation;
    using ActiproSoftware.Text.Implementation;
    using ActiproSoftware.Text.Parsing.Implementation;
    using ActiproSoftware.Text.Tagging.Implementation;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Highlighting;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.IntelliPrompt.Implementation;
    using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;

    /// <summary>
    /// Defines the SQL syntax language.
    /// </summary>
    public class SQLSyntaxLanguage : SyntaxLanguage
    {
        /// <summary>
        /// Initializes a new instance of the SQLSyntaxLanguage class.
        /// </summary>
        public SQLSyntaxLanguage() : base("SQL")
        {
            // Set language syntaxes
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("seldeNia.Sql.langdef"))
            {
                // Token keys that SQLOutliningSource and SQLParser test, such as StatementStart,
                // StatementEnd and CommentText, come from the lexer this definition loads.
                new SyntaxLanguageDefinitionSerializer().InitializeFromStream(this, stream);
            }

            // Register the structure matcher
            StructureMatcher structureMatcher = new SQLStructureMatcher();
            structureMatcher.CanMatchAngleBraces = false;
            structureMatcher.CanMatchCurlyBraces = false;
            structureMatcher.CanMatchSquareBraces = false;
            structureMatcher.CanMatchParentheses = true;
            // Parenthesis matching works only if these ids agree with the ids the loaded lexer
            // gives to open and close parenthesis tokens.
            structureMatcher.OpenParenthesisTokenId = 3;
            structureMatcher.CloseParenthesisTokenId = 4;
            this.RegisterStructureMatcher(structureMatcher);

            // Register the delimiter highlight tagger
            this.RegisterService(new TextViewTaggerProvider<DelimiterHighlightTagger>(typeof(DelimiterHighlightTagger)));

            // Set style for matching delimiters
            IHighlightingStyle delimiterMatchingStyle = AmbientHighlightingStyleRegistry.Instance[new DisplayItemClassificationTypeProvider().DelimiterMatching];
            // The registry can return null for a style it lacks, so the background is set only
            // when the style exists.
            if (delimiterMatchingStyle != null)
            {
                // The ambient registry is one shared instance, so this background applies wherever
                // its delimiter-matching style is used.
                delimiterMatchingStyle.Background = Color.NavajoWhite;
            }

            // Register the document parser
            this.RegisterParser(new SQLParser());

            // Register the outliner
            this.RegisterOutliner(new SQLOutliner());

            // Register the collapsed region IntelliPrompt QuickInfo provider
            this.RegisterService(new CollapsedRegionQuickInfoProvider());

            // Commenting and uncommenting selected lines adds or removes this delimiter on each
            // line.
            LineBasedLineCommenter singleLineCommenter = new LineBasedLineCommenter();
            singleLineCommenter.StartDelimiter = "--";
            this.RegisterLineCommenter(singleLineCommenter);

            // Register the highlight range implementation
            this.RegisterService(new CodeDocumentTaggerProvider<HighlightRangeTagger>(typeof(HighlightRangeTagger)));
        }
    }
}
