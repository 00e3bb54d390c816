// Stand-in for the Actipro SyntaxEditor outlining types (namespace
// ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining), which no registry here serves:
// while the document's OutliningMode is Automatic, its outlining tree is rebuilt after each change
// from the nodes that the language's outliner adds, nested by containment. Drawing the folds is
// not rebuilt; IsCollapsed is kept and can be read back.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining.Implementation;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining
{
    public enum OutliningMode { None, Automatic }

    public enum AutomaticOutliningUpdateTrigger { Pause, TextChanged }

    public interface IOutliningSource { }

    public interface IOutliner
    {
        IOutliningSource GetOutliningSource(ITextSnapshot snapshot);
        AutomaticOutliningUpdateTrigger UpdateTrigger { get; }
    }

    public interface IOutliningNodeDefinition
    {
        string Key { get; }
        bool IsImplementation { get; set; }
    }

    public interface IOutliningNode
    {
        IOutliningNode ParentNode { get; }
        IOutliningNodeDefinition Definition { get; }
        TextSnapshotRange SnapshotRange { get; }
        bool IsCollapsed { get; set; }
        int Count { get; }
        IOutliningNode this[int index] { get; }
        IOutliningNode FindNodeRecursive(int offset);
    }

    public interface IOutliningManager
    {
        IOutliningNode RootNode { get; }
    }

    public class OutliningNode : IOutliningNode
    {
        private readonly List<OutliningNode> _children = new List<OutliningNode>();

        internal OutliningNode(OutliningNode parent, IOutliningNodeDefinition definition, TextSnapshotRange range)
        {
            Parent = parent;
            Definition = definition;
            SnapshotRange = range;
        }

        internal OutliningNode Parent { get; }
        public IOutliningNode ParentNode => Parent;
        public IOutliningNodeDefinition Definition { get; }
        public TextSnapshotRange SnapshotRange { get; }
        public bool IsCollapsed { get; set; }
        public int Count => _children.Count;
        public IOutliningNode this[int index] => _children[index];
        internal List<OutliningNode> Children => _children;

        /// <summary>
        /// The deepest node below this one whose range holds the offset, start-inclusive and
        /// end-exclusive; null when none does.
        /// </summary>
        public IOutliningNode FindNodeRecursive(int offset)
        {
            foreach (OutliningNode child in _children)
            {
                if (offset >= child.SnapshotRange.StartOffset && offset < child.SnapshotRange.EndOffset)
                    return child.FindNodeRecursive(offset) ?? child;
            }
            return null;
        }

        internal IEnumerable<OutliningNode> Descendants() => _children.SelectMany(c => new[] { c }.Concat(c.Descendants()));
    }

    public class OutliningManager : IOutliningManager
    {
        private readonly EditorDocument _document;
        private OutliningNode _root;

        public OutliningManager(EditorDocument document)
        {
            _document = document;
            _root = new OutliningNode(null, null, new TextSnapshotRange(document.CurrentSnapshot, 0, 0));
        }

        public IOutliningNode RootNode => _root;

        /// <summary>
        /// Rebuilds the tree from the language's outliner; a node keeps its collapsed state when a
        /// node of the same definition starts where it did before the change.
        /// </summary>
        public void Update()
        {
            ITextSnapshot snapshot = _document.CurrentSnapshot;
            var collapsed = new HashSet<string>(_root.Descendants().Where(n => n.IsCollapsed)
                .Select(n => n.Definition.Key + ":" + n.SnapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default).StartOffset));
            var root = new OutliningNode(null, null, new TextSnapshotRange(snapshot, 0, snapshot.Length));
            IOutliner outliner = _document.Language?.GetService<IOutliner>();
            if (_document.OutliningMode == OutliningMode.Automatic && outliner?.GetOutliningSource(snapshot) is RangeOutliningSourceBase source)
            {
                foreach (var added in source.Nodes.OrderBy(n => n.Item1.StartOffset).ThenByDescending(n => n.Item1.EndOffset))
                {
                    OutliningNode parent = root;
                    OutliningNode inner;
                    while ((inner = parent.Children.LastOrDefault(c => c.SnapshotRange.StartOffset <= added.Item1.StartOffset && added.Item1.EndOffset <= c.SnapshotRange.EndOffset)) != null)
                        parent = inner;
                    var node = new OutliningNode(parent, added.Item2, new TextSnapshotRange(snapshot, added.Item1.StartOffset, added.Item1.EndOffset));
                    node.IsCollapsed = collapsed.Contains(added.Item2.Key + ":" + added.Item1.StartOffset);
                    parent.Children.Add(node);
                }
            }
            _root = root;
        }
    }
}

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining.Implementation
{
    using System;

    public class OutliningNodeDefinition : IOutliningNodeDefinition
    {
        public OutliningNodeDefinition(string key)
        {
            Key = key;
        }

        public string Key { get; }
        public bool IsImplementation { get; set; }
    }

    /// <summary>
    /// An outlining source whose nodes are added as text ranges.
    /// </summary>
    public abstract class RangeOutliningSourceBase : IOutliningSource
    {
        private readonly List<Tuple<TextRange, IOutliningNodeDefinition>> _nodes = new List<Tuple<TextRange, IOutliningNodeDefinition>>();

        protected RangeOutliningSourceBase(ITextSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public ITextSnapshot Snapshot { get; private set; }

        internal IReadOnlyList<Tuple<TextRange, IOutliningNodeDefinition>> Nodes => _nodes;

        protected void AddNode(TextRange range, IOutliningNodeDefinition definition)
        {
            _nodes.Add(Tuple.Create(range, definition));
        }

        /// <summary>Moves the node ranges onto another snapshot of the same document.</summary>
        public void TranslateTo(ITextSnapshot snapshot)
        {
            for (int i = 0; i < _nodes.Count; i++)
            {
                TextSnapshotRange range = new TextSnapshotRange(Snapshot, _nodes[i].Item1).TranslateTo(snapshot, TextRangeTrackingModes.Default);
                _nodes[i] = Tuple.Create(range.TextRange, _nodes[i].Item2);
            }
            Snapshot = snapshot;
        }
    }
}
