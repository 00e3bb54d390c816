using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging.Implementation;
using DaldaTra.SQLEditor;
using Xunit;

namespace seldeNia.Tests
{
    public class MatchingTests
    {
        /// <summary>The delimiter texts and start offsets that the view's tagger keeps paired.</summary>
        private static string Paired(EditorHost host)
        {
            // The tagger is looked up in the view's property bag by its type; when nothing is
            // paired, the joined string is empty.
            var tagger = (DelimiterHighlightTagger)host.SyntaxEditor.ActiveView.Properties[typeof(DelimiterHighlightTagger)];
            return string.Join(" ", tagger.Ranges.Select(r => r.Text + r.StartOffset));
        }

        private static string Paired(EditorHost host, int caret)
        {
            // Moves the caret first, because the tagger follows the caret.
            host.Caret(caret);
            return Paired(host);
        }

        /// <summary>The matcher's results for a text at an offset, as the language registers it.</summary>
        private static IReadOnlyList<StructureMatchResult> Match(string text, int offset)
        {
            // No editor is involved here; the language's registered matcher is fetched and run at
            // a snapshot offset.
            var document = new TextDocument { Language = new SQLSyntaxLanguage() };
            document.SetText(text);
            StructureMatcher matcher = document.Language.GetService<StructureMatcher>();
            return matcher.Match(new TextSnapshotOffset(document.CurrentSnapshot, offset), null).Results;
        }

        [Fact]
        public void CaretBesideParenthesisPairsItAcrossLinesAndNesting()
        {
            // In "SELECT f(a, (b),\n  c)" the outer "(" is at 8 and its ")" is at 20 on the next
            // line, and "(b)" spans 12 to 14. Caret 8 sits before the outer "(", caret 21 after
            // the outer ")", and caret 15 after the inner ")".
            using (var host = new EditorHost("SELECT f(a, (b),\n  c)"))
            {
                Assert.Equal("(8 )20", Paired(host, 8));
                Assert.Equal("(8 )20", Paired(host, 21));
                Assert.Equal("(12 )14", Paired(host, 15));
            }
        }

        [Fact]
        public void CaretOnCommentMarkPairsTheTwoMarks()
        {
            using (var host = new EditorHost("SELECT 1 /* note\n (x) */"))
            {
                Assert.Equal("/*9 */22", Paired(host, 10));
                Assert.Equal("/*9 */22", Paired(host, 24));
            }
        }

        [Fact]
        public void CaretElsewherePairsNothing()
        {
            // Only caret 7, before "(a)", gives a pair. Caret 3 is inside a keyword, caret 15 sits
            // after the "(" inside the comment, and caret 40 after the "(" inside the string, so
            // delimiters in comments and strings are not paired.
            using (var host = new EditorHost("SELECT (a) /* (x) */ FROM t WHERE s = '(y)'"))
            {
                Assert.Equal("(7 )9", Paired(host, 7));
                Assert.Equal("", Paired(host, 3));
                Assert.Equal("", Paired(host, 15));
                Assert.Equal("", Paired(host, 40));
            }
        }

        [Fact]
        public void ResultsMarkTheCaretSideAsSourceAndNavigateOutsideThePair()
        {
            // The parenthesis under the caret wins over the one before it.
            var under = Match("(a)(b)", 3);
            // At offset 3 the caret is both after ")" at 2 and before "(" at 3. The pair (3, 5) is
            // chosen with its "(" as the source, and navigation lands outside the pair: 3 before
            // "(" and 6 after ")".
            Assert.Equal(new[] { 3, 5 }, under.Select(r => r.SnapshotRange.StartOffset));
            Assert.Equal(new[] { true, false }, under.Select(r => r.IsSource));
            Assert.Equal(new[] { 3, 6 }, under.Select(r => r.NavigationSnapshotOffset.Offset));

            var before = Match("(a)", 3);
            // With nothing under the caret, the ")" before it becomes the source, yet the opening
            // mark is still listed first.
            Assert.Equal(new[] { false, true }, before.Select(r => r.IsSource));
            Assert.Equal(new[] { 0, 3 }, before.Select(r => r.NavigationSnapshotOffset.Offset));

            var comment = Match("/* c */", 6);
            Assert.Equal(new[] { "/*", "*/" }, comment.Select(r => r.SnapshotRange.Text));
            Assert.Equal(new[] { false, true }, comment.Select(r => r.IsSource));
            Assert.Equal(new[] { 0, 7 }, comment.Select(r => r.NavigationSnapshotOffset.Offset));
        }

        [Fact]
        public void UnpairedDelimitersPairNothing()
        {
            // An extra "(", a ")" with no opener and a comment with no close each give no results,
            // whichever end the offset is at.
            Assert.Empty(Match("((a)", 0));
            Assert.Empty(Match("a)", 2));
            Assert.Empty(Match("/* c", 0));
            Assert.Empty(Match("/* c", 4));
        }

        [Fact]
        public void PairedRangesFollowATextChange()
        {
            using (var host = new EditorHost("(a)"))
            {
                Assert.Equal("(0 )2", Paired(host, 0));
                // The caret moves to the end of the new text, beside its closing parenthesis.
                host.Editor.usrText = "x (b)";
                // The tagger updates without any further caret move and reports the pair at its
                // new offsets, 2 and 4.
                Assert.Equal("(2 )4", Paired(host));
            }
        }
    }
}
