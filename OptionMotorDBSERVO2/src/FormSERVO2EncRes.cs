/*
 * Shows and changes the drive's encoder mechanism type, pitch and resolution. On load it reads the
 * motor DB from the drive into a fresh MotorDBSERVO2 and fills the controls from it. OK validates
 * the three values together through MotorDBSERVO2.IsEncoderResolutionAvailable. It then sets them
 * on that same loaded object and saves it back to the drive.
 */
using System;
using System.Windows.Forms;
using OptionMotorDBSERVO2.Properties;

namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// Sets the encoder of the drive: mechanism type, pitch and resolution, read from the drive and
    /// written back through MotorDBSERVO2 as the calibration wizard's Param page does. Unlike that
    /// page, a rotary motor is accepted.
    /// </summary>
    public class FormSERVO2EncRes : Form
    {
        private readonly VCPComm_V1_DRVCMD m_DrvComm;
        /// <summary>
        /// Filled by LoadFromDevice and written back by SaveToDevice, so both ends use the same
        /// object for this dialog's lifetime.
        /// </summary>
        private readonly MotorDBSERVO2 m_MotorDB;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxMotorType;
        private RadioButton radioButtonMotorType0;
        private RadioButton radioButtonMotorType1;
        private RadioButton radioButtonMotorType2;
        private GroupBox groupBoxPitchSize;
        private TextBox textBoxPitchSize;
        private Label labelPitchSize;
        private GroupBox groupBoxEncRes;
        private TextBox textBoxEncRes;
        private Label labelEncResUnit;
        private Button buttonOK;
        private Button buttonCancel;

        public FormSERVO2EncRes(VCPComm_V1_DRVCMD comm)
        {
            this.InitializeComponent();

            this.m_DrvComm = comm;
            this.m_MotorDB = new MotorDBSERVO2();
        }

        private void FormSERVO2EncRes_Load(object sender, EventArgs e)
        {
            // On failure the boxes stay empty and no type is checked, so OK fails the parse until
            // the user fills both boxes and picks a type.
            if (this.m_MotorDB.LoadFromDevice(this.m_DrvComm) != DOWNLOAD_RESULT.RESULT_OK)
            {
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_LOAD_FAIL, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Checking a button here fires CheckedChanged, which sets the pitch box and unit; a
            // type matching none of the three leaves all unchecked and the defaults shown.
            this.radioButtonMotorType0.Checked = (this.m_MotorDB.Param_MechType == (int)MECHTYPE.ROTARY);
            this.radioButtonMotorType1.Checked = (this.m_MotorDB.Param_MechType == (int)MECHTYPE.LINEAR);
            this.radioButtonMotorType2.Checked = (this.m_MotorDB.Param_MechType == (int)MECHTYPE.RECTANGULAR);
            this.textBoxPitchSize.Text = this.m_MotorDB.Param_PitchSize.ToString();
            this.textBoxEncRes.Text = this.m_MotorDB.Param_EncoderResolution.ToString();
        }

        /// <summary>
        /// A rotary motor takes no pitch and counts in CPR.
        /// </summary>
        private void radioButtonMotorType_CheckedChanged(object sender, EventArgs e)
        {
            // Both the button being cleared and the one being set raise this event; reading only
            // the rotary button gives the same result either way.
            this.textBoxPitchSize.Enabled = !this.radioButtonMotorType0.Checked;
            this.labelEncResUnit.Text = this.radioButtonMotorType0.Checked ? "[CPR]" : "[nm / cycle]";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 아무 것도 고르지 않았으면 없는 타입이 되어 아래 검사에서 거절된다.
            byte iMechType = byte.MaxValue;
            if (this.radioButtonMotorType0.Checked)
                iMechType = (byte)MECHTYPE.ROTARY;
            else if (this.radioButtonMotorType1.Checked)
                iMechType = (byte)MECHTYPE.LINEAR;
            else if (this.radioButtonMotorType2.Checked)
                iMechType = (byte)MECHTYPE.RECTANGULAR;

            uint uiPitchSize;
            uint uiEncoderResolution;
            // The pitch box is parsed even when it is disabled for a rotary motor, so its text
            // must still be a whole non-negative number.
            if (!uint.TryParse(this.textBoxPitchSize.Text, out uiPitchSize)
                || !uint.TryParse(this.textBoxEncRes.Text, out uiEncoderResolution)
                || !MotorDBSERVO2.IsEncoderResolutionAvailable(iMechType, uiPitchSize, uiEncoderResolution))
            {
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_WRONGVALUE, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only these three values change on the loaded object; the rest keeps what
            // LoadFromDevice read.
            this.m_MotorDB.Param_MechType = iMechType;
            this.m_MotorDB.Param_PitchSize = (int)uiPitchSize;
            this.m_MotorDB.Param_EncoderResolution = (int)uiEncoderResolution;

            // On a failed save the dialog stays open with the entered values, so the user can
            // retry.
            if (this.m_MotorDB.SaveToDevice(this.m_DrvComm) != DOWNLOAD_RESULT.RESULT_OK)
            {
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_WRITE_FAIL, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Closing with OK happens only after the drive has accepted the save.
            MessageBox.Show(Resources.MESSAGE_SETPARAM_DONE, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            this.groupBoxMotorType = new GroupBox();
            this.radioButtonMotorType0 = new RadioButton();
            this.radioButtonMotorType1 = new RadioButton();
            this.radioButtonMotorType2 = new RadioButton();
            this.groupBoxPitchSize = new GroupBox();
            this.textBoxPitchSize = new TextBox();
            this.labelPitchSize = new Label();
            this.groupBoxEncRes = new GroupBox();
            this.textBoxEncRes = new TextBox();
            this.labelEncResUnit = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxMotorType.SuspendLayout();
            this.groupBoxPitchSize.SuspendLayout();
            this.groupBoxEncRes.SuspendLayout();
            this.SuspendLayout();

            this.groupBoxMotorType.Controls.Add(this.radioButtonMotorType0);
            this.groupBoxMotorType.Controls.Add(this.radioButtonMotorType1);
            this.groupBoxMotorType.Controls.Add(this.radioButtonMotorType2);
            this.groupBoxMotorType.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMotorType.Name = "groupBoxMotorType";
            this.groupBoxMotorType.Size = new System.Drawing.Size(160, 120);
            this.groupBoxMotorType.TabIndex = 0;
            this.groupBoxMotorType.TabStop = false;
            this.groupBoxMotorType.Text = "Motor type";

            this.radioButtonMotorType0.AutoSize = true;
            this.radioButtonMotorType0.Location = new System.Drawing.Point(15, 25);
            this.radioButtonMotorType0.Name = "radioButtonMotorType0";
            this.radioButtonMotorType0.TabIndex = 0;
            this.radioButtonMotorType0.Text = "Rotary";
            this.radioButtonMotorType0.CheckedChanged += new EventHandler(this.radioButtonMotorType_CheckedChanged);

            this.radioButtonMotorType1.AutoSize = true;
            this.radioButtonMotorType1.Location = new System.Drawing.Point(15, 55);
            this.radioButtonMotorType1.Name = "radioButtonMotorType1";
            this.radioButtonMotorType1.TabIndex = 1;
            this.radioButtonMotorType1.Text = "Linear";
            this.radioButtonMotorType1.CheckedChanged += new EventHandler(this.radioButtonMotorType_CheckedChanged);

            this.radioButtonMotorType2.AutoSize = true;
            this.radioButtonMotorType2.Location = new System.Drawing.Point(15, 85);
            this.radioButtonMotorType2.Name = "radioButtonMotorType2";
            this.radioButtonMotorType2.TabIndex = 2;
            this.radioButtonMotorType2.Text = "Rectangular";
            this.radioButtonMotorType2.CheckedChanged += new EventHandler(this.radioButtonMotorType_CheckedChanged);

            this.groupBoxPitchSize.Controls.Add(this.textBoxPitchSize);
            this.groupBoxPitchSize.Controls.Add(this.labelPitchSize);
            this.groupBoxPitchSize.Location = new System.Drawing.Point(182, 12);
            this.groupBoxPitchSize.Name = "groupBoxPitchSize";
            this.groupBoxPitchSize.Size = new System.Drawing.Size(170, 120);
            this.groupBoxPitchSize.TabIndex = 1;
            this.groupBoxPitchSize.TabStop = false;
            this.groupBoxPitchSize.Text = "Pitch size";

            this.textBoxPitchSize.Location = new System.Drawing.Point(15, 40);
            this.textBoxPitchSize.Name = "textBoxPitchSize";
            this.textBoxPitchSize.Size = new System.Drawing.Size(100, 23);
            this.textBoxPitchSize.TabIndex = 0;

            this.labelPitchSize.AutoSize = true;
            this.labelPitchSize.Location = new System.Drawing.Point(120, 43);
            this.labelPitchSize.Name = "labelPitchSize";
            this.labelPitchSize.TabIndex = 1;
            this.labelPitchSize.Text = "[um]";

            this.groupBoxEncRes.Controls.Add(this.textBoxEncRes);
            this.groupBoxEncRes.Controls.Add(this.labelEncResUnit);
            this.groupBoxEncRes.Location = new System.Drawing.Point(362, 12);
            this.groupBoxEncRes.Name = "groupBoxEncRes";
            this.groupBoxEncRes.Size = new System.Drawing.Size(200, 120);
            this.groupBoxEncRes.TabIndex = 2;
            this.groupBoxEncRes.TabStop = false;
            this.groupBoxEncRes.Text = "Encoder resolution";

            this.textBoxEncRes.Location = new System.Drawing.Point(15, 40);
            this.textBoxEncRes.Name = "textBoxEncRes";
            this.textBoxEncRes.Size = new System.Drawing.Size(90, 23);
            this.textBoxEncRes.TabIndex = 0;

            this.labelEncResUnit.AutoSize = true;
            this.labelEncResUnit.Location = new System.Drawing.Point(110, 43);
            this.labelEncResUnit.Name = "labelEncResUnit";
            this.labelEncResUnit.TabIndex = 1;
            this.labelEncResUnit.Text = "[nm / cycle]";

            this.buttonOK.Location = new System.Drawing.Point(382, 145);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(85, 28);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(477, 145);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 28);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(574, 185);
            this.Controls.Add(this.groupBoxMotorType);
            this.Controls.Add(this.groupBoxPitchSize);
            this.Controls.Add(this.groupBoxEncRes);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSERVO2EncRes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Encoder resolution";
            this.Load += new EventHandler(this.FormSERVO2EncRes_Load);
            this.groupBoxMotorType.ResumeLayout(false);
            this.groupBoxMotorType.PerformLayout();
            this.groupBoxPitchSize.ResumeLayout(false);
            this.groupBoxPitchSize.PerformLayout();
            this.groupBoxEncRes.ResumeLayout(false);
            this.groupBoxEncRes.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
