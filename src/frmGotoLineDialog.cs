/*
 * Shows a fixed-size modal dialog whose spin box accepts only line numbers from 1 to the count
 * passed in, with a count below 1 raised to 1. The chosen number is read back through
 * usrSelectedLineNumberOneBased after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaldaTra.SQLEditor
{
    /// <summary>
    /// Asks for a line number between 1 and the line count given to the constructor.
    /// </summary>
    public class frmGotoLineDialog : Form
    {
        private Label lblLineNumber;
        private NumericUpDown nudLineNumber;
        private Button btnOK;
        private Button btnCancel;

        public frmGotoLineDialog(int lineCount)
        {
            InitializeComponent();

            // An empty document still has one line.
            int lastLine = Math.Max(1, lineCount);
            lblLineNumber.Text = "Line number (1 - " + lastLine + "):";
            nudLineNumber.Minimum = 1;
            nudLineNumber.Maximum = lastLine;
            nudLineNumber.Value = 1;
        }

        /// <summary>
        /// The chosen line number, 1-based.
        /// </summary>
        public int usrSelectedLineNumberOneBased
        {
            get { return (int)nudLineNumber.Value; }
        }

        /// <summary>
        /// Enter acts as OK and Esc as Cancel through AcceptButton and CancelButton. Each button's
        /// DialogResult ends ShowDialog with that result, which the caller checks before reading
        /// the number.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLineNumber = new Label();
            this.nudLineNumber = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineNumber)).BeginInit();
            this.SuspendLayout();

            this.lblLineNumber.AutoSize = true;
            this.lblLineNumber.Location = new Point(12, 15);
            this.lblLineNumber.Name = "lblLineNumber";

            this.nudLineNumber.Location = new Point(12, 35);
            this.nudLineNumber.Name = "nudLineNumber";
            this.nudLineNumber.Size = new Size(236, 20);
            this.nudLineNumber.TabIndex = 0;

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(92, 67);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(173, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 102);
            this.Controls.Add(this.lblLineNumber);
            this.Controls.Add(this.nudLineNumber);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGotoLineDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Goto Line";
            this.Shown += new EventHandler(this.frmGotoLineDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.nudLineNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmGotoLineDialog_Shown(object sender, EventArgs e)
        {
            // The number starts selected, so typing replaces it.
            nudLineNumber.Focus();
            nudLineNumber.Select(0, nudLineNumber.Text.Length);
        }
    }
}
