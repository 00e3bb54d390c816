/*
 * Builds outlining for code documents. For each snapshot it creates an SQLOutliningSource,
 * translates it to that snapshot and returns it. A null snapshot, or a document that is not a code
 * document, gets null.
 */
using ActiproSoftware.Text;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor.Outlining;


namespace DaldaTra.SQLEditor
{
    public class SQLOutliner : IOutliner
    {


        public IOutliningSource GetOutliningSource(ITextSnapshot snapshot)
        {
            if ((snapshot != null) && (snapshot.Document is ICodeDocument))
            {
                SQLOutliningSource result = new SQLOutliningSource(snapshot);
                result.TranslateTo(snapshot);
                return result;
            }
            return null;
        }


        public AutomaticOutliningUpdateTrigger UpdateTrigger
        {
            get
            {
                // Outlining is recomputed after the user pauses typing rather than on every
                // keystroke.
                return AutomaticOutliningUpdateTrigger.Pause;
            }
        }
    }
}
