/*
 * Loads a servo drive's mechanism type, pitch size and encoder resolution into a wizard page,
 * checks the user's edits and, on Next, writes them back and switches the drive into calibration
 * mode. The constructor takes the shared VCPComm_Manager and wraps its Comm in a
 * VCPComm_V1_DRVCMD, which MotorDBSERVO2 uses for loading and saving. The host calls InitPage when
 * the page is shown and TryLeavePage on Next. NextPageRequested is raised only when TryLeavePage
 * succeeds. The radio-button handler keeps the pitch box and the unit label in step with the
 * chosen type.
 */
using OptionMotorDBSERVO2.Properties;
using System;
using System.Windows.Forms;
using NLog;
using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// Second wizard page: shows the drive's parameters, validates the user's edits and, on Next,
    /// writes them and switches the drive into calibration.
    /// </summary>
    public class FormSubWizParam : Form, ISubWizard
    {
        /// <summary>
        /// The manager's Comm and Objects are used directly for raw object reads and writes, while
        /// m_DrvComm wraps the same Comm for the load, save and calibration commands.
        /// </summary>
        private readonly VCPComm_Manager      m_Manager;
        private readonly VCPComm_V1_DRVCMD    m_DrvComm;
        /// <summary>
        /// One instance per page; it carries the values read in InitPage until TryLeavePage
        /// overwrites its Param_ fields and saves them.
        /// </summary>
        private readonly MotorDBSERVO2        m_MotorDB;
        private readonly Logger               m_Logger;
        /// <summary>
        /// Receives the drive's earlier encoder-count flag in TryLeavePage; because the instance is
        /// shared, the value outlives this page.
        /// </summary>
        private CalibrationData m_CalibrationData;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private RadioButton radioButtonMotorType2;
        private RadioButton radioButtonMotorType1;
        private RadioButton radioButtonMotorType0;
        private TextBox textBoxPitchSize;
        private Label labelPitchSize;
        private GroupBox groupBox3;
        private Label labelEncResUnit;
        private TextBox textBoxEncRes;

        public FormSubWizParam()
        {
            // The radio handlers are wired in here, so setting Checked later in InitPage runs
            // radioButtonMotorType_CheckedChanged and updates the pitch box and the unit label.
            this.InitializeComponent();

            this.m_Manager     = VCPComm_Manager.Instance;
            // Built on the Comm the manager holds at construction time.
            this.m_DrvComm     = new VCPComm_V1_DRVCMD(this.m_Manager.Comm);
            this.m_MotorDB     = new MotorDBSERVO2();
            this.m_Logger      = NLog.LogManager.GetLogger("MotorDB");
            this.m_CalibrationData = CalibrationData.Instance;
        }

        /// <summary>
        /// Shared by all three radio buttons. CheckedChanged also fires on the button being
        /// cleared, but the result depends only on type 0, so both calls agree. Type 0 takes no
        /// pitch and counts in CPR.
        /// </summary>
        private void radioButtonMotorType_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonMotorType0.Checked == true)
            {
                // Only disabled, so its text stays. For type 0 TryLeavePage returns before it
                // parses the pitch.
                this.textBoxPitchSize.Enabled = false;
                labelEncResUnit.Text = "[CPR]";
            }
            else
            {
                this.textBoxPitchSize.Enabled = true;
                labelEncResUnit.Text = "[nm / cycle]";
            }
        }

        #region ISubWizard Members

        public string Title
        {
            get { return Resources.KEYWORD_SETPARAM_TITLE; }
        }

        public bool ShowPrevButton
        {
            get { return true; }
        }

        public bool ShowNextButton
        {
            get { return true; }
        }

        public bool ShowCancelButton
        {
            get { return true; }
        }

        public string ButtonTextPrev
        {
            get { return Resources.KEYWORD_BTN_PREV; }
        }

        public string ButtonTextNext
        {
            get { return Resources.KEYWORD_BTN_NEXT; }
        }

        public string ButtonTextCancel
        {
            get { return Resources.KEYWORD_BTN_CANCEL; }
        }

        /// <summary>
        /// TryLeavePage raises it with this form as sender and null event arguments.
        /// </summary>
        public event EventHandler NextPageRequested;

        /// <summary>
        /// Reloads from the drive each time the page is shown. On a read failure the fields keep
        /// whatever they held before.
        /// </summary>
        public void InitPage()
        {
            // LoadFromDevice fills the Param_ fields that are read below through m_DrvComm.
            if (this.m_MotorDB.LoadFromDevice(this.m_DrvComm) == DOWNLOAD_RESULT.RESULT_OK)
            {
                // Cleared first so a mechanism type outside 0 to 2 leaves no button selected,
                // which TryLeavePage then refuses.
                this.radioButtonMotorType0.Checked = false;
                this.radioButtonMotorType1.Checked = false;
                this.radioButtonMotorType2.Checked = false;

                var iMechType = this.m_MotorDB.Param_MechType;

                // For example, a value of 3 checks no button, but the pitch and resolution below
                // are still shown.
                switch (iMechType)
                {
                    case 0:
                        this.radioButtonMotorType0.Checked = true;
                        break;
                    case 1:
                        this.radioButtonMotorType1.Checked = true;
                        break;
                    case 2:
                        this.radioButtonMotorType2.Checked = true;
                        break;
                }

                // Filled for every type, including type 0, whose box stays disabled.
                this.textBoxPitchSize.Text = (this.m_MotorDB.Param_PitchSize).ToString();
                this.textBoxEncRes.Text = (this.m_MotorDB.Param_EncoderResolution).ToString();                

                return;
            }
            else {
                MessageBox.Show(Resources.MESSAGE_ENCCALIB_FAIL_COMMERR, 
                                Resources.MSGTITLE_ENCCALIBRATION_FAIL, 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// All checks run before any write, so rejected input leaves the drive untouched. After
        /// that the order is command, encoder-count flag, parameter save, calibration mode; a
        /// failure stops the chain with earlier steps already applied.
        /// </summary>
        public bool TryLeavePage()
        {
            // Zero starting values; TryParse overwrites them below.
            byte    iMechType = 0;
            uint    uiPitchSize = 0;
            uint    uiEncoderResolution = 0;
            byte    bCmdResult;

            // Checked before any control is read, so a disconnected drive gets a message even when
            // the input is also invalid.
            if (!(this.m_Manager.IsConnected()))
            {
                MessageBox.Show(Resources.MESSAGE_ENCCALIB_DISCONNECTED, 
                                Resources.MSGTITLE_ENCCALIBRATION_FAIL, 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }

            // Only types 1 and 2 can proceed; type 0 or no selection returns false without a
            // message.
            if (this.radioButtonMotorType1.Checked == true)
            {
                // These byte values are the ones stored in Param_MechType further down.
                iMechType = 1;
            }    
            else if (this.radioButtonMotorType2.Checked == true)
            {
                iMechType = 2;
            }
            else
            {
                return false;
            }

            // Text that is not a whole number in uint range also returns false without a message.
            if ((this.textBoxPitchSize.Text.Length <= 0) ||
                (!uint.TryParse(this.textBoxPitchSize.Text, out uiPitchSize)))
                return false;

            // TryParse uses integer style, so "+12" and " 12 " parse. "-5", "1.5" and "4294967296"
            // fail. "0" passes and is left to the check below.
            if ((this.textBoxEncRes.Text.Length <= 0) ||
                (!uint.TryParse(this.textBoxEncRes.Text, out uiEncoderResolution)))
                return false;

            // The combination of type, pitch and resolution is judged by MotorDBSERVO2, not here.
            if (MotorDBSERVO2.IsEncoderResolutionAvailable(iMechType, uiPitchSize, uiEncoderResolution) == false) {
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_WRONGVALUE,
                                Resources.MSGTITLE_ENCCALIBRATION_FAIL,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                this.m_Logger.Fatal ("CALIB-CRT Failed to Torque Disable!");
                return false;
            }

            // Command 36 is sent before any parameter is changed; bCmdResult is logged if the
            // write fails.
            if (!this.m_Manager.Comm.Command_WriteObject(this.m_Manager.Objects.OBJ_COMMAND.ID,
                36, out bCmdResult))
            {
                MessageBox.Show(Resources.MESSAGE_ENCCALIB_FAIL_COMMERR, 
                                Resources.MSGTITLE_ENCCALIBRATION_FAIL, 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                this.m_Logger.Fatal("CALIB-CRT Failed to Torque Disable! (result: {0})", bCmdResult);
                return false;
            }

            // The object may be absent from the loaded list; then this step is skipped and
            // bUseEncCnt keeps its earlier value.
            USB_VCP_V1.ObjectInfo objBufInterface = this.m_Manager.Objects.FindObject("OBJ_USE_ENCCNT");
            if(objBufInterface != null)
            {
                // Zeroed before the read. The read's result is not checked, so the write below
                // happens only when the read leaves a nonzero value.
                m_CalibrationData.bUseEncCnt = 0;
                // The drive's current setting is kept in the shared CalibrationData instance
                // before being cleared on the drive.
                this.m_Manager.Comm.Command_ReadObject(objBufInterface.ID, ref m_CalibrationData.bUseEncCnt);

                if(m_CalibrationData.bUseEncCnt != 0)
                {                    
                    // Only a nonzero flag is cleared. The outcome of this write does not change
                    // the steps that follow.
                    this.m_Manager.Comm.Command_WriteObject(objBufInterface.ID, 0, out bCmdResult);
                }
            }

            this.m_MotorDB.Param_MechType          = iMechType;
            // In an unchecked context the cast wraps values above int.MaxValue, so 3000000000
            // becomes -1294967296.
            this.m_MotorDB.Param_PitchSize         = (int)uiPitchSize;
            this.m_MotorDB.Param_EncoderResolution = (int)uiEncoderResolution;

            // Saved before calibration mode is set, so the drive holds the new values when it
            // enters that mode.
            if (this.m_MotorDB.SaveToDevice(this.m_DrvComm) != DOWNLOAD_RESULT.RESULT_OK)
            {
                MessageBox.Show(Resources.MESSAGE_ENCCALIB_FAIL_COMMERR, 
                                Resources.MSGTITLE_ENCCALIBRATION_FAIL, 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                this.m_Logger.Fatal("CALIB-CRT Failed to call Encoder Resolution command!");
                return false;
            }

            // Last step. If it fails, the drive keeps the parameters already saved and the command
            // already sent.
            if (!this.m_DrvComm.CmdEx_MotorDBSetCalibration(1))
            {
                MessageBox.Show(Resources.MESSAGE_ENCCALIB_FAIL_COMMERR, 
                                Resources.MSGTITLE_ENCCALIBRATION_FAIL, 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                this.m_Logger.Fatal("CALIB-CRT Failed to set Calibration Mode!");
                return false;
            }

            // Raised only after every step has succeeded.
            if (this.NextPageRequested != null)
                this.NextPageRequested(this, null);

            return true;
        }

        /// <summary>
        /// Cancelling is never refused. This page writes to the drive only inside TryLeavePage.
        /// </summary>
        public bool TryCancel()
        {
            return true;
        }

        /// <summary>
        /// The page has no periodic work.
        /// </summary>
        public void CyclicUpdate()
        {
        }

        #endregion

        /// <summary>
        /// Releases the designer container's components before the base form disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three group boxes and their controls and wires one CheckedChanged handler to
        /// all three radio buttons. Text, size and position come from the form's resources, keyed
        /// by control name, with "$this" for the form itself. Layout is suspended until every
        /// control is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSubWizParam));
            this.groupBox2 = new GroupBox();
            this.textBoxPitchSize = new TextBox();
            this.labelPitchSize = new Label();
            this.groupBox1 = new GroupBox();
            this.radioButtonMotorType2 = new RadioButton();
            this.radioButtonMotorType1 = new RadioButton();
            this.radioButtonMotorType0 = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.labelEncResUnit = new Label();
            this.textBoxEncRes = new TextBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();

            this.groupBox2.Controls.Add(this.textBoxPitchSize);
            this.groupBox2.Controls.Add(this.labelPitchSize);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;

            resources.ApplyResources(this.textBoxPitchSize, "textBoxPitchSize");
            this.textBoxPitchSize.Name = "textBoxPitchSize";

            resources.ApplyResources(this.labelPitchSize, "labelPitchSize");
            this.labelPitchSize.Name = "labelPitchSize";

            this.groupBox1.Controls.Add(this.radioButtonMotorType2);
            this.groupBox1.Controls.Add(this.radioButtonMotorType1);
            this.groupBox1.Controls.Add(this.radioButtonMotorType0);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            resources.ApplyResources(this.radioButtonMotorType2, "radioButtonMotorType2");
            this.radioButtonMotorType2.Name = "radioButtonMotorType2";
            this.radioButtonMotorType2.TabStop = true;
            this.radioButtonMotorType2.UseVisualStyleBackColor = true;
            this.radioButtonMotorType2.CheckedChanged += new EventHandler(this.radioButtonMotorType_CheckedChanged);

            resources.ApplyResources(this.radioButtonMotorType1, "radioButtonMotorType1");
            this.radioButtonMotorType1.Name = "radioButtonMotorType1";
            this.radioButtonMotorType1.TabStop = true;
            this.radioButtonMotorType1.UseVisualStyleBackColor = true;
            this.radioButtonMotorType1.CheckedChanged += new EventHandler(this.radioButtonMotorType_CheckedChanged);

            resources.ApplyResources(this.radioButtonMotorType0, "radioButtonMotorType0");
            this.radioButtonMotorType0.Name = "radioButtonMotorType0";
            this.radioButtonMotorType0.TabStop = true;
            this.radioButtonMotorType0.UseVisualStyleBackColor = true;
            this.radioButtonMotorType0.CheckedChanged += new EventHandler(this.radioButtonMotorType_CheckedChanged);

            this.groupBox3.Controls.Add(this.labelEncResUnit);
            this.groupBox3.Controls.Add(this.textBoxEncRes);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;

            resources.ApplyResources(this.labelEncResUnit, "labelEncResUnit");
            this.labelEncResUnit.Name = "labelEncResUnit";

            resources.ApplyResources(this.textBoxEncRes, "textBoxEncRes");
            this.textBoxEncRes.Name = "textBoxEncRes";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSubWizParam";
            this.ShowInTaskbar = false;
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
