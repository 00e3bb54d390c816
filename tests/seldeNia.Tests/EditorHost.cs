using System;
using System.Reflection;
using System.Windows.Forms;
using DaldaTra.SQLEditor;

namespace seldeNia.Tests
{
    /// <summary>
    /// A shown form that hosts one seldeNia control, as a program would.
    /// </summary>
    internal sealed class EditorHost : IDisposable
    {
        public EditorHost(string text = null)
        {
            Form = new Form { Text = "host", Width = 900, Height = 600 };
            Editor = new DaldaTra.SQLEditor.seldeNia { Dock = DockStyle.Fill };
            Form.Controls.Add(Editor);
            Form.Show();
            Application.DoEvents();
            if (text != null)
                Editor.usrText = text;
        }

        public Form Form { get; }

        public DaldaTra.SQLEditor.seldeNia Editor { get; }

        public sbSyntaxEditor SyntaxEditor => Field<sbSyntaxEditor>("syntaxeditor");

        /// <summary>A private field of the control, such as a menu item.</summary>
        public T Field<T>(string name) => (T)typeof(DaldaTra.SQLEditor.seldeNia).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Editor);

        /// <summary>Moves the caret to an offset of the text.</summary>
        public void Caret(int offset) => SyntaxEditor.ActiveView.Selection.CaretOffset = offset;

        public int CaretOffset => SyntaxEditor.ActiveView.Selection.StartOffset;

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
