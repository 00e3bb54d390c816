// Stand-in for the Actipro SyntaxEditor lexing types (ActiproSoftware.Text.Lexing), which no
// registry here serves: tokens, the snapshot reader, and a dynamic lexer of states, scopes and
// explicit and regex pattern groups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ActiproSoftware.Text.Lexing
{
    public interface IToken
    {
        int Id { get; }
        string Key { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        int Length { get; }
    }

    public class Token : IToken
    {
        public Token(int id, string key, int startOffset, int endOffset)
        {
            Id = id;
            Key = key;
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int Id { get; }
        public string Key { get; }
        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length => EndOffset - StartOffset;

        /// <summary>The tokens of a text that has no language: one plain token.</summary>
        internal static List<IToken> Whole(string text)
        {
            var tokens = new List<IToken>();
            if (text.Length > 0)
                tokens.Add(new Token(0, "Text", 0, text.Length));
            return tokens;
        }

        public override string ToString() => Key + "[" + StartOffset + "," + EndOffset + ")";
    }

    /// <summary>
    /// A pattern group: explicit words or a regular expression, giving one token key and id.
    /// </summary>
    public class DynamicLexicalPatternGroup
    {
        public DynamicLexicalPatternGroup(string tokenKey, int tokenId, Regex regex)
        {
            TokenKey = tokenKey;
            TokenId = tokenId;
            Regex = regex;
        }

        public string TokenKey { get; }
        public int TokenId { get; }
        public Regex Regex { get; }

        public int MatchLength(string text, int offset)
        {
            Match match = Regex.Match(text, offset);
            return match.Success && match.Index == offset ? match.Length : 0;
        }
    }

    public class DynamicLexicalScope
    {
        public DynamicLexicalPatternGroup StartPatternGroup { get; set; }
        public DynamicLexicalPatternGroup EndPatternGroup { get; set; }
    }

    public class DynamicLexicalState
    {
        public string Key { get; set; }
        public string DefaultTokenKey { get; set; }
        public int DefaultTokenId { get; set; }
        public List<string> ChildStateKeys { get; } = new List<string>();
        public List<DynamicLexicalScope> Scopes { get; } = new List<DynamicLexicalScope>();
        public List<DynamicLexicalPatternGroup> PatternGroups { get; } = new List<DynamicLexicalPatternGroup>();
    }

    /// <summary>
    /// Splits a text into tokens that cover every character. In a state, the end of the scope
    /// that entered it is tried first, then the scopes of its child states, then its pattern
    /// groups in order; a character that nothing matches joins a default token.
    /// </summary>
    public class DynamicLexer
    {
        public List<DynamicLexicalState> States { get; } = new List<DynamicLexicalState>();

        public DynamicLexicalState DefaultState => States.Count > 0 ? States[0] : null;

        public List<IToken> Tokenize(string text)
        {
            var tokens = new List<IToken>();
            var stack = new Stack<Tuple<DynamicLexicalState, DynamicLexicalScope>>();
            DynamicLexicalState state = DefaultState;
            DynamicLexicalScope scope = null;
            int defaultStart = -1;
            int offset = 0;

            while (offset < text.Length)
            {
                string key = null;
                int id = 0;
                int length = 0;

                if (scope != null && (length = scope.EndPatternGroup.MatchLength(text, offset)) > 0)
                {
                    key = scope.EndPatternGroup.TokenKey;
                    id = scope.EndPatternGroup.TokenId;
                    Tuple<DynamicLexicalState, DynamicLexicalScope> outer = stack.Pop();
                    state = outer.Item1;
                    scope = outer.Item2;
                }
                else
                {
                    foreach (DynamicLexicalState child in state.ChildStateKeys.Select(k => States.First(s => s.Key == k)))
                    {
                        DynamicLexicalScope childScope = child.Scopes.FirstOrDefault(s => s.StartPatternGroup.MatchLength(text, offset) > 0);
                        if (childScope != null)
                        {
                            length = childScope.StartPatternGroup.MatchLength(text, offset);
                            key = childScope.StartPatternGroup.TokenKey;
                            id = childScope.StartPatternGroup.TokenId;
                            stack.Push(Tuple.Create(state, scope));
                            state = child;
                            scope = childScope;
                            break;
                        }
                    }
                    if (key == null)
                    {
                        foreach (DynamicLexicalPatternGroup group in state.PatternGroups)
                        {
                            length = group.MatchLength(text, offset);
                            if (length > 0)
                            {
                                key = group.TokenKey;
                                id = group.TokenId;
                                break;
                            }
                        }
                    }
                }

                if (key == null)
                {
                    if (defaultStart < 0)
                        defaultStart = offset;
                    offset++;
                    continue;
                }

                if (defaultStart >= 0)
                {
                    tokens.Add(new Token(state.DefaultTokenId, state.DefaultTokenKey, defaultStart, offset));
                    defaultStart = -1;
                }
                tokens.Add(new Token(id, key, offset, offset + length));
                offset += length;
            }

            if (defaultStart >= 0)
                tokens.Add(new Token(state.DefaultTokenId, state.DefaultTokenKey, defaultStart, offset));
            return tokens;
        }
    }

    internal class TextSnapshotReaderOptions : ITextSnapshotReaderOptions
    {
        public int DefaultTokenLoadBufferLength { get; set; }
        public int InitialTokenLoadBufferLength { get; set; }
    }

    /// <summary>
    /// Reads the tokens of a snapshot forward or backward from an offset.
    /// </summary>
    public class TextSnapshotReader : ITextSnapshotReader
    {
        private readonly IReadOnlyList<IToken> _tokens;
        private int _offset;
        private int _index;

        public TextSnapshotReader(ITextSnapshot snapshot, int offset)
        {
            Snapshot = snapshot;
            _tokens = snapshot.Tokens;
            MoveTo(Math.Max(0, Math.Min(offset, snapshot.Length)));
        }

        public ITextSnapshot Snapshot { get; }
        public ITextSnapshotReaderOptions Options { get; } = new TextSnapshotReaderOptions();
        /// <summary>The token at the offset; at the snapshot end, the last token, which ends there.</summary>
        public IToken Token => _index < _tokens.Count ? _tokens[_index] : _tokens.LastOrDefault();
        public bool IsAtTokenStart => Token != null && Token.StartOffset == _offset;
        public bool IsAtSnapshotEnd => _index >= _tokens.Count;
        public string TokenText => Token == null ? string.Empty : Snapshot.GetSubstring(Token.StartOffset, Token.Length);

        private void MoveTo(int offset)
        {
            _offset = offset;
            _index = 0;
            while (_index < _tokens.Count && _tokens[_index].EndOffset <= offset)
                _index++;
        }

        public IToken ReadToken()
        {
            if (IsAtSnapshotEnd)
                return null;
            IToken token = _tokens[_index++];
            _offset = token.EndOffset;
            return token;
        }

        public IToken ReadTokenReverse()
        {
            int index = Math.Min(_index, _tokens.Count - 1);
            while (index >= 0 && _tokens[index].StartOffset >= _offset)
                index--;
            if (index < 0)
                return null;
            _index = index;
            _offset = _tokens[index].StartOffset;
            return _tokens[index];
        }

        public bool ReadCharacterReverseThrough(char c)
        {
            string text = Snapshot.Text;
            int offset = _offset;
            while (offset > 0)
            {
                offset--;
                if (text[offset] == c)
                {
                    MoveTo(offset);
                    return true;
                }
            }
            MoveTo(0);
            return false;
        }
    }
}
