using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.Text;
using ActiproSoftware.UI.WinForms.Controls.SyntaxEditor;
using DaldaTra.SQLEditor;

namespace seldeNia.Tests
{
    /// <summary>
    /// A shown form that hosts one seldeNia control, as a program would.
    /// </summary>
    internal sealed class EditorHost : IDisposable
    {
        private static readonly Assembly Forms = typeof(Control).Assembly;
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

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

        /// <summary>The TextBox that shows the text and takes the keys.</summary>
        public TextBox View => ((EditorView)SyntaxEditor.ActiveView).TextBox;

        /// <summary>A private field of the control, such as a menu item.</summary>
        public T Field<T>(string name) => (T)typeof(DaldaTra.SQLEditor.seldeNia).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Editor);

        /// <summary>Moves the caret to an offset of the text.</summary>
        public void Caret(int offset) => SyntaxEditor.ActiveView.Selection.CaretOffset = offset;

        public int CaretOffset => SyntaxEditor.ActiveView.Selection.StartOffset;

        public void Select(int anchor, int caret) => SyntaxEditor.ActiveView.Selection.TextRange = new TextRange(anchor, caret);

        /// <summary>Clicks a menu item or toolbar button of the control.</summary>
        public void Click(string item) => Field<ToolStripItem>(item).PerformClick();

        /// <summary>Hands a window message to a control (the view by default), as the message loop would.</summary>
        public void Send(int msg, int wParam, int lParam = 0, Control target = null)
        {
            target = target ?? View;
            WndProc.Invoke(target, new object[] { Message.Create(target.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) });
            Application.DoEvents();
        }

        /// <summary>Types the text into the focused control, one WM_CHAR a character, as the keyboard would.</summary>
        public void Type(string text)
        {
            Control Focused(Control c) => c.Focused ? c : c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(f => f != null);
            foreach (char c in text)
                Send(0x102, c, 0, Focused(Form));
        }

        /// <summary>
        /// Presses a key in the focused target (the view by default) as Mono's message loop hands it
        /// on: the modifier state is set in Mono's X11 keyboard, WM_KEYDOWN goes to
        /// PreProcessControlMessage and, when no command takes it, to WndProc and is followed by the
        /// WM_CHAR of Backspace, Tab or Enter; then WM_KEYUP, unless the key closed the target. Returns whether a command took the key.
        /// </summary>
        public bool Press(Keys keyData, Control target = null)
        {
            target = target ?? View;
            target.Focus();
            object keyboard = Forms.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] state = (byte[])Forms.GetType("System.Windows.Forms.X11Keyboard").GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            state[16] = (byte)((keyData & Keys.Shift) != 0 ? 0x80 : 0);
            state[17] = (byte)((keyData & Keys.Control) != 0 ? 0x80 : 0);
            bool Deliver(int msg)
            {
                Message m = Message.Create(target.Handle, msg, (IntPtr)(int)(keyData & Keys.KeyCode), IntPtr.Zero);
                if (msg != 0x102 && target.PreProcessControlMessage(ref m) == PreProcessControlState.MessageProcessed)
                    return true;
                WndProc.Invoke(target, new object[] { m });
                return false;
            }
            try
            {
                Keys key = keyData & ~Keys.Shift;
                bool taken = Deliver(0x100);
                if (!taken && key is Keys.Back or Keys.Tab or Keys.Enter)
                    Deliver(0x102);
                if (!target.IsDisposed)
                    Deliver(0x101);
                return taken;
            }
            finally
            {
                state[16] = state[17] = 0;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Answers, until the returned timer is disposed, each modal TForm that opens: answer sets its
        /// values and DialogResult.
        /// </summary>
        public static Timer Answer<TForm>(Action<TForm> answer) where TForm : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (TForm form in Application.OpenForms.OfType<TForm>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                    answer(form);
            };
            timer.Start();
            return timer;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
