// Stand-in for the Actipro SyntaxEditor language types (ActiproSoftware.Text.Implementation and
// .Parsing), which no registry here serves: a language is a registry of services keyed by type,
// its lexer is read from a language definition (.langdef) stream, and Parse runs the registered
// parser on a snapshot of a string.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;

namespace ActiproSoftware.Text.Parsing
{
    public interface IParseData { }

    public interface IParseRequest
    {
        ITextSnapshot Snapshot { get; }
    }

    public class ParseRequest : IParseRequest
    {
        public ParseRequest(ITextSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public ITextSnapshot Snapshot { get; }
    }
}

namespace ActiproSoftware.Text.Parsing.Implementation
{
    public abstract class ParserBase
    {
        protected ParserBase(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public abstract IParseData Parse(IParseRequest request);
    }
}

namespace ActiproSoftware.Text.Utility
{
    internal static class Placeholder { }
}

namespace ActiproSoftware.Text.Implementation
{
    public class SyntaxLanguage : ISyntaxLanguage
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public SyntaxLanguage(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public DynamicLexer Lexer { get; set; }

        public IEnumerable<object> Services => _services.Values;

        public void RegisterService<T>(T service) where T : class
        {
            _services[typeof(T)] = service;
        }

        /// <summary>The service registered under T, or else the first one that is a T.</summary>
        public T GetService<T>() where T : class
        {
            if (_services.TryGetValue(typeof(T), out object service))
                return service as T;
            return _services.Values.OfType<T>().FirstOrDefault();
        }

        public void RegisterParser(ParserBase parser) => RegisterService(parser);

        public void RegisterOutliner(IOutliner outliner) => RegisterService(outliner);

        public void RegisterStructureMatcher(StructureMatcher structureMatcher) => RegisterService(structureMatcher);

        public void RegisterLineCommenter(LineBasedLineCommenter lineCommenter) => RegisterService(lineCommenter);

        public List<IToken> Tokenize(string text) => Lexer != null ? Lexer.Tokenize(text) : Token.Whole(text);

        /// <summary>
        /// Lexes the text with this language and runs the registered parser on it at once.
        /// </summary>
        public IParseData Parse(string text)
        {
            var document = new TextDocument();
            document.Language = this;
            document.SetText(text);
            return GetService<ParserBase>()?.Parse(new ParseRequest(document.CurrentSnapshot));
        }
    }

    public class LineBasedLineCommenter
    {
        public string StartDelimiter { get; set; }
    }

    /// <summary>
    /// Reads the dynamic lexer of a language definition: macros, states with their child states
    /// and scopes, and explicit and regex pattern groups. Patterns are .NET regular expressions
    /// in which {Name} stands for a macro.
    /// </summary>
    public class SyntaxLanguageDefinitionSerializer
    {
        private static readonly Dictionary<string, string> BuiltInMacros = new Dictionary<string, string>
        {
            { "Word", "[A-Za-z0-9_]" },
            { "NonWord", "[^A-Za-z0-9_]" },
            { "Whitespace", "[ \\t]" },
            { "LineTerminator", "(?:\\r\\n|\\n|\\r)" },
            { "Digit", "[0-9]" },
            { "Alpha", "[A-Za-z]" },
        };

        /// <summary>
        /// Only the DynamicLexer element is read and set as the language's Lexer. The
        /// classification types and highlighting styles that a .langdef also declares are not
        /// registered, whereas Actipro's serializer registers them along with the lexer.
        /// </summary>
        public void InitializeFromStream(SyntaxLanguage language, Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            XElement root = XDocument.Load(stream).Root;
            XElement lexerElement = root.Descendants().First(e => e.Name.LocalName == "DynamicLexer");
            var macros = new Dictionary<string, string>(BuiltInMacros);
            foreach (XElement macro in lexerElement.Descendants().Where(e => e.Name.LocalName == "Macro"))
                macros[(string)macro.Attribute("Key")] = (string)macro.Attribute("Pattern");

            var lexer = new DynamicLexer();
            foreach (XElement stateElement in lexerElement.Elements().Where(e => e.Name.LocalName == "State"))
            {
                var state = new DynamicLexicalState
                {
                    Key = (string)stateElement.Attribute("Key"),
                    DefaultTokenKey = (string)stateElement.Attribute("DefaultTokenKey"),
                    DefaultTokenId = (int?)stateElement.Attribute("DefaultTokenId") ?? 0,
                };
                foreach (XElement child in stateElement.Elements())
                {
                    switch (child.Name.LocalName)
                    {
                        case "State.ChildStates":
                            state.ChildStateKeys.AddRange(child.Elements().Select(e => (string)e.Attribute("Key")));
                            break;
                        case "State.Scopes":
                            foreach (XElement scope in child.Elements())
                            {
                                state.Scopes.Add(new DynamicLexicalScope
                                {
                                    StartPatternGroup = ReadGroup(ScopePart(scope, "Scope.StartPatternGroup"), macros),
                                    EndPatternGroup = ReadGroup(ScopePart(scope, "Scope.EndPatternGroup"), macros),
                                });
                            }
                            break;
                        default:
                            state.PatternGroups.Add(ReadGroup(child, macros));
                            break;
                    }
                }
                lexer.States.Add(state);
            }
            language.Lexer = lexer;
        }

        private static XElement ScopePart(XElement scope, string name) => scope.Elements().First(e => e.Name.LocalName == name).Elements().First();

        private static DynamicLexicalPatternGroup ReadGroup(XElement group, Dictionary<string, string> macros)
        {
            string pattern;
            if (group.Name.LocalName == "ExplicitPatternGroup")
            {
                XElement list = group.Elements().FirstOrDefault(e => e.Name.LocalName == "ExplicitPatterns");
                IEnumerable<string> words = list != null
                    ? list.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    : new[] { (string)group.Attribute("Pattern") };
                pattern = string.Join("|", words.OrderByDescending(w => w.Length).Select(Regex.Escape));
            }
            else
            {
                pattern = ExpandMacros((string)group.Attribute("Pattern"), macros);
            }
            string lookAhead = (string)group.Attribute("LookAheadPattern");
            if (lookAhead != null)
                pattern = "(?:" + pattern + ")(?=" + ExpandMacros(lookAhead, macros) + ")";
            RegexOptions options = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            if ((string)group.Attribute("CaseSensitivity") == "Insensitive")
                options |= RegexOptions.IgnoreCase;
            return new DynamicLexicalPatternGroup((string)group.Attribute("TokenKey"), (int?)group.Attribute("TokenId") ?? 0, new Regex("\\G(?:" + pattern + ")", options));
        }

        private static string ExpandMacros(string pattern, Dictionary<string, string> macros)
        {
            string expanded = Regex.Replace(pattern, "\\{([A-Za-z]+)\\}", m => macros.TryGetValue(m.Groups[1].Value, out string macro) ? "(?:" + macro + ")" : m.Value);
            return expanded == pattern ? pattern : ExpandMacros(expanded, macros);
        }
    }
}
