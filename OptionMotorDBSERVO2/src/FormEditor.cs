/*
 * Edits the value of one motor parameter, or of one field packed inside it. The dialog reads the
 * parameter at its address from the drive when it loads. OK parses and range-checks the entered
 * text, then writes the whole parameter back to the drive. A field edit is first merged into the
 * parameter's full value, and that change is undone if the write fails.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using OptionMotorDBSERVO2.Properties;

namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// Edits one motor DB parameter, or one nested field of it, on the drive. Returns OK only after
    /// the drive has taken the new value.
    /// </summary>
    public class FormEditor : Form
    {
        /// <summary>
        /// Drive link used for the read at Load and the write at OK.
        /// </summary>
        private readonly VCPComm_V1_DRVCMD m_Comm;
        private readonly MotorDBInfo m_DBInfo;
        /// <summary>
        /// Null when the parameter itself is edited; every branch below switches on this.
        /// </summary>
        private readonly NestMotorDBInfo m_NestedInfo;

        private System.ComponentModel.IContainer components = null;
        private Label labelName;
        private Label labelValue;
        private TextBox textBoxValue;
        private Label labelUnit;
        private Label labelRange;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// nestedInfo is null for a parameter itself; otherwise the field is written as part of its
        /// parameter's whole value.
        /// </summary>
        public FormEditor(VCPComm_V1_DRVCMD comm, MotorDBInfo dbInfo, NestMotorDBInfo nestedInfo)
        {
            this.InitializeComponent();

            this.m_Comm = comm;
            this.m_DBInfo = dbInfo;
            this.m_NestedInfo = nestedInfo;

            if (nestedInfo == null)
            {
                this.Text = dbInfo.Name;
                this.labelName.Text = string.Format("{0}  {1}", dbInfo.Address, dbInfo.Name);
                this.labelUnit.Text = dbInfo.Unit;
                this.labelRange.Text = string.Format("Range: {0} .. {1}", dbInfo.Min, dbInfo.Max);
            }
            else
            {
                this.Text = nestedInfo.Name;
                // For a field, the name reads as Address.Offset, e.g. address 0x120, offset 4
                // gives "0x120.4" if Address prints that way.
                this.labelName.Text = string.Format("{0}.{1}  {2} / {3}", dbInfo.Address, nestedInfo.Offset, dbInfo.Name, nestedInfo.Name);
                this.labelUnit.Text = nestedInfo.unit;
                this.labelRange.Text = string.Format("Range: {0} .. {1}", nestedInfo.min, nestedInfo.max);
            }

            // 읽기 전용 항목은 값을 보여주기만 한다.
            bool bReadonly = dbInfo.Readonly || (nestedInfo != null && nestedInfo._readonly);
            // The text box stays selectable so the value can still be copied.
            this.textBoxValue.ReadOnly = bReadonly;
            this.buttonOK.Enabled = !bReadonly;
        }

        /// <summary>
        /// Shows the drive's current value; if it cannot be read, the value the table holds.
        /// </summary>
        private void FormEditor_Load(object sender, EventArgs e)
        {
            int value;
            // The whole parameter is read even for a field, and on success it replaces the table
            // value that the write-failure rollback later restores.
            if (this.m_Comm.CmdEx_MotorDBReadParam(this.m_DBInfo.Address, out value))
            {
                this.m_DBInfo.Value = value;
            }
            else
            {
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_LOAD_FAIL, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Shown after the read, so a failed read still shows the table's current value.
            this.textBoxValue.Text = (this.m_NestedInfo == null) ? this.m_DBInfo.ToString() : this.m_NestedInfo.ToString();
            this.textBoxValue.SelectAll();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // HEX 항목은 "0x" 로 시작하는 16진수로도 받는다.
            string text = this.textBoxValue.Text.Trim();
            long value;
            // "0x1F" is parsed as hex "1F" = 31; other text is parsed as a signed decimal with the
            // current culture, so "-5" is accepted but "0x-5" is not.
            bool bParsed = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? long.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value)
                : long.TryParse(text, out value);

            int min = (this.m_NestedInfo == null) ? this.m_DBInfo.Min : this.m_NestedInfo.min;
            int max = (this.m_NestedInfo == null) ? this.m_DBInfo.Max : this.m_NestedInfo.max;
            // The range is inclusive and uses the field's own limits for a field; e.g. min 0, max
            // 100 rejects 101 and accepts 100.
            if (!bParsed || value < min || value > max)
            {
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_WRONGVALUE, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.textBoxValue.Focus();
                return;
            }

            // The range check has already confined value to int limits, so this cast keeps the
            // number.
            int writeValue = (int)value;
            if (this.m_NestedInfo != null)
            {
                // Setting the field changes parent_value, so the next line picks up the full
                // parameter with only this field replaced.
                this.m_NestedInfo.Value = (uint)value;
                writeValue = (int)this.m_NestedInfo.parent_value;
            }

            if (!this.m_Comm.CmdEx_MotorDBWriteParam(this.m_DBInfo.Address, writeValue))
            {
                if (this.m_NestedInfo != null)
                {
                    // Puts back the parameter value last read from the drive (or the table's value
                    // if that read failed), so the field does not keep a value the drive never
                    // took.
                    this.m_NestedInfo.parent_value = (uint)this.m_DBInfo.Value;
                }
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_WRITE_FAIL, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // OK is reported only after a successful write; the Cancel button and Esc close with
            // Cancel and write nothing.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.labelValue = new Label();
            this.textBoxValue = new TextBox();
            this.labelUnit = new Label();
            this.labelRange = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelName.Location = new System.Drawing.Point(12, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(330, 20);
            this.labelName.TabIndex = 0;

            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(12, 45);
            this.labelValue.Name = "labelValue";
            this.labelValue.TabIndex = 1;
            this.labelValue.Text = "Value";

            this.textBoxValue.Location = new System.Drawing.Point(70, 42);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(150, 23);
            this.textBoxValue.TabIndex = 2;

            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(226, 45);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.TabIndex = 3;

            this.labelRange.AutoSize = true;
            this.labelRange.Location = new System.Drawing.Point(70, 72);
            this.labelRange.Name = "labelRange";
            this.labelRange.TabIndex = 4;

            this.buttonOK.Location = new System.Drawing.Point(160, 105);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(85, 28);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(255, 105);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 28);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(354, 145);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.labelRange);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FormEditor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
