/*
 * Shows a small dialog with a date picker and an "Include time" box. The caller sets the starting
 * value with usrInitialize, and after OK reads the result as a DateTime or as text. The picker's
 * display format and the text format both follow the same check box, so what the user sees matches
 * what usrValueAsString returns.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DaldaTra.SQLEditor
{
    /// <summary>
    /// Asks for a date, optionally with the time, to insert as "yyyy-MM-dd" or
    /// "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    public class frmDateTimeDialog : Form
    {
        private const string DateFormat = "yyyy-MM-dd";
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        private DateTimePicker dtpValue;
        private CheckBox chkIncludeTime;
        private Button btnOK;
        private Button btnCancel;

        public frmDateTimeDialog()
        {
            InitializeComponent();
            // The box starts unchecked, so the picker shows the date-only format until it is
            // checked.
            UpdatePickerFormat();
        }

        /// <summary>
        /// Sets the picker, clamped to its MinDate..MaxDate, and the "Include time" box.
        /// </summary>
        public void usrInitialize(DateTime lastValue, bool isIncludeTime)
        {
            // Assigning a value outside MinDate..MaxDate to DateTimePicker.Value throws
            // ArgumentOutOfRangeException, hence the clamp.
            if (lastValue < dtpValue.MinDate) lastValue = dtpValue.MinDate;
            if (lastValue > dtpValue.MaxDate) lastValue = dtpValue.MaxDate;
            dtpValue.Value = lastValue;

            chkIncludeTime.Checked = isIncludeTime;
            // CheckedChanged does not fire when the box keeps its state.
            UpdatePickerFormat();
        }

        public DateTime usrValueAsDateTime
        {
            get { return dtpValue.Value; }
        }

        public bool usrIsIncludeTime
        {
            get { return chkIncludeTime.Checked; }
        }

        /// <summary>
        /// The value as "yyyy-MM-dd HH:mm:ss" with the time, or "yyyy-MM-dd" without it.
        /// </summary>
        public string usrValueAsString
        {
            get
            {
                string format = chkIncludeTime.Checked ? DateTimeFormat : DateFormat;
                // The invariant culture keeps the separators and digits the same whatever the
                // user's locale.
                return dtpValue.Value.ToString(format, CultureInfo.InvariantCulture);
            }
        }

        private void UpdatePickerFormat()
        {
            dtpValue.Format = DateTimePickerFormat.Custom;
            dtpValue.CustomFormat = chkIncludeTime.Checked ? DateTimeFormat : DateFormat;
        }

        private void chkIncludeTime_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePickerFormat();
        }

        private void InitializeComponent()
        {
            this.dtpValue = new DateTimePicker();
            this.chkIncludeTime = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.dtpValue.Location = new Point(12, 12);
            this.dtpValue.Name = "dtpValue";
            this.dtpValue.Size = new Size(236, 20);
            this.dtpValue.TabIndex = 0;

            this.chkIncludeTime.AutoSize = true;
            this.chkIncludeTime.Location = new Point(12, 40);
            this.chkIncludeTime.Name = "chkIncludeTime";
            this.chkIncludeTime.TabIndex = 1;
            this.chkIncludeTime.Text = "Include time";
            this.chkIncludeTime.UseVisualStyleBackColor = true;
            this.chkIncludeTime.CheckedChanged += new EventHandler(this.chkIncludeTime_CheckedChanged);

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(92, 67);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(173, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 102);
            this.Controls.Add(this.dtpValue);
            this.Controls.Add(this.chkIncludeTime);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDateTimeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Insert Date";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
