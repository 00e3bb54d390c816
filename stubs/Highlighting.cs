// Stand-in for the Actipro SyntaxEditor highlighting style registry, which no registry here
// serves. Styles are kept and can be read back; drawing them is not rebuilt.
using System.Collections.Generic;
using System.Drawing;
using ActiproSoftware.Text;

namespace ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Highlighting
{
    public interface IHighlightingStyle
    {
        Color? Background { get; set; }
    }

    public class HighlightingStyle : IHighlightingStyle
    {
        public Color? Background { get; set; }
    }

    public class AmbientHighlightingStyleRegistry
    {
        private readonly Dictionary<IClassificationType, IHighlightingStyle> _styles = new Dictionary<IClassificationType, IHighlightingStyle>();

        public static AmbientHighlightingStyleRegistry Instance { get; } = new AmbientHighlightingStyleRegistry();

        /// <summary>The style of a registered type, or null.</summary>
        public IHighlightingStyle this[IClassificationType type] => _styles.TryGetValue(type, out IHighlightingStyle style) ? style : null;

        public void Register(IClassificationType type)
        {
            if (!_styles.ContainsKey(type))
                _styles[type] = new HighlightingStyle();
        }
    }
}
