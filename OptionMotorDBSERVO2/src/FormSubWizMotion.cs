/*
 * A wizard page that drives one servo axis through the shared VCPComm_Manager and leaves its
 * results in the CalibrationData singleton. InitPage must run first: it resolves the motion object
 * handles by name, fills empty fields and resets the servo display, and the jog, mark and leave
 * paths all use those handles. CyclicUpdate polls the status object and enables jogging only while
 * status bit 256 is set. A press on a jog button writes the target, speed, ramps and mode through
 * UpdateObjects_Jog and then sends command value 258, and the matching release sends 34.
 * TryLeavePage checks the fields, reads the current position to order the two marks, stores the
 * results and then raises NextPageRequested.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USB_VCP_V1;
using NLog;
using OptionMotorDBSERVO2.Properties;

namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// This wizard page switches the servo on, resets alarms, jogs the motor either way and marks
    /// two end positions. Leaving the page stores the end positions, speed and acceleration time in
    /// CalibrationData.
    /// </summary>
    public class FormSubWizMotion : Form, ISubWizard
    {
        /// <summary>
        /// Singleton used for every device exchange: Objects resolves object handles and Comm reads
        /// or writes them by ID.
        /// </summary>
        private readonly VCPComm_Manager m_Manager;
        private readonly Logger m_Logger;

        public string Title { get { return Resources.KEYWORD_MOTION_TITLE; } }
        public bool ShowPrevButton { get { return true; } }
        public bool ShowNextButton { get { return true; } }
        public bool ShowCancelButton { get { return true; } }
        public string ButtonTextPrev { get { return Resources.KEYWORD_BTN_PREV; } }
        public string ButtonTextNext { get { return Resources.KEYWORD_BTN_NEXT; } }
        public string ButtonTextCancel { get { return Resources.KEYWORD_BTN_CANCEL; } }
        /// <summary>
        /// TryLeavePage raises this with null as the EventArgs, so handlers get no event data.
        /// </summary>
        public event EventHandler NextPageRequested;

        /// <summary>
        /// Last status word seen by CyclicUpdate. InitPage sets it to 0, so the next read that
        /// differs from 0 repaints the image and the jog buttons.
        /// </summary>
        private int m_AxisStatusBackup = 0;

        /// <summary>
        /// These handles stay null until InitPage assigns them. The code reads their ID, min, max
        /// and value members.
        /// </summary>
        private ObjectInfo m_OBJ_START_SPD;
        private ObjectInfo m_OBJ_MOVE_SPD;
        private ObjectInfo m_OBJ_POS_ACCR;
        private ObjectInfo m_OBJ_POS_DECR;
        private ObjectInfo m_OBJ_TARGET_POS;
        private ObjectInfo m_OBJ_CUR_POS;

        /// <summary>
        /// Shared calibration singleton: InitPage takes its speed and acceleration-time defaults
        /// from here, and TryLeavePage writes four values back.
        /// </summary>
        private CalibrationData m_CalibrationData;

        /// <summary>
        /// Holds designer components that Dispose releases.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBoxControl;
        private Button buttonAlarmReset;
        private Button buttonON;
        private PictureBox pictureBoxONOFF;
        private GroupBox groupBox4;
        private Button buttonPJog;
        private Button buttonNJog;
        private Label label9;
        private TextBox textBoxJogAcc;
        private Label label10;
        private Label label11;
        private TextBox textBoxJogSpeed;
        private Label label12;
        private GroupBox groupBox3;
        private Button buttonMarkRightPos;
        private Button buttonMarkLeftPos;
        private Label label15;
        private TextBox textBoxLeftPos;
        private Label label16;
        private Label label13;
        private TextBox textBoxRightPos;
        private Label label14;
        private Label label7;
        private TextBox textBoxAccTime;
        private Label label8;
        private Label label6;
        private TextBox textBoxMoveSpeed;
        private Label label17;

        /// <summary>
        /// The constructor looks up no objects, so any handler that uses the m_OBJ fields depends
        /// on InitPage having run first.
        /// </summary>
        public FormSubWizMotion()
        {
            InitializeComponent();
            
            m_Manager = VCPComm_Manager.Instance;
            m_Logger = LogManager.GetLogger("MotorDB");

            m_CalibrationData = CalibrationData.Instance;
        }

        /// <summary>
        /// Looks up the motion objects by name and fills empty fields with defaults. It runs each
        /// time the page is shown.
        /// </summary>
        public void InitPage()
        {
            // The lookups repeat on every showing, so the handles follow the manager's object
            // table at that moment.
            m_OBJ_START_SPD = m_Manager.Objects.FindObject("OBJ_START_SPD");
            m_OBJ_MOVE_SPD = m_Manager.Objects.FindObject("OBJ_MOVE_SPD");
            m_OBJ_POS_ACCR = m_Manager.Objects.FindObject("OBJ_POS_ACCR");
            m_OBJ_POS_DECR = m_Manager.Objects.FindObject("OBJ_POS_DECR");
            m_OBJ_TARGET_POS = m_Manager.Objects.FindObject("OBJ_TARGET_POS");
            m_OBJ_CUR_POS = m_Manager.Objects.FindObject("OBJ_CUR_POS");

            // Only empty boxes are filled, so values the user typed survive returning to this
            // page.
            if (textBoxMoveSpeed.Text.Length <= 0)
            {
                textBoxMoveSpeed.Text = m_CalibrationData.MoveSpeed.ToString();
            }
            if (textBoxAccTime.Text.Length <= 0)
            {
                textBoxAccTime.Text = m_CalibrationData.AccTime.ToString();
            }
            if (textBoxJogSpeed.Text.Length <= 0)
            {
                // The jog defaults are fixed literals and are not taken from CalibrationData.
                textBoxJogSpeed.Text = @"10000";
            }
            if (textBoxJogAcc.Text.Length <= 0)
            {
                textBoxJogAcc.Text = @"100";
            }

            // Jog stays disabled until CyclicUpdate sees status bit 256 set.
            m_AxisStatusBackup = 0;
            pictureBoxONOFF.Image = Resources.SVOFF;
            buttonNJog.Enabled = false;
            buttonPJog.Enabled = false;
        }
        /// <summary>
        /// Returns false without moving on if any field fails to parse or the marks span zero or
        /// more than Int32.MaxValue.
        /// </summary>
        public bool TryLeavePage()
        {
            int nLeftPos;
            // The marks are signed ints, so negative positions are accepted. The length test only
            // short-circuits, since TryParse also fails on empty text.
            if (textBoxLeftPos.Text.Length <= 0 || !Int32.TryParse(textBoxLeftPos.Text, out nLeftPos))
            {
                return false;
            }
            int nRightPos;
            if (textBoxRightPos.Text.Length <= 0 || !Int32.TryParse(textBoxRightPos.Text, out nRightPos))
            {
                return false;
            }
            uint unMoveSpeed;
            // Move speed is unsigned, so negative text fails here. Zero is accepted, whereas the
            // jog speed check rejects it.
            if (textBoxMoveSpeed.Text.Length <= 0 || !UInt32.TryParse(textBoxMoveSpeed.Text, out unMoveSpeed))
            {
                return false;
            }
            ushort usAccTime;
            // The acceleration time must parse as 0..65535, and this check accepts 0.
            if (textBoxAccTime.Text.Length <= 0 || !UInt16.TryParse(textBoxAccTime.Text, out usAccTime))
            {
                return false;
            }

            // The difference is taken in long so that int extremes cannot overflow. For example,
            // MinValue and MaxValue give 4294967295, which is rejected below.
            long l = Math.Abs((long)nLeftPos - (long)nRightPos);
            // Two equal marks give a zero-length travel, and the page is not left.
            if (l == 0)
            {
                textBoxRightPos.Focus();
                return false;
            }
            if (l > Int32.MaxValue)
            {
                textBoxRightPos.Focus();
                return false;
            }

            int nCurPos = 0;
            // The read's return value is not checked. If the read fails, nCurPos stays 0 and the
            // marks are ordered by their distance from zero.
            m_Manager.Comm.Command_ReadObject(m_OBJ_CUR_POS.ID, ref nCurPos);
            // Swaps the marks so that StartPosition is the one nearer the current position.
            // nCurPos is reused as the swap temporary.
            if (Math.Abs(nCurPos - nLeftPos) > Math.Abs(nCurPos - nRightPos))
            {
                // Example: current 900, left 0, right 1000. Since 900 > 100 the marks swap, giving
                // StartPosition 1000 and EndPosition 0.
                nCurPos = nLeftPos;
                nLeftPos = nRightPos;
                nRightPos = nCurPos;
            }

            m_CalibrationData.StartPosition = nLeftPos;
            m_CalibrationData.EndPosition = nRightPos;
            // Speed and acceleration time are stored exactly as typed, with no range check against
            // device objects.
            m_CalibrationData.MoveSpeed = unMoveSpeed;
            m_CalibrationData.AccTime = usAccTime;

            // The event is raised only after CalibrationData has been updated.
            if (NextPageRequested != null)
            {
                NextPageRequested(this, null);
            }

            // True means the values have been stored and the event has been raised.
            return true;
        }
        /// <summary>
        /// Cancel is always allowed and sends nothing to the device.
        /// </summary>
        public bool TryCancel()
        {
            return true;
        }
        /// <summary>
        /// Polls the axis status and mirrors the servo-on bit in the image and the jog buttons.
        /// </summary>
        public void CyclicUpdate()
        {
            int nAxisStatus = 0;
            // OBJ_STATUS comes straight from the manager's Objects and not from InitPage. A failed
            // read leaves the image and buttons as they were.
            if (m_Manager.Comm.Command_ReadObject(m_Manager.Objects.OBJ_STATUS.ID, ref nAxisStatus))
            {
                // The image and buttons change only when the status changes. The first read is
                // compared against 0, which matches the SVOFF image and the disabled buttons set
                // up at start.
                if (m_AxisStatusBackup != nAxisStatus)
                {
                    // Example: reads of 0, 257, 257. The first matches the backup and does
                    // nothing. The second stores 257, finds bit 256 set and enables jogging. The
                    // third is equal again and skipped.
                    m_AxisStatusBackup = nAxisStatus;

                    Image target;
                    bool bEnable;
                    // Bit 8 (value 256) picks the SVON image and enables both jog buttons.
                    if ((m_AxisStatusBackup & 256) != 0)
                    {
                        target = Resources.SVON;
                        bEnable = true;
                    }
                    else
                    {
                        target = Resources.SVOFF;
                        bEnable = false;
                    }

                    // This is a reference comparison, so the assignment is skipped only when the
                    // box already holds this same Image object.
                    if (pictureBoxONOFF.Image != target)
                    {
                        pictureBoxONOFF.Image = target;
                    }
                    buttonPJog.Enabled = bEnable;
                    buttonNJog.Enabled = bEnable;
                }
            }
        }


        /// <summary>
        /// The text box keeps its old value if the position read fails.
        /// </summary>
        private void buttonMarkLeftPos_Click(object sender, EventArgs e)
        {
            int curPosition = 0;

            // The mark takes the live position at the moment of the click. It is not checked
            // against the other mark until TryLeavePage runs.
            if (m_Manager.Comm.Command_ReadObject(m_OBJ_CUR_POS.ID, ref curPosition))
            {
                textBoxLeftPos.Text = curPosition.ToString();
            }
        }

        private void buttonMarkRightPos_Click(object sender, EventArgs e)
        {
            // Same as the left mark but fills the right box, so either mark can be re-taken on its
            // own.
            int curPosition = 0;

            if (m_Manager.Comm.Command_ReadObject(m_OBJ_CUR_POS.ID, ref curPosition))
            {
                textBoxRightPos.Text = curPosition.ToString();
            }
        }
        private void buttonON_Click(object sender, EventArgs e)
        {
            byte bResult;
            // Writes value 37 to the command object and ignores bResult. The image changes only
            // when CyclicUpdate later sees the status change.
            m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 37, out bResult);
        }

        private void buttonAlarmReset_Click(object sender, EventArgs e)
        {
            byte bResult;
            // Writes value 38 to the command object and ignores bResult.
            m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 38, out bResult);
        }

        private void buttonNJog_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Space triggers a jog. While the key is held, Windows key repeat fires KeyDown
            // again, so the parameters are rewritten and 258 is resent each time.
            if (e.KeyCode == Keys.Space)
            {
                // Command 258 is sent only after the jog parameters have been written.
                if (UpdateObjects_Jog(true))
                {
                    byte bResult;
                    m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out bResult);
                }
            }
        }
        private void buttonNJog_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left mouse button jogs, and the other buttons are ignored. Release uses the
            // same filter, so press and release stay paired.
            if (e.Button == MouseButtons.Left)
            {
                if (UpdateObjects_Jog(true))
                {
                    byte bResult;
                    m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out bResult);
                }
            }
        }
        /// <summary>
        /// The stop command goes out on release even if the jog never started.
        /// </summary>
        private void buttonNJog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                byte bResult;
                // The release value 34 is sent without a jog-enabled check, and bResult is not
                // examined.
                m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out bResult);
            }
        }
        private void buttonNJog_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                byte bResult;
                m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out bResult);
            }
        }

        private void buttonPJog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // false picks the positive direction, so UpdateObjects_Jog writes the target
                // object's max.
                if (UpdateObjects_Jog(false))
                {
                    byte bResult;
                    m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out bResult);
                }
            }
        }
        private void buttonPJog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (UpdateObjects_Jog(false))
                {
                    byte bResult;
                    m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out bResult);
                }
            }
        }
        private void buttonPJog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                byte bResult;
                m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out bResult);
            }
        }
        private void buttonPJog_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                byte bResult;
                m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out bResult);
            }
        }

        /// <summary>
        /// Writes the jog parameters and returns true only if every parse and write succeeded. A
        /// false result stops the caller from sending the start command. Writes already made before
        /// a failure stay on the device.
        /// </summary>
        private bool UpdateObjects_Jog(bool bDEC)
        {
            uint unMoveSpeed = 0;
            uint unAcc = 0;

            // On a bad field the matching text box gets focus so the user can correct it, and
            // nothing further is written.
            if (!UInt32.TryParse(textBoxJogSpeed.Text, out unMoveSpeed))
            {
                textBoxJogSpeed.Focus();
                return false;
            }
            // The value is unsigned, so this check only rejects zero.
            if (unMoveSpeed <= 0)
            {
                textBoxJogSpeed.Focus();
                return false;
            }

            if (!UInt32.TryParse(textBoxJogAcc.Text, out unAcc))
            {
                textBoxJogAcc.Focus();
                return false;
            }
            // A zero field is rejected here because it is the divisor in the rate calculation.
            if (unAcc <= 0)
            {
                textBoxJogAcc.Focus();
                return false;
            }

            byte bResult = 0;

            // The target is set to the far end of the object's range, min + 1 for the negative
            // direction and max for the positive one. This keeps the motor moving until the
            // release handler sends its command.
            if( !m_Manager.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, bDEC ? (int)(m_OBJ_TARGET_POS.min + 1) : (int)m_OBJ_TARGET_POS.max, out bResult))
            {
                return false;
            }
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)unMoveSpeed, out bResult))
            {
                textBoxJogSpeed.Focus();
                return false;
            }

            // Converts the jog acceleration field into a rate: (jog speed minus the start-speed
            // object's value) × 1000 / field value. With speed 10000, a start speed of 1000 and a
            // field of 100, the rate is 9000 × 1000 / 100 = 90000.
            unAcc = (uint)(Math.Max(0.0f, ((float)unMoveSpeed - m_OBJ_START_SPD.value) * 1000.0f) / (float)unAcc);
            // The computed rate is clamped to the acceleration object's min..max before it is
            // written.
            if (unAcc < m_OBJ_POS_ACCR.min)
            {
                // When the jog speed is below the start speed, for example 500 against 1000,
                // Math.Max yields 0 and the rate is raised here to the object's min.
                unAcc = (uint)m_OBJ_POS_ACCR.min;
            }
            else if (unAcc > m_OBJ_POS_ACCR.max)
            {
                unAcc = (uint)m_OBJ_POS_ACCR.max;
            }

            // Acceleration is written before deceleration. If this write fails, the deceleration
            // object keeps its previous value.
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, (int)unAcc, out bResult))
            {
                textBoxJogAcc.Focus();
                return false;
            }
            // The deceleration object gets the same rate, so the motor ramps down as it ramped up.
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, (int)unAcc, out bResult))
            {
                textBoxJogAcc.Focus();
                return false;
            }

            // The operation mode is written last, after the target, speed and ramp are in place.
            if( !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_MODE_OP.ID, 1, out bResult) )
            {
                // A failed mode write moves no focus, because neither text field caused it.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Releases the designer components first, then lets the base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: layout and text come from the form's resources, the jog buttons get key
        /// and mouse down/up handlers, and the mark, ON and alarm buttons get Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSubWizMotion));
            this.groupBoxControl = new GroupBox();
            this.buttonAlarmReset = new Button();
            this.buttonON = new Button();
            this.pictureBoxONOFF = new PictureBox();
            this.groupBox4 = new GroupBox();
            this.buttonPJog = new Button();
            this.buttonNJog = new Button();
            this.label9 = new Label();
            this.textBoxJogAcc = new TextBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.textBoxJogSpeed = new TextBox();
            this.label12 = new Label();
            this.groupBox3 = new GroupBox();
            this.buttonMarkRightPos = new Button();
            this.buttonMarkLeftPos = new Button();
            this.label15 = new Label();
            this.textBoxLeftPos = new TextBox();
            this.label16 = new Label();
            this.label13 = new Label();
            this.textBoxRightPos = new TextBox();
            this.label14 = new Label();
            this.label7 = new Label();
            this.textBoxAccTime = new TextBox();
            this.label8 = new Label();
            this.label6 = new Label();
            this.textBoxMoveSpeed = new TextBox();
            this.label17 = new Label();
            this.groupBoxControl.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxONOFF)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxControl
            // 
            this.groupBoxControl.Controls.Add(this.buttonAlarmReset);
            this.groupBoxControl.Controls.Add(this.buttonON);
            this.groupBoxControl.Controls.Add(this.pictureBoxONOFF);
            resources.ApplyResources(this.groupBoxControl, "groupBoxControl");
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.TabStop = false;
            // 
            // buttonAlarmReset
            // 
            resources.ApplyResources(this.buttonAlarmReset, "buttonAlarmReset");
            this.buttonAlarmReset.Name = "buttonAlarmReset";
            this.buttonAlarmReset.UseVisualStyleBackColor = true;
            this.buttonAlarmReset.Click += new EventHandler(this.buttonAlarmReset_Click);
            // 
            // buttonON
            // 
            resources.ApplyResources(this.buttonON, "buttonON");
            this.buttonON.Name = "buttonON";
            this.buttonON.UseVisualStyleBackColor = true;
            this.buttonON.Click += new EventHandler(this.buttonON_Click);
            // 
            // pictureBoxONOFF
            // 
            this.pictureBoxONOFF.Image = Resources.SVOFF;
            resources.ApplyResources(this.pictureBoxONOFF, "pictureBoxONOFF");
            this.pictureBoxONOFF.Name = "pictureBoxONOFF";
            this.pictureBoxONOFF.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonPJog);
            this.groupBox4.Controls.Add(this.buttonNJog);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.textBoxJogAcc);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.textBoxJogSpeed);
            this.groupBox4.Controls.Add(this.label12);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // buttonPJog
            // 
            resources.ApplyResources(this.buttonPJog, "buttonPJog");
            this.buttonPJog.Name = "buttonPJog";
            this.buttonPJog.UseVisualStyleBackColor = true;
            this.buttonPJog.KeyDown += new KeyEventHandler(this.buttonPJog_KeyDown);
            this.buttonPJog.KeyUp += new KeyEventHandler(this.buttonPJog_KeyUp);
            this.buttonPJog.MouseDown += new MouseEventHandler(this.buttonPJog_MouseDown);
            this.buttonPJog.MouseUp += new MouseEventHandler(this.buttonPJog_MouseUp);
            // 
            // buttonNJog
            // 
            resources.ApplyResources(this.buttonNJog, "buttonNJog");
            this.buttonNJog.Name = "buttonNJog";
            this.buttonNJog.UseVisualStyleBackColor = true;
            this.buttonNJog.KeyDown += new KeyEventHandler(this.buttonNJog_KeyDown);
            this.buttonNJog.KeyUp += new KeyEventHandler(this.buttonNJog_KeyUp);
            this.buttonNJog.MouseDown += new MouseEventHandler(this.buttonNJog_MouseDown);
            this.buttonNJog.MouseUp += new MouseEventHandler(this.buttonNJog_MouseUp);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBoxJogAcc
            // 
            resources.ApplyResources(this.textBoxJogAcc, "textBoxJogAcc");
            this.textBoxJogAcc.Name = "textBoxJogAcc";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxJogSpeed
            // 
            resources.ApplyResources(this.textBoxJogSpeed, "textBoxJogSpeed");
            this.textBoxJogSpeed.Name = "textBoxJogSpeed";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonMarkRightPos);
            this.groupBox3.Controls.Add(this.buttonMarkLeftPos);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.textBoxLeftPos);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.textBoxRightPos);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.textBoxAccTime);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textBoxMoveSpeed);
            this.groupBox3.Controls.Add(this.label17);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // buttonMarkRightPos
            // 
            resources.ApplyResources(this.buttonMarkRightPos, "buttonMarkRightPos");
            this.buttonMarkRightPos.Name = "buttonMarkRightPos";
            this.buttonMarkRightPos.UseVisualStyleBackColor = true;
            this.buttonMarkRightPos.Click += new EventHandler(this.buttonMarkRightPos_Click);
            // 
            // buttonMarkLeftPos
            // 
            resources.ApplyResources(this.buttonMarkLeftPos, "buttonMarkLeftPos");
            this.buttonMarkLeftPos.Name = "buttonMarkLeftPos";
            this.buttonMarkLeftPos.UseVisualStyleBackColor = true;
            this.buttonMarkLeftPos.Click += new EventHandler(this.buttonMarkLeftPos_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // textBoxLeftPos
            // 
            resources.ApplyResources(this.textBoxLeftPos, "textBoxLeftPos");
            this.textBoxLeftPos.Name = "textBoxLeftPos";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textBoxRightPos
            // 
            resources.ApplyResources(this.textBoxRightPos, "textBoxRightPos");
            this.textBoxRightPos.Name = "textBoxRightPos";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBoxAccTime
            // 
            resources.ApplyResources(this.textBoxAccTime, "textBoxAccTime");
            this.textBoxAccTime.Name = "textBoxAccTime";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBoxMoveSpeed
            // 
            resources.ApplyResources(this.textBoxMoveSpeed, "textBoxMoveSpeed");
            this.textBoxMoveSpeed.Name = "textBoxMoveSpeed";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // FormSubWizMotion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxControl);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSubWizMotion";
            this.ShowInTaskbar = false;
            this.groupBoxControl.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxONOFF)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
