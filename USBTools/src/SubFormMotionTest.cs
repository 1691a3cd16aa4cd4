/*
 * Runs a drive's motion test window: buttons write parameter objects and a command code through
 * m_TargetDevice.Comm, and a cyclic update paints axis status, error code, drive events and
 * digital I/O from the device's cached object values. StartInitialLoading resolves object
 * references, status bit masks and the model-dependent layout, then runs InitializeViewData at
 * once or hands it to a queued object load. InitializeViewData restores the combo selections and
 * sets bUpdateMotionTestWatch, which gates the cyclic reads until FormClosing clears it. Moves,
 * jogs, homing and push share one path: validate fields, write objects and an operation mode in
 * order, then send a start command, stopping at the first failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetworkModule;
using USB_VCP;

namespace USBTools
{
    /// <summary>
    /// Motion test window for one drive. Commands go out as object writes through
    /// m_TargetDevice.Comm, and status is read from the device's cached object values on each
    /// cyclic update.
    /// </summary>
    public class SubFormMotionTest : Form, ISubForm
    {
        /// <summary>
        /// The drive this window works on. Its Comm sends every object write, Objects holds the
        /// cached values the cyclic update reads, ModelDesc supplies the model-specific lists used
        /// at load, and its bUpdateMotionTestWatch flag is what this form sets to start its cyclic
        /// reads and clears on closing.
        /// </summary>
        readonly DevicePOS m_TargetDevice;

        // object info
        ObjectInfo 
            m_OBJ_HP_STATUS, m_OBJ_PP_STATUS, m_OBJ_ERR_CODE, m_OBJ_DRV_EVENT, m_OBJ_GINPUT, m_OBJ_GOUTPUT, 
            m_OBJ_START_SPD, m_OBJ_MOVE_SPD, m_OBJ_POS_ACCR, m_OBJ_POS_DECR, 
            m_OBJ_TARGET_POS, m_OBJ_PPS_RATIO, m_OBJ_PPS_PULLBACK,
            m_OBJ_HOME_SEARCH, m_OBJ_HOME_MOVE, m_OBJ_HOME_ACCR, m_OBJ_HOME_METHOD, m_OBJ_HOME_DIR;

        /// <summary>
        /// Holds the status bit masks resolved in InitializeViewDataBeforeLoading and the flags
        /// decoded from them on each cycle. buttonON_Click reads its SafetyAct flag, so the choice
        /// to send SAFETY_RESET rests on the last cyclic read, not on a fresh one.
        /// </summary>
        readonly AxisStatusMask m_AxisStatusMask = new AxisStatusMask();
        /// <summary>
        /// One node per non-optional position entry. The list is cleared and rebuilt together with
        /// its panel on every StartInitialLoading, and each node refreshes itself when
        /// CyclicUpdateViewData calls UpdateValue.
        /// </summary>
        readonly List<UCStatusNode> m_PositionStatus = new List<UCStatusNode>();

        /// <summary>
        /// Last values shown on screen, compared each cycle so controls are only updated on a
        /// change.
        /// </summary>
        int m_ErrorCodeBackup;
        /// <summary>
        /// These start at 0, so a word that first reads 0 causes no repaint and the buttons keep
        /// the designer's Snow colour. m_Outputbackup is also the base value that
        /// buttonOutputs_Click toggles a bit from.
        /// </summary>
        uint m_DriveEventBackup, m_Inputbackup, m_Outputbackup;

        /// <summary>
        /// All sixteen event nodes from the designer. Node i shows the i-th entry of the model's
        /// drive event list, not bit i; the bit it reflects comes from the StatusMask set at load.
        /// </summary>
        UCIONode[] m_lstDriveEvents;
        /// <summary>
        /// Nine buttons each, matching bits 0 to 8 that the cyclic update paints. Only the output
        /// buttons get a click handler; the input buttons only show state.
        /// </summary>
        Button[] m_btnInputs, m_btnOutputs;

        /// <summary>
        /// Time of the next network-busy check.
        /// </summary>
        DateTime m_NetworkBusyCheckTimer;
        /// <summary>
        /// Controls switched together by EnableControls while the network is busy. Status displays,
        /// the error box and the input buttons are not listed, so they stay live during a busy
        /// period.
        /// </summary>
        readonly List<Control> m_lstControls = new List<Control>();
        /// <summary>
        /// Starts true to match the designer, where every listed control is enabled.
        /// </summary>
        bool m_flagControlsEnabled = true;

        /// <summary>
        /// Kept parallel to the items of comboBoxOrgMethod: entry i holds the method behind item i,
        /// including the number that ApplyHomingObjects writes to the drive.
        /// </summary>
        List<HomingMethod> m_lstHomingMethods = new List<HomingMethod>();

        // designer
        IContainer components;
        /// <summary>
        /// Designer controls created in InitializeComponent. The event nodes and I/O buttons are
        /// also gathered into the arrays above by the constructor, and the status nodes are reached
        /// through their panel's child order.
        /// </summary>
        Button buttonPJog, buttonNJog, buttonINCMove, buttonDECMove, buttonABSMove;
        ComboBox comboBoxOrgMethod, comboBoxOrgDir;
        GroupBox groupBoxOutputs, groupBoxInputs, groupBoxErrorCode, groupBoxPosStatus, groupBoxAxisStatus, groupBoxStop, groupBoxControl, groupBoxDriveEvent;
        FlowLayoutPanel flowLayoutPanelOutputs, flowLayoutPanelInputs, flowLayoutPanelPosition, flowLayoutPanelAxisStatus, flowLayoutPanelEvent;
        Button buttonOutput1, buttonOutput2, buttonOutput3, buttonOutput4, buttonOutput5, buttonOutput6, buttonOutput7, buttonOutput8, buttonOutput9;
        Button buttonInput1, buttonInput2, buttonInput3, buttonInput4, buttonInput5, buttonInput6, buttonInput7, buttonInput8, buttonInput9;
        TextBox textBoxOrgAccDecTime, textBoxOrgSpeed, textBoxOrgSearchSpd, textBoxDecelTime, textBoxAccelTime, textBoxMoveSpd, textBoxCmdPos, textBoxErrorCode;
        TextBox textBoxPushDecel, textBoxPushAccel, textBoxPushSpd, textBoxPushPos, textBoxPullback, textBoxPushRatio;
        Label label1, label2, label3, label4, label5, label6, label7, label8, label9, label10, label11, label12, label13, label14;
        Label label15, label16, label17, label18, label19, label20, label21, label22, label23, label24, label25, label26, label27, label28;
        Button buttonMoveOrigin, buttonClearPos, buttonAlarmReset, buttonON, buttonOFF, buttonSTOP, buttonESTOP, buttonPushNonStop, buttonPushStop;
        TabControl tabControlMotion;
        TabPage tabPageSingleMove, tabPageOrigin, tabPagePushMove;
        PictureBox pictureBoxONOFF;
        UCIONode ucioStatus00, ucioStatus01, ucioStatus02, ucioStatus03, ucioStatus04, ucioStatus05, ucioStatus06, ucioStatus07, ucioStatus08, ucioStatus09, ucioStatus10;
        UCIONode ucioStatus11, ucioStatus12, ucioStatus13, ucioStatus14, ucioStatus15, ucioStatus16, ucioStatus17, ucioStatus18, ucioStatus19, ucioStatus20, ucioStatus21;
        UCIONode ucioEvent00, ucioEvent01, ucioEvent02, ucioEvent03, ucioEvent04, ucioEvent05, ucioEvent06, ucioEvent07;
        UCIONode ucioEvent08, ucioEvent09, ucioEvent10, ucioEvent11, ucioEvent12, ucioEvent13, ucioEvent14, ucioEvent15;

        public SubFormMotionTest(DevicePOS device)
        {
            // This must run before the arrays and m_lstControls below are filled; until then every
            // control field is null, and the arrays would capture those nulls.
            InitializeComponent();

            // save arguments
            m_TargetDevice = device;

            // UI viewer
            m_lstDriveEvents = new UCIONode[] { ucioEvent00, ucioEvent01, ucioEvent02, ucioEvent03, ucioEvent04, ucioEvent05, ucioEvent06, ucioEvent07, ucioEvent08, ucioEvent09, ucioEvent10, ucioEvent11, ucioEvent12, ucioEvent13, ucioEvent14, ucioEvent15 };
            // Array order defines the bit mapping: element i shows or drives bit i of the input or
            // output word.
            m_btnInputs = new Button[] { buttonInput1, buttonInput2, buttonInput3, buttonInput4, buttonInput5, buttonInput6, buttonInput7, buttonInput8, buttonInput9 };
            m_btnOutputs = new Button[] { buttonOutput1, buttonOutput2, buttonOutput3, buttonOutput4, buttonOutput5, buttonOutput6, buttonOutput7, buttonOutput8, buttonOutput9 };
            // Every output button shares one Click handler, which finds the clicked button by its
            // index in m_btnOutputs, so the array order decides which output bit a button toggles.
            foreach (var btn in m_btnOutputs)
            {
                btn.Click += buttonOutputs_Click;
            }

            ///////////////////////////////////////////////////////////////////////////////
            // controls
            m_lstControls.Add(tabControlMotion);

            // Single Move
            m_lstControls.Add(textBoxCmdPos);
            m_lstControls.Add(textBoxMoveSpd);
            m_lstControls.Add(textBoxAccelTime);
            m_lstControls.Add(textBoxDecelTime);
            m_lstControls.Add(buttonABSMove);
            m_lstControls.Add(buttonINCMove);
            m_lstControls.Add(buttonDECMove);
            m_lstControls.Add(buttonNJog);
            m_lstControls.Add(buttonPJog);

            // Origin
            m_lstControls.Add(textBoxOrgSearchSpd);
            // The Origin tab's fields and both homing combos are locked with the rest, so a
            // selection cannot change while the network is busy.
            m_lstControls.Add(textBoxOrgSpeed);
            m_lstControls.Add(textBoxOrgAccDecTime);
            m_lstControls.Add(comboBoxOrgMethod);
            m_lstControls.Add(comboBoxOrgDir);
            m_lstControls.Add(buttonMoveOrigin);

            // Pos Detect. Move
            m_lstControls.Add(textBoxPushPos);
            m_lstControls.Add(textBoxPushSpd);
            m_lstControls.Add(textBoxPushAccel);
            m_lstControls.Add(textBoxPushDecel);
            m_lstControls.Add(textBoxPushRatio);
            m_lstControls.Add(textBoxPullback);
            m_lstControls.Add(buttonPushNonStop);
            m_lstControls.Add(buttonPushStop);

            // Status Reset
            m_lstControls.Add(buttonClearPos);

            // Control
            m_lstControls.Add(buttonON);
            m_lstControls.Add(buttonOFF);
            m_lstControls.Add(buttonAlarmReset);

            // Stop
            m_lstControls.Add(buttonSTOP);
            m_lstControls.Add(buttonESTOP);

            // Outputs
            m_lstControls.Add(buttonOutput1);
            m_lstControls.Add(buttonOutput2);
            m_lstControls.Add(buttonOutput3);
            m_lstControls.Add(buttonOutput4);
            m_lstControls.Add(buttonOutput5);
            m_lstControls.Add(buttonOutput6);
            m_lstControls.Add(buttonOutput7);
            m_lstControls.Add(buttonOutput8);
            m_lstControls.Add(buttonOutput9);
        }


        #region Form Events
        void SubFormMotionTest_Load(object sender, EventArgs e)
        {
            // When disconnected, InitializeViewData runs inside this call; when connected it is
            // passed as the callback of a queued object-info load and runs later. Either way it
            // ends by enabling cyclic reads.
            StartInitialLoading();
            // MinValue makes the first cyclic update run the busy check immediately instead of
            // waiting a second.
            m_NetworkBusyCheckTimer = DateTime.MinValue;
        }

        /// <summary>
        /// Clearing the flag stops CyclicUpdateViewData from reading into this form.
        /// </summary>
        private void SubFormMotionTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // stop watcher
            m_TargetDevice.bUpdateMotionTestWatch = false;
        }
        #endregion

        #region Control Events
        /// <summary>
        /// The target position is zeroed before CLEAR_REF is sent. If that write fails, the command
        /// is not sent.
        /// </summary>
        private void buttonClearPos_Click(object sender, EventArgs e)
        {
            // Each handler in this region starts with this guard. When the device is not connected
            // or its objects are not loaded, the action is dropped with no message.
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                // Filled by every Command_WriteObject call and passed to
                // GetObjectWriteErrorMessage only when that call returns false.
                byte error_code;

                // target position
                if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, 0, out error_code) == false)
                {
                    // Shown when a write fails: the drive's detail text is wrapped in the format
                    // resource when it is non-empty, otherwise the generic failure text is shown.
                    // The same pattern follows every write below.
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Command : 0x27(CLEAR_REF)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x27, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
        /// <summary>
        /// Absolute and incremental moves share the same object writes; only the start command
        /// differs.
        /// </summary>
        private void buttonABSMove_Click(object sender, EventArgs e)
        {
            // ApplyPositionObjects(false) writes the entered position unchanged, then
            // START_MOVE_ABS is sent only if every one of those writes and the mode write
            // succeeded.
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyPositionObjects(false))
                {
                    // Command : 0x101(START_MOVE_ABS)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x101, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// DEC reuses the incremental start command; the direction comes from the negated target
        /// written by ApplyPositionObjects(true).
        /// </summary>
        private void buttonDECMove_Click(object sender, EventArgs e)
        {
            // With 10000 in the position box, this path writes -10000 as the target before
            // START_MOVE_INC, while the INC button writes +10000 with the same command.
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyPositionObjects(true))
                {
                    // Command : 0x102(START_MOVE_INC)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x102, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Identical to buttonABSMove_Click except for the start command, 0x102, which it shares
        /// with buttonDECMove_Click.
        /// </summary>
        private void buttonINCMove_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyPositionObjects(false))
                {
                    // Command : 0x102(START_MOVE_INC)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x102, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Space on the focused jog button mirrors the left mouse button. Windows key repeat fires
        /// KeyDown again while Space is held, so the objects are rewritten and the start is resent.
        /// </summary>
        private void buttonNJog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyJogObjects(true))
                {
                    // Command : 0x102(START_MOVE_INC)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x102, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Releasing Space stops the jog with SUDDEN_STOP.
        /// </summary>
        private void buttonNJog_KeyUp(object sender, KeyEventArgs e)
        {
            // SUDDEN_STOP here is the same command the STOP button sends; the emergency stop code
            // 0x23 is sent only by buttonESTOP_Click.
            if (e.KeyCode == Keys.Space && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x22(SUDDEN_STOP)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x22, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Positive twin of buttonNJog_KeyDown: ApplyJogObjects(false) writes the target object's
        /// max instead of its min + 1.
        /// </summary>
        private void buttonPJog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyJogObjects(false))
                {
                    // Command : 0x102(START_MOVE_INC)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x102, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors buttonNJog_KeyUp for the positive jog button, ending the move with SUDDEN_STOP
        /// when Space is released.
        /// </summary>
        private void buttonPJog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x22(SUDDEN_STOP)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x22, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Pressing the left mouse button starts the negative jog with the same writes as the Space
        /// key, and buttonNJog_MouseUp ends it.
        /// </summary>
        private void buttonNJog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyJogObjects(true))
                {
                    // Command : 0x102(START_MOVE_INC)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x102, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Releasing the mouse stops the jog. This runs only for the left button, matching
        /// MouseDown.
        /// </summary>
        private void buttonNJog_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x22(SUDDEN_STOP)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x22, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Mouse counterpart of buttonPJog_KeyDown, started only by the left button.
        /// </summary>
        private void buttonPJog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyJogObjects(false))
                {
                    // Command : 0x102(START_MOVE_INC)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x102, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Stops the positive jog on left-button release with SUDDEN_STOP, the same command as the
        /// key release.
        /// </summary>
        private void buttonPJog_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x22(SUDDEN_STOP)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x22, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// The homing objects and operation mode 6 must be written before START_ORIGIN is sent; a
        /// failed write skips the command.
        /// </summary>
        private void buttonMoveOrigin_Click(object sender, EventArgs e)
        {
            // On a drive with no homing method object, ApplyHomingObjects returns false with no
            // message, so this click then does nothing at all.
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyHomingObjects())
                {
                    // Command : 0x601(START_ORIGIN)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x601, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Both push buttons write the same objects and differ only in the command sent.
        /// </summary>
        private void buttonPushStop_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyPosPushObjects())
                {
                    // Command : 0x152(START_PUSH)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x152, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        private void buttonPushNonStop_Click(object sender, EventArgs e)
        {
            // Same object writes as buttonPushStop_Click; only the start command differs, 0x154
            // here against 0x152 there.
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // apply objects
                if (ApplyPosPushObjects())
                {
                    // Command : 0x154(START_PUSH_NONSTOP)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x154, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// SafetyAct comes from the last cyclic status read. When set, SAFETY_RESET is sent first,
        /// and a failure there returns before SV_ON is attempted.
        /// </summary>
        private void buttonON_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // safety mode
                if (m_AxisStatusMask.SafetyAct) 
                {
                    // Command : 0x35(SAFETY_RESET)
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x35, out error_code) == false)
                    {
                        string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                        if (error_message.Length > 0)
                            error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                        else
                            error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                        MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Command : 0x25(SV_ON)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x25, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Sends SV_OFF directly; no motion state is checked first, so it goes out even while the
        /// axis is moving.
        /// </summary>
        private void buttonOFF_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x24(SV_OFF)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x24, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// ALARM_RESET is a single command write with no objects applied first.
        /// </summary>
        private void buttonAlarmReset_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x26(ALARM_RESET)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x26, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// STOP and ESTOP differ only in the command code, 0x22 SUDDEN_STOP here against 0x23
        /// EMERGENCY_STOP in buttonESTOP_Click.
        /// </summary>
        private void buttonSTOP_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x22(SUDDEN_STOP)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x22, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        private void buttonESTOP_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte error_code;

                // Command : 0x23(EMERGENCY_STOP)
                if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 0x23, out error_code) == false)
                {
                    string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                    if (error_message.Length > 0)
                        error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                    else
                        error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                    MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Shared handler for all nine output buttons; the index comes from the sender's position
        /// in m_btnOutputs.
        /// </summary>
        private void buttonOutputs_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                // Without an output object, clicks do nothing.
                if (m_OBJ_GOUTPUT != null)
                {
                    // -1 marks that no button matched; a sender outside m_btnOutputs leaves it
                    // there and the range check below skips the write.
                    int iNo = -1;
                    for (int i = 0; i < m_btnOutputs.Length; i++)
                    {
                        // Control does not override Equals, so this is a reference match on the
                        // exact button that was clicked.
                        if (sender.Equals(m_btnOutputs[i]))
                        {
                            // hit button
                            iNo = i;
                            break;
                        }
                    }

                    if (iNo >= 0 && iNo < m_btnOutputs.Length)
                    {
                        // The toggle starts from the output word last read by
                        // CyclicUpdateViewData, not from a fresh read. Button i flips bit i. For
                        // example, 0b0101 with the second button gives 0b0111.
                        uint newValue = m_Outputbackup ^ ((uint)0x01 << iNo); // Bitpos No.N State Toggle
                        byte error_code;

                        // The toggled word goes out as an int. The button is not repainted here;
                        // its new colour appears once a later cyclic read sees the changed output
                        // value.
                        if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_GOUTPUT.ID, (int)newValue, out error_code) == false)
                        {
                            // failure
                            string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                            if (error_message.Length > 0)
                                error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                            else
                                error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                            MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }
        #endregion

        #region Interface Functions
        /// <summary>
        /// Layout and object references are set before any value is read; InitializeViewData then
        /// applies the loaded values, and in this class only it sets the watcher flag.
        /// </summary>
        public void StartInitialLoading()
        {
            // modify object values
            InitializeViewDataBeforeLoading();

            // load to modified object values
            if (m_TargetDevice.IsConnected())
                m_TargetDevice.Objects.AddLoadingQueueObjectInfo(InitializeViewData);
            else
                InitializeViewData();
        }

        /// <summary>
        /// Each call repaints only what changed since the previous call, using the backup fields,
        /// and checks the network busy state at most once a second.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            // Nothing is read from the drive until InitializeViewData sets bUpdateMotionTestWatch,
            // and FormClosing clears it. The network-busy lock below runs whether or not this
            // block does.
            if (m_TargetDevice.IsConnected() && m_TargetDevice.bUpdateMotionTestWatch)
            {
                // Motion Status & Servo On
                if (m_AxisStatusMask.SetAxisStatusValue((uint)m_TargetDevice.Objects.OBJ_STATUS.value, m_OBJ_HP_STATUS != null ? (uint)m_OBJ_HP_STATUS.value : 0u, m_OBJ_PP_STATUS != null ? (uint)m_OBJ_PP_STATUS.value : 0u))
                {
                    // Nodes 09 and 10 get no flag here and keep false;
                    // InitializeViewDataBeforeLoading may still caption or hide them from the
                    // model's axis status list.
                    ucioStatus00.Status = m_AxisStatusMask.ErrorAll;
                    ucioStatus01.Status = m_AxisStatusMask.HWPLimit;
                    ucioStatus02.Status = m_AxisStatusMask.HWNLimit;
                    ucioStatus03.Status = m_AxisStatusMask.SWPLimit;
                    ucioStatus04.Status = m_AxisStatusMask.SWNLimit;
                    ucioStatus05.Status = m_AxisStatusMask.Origin;
                    ucioStatus06.Status = m_AxisStatusMask.ZPulse;
                    ucioStatus07.Status = m_AxisStatusMask.SafetyAct;
                    ucioStatus08.Status = m_AxisStatusMask.Brake;
                    ucioStatus11.Status = m_AxisStatusMask.ServoOn;
                    ucioStatus12.Status = m_AxisStatusMask.Inposition;
                    ucioStatus13.Status = m_AxisStatusMask.OrgReturning;
                    ucioStatus14.Status = m_AxisStatusMask.OrgRetOK;
                    ucioStatus15.Status = m_AxisStatusMask.MotionDir;
                    ucioStatus16.Status = m_AxisStatusMask.Motioning;
                    ucioStatus17.Status = m_AxisStatusMask.MotionAccel;
                    ucioStatus18.Status = m_AxisStatusMask.MotionDecel;
                    ucioStatus19.Status = m_AxisStatusMask.MotionConst;
					ucioStatus20.Status = m_AxisStatusMask.PushState;
					ucioStatus21.Status = m_AxisStatusMask.PushDetect;

                    Image image = m_AxisStatusMask.ServoOn ? Properties.Resources.Image_SVON : Properties.Resources.Image_SVOFF;
                    if (pictureBoxONOFF.Image != image)
                        pictureBoxONOFF.Image = image;
                }

                // Position Status
                for (int i = 0; i < m_PositionStatus.Count; i++)
                    m_PositionStatus[i].UpdateValue();

                // Error Code
                if (m_ErrorCodeBackup != (int)m_OBJ_ERR_CODE.value)
                {
                    // The backup starts at 0, so a drive that reports 0 on its first cycle leaves
                    // the box blank, and a non-zero code is shown on the first cycle that reads
                    // it.
                    m_ErrorCodeBackup = (int)m_OBJ_ERR_CODE.value;
                    // A code of 0 clears the text and restores the control colour; any other code
                    // is tinted Bisque until the drive reports 0 again.
                    if (m_ErrorCodeBackup != 0)
                    {
                        // TranslateErrorCode may return an empty string; the raw decimal code is
                        // shown then, so code 12 with no translation reads "12".
                        string strErrorCode = m_TargetDevice.LogTranslator.TranslateErrorCode(m_ErrorCodeBackup);
                        textBoxErrorCode.Text = strErrorCode.Length > 0 ? strErrorCode : m_ErrorCodeBackup.ToString();

                        textBoxErrorCode.BackColor = Color.Bisque;
                    }
                    else
                    {
                        textBoxErrorCode.Text = "";

                        textBoxErrorCode.BackColor = SystemColors.Control;
                    }
                }

                // DriveEvent
                if (m_OBJ_DRV_EVENT != null && m_DriveEventBackup != m_OBJ_DRV_EVENT.value)
                {
                    // Every one of the sixteen nodes is given the whole event word; which bit each
                    // reflects comes from the StatusMask assigned at load.
                    m_DriveEventBackup = (uint)m_OBJ_DRV_EVENT.value;
                    for (int i = 0; i < m_lstDriveEvents.Length; i++)
                        m_lstDriveEvents[i].StatusValue = m_DriveEventBackup;
                }

                // digital input
                if (m_OBJ_GINPUT != null && m_Inputbackup != (uint)m_OBJ_GINPUT.value)
                {
                    // backup hit value
                    m_Inputbackup = (uint)m_OBJ_GINPUT.value;
                    // Button i lights LawnGreen when bit i is set. With an input word of 0x005,
                    // the first and third buttons turn green and the rest go Snow; bits above 8
                    // have no button.
                    for (int i = 0; i < m_btnInputs.Length; i++)
                        m_btnInputs[i].BackColor = (m_Inputbackup & ((uint)0x01 << i)) > 0 ? Color.LawnGreen : Color.Snow;
                }

                // digital output
                if (m_OBJ_GOUTPUT != null && m_Outputbackup != (uint)m_OBJ_GOUTPUT.value)
                {
                    // backup hit value
                    m_Outputbackup = (uint)m_OBJ_GOUTPUT.value;
                    // Same bit mapping as the inputs, lit in Tomato. This backup is also what
                    // buttonOutputs_Click toggles from.
                    for (int i = 0; i < m_btnOutputs.Length; i++)
                        m_btnOutputs[i].BackColor = (m_Outputbackup & ((uint)0x01 << i)) > 0 ? Color.Tomato : Color.Snow;
                }
            }

            // Lock controls if network is busy.
            if (m_NetworkBusyCheckTimer < DateTime.Now)
            {
                // A device without a Network object counts as not busy, so its controls stay
                // enabled.
                EnableControls(m_TargetDevice.Network == null || m_TargetDevice.Network.NetworkBusy == false);
                // Schedules the next busy check one second later; calls in between skip the check.
                m_NetworkBusyCheckTimer = DateTime.Now.AddSeconds(1);
            }
        }
        #endregion

        #region Sub Functions
        /// <summary>
        /// Resolves object references and builds the model-dependent layout. It runs before object
        /// values are loaded, so it reads only object metadata, not values.
        /// </summary>
        void InitializeViewDataBeforeLoading()
        {
            // Object references are reassigned on every load rather than once in the constructor.
            m_OBJ_HP_STATUS = m_TargetDevice.Objects.OBJ_HP_STATUS;
            m_OBJ_PP_STATUS = m_TargetDevice.Objects.OBJ_PP_STATUS;

            m_OBJ_DRV_EVENT = m_TargetDevice.Objects.OBJ_DRV_EVENT;
            m_OBJ_ERR_CODE = m_TargetDevice.Objects.OBJ_ERR_CODE;

            // FindObject resolves each of these by name. ApplyHomingObjects and
            // ApplyPosPushObjects test their key objects for null before use.
            m_OBJ_START_SPD = m_TargetDevice.Objects.FindObject("OBJ_START_SPD");
            m_OBJ_MOVE_SPD = m_TargetDevice.Objects.FindObject("OBJ_MOVE_SPD");
            m_OBJ_POS_ACCR = m_TargetDevice.Objects.FindObject("OBJ_POS_ACCR");
            m_OBJ_POS_DECR = m_TargetDevice.Objects.FindObject("OBJ_POS_DECR");

            m_OBJ_TARGET_POS = m_TargetDevice.Objects.FindObject("OBJ_TARGET_POS");
            m_OBJ_PPS_RATIO = m_TargetDevice.Objects.FindObject("OBJ_PPS_RATIO");
            m_OBJ_PPS_PULLBACK = m_TargetDevice.Objects.FindObject("OBJ_PPS_PULLBACK");

            m_OBJ_HOME_SEARCH = m_TargetDevice.Objects.FindObject("OBJ_HOME_SEARCH");
            m_OBJ_HOME_MOVE = m_TargetDevice.Objects.FindObject("OBJ_HOME_MOVE");
            m_OBJ_HOME_ACCR = m_TargetDevice.Objects.FindObject("OBJ_HOME_ACCR");
            m_OBJ_HOME_METHOD = m_TargetDevice.Objects.FindObject("OBJ_HOME_METHOD");
            m_OBJ_HOME_DIR = m_TargetDevice.Objects.FindObject("OBJ_HOME_DIR");

            // The I/O objects may be absent; both the cyclic update and the output click test them
            // for null.
            m_OBJ_GINPUT = m_TargetDevice.Objects.OBJ_GINPUT;
            m_OBJ_GOUTPUT = m_TargetDevice.Objects.OBJ_GOUTPUT;

            // Each mask is the bit whose comment name contains the given text; the first match in
            // BitsComment wins. For a bit at offset 3 the mask is 1 << 3 = 8. If no name matches,
            // the mask is 0 and that flag always reads false.
            m_AxisStatusMask.m_bitmaskErrorAll = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Alarm") >= 0) is COMMENT_BIT obj_errAll ? 1 << obj_errAll.Offset : 0);
            // Matching uses string.IndexOf, a case-sensitive substring test, so a name only has to
            // contain the text. An offset of 31 gives 1 << 31, an int that the uint cast keeps as
            // 0x80000000.
            m_AxisStatusMask.m_bitmaskHWPLimit = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("H/W +Limit Sensor") >= 0) is COMMENT_BIT obj_OFFp ? 1 << obj_OFFp.Offset : 0);
            m_AxisStatusMask.m_bitmaskHWNLimit = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("H/W -Limit Sensor") >= 0) is COMMENT_BIT obj_OFFn ? 1 << obj_OFFn.Offset : 0);
            m_AxisStatusMask.m_bitmaskSWPLimit = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("S/W +Limit") >= 0) is COMMENT_BIT obj_SWp ? 1 << obj_SWp.Offset : 0);
            m_AxisStatusMask.m_bitmaskSWNLimit = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("S/W -Limit") >= 0) is COMMENT_BIT obj_SWn ? 1 << obj_SWn.Offset : 0);
            m_AxisStatusMask.m_bitmaskOrigin = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Origin Sensor") >= 0) is COMMENT_BIT obj_Org ? 1 << obj_Org.Offset : 0);
            m_AxisStatusMask.m_bitmaskZPulse = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Z Pulse") >= 0) is COMMENT_BIT obj_ZPulse ? 1 << obj_ZPulse.Offset : 0);
            m_AxisStatusMask.m_bitmaskBrake = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Brake Released") >= 0) is COMMENT_BIT obj_brake ? 1 << obj_brake.Offset : 0);
            m_AxisStatusMask.m_bitmaskServoOn = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Torque Enabled") >= 0) is COMMENT_BIT obj_servo ? 1 << obj_servo.Offset : 0);
            m_AxisStatusMask.m_bitmaskInposition = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("In-Position") >= 0) is COMMENT_BIT obj_inp ? 1 << obj_inp.Offset : 0);
            m_AxisStatusMask.m_bitmaskMotionDir = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Motion Dir") >= 0) is COMMENT_BIT obj_drv ? 1 << obj_drv.Offset : 0);
            m_AxisStatusMask.m_bitmaskMotioning = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Motioning") >= 0) is COMMENT_BIT obj_move ? 1 << obj_move.Offset : 0);
            m_AxisStatusMask.m_bitmaskMotionAccel = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Motion Accel") >= 0) is COMMENT_BIT obj_accel ? 1 << obj_accel.Offset : 0);
            m_AxisStatusMask.m_bitmaskMotionDecel = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Motion Decel") >= 0) is COMMENT_BIT obj_decel ? 1 << obj_decel.Offset : 0);
            m_AxisStatusMask.m_bitmaskMotionConst = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Motion Const") >= 0) is COMMENT_BIT obj_const ? 1 << obj_const.Offset : 0);
            // SafetyAct, which buttonON_Click uses to decide on SAFETY_RESET, depends on this
            // mask; with no matching name it stays false and the reset is not sent.
            m_AxisStatusMask.m_bitmaskSafetyActivated = (uint)(m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find(c => c.Name.IndexOf("Safety Activated") >= 0) is COMMENT_BIT obj_safety ? 1 << obj_safety.Offset : 0);

            // The homing and push masks are only assigned when their status objects exist.
            // Otherwise the masks keep whatever value AxisStatusMask already holds.
            if (m_OBJ_HP_STATUS != null)
            {
                // These read the homing status word, which CyclicUpdateViewData passes as the
                // second SetAxisStatusValue argument.
                m_AxisStatusMask.m_bitmaskOrgReturning = (uint)(m_OBJ_HP_STATUS.BitsComment.Find(c => c.Name.IndexOf("Homing is in progress") >= 0) is COMMENT_BIT obj_org_returning ? 1 << obj_org_returning.Offset : 0);
                m_AxisStatusMask.m_bitmaskOrgRetOK = (uint)(m_OBJ_HP_STATUS.BitsComment.Find(c => c.Name.IndexOf("Home was found") >= 0) is COMMENT_BIT obj_org_ok ? 1 << obj_org_ok.Offset : 0);
            }
            if (m_OBJ_PP_STATUS != null)
            {
				// These read the push status word, the third SetAxisStatusValue argument; when its
				// object is missing the cycle passes 0 in its place.
				m_AxisStatusMask.m_bitmaskPushBusy = (uint)(m_OBJ_PP_STATUS.BitsComment.Find(c => c.Name.IndexOf("Push Busy") >= 0) is COMMENT_BIT obj_push_busy ? 1 << obj_push_busy.Offset : 0);
                m_AxisStatusMask.m_bitmaskPushDetect = (uint)(m_OBJ_PP_STATUS.BitsComment.Find(c => c.Name.IndexOf("Detected") >= 0) is COMMENT_BIT obj_push_detect ? 1 << obj_push_detect.Offset : 0);
			}

            // axis status
            if (m_TargetDevice.ModelDesc != null)
            {
                // Entries set caption and visibility only; the flag each node shows is still fixed
                // by the assignments in CyclicUpdateViewData.
                List<AxisStatus> lstAxisStatus = m_TargetDevice.ModelDesc.GetAxisStatus();
                foreach (AxisStatus axisStatus in lstAxisStatus)
                {
                    // The panel's child order is the designer add order, ucioStatus00 to
                    // ucioStatus21, so axisStatus.No indexes a node. Entries with a number at or
                    // beyond the child count are ignored.
                    if (axisStatus.No < flowLayoutPanelAxisStatus.Controls.Count)
                    {
                        ((UCIONode)flowLayoutPanelAxisStatus.Controls[axisStatus.No]).Caption = axisStatus.Name;
                        ((UCIONode)flowLayoutPanelAxisStatus.Controls[axisStatus.No]).Visibility = axisStatus.Visible;
                    }
                }
            }

            // position status
            flowLayoutPanelPosition.Controls.Clear();
            // Clearing both the panel and the list keeps a second load from adding duplicate
            // nodes.
            m_PositionStatus.Clear();
            {
                int iLine = 0;
                // Entries marked Option are skipped. Each remaining node receives its status entry
                // and the object named by its Obj field.
                foreach (PositionStatus posStatus in m_TargetDevice.PositionStatusList)
                {
                    if (posStatus.Option == false)
                    {
                        UCStatusNode sNode = new UCStatusNode(posStatus, m_TargetDevice.Objects.FindObject(posStatus.Obj));
                        m_PositionStatus.Add(sNode);
                        flowLayoutPanelPosition.Controls.Add(sNode);
                        iLine++;
                    }
                }
            }
            // Zeroing the backup makes the next non-zero drive event value refresh every node with
            // its new mask. A value of 0 leaves the nodes as they are.
            m_DriveEventBackup = 0;

            // drive event
            if (m_TargetDevice.ModelDesc != null)
            {
                // An empty list, or a missing model description below, hides the whole event
                // group.
                var lstDriveEvent = m_TargetDevice.ModelDesc.GetMotionTestDriveEventList();
                if (lstDriveEvent.Count > 0)
                {
                    groupBoxDriveEvent.Visible = true;

                    // All sixteen event nodes are hidden first, then one is shown per listed
                    // event. Each node watches bit No of the event word and is captioned with a
                    // two-digit number. For example, No 5 gets mask 0x20 and caption "05 " plus
                    // the name.
                    foreach (var ucioEvent in m_lstDriveEvents)
                        ucioEvent.Visibility = false;
                    for (int i = 0; i < lstDriveEvent.Count; i++)
                    {
                        // Entry i lands on node i, so visible nodes fill from the first one
                        // regardless of the event numbers.
                        m_lstDriveEvents[i].Visibility = true;
                        m_lstDriveEvents[i].StatusMask = ((uint)1 << lstDriveEvent[i].No);
                        m_lstDriveEvents[i].Caption = string.Format("{0:D2} {1}", lstDriveEvent[i].No, lstDriveEvent[i].Name);
                    }
                }
                else
                {
                    groupBoxDriveEvent.Visible = false;
                }
            }
            else
            {
                groupBoxDriveEvent.Visible = false;
            }

            // initial value
            textBoxCmdPos.Text = "10000";
            textBoxMoveSpd.Text = "10000";
            textBoxAccelTime.Text = "100";
            textBoxDecelTime.Text = "100";

            // These defaults are rewritten on every load, replacing whatever was typed into the
            // fields before.
            textBoxOrgSearchSpd.Text = "1000";
            textBoxOrgSpeed.Text = "5000";
            textBoxOrgAccDecTime.Text = "100";

            // homing method
            comboBoxOrgMethod.Items.Clear(); // empty
            // The combo items are added in m_lstHomingMethods order, so a SelectedIndex indexes
            // that list directly. Both ApplyHomingObjects and InitializeViewData rely on this.
            if (m_TargetDevice.ModelDesc != null)
            {
                // The list is replaced only when a model description exists; otherwise the list
                // from the previous load, or the empty initial one, stays while the combo was
                // emptied above.
                m_lstHomingMethods = m_TargetDevice.ModelDesc.GetHomingMethod();
                
                // With an empty method list the combo stays empty, SelectedIndex is -1, and
                // ApplyHomingObjects refuses every homing request.
                if (m_lstHomingMethods.Count > 0)
                {
                    comboBoxOrgMethod.BeginUpdate();
                    comboBoxOrgMethod.Items.Clear();
                    var lstMethod = new List<string>();
                    foreach (HomingMethod method in m_lstHomingMethods)
                        lstMethod.Add(method.Name);
                    comboBoxOrgMethod.Items.AddRange(lstMethod.ToArray());
                    comboBoxOrgMethod.EndUpdate();
                }
            }

            // homing direction
            if (m_OBJ_HOME_DIR != null)
            {
                // Item i is the comment of the i-th key. ApplyHomingObjects writes the selected
                // position as the direction value, so item i is sent as value i.
                comboBoxOrgDir.BeginUpdate(); // begin
                comboBoxOrgDir.Items.Clear();

                // home direction
                var lstHomingDIR = m_OBJ_HOME_DIR.GetKeyList();
                var lstControlList = new List<string>();
                foreach (int dir in lstHomingDIR)
                    lstControlList.Add(m_OBJ_HOME_DIR.GetValueComment(dir));
                comboBoxOrgDir.Items.AddRange(lstControlList.ToArray());
                comboBoxOrgDir.EndUpdate(); // end
            }
            else
                comboBoxOrgDir.Items.Clear();

            // Both push objects must exist for the push defaults; one of them alone is handled
            // like neither.
            if(m_OBJ_PPS_RATIO != null && m_OBJ_PPS_PULLBACK != null)
            {
                textBoxPushPos.Text = "10000";
                textBoxPushSpd.Text = "5000";
                textBoxPushAccel.Text = "100";
                textBoxPushDecel.Text = "100";
				textBoxPushRatio.Text = "50";
				textBoxPullback.Text = "100";
			}
            else
            {
                // Both push objects must exist for the push tab to stay. Nothing in this class
                // adds the tab back on a later load.
                tabControlMotion.TabPages.Remove(tabPagePushMove);
            }

            // user i/o
            if (m_TargetDevice.ModelDesc != null)
            {
                List<UserIO> lstUserInput = m_TargetDevice.ModelDesc.GetUserInput();
                List<UserIO> lstUserOutput;

                // input group
                if (lstUserInput.Count > 0)
                {
                    // The group is shown, then all nine buttons are hidden before the listed ones
                    // are shown again, so a shorter list than before leaves no stale buttons.
                    groupBoxInputs.Visible = true;

                    foreach (var btnInput in m_btnInputs)
                        btnInput.Visible = false;

                    // Entry i names button i, which shows input bit i; buttons past the list count
                    // stay hidden.
                    for (int i = 0; i < lstUserInput.Count; i++)
                    {
                        m_btnInputs[i].Visible = true;
                        m_btnInputs[i].Text = lstUserInput[i].Name;
                    }
                }
                else
                {
                    groupBoxInputs.Visible = false;
                }

                // output group
                {
                    // Outputs follow the same scheme: entry i names button i, which toggles output
                    // bit i.
                    lstUserOutput = m_TargetDevice.ModelDesc.GetUserOutput();
                    if (lstUserOutput.Count > 0)
                    {
                        groupBoxOutputs.Visible = true;

                        foreach (var btnOutput in m_btnOutputs)
                            btnOutput.Visible = false;

                        for (int i = 0; i < lstUserOutput.Count; i++)
                        {
                            m_btnOutputs[i].Visible = true;
                            m_btnOutputs[i].Text = lstUserOutput[i].Name;
                        }
                    }
                    else
                    {
                        groupBoxOutputs.Visible = false;
                    }
                }
            }
            else
            {
                // Without a model description neither I/O group is shown, though the cyclic update
                // still paints the hidden buttons.
                groupBoxInputs.Visible = false;
                groupBoxOutputs.Visible = false;
            }
        }

        void InitializeViewData()
        {
            // When objects are not loaded the combo selections are left as they are, but the
            // enabled state and watcher flag below are still set.
            if (m_TargetDevice.Objects.Loaded)
            {
                // homing method
                if (m_OBJ_HOME_METHOD != null)
                {
                    int index = 0;
                    for (int i = 0; i < m_lstHomingMethods.Count; i++)
                    {
                        // When the drive's method number is not in the model list, index 0 is
                        // selected.
                        if (m_OBJ_HOME_METHOD.value == m_lstHomingMethods[i].No)
                        {
                            index = i;
                            break;
                        }
                    }
                    // The combo can be empty when no model description supplied methods; no
                    // selection is made then.
                    if (index < comboBoxOrgMethod.Items.Count)
                        comboBoxOrgMethod.SelectedIndex = index;
                }

                // homing direction
                if (m_OBJ_HOME_DIR != null)
                {
                    // ComboBox.FindString matches by case-insensitive prefix. When nothing
                    // matches, the first entry is selected.
                    string comment = m_OBJ_HOME_DIR.GetValueComment();
                    int index = comboBoxOrgDir.FindString(comment);
                    comboBoxOrgDir.SelectedIndex = index >= 0 ? index : 0;
                }
            }

            // The watcher flag is set last, so cyclic updates begin only after the combo
            // selections and the enabled state are set.
            EnableControls(m_TargetDevice.Network == null || m_TargetDevice.Network.NetworkBusy == false);

            // start watcher
            m_TargetDevice.bUpdateMotionTestWatch = true;
        }

        /// <summary>
        /// Called from InitializeViewData and from the one-second busy check in
        /// CyclicUpdateViewData.
        /// </summary>
        void EnableControls(bool bEnable)
        {
            // Enabled is only rewritten on a change of state, so the once-a-second poll costs
            // nothing while the state is steady.
            if (m_flagControlsEnabled != bEnable)
            {
                m_flagControlsEnabled = bEnable;

                // Disabling tabControlMotion also disables every page and field inside it; the
                // fields are listed as well, so each is set directly.
                foreach (Control control in m_lstControls)
                    control.Enabled = bEnable;
            }
        }

        /// <summary>
        /// All fields are validated before anything is written. Writes go target, speed, accel,
        /// decel, then mode 1. A failed write returns at once and leaves the earlier writes in the
        /// drive.
        /// </summary>
        bool ApplyPositionObjects(bool bDEC)
        {
            int target;
            // int.TryParse accepts a sign, so a negative target is allowed; speeds and times are
            // parsed as uint, which rejects a leading minus.
            if (!int.TryParse(textBoxCmdPos.Text, out target))
            {
                // Focus moves to the first invalid field, and nothing is written when any field
                // fails.
                textBoxCmdPos.Focus();
                return false;
            }

            uint move_speed;
            if (!uint.TryParse(textBoxMoveSpd.Text, out move_speed))
            {
                textBoxMoveSpd.Focus();
                return false;
            }
            // move_speed is unsigned, so this rejects exactly zero.
            if (move_speed <= 0)
            {
                textBoxMoveSpd.Focus();
                return false;
            }

            uint accel_time;
            if (!uint.TryParse(textBoxAccelTime.Text, out accel_time) || accel_time <= 0)
            {
                textBoxAccelTime.Focus();
                return false;
            }
            // This repeats the zero check made with the parse above.
            if (accel_time <= 0)
            {
                textBoxAccelTime.Focus();
                return false;
            }

            uint decel_time;
            if (!uint.TryParse(textBoxDecelTime.Text, out decel_time) || decel_time <= 0)
            {
                textBoxDecelTime.Focus();
                return false;
            }
            if (decel_time <= 0)
            {
                textBoxDecelTime.Focus();
                return false;
            }

            byte error_code;

            // target position
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, bDEC ? -target : target, out error_code) == false)
            {
                // On a failed write, focus goes to the field whose value was being written; the
                // mode write has no field, so it only shows the message.
                textBoxCmdPos.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // move speed
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)move_speed, out error_code) == false)
            {
                textBoxMoveSpd.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // accel & decel time
            accel_time = (uint)Math.Max(0L, move_speed - m_OBJ_START_SPD.value) * 1000 / accel_time;
            // With move speed 10000, a start speed value of 1000 and 100 in a time box, the rate
            // is 9000 * 1000 / 100 = 90000, before the clamp below.
            decel_time = (uint)Math.Max(0L, move_speed - m_OBJ_START_SPD.value) * 1000 / decel_time;
            // The computed rates are clamped to each object's min/max before writing. An extreme
            // time entry is sent at the nearest limit instead of being rejected.
            if (accel_time < m_OBJ_POS_ACCR.min)
                accel_time = (uint)m_OBJ_POS_ACCR.min;
            else if (accel_time > m_OBJ_POS_ACCR.max)
                accel_time = (uint)m_OBJ_POS_ACCR.max;
            // Clamping uses each object's own limits, so the same time entry can end up as
            // different rates on drives with different ranges.
            if (decel_time < m_OBJ_POS_DECR.min)
                decel_time = (uint)m_OBJ_POS_DECR.min;
            else if (decel_time > m_OBJ_POS_DECR.max)
                decel_time = (uint)m_OBJ_POS_DECR.max;

            // accel time
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, (int)accel_time, out error_code) == false)
            {
                textBoxAccelTime.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // decel time
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, (int)decel_time, out error_code) == false)
            {
                textBoxDecelTime.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Operation Mode
            if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_MODE_OP.ID, (int)0x01, out error_code) == false)
            {
                // Mode 1 is written last, after all motion objects, and the caller sends its start
                // command only when this returns true.
                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // true tells the caller that every write went through and the start command may be
            // sent.
            return true;
        }

        /// <summary>
        /// Same sequence as ApplyPositionObjects without a position field: the target comes from
        /// the object's range, and direction comes from bDEC.
        /// </summary>
        bool ApplyJogObjects(bool bDEC)
        {
            // The position box is not read; the jog uses only speed and times from the Single Move
            // tab.
            uint move_speed;
            if (!uint.TryParse(textBoxMoveSpd.Text, out move_speed))
            {
                textBoxMoveSpd.Focus();
                return false;
            }
            if (move_speed <= 0)
            {
                textBoxMoveSpd.Focus();
                return false;
            }

            uint accel_time;
            if (!uint.TryParse(textBoxAccelTime.Text, out accel_time))
            {
                textBoxAccelTime.Focus();
                return false;
            }
            if (accel_time <= 0)
            {
                textBoxAccelTime.Focus();
                return false;
            }

            uint decel_time;
            if (!uint.TryParse(textBoxDecelTime.Text, out decel_time))
            {
                textBoxDecelTime.Focus();
                return false;
            }
            if (decel_time <= 0)
            {
                textBoxDecelTime.Focus();
                return false;
            }

            // The target is the object's range end, max for a positive jog and min + 1 for a
            // negative one, and the release handlers end the move with SUDDEN_STOP.
            byte error_code;

            // target position
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, bDEC ? m_OBJ_TARGET_POS.min + 1 : m_OBJ_TARGET_POS.max, out error_code) == false)
            {
                // No field holds the jog target, so no focus is set before the message.
                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // move speed
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)move_speed, out error_code) == false)
            {
                textBoxMoveSpd.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // accel & decel time
            accel_time = (uint)(Math.Max(0L, move_speed - m_OBJ_START_SPD.value) * 1000f / accel_time);
            // Here the whole expression is computed in float and the cast drops the fraction: with
            // a difference of 9000 and 700 in the box, 9000000 / 700 = 12857.14 gives 12857.
            decel_time = (uint)(Math.Max(0L, move_speed - m_OBJ_START_SPD.value) * 1000f / decel_time);
            if (accel_time < m_OBJ_POS_ACCR.min)
                accel_time = (uint)m_OBJ_POS_ACCR.min;
            else if (accel_time > m_OBJ_POS_ACCR.max)
                accel_time = (uint)m_OBJ_POS_ACCR.max;
            if (decel_time < m_OBJ_POS_DECR.min)
                decel_time = (uint)m_OBJ_POS_DECR.min;
            else if (decel_time > m_OBJ_POS_DECR.max)
                decel_time = (uint)m_OBJ_POS_DECR.max;

            // accel time
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, (int)accel_time, out error_code) == false)
            {
                textBoxAccelTime.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // decel time
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, (int)decel_time, out error_code) == false)
            {
                textBoxDecelTime.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Operation Mode
            if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_MODE_OP.ID, (int)0x01, out error_code) == false)
            {
                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false without a message when the drive has no homing method object. Only the
        /// homing speed and time must be non-zero; a zero search speed passes through. Ends by
        /// writing operation mode 6.
        /// </summary>
        bool ApplyHomingObjects()
        {
            if (m_OBJ_HOME_METHOD == null)
                return false;

            uint search_speed;
            if (!uint.TryParse(textBoxOrgSearchSpd.Text, out search_speed))
            {
                textBoxOrgSearchSpd.Focus();
                return false;
            }

            uint org_speed;
            if (!uint.TryParse(textBoxOrgSpeed.Text, out org_speed))
            {
                textBoxOrgSpeed.Focus();
                return false;
            }
            if (org_speed <= 0)
            {
                textBoxOrgSpeed.Focus();
                return false;
            }

            uint org_accdec_time;
            if (!uint.TryParse(textBoxOrgAccDecTime.Text, out org_accdec_time))
            {
                textBoxOrgAccDecTime.Focus();
                return false;
            }
            if (org_accdec_time <= 0)
            {
                textBoxOrgAccDecTime.Focus();
                return false;
            }

            int orgMethodIndex = comboBoxOrgMethod.SelectedIndex;
            // Both checks fail when the combo is empty, since SelectedIndex is then -1.
            if (orgMethodIndex < 0 || orgMethodIndex >= m_lstHomingMethods.Count)
            {
                comboBoxOrgMethod.Focus();
                return false;
            }
            // The index is replaced by the model's method number, and that number, not the combo
            // position, is written to OBJ_HOME_METHOD.
            orgMethodIndex = m_lstHomingMethods[orgMethodIndex].No;

            int orgDir = comboBoxOrgDir.SelectedIndex;
            // The index is checked against the combo, not against the key list, and is written
            // unchanged as the direction value.
            if (orgDir < 0 || orgDir >= comboBoxOrgDir.Items.Count)
            {
                comboBoxOrgDir.Focus();
                return false;
            }

            // All fields and both combos are checked before the first write, so a validation
            // failure leaves the drive untouched.
            byte error_code;

            // Homing Speed : OBJ_HOME_SEARCH
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_HOME_SEARCH.ID, (int)search_speed, out error_code) == false)
            {
                textBoxOrgSearchSpd.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Homing Move Speed : OBJ_HOME_MOVE
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_HOME_MOVE.ID, (int)org_speed, out error_code) == false)
            {
                textBoxOrgSpeed.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Homing Accel & Decel Time
            org_accdec_time = (uint)Math.Max(0L, org_speed - m_OBJ_START_SPD.value) * 1000 / org_accdec_time;
            // The homing rate uses the same formula as the position paths but has no min/max
            // clamp: homing speed 5000, a start speed value of 1000 and time 100 give 4000 * 1000
            // / 100 = 40000.
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_HOME_ACCR.ID, (int)org_accdec_time, out error_code) == false)
            {
                textBoxOrgAccDecTime.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Homing Method
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_HOME_METHOD.ID, orgMethodIndex, out error_code) == false)
            {
                comboBoxOrgMethod.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Homing Direction
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_HOME_DIR.ID, orgDir, out error_code) == false)
            {
                comboBoxOrgDir.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Operation Mode
            if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_MODE_OP.ID, (int)0x06, out error_code) == false)
            {
                // Mode 6 is written last; buttonMoveOrigin_Click sends START_ORIGIN only after it
                // succeeds.
                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A push move uses OBJ_MOVE_SPD and the position accel/decel objects, like an ordinary
        /// move, plus ratio and pullback. The target is written as entered, with no direction flag.
        /// </summary>
        bool ApplyPosPushObjects()
        {
            // The tab is removed when these objects are missing, but this guard keeps the method
            // from dereferencing null if it is reached anyway.
            if (m_OBJ_PPS_RATIO == null || m_OBJ_PPS_PULLBACK == null)
                return false;

            int target;
            // int.TryParse accepts a sign, so a negative push position passes and is written
            // unchanged.
            if (!int.TryParse(textBoxPushPos.Text, out target))
            {
                textBoxPushPos.Focus();
                return false;
            }

            uint move_speed;
            if (!uint.TryParse(textBoxPushSpd.Text, out move_speed))
            {
                textBoxPushSpd.Focus();
                return false;
            }
            if (move_speed <= 0)
            {
                textBoxPushSpd.Focus();
                return false;
            }

            uint accel_time;
            if (!uint.TryParse(textBoxPushAccel.Text, out accel_time) || accel_time <= 0)
            {
                textBoxPushAccel.Focus();
                return false;
            }

            uint decel_time;
            if (!uint.TryParse(textBoxPushDecel.Text, out decel_time) || decel_time <= 0)
            {
                textBoxPushDecel.Focus();
                return false;
            }

            byte pushRatio;
            // byte.TryParse already rejects negatives and values over 255. The extra checks narrow
            // the ratio to 1–100.
            if (!byte.TryParse(textBoxPushRatio.Text, out pushRatio) || pushRatio <= 0 || pushRatio > 100)
            {
                textBoxPushRatio.Focus();
                return false;
            }

            uint pullback;
            // Pullback must stay below int.MaxValue so the (int) cast at the write keeps it
            // non-negative; 2147483647 is rejected.
            if (!uint.TryParse(textBoxPullback.Text, out pullback) || pullback >= int.MaxValue)
            {
                textBoxPullback.Focus();
                return false;
            }

            // Writes go target, speed, accel, decel, ratio, pullback, then mode 1, stopping at the
            // first failure with earlier values left in the drive.
            byte error_code;

            // target position
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, target, out error_code) == false)
            {
                // Failures focus the field whose value was sent, as in the other apply methods.
                textBoxPushPos.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // move speed
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)move_speed, out error_code) == false)
            {
                textBoxPushSpd.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // accel & decel time
            accel_time = (uint)Math.Max(0L, move_speed - m_OBJ_START_SPD.value) * 1000 / accel_time;
            // Rates use the push speed and the same clamp to the position accel and decel objects
            // as ApplyPositionObjects.
            decel_time = (uint)Math.Max(0L, move_speed - m_OBJ_START_SPD.value) * 1000 / decel_time;
            if (accel_time < m_OBJ_POS_ACCR.min)
                accel_time = (uint)m_OBJ_POS_ACCR.min;
            else if (accel_time > m_OBJ_POS_ACCR.max)
                accel_time = (uint)m_OBJ_POS_ACCR.max;
            if (decel_time < m_OBJ_POS_DECR.min)
                decel_time = (uint)m_OBJ_POS_DECR.min;
            else if (decel_time > m_OBJ_POS_DECR.max)
                decel_time = (uint)m_OBJ_POS_DECR.max;

            // accel time
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, (int)accel_time, out error_code) == false)
            {
                textBoxPushAccel.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // decel time
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, (int)decel_time, out error_code) == false)
            {
                textBoxPushDecel.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Push Ratio
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_PPS_RATIO.ID, (int)pushRatio, out error_code) == false)
            {
                textBoxPushRatio.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Push Pullback
            if (m_TargetDevice.Comm.Command_WriteObject(m_OBJ_PPS_PULLBACK.ID, (int)pullback, out error_code) == false)
            {
                textBoxPullback.Focus();

                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Operation Mode
            if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_MODE_OP.ID, (int)0x01, out error_code) == false)
            {
                // The push path writes mode 1, the same mode as single moves; the push buttons
                // then send 0x152 or 0x154.
                string error_message = m_TargetDevice.Comm.GetObjectWriteErrorMessage(error_code);
                if (error_message.Length > 0)
                    error_message = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_CMD_FAIL, error_message);
                else
                    error_message = Properties.Resources.MESSAGE_CMD_FAIL;
                MessageBox.Show(error_message, Properties.Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer components container only when called from Dispose(); base.Dispose
        /// then releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, sets its properties from the form's resources, nests it in its
        /// panel or page and wires the handlers. The Controls.Add order in
        /// flowLayoutPanelAxisStatus is what lets an AxisStatus No index a node, and the push page
        /// is added here so load code can remove it.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SubFormMotionTest));
            buttonPJog = new Button();
            buttonNJog = new Button();
            buttonINCMove = new Button();
            comboBoxOrgMethod = new ComboBox();
            label22 = new Label();
            groupBoxOutputs = new GroupBox();
            flowLayoutPanelOutputs = new FlowLayoutPanel();
            buttonOutput1 = new Button();
            buttonOutput2 = new Button();
            buttonOutput3 = new Button();
            buttonOutput4 = new Button();
            buttonOutput5 = new Button();
            buttonOutput6 = new Button();
            buttonOutput7 = new Button();
            buttonOutput8 = new Button();
            buttonOutput9 = new Button();
            textBoxOrgAccDecTime = new TextBox();
            label25 = new Label();
            label26 = new Label();
            textBoxOrgSpeed = new TextBox();
            label27 = new Label();
            label28 = new Label();
            buttonMoveOrigin = new Button();
            groupBoxErrorCode = new GroupBox();
            textBoxErrorCode = new TextBox();
            label20 = new Label();
            buttonDECMove = new Button();
            label21 = new Label();
            label17 = new Label();
            label18 = new Label();
            buttonABSMove = new Button();
            textBoxOrgSearchSpd = new TextBox();
            textBoxDecelTime = new TextBox();
            label15 = new Label();
            label16 = new Label();
            groupBoxInputs = new GroupBox();
            flowLayoutPanelInputs = new FlowLayoutPanel();
            buttonInput1 = new Button();
            buttonInput2 = new Button();
            buttonInput3 = new Button();
            buttonInput4 = new Button();
            buttonInput5 = new Button();
            buttonInput6 = new Button();
            buttonInput7 = new Button();
            buttonInput8 = new Button();
            buttonInput9 = new Button();
            tabPageOrigin = new TabPage();
            comboBoxOrgDir = new ComboBox();
            label1 = new Label();
            groupBoxPosStatus = new GroupBox();
            flowLayoutPanelPosition = new FlowLayoutPanel();
            buttonClearPos = new Button();
            label10 = new Label();
            groupBoxAxisStatus = new GroupBox();
            flowLayoutPanelAxisStatus = new FlowLayoutPanel();
            ucioStatus00 = new UCIONode();
            ucioStatus01 = new UCIONode();
            ucioStatus02 = new UCIONode();
            ucioStatus03 = new UCIONode();
            ucioStatus04 = new UCIONode();
            ucioStatus05 = new UCIONode();
            ucioStatus06 = new UCIONode();
            ucioStatus07 = new UCIONode();
            ucioStatus08 = new UCIONode();
            ucioStatus09 = new UCIONode();
            ucioStatus10 = new UCIONode();
            ucioStatus11 = new UCIONode();
            ucioStatus12 = new UCIONode();
            ucioStatus13 = new UCIONode();
            ucioStatus14 = new UCIONode();
            ucioStatus15 = new UCIONode();
            ucioStatus16 = new UCIONode();
            ucioStatus17 = new UCIONode();
            ucioStatus18 = new UCIONode();
            ucioStatus19 = new UCIONode();
            ucioStatus20 = new UCIONode();
            ucioStatus21 = new UCIONode();
            buttonAlarmReset = new Button();
            buttonON = new Button();
            textBoxAccelTime = new TextBox();
            buttonOFF = new Button();
            label13 = new Label();
            label14 = new Label();
            textBoxMoveSpd = new TextBox();
            textBoxCmdPos = new TextBox();
            label9 = new Label();
            tabPageSingleMove = new TabPage();
            tabControlMotion = new TabControl();
            tabPagePushMove = new TabPage();
            buttonPushNonStop = new Button();
            buttonPushStop = new Button();
            label24 = new Label();
            label19 = new Label();
            label2 = new Label();
            label23 = new Label();
            label12 = new Label();
            label3 = new Label();
            textBoxPullback = new TextBox();
            textBoxPushRatio = new TextBox();
            textBoxPushDecel = new TextBox();
            label4 = new Label();
            label5 = new Label();
            textBoxPushAccel = new TextBox();
            label6 = new Label();
            label7 = new Label();
            textBoxPushSpd = new TextBox();
            label8 = new Label();
            label11 = new Label();
            textBoxPushPos = new TextBox();
            groupBoxStop = new GroupBox();
            buttonSTOP = new Button();
            buttonESTOP = new Button();
            pictureBoxONOFF = new PictureBox();
            groupBoxControl = new GroupBox();
            groupBoxDriveEvent = new GroupBox();
            flowLayoutPanelEvent = new FlowLayoutPanel();
            ucioEvent00 = new UCIONode();
            ucioEvent01 = new UCIONode();
            ucioEvent02 = new UCIONode();
            ucioEvent03 = new UCIONode();
            ucioEvent04 = new UCIONode();
            ucioEvent05 = new UCIONode();
            ucioEvent06 = new UCIONode();
            ucioEvent07 = new UCIONode();
            ucioEvent08 = new UCIONode();
            ucioEvent09 = new UCIONode();
            ucioEvent10 = new UCIONode();
            ucioEvent11 = new UCIONode();
            ucioEvent12 = new UCIONode();
            ucioEvent13 = new UCIONode();
            ucioEvent14 = new UCIONode();
            ucioEvent15 = new UCIONode();
            groupBoxOutputs.SuspendLayout();
            flowLayoutPanelOutputs.SuspendLayout();
            groupBoxErrorCode.SuspendLayout();
            groupBoxInputs.SuspendLayout();
            flowLayoutPanelInputs.SuspendLayout();
            tabPageOrigin.SuspendLayout();
            groupBoxPosStatus.SuspendLayout();
            groupBoxAxisStatus.SuspendLayout();
            flowLayoutPanelAxisStatus.SuspendLayout();
            tabPageSingleMove.SuspendLayout();
            tabControlMotion.SuspendLayout();
            tabPagePushMove.SuspendLayout();
            groupBoxStop.SuspendLayout();
            ((ISupportInitialize)pictureBoxONOFF).BeginInit();
            groupBoxControl.SuspendLayout();
            groupBoxDriveEvent.SuspendLayout();
            flowLayoutPanelEvent.SuspendLayout();
            SuspendLayout();
            // 
            // buttonPJog
            // 
            resources.ApplyResources(buttonPJog, "buttonPJog");
            buttonPJog.Name = "buttonPJog";
            buttonPJog.UseVisualStyleBackColor = true;
            buttonPJog.KeyDown += buttonPJog_KeyDown;
            buttonPJog.KeyUp += buttonPJog_KeyUp;
            buttonPJog.MouseDown += buttonPJog_MouseDown;
            buttonPJog.MouseUp += buttonPJog_MouseUp;
            // 
            // buttonNJog
            // 
            resources.ApplyResources(buttonNJog, "buttonNJog");
            buttonNJog.Name = "buttonNJog";
            buttonNJog.UseVisualStyleBackColor = true;
            buttonNJog.KeyDown += buttonNJog_KeyDown;
            buttonNJog.KeyUp += buttonNJog_KeyUp;
            buttonNJog.MouseDown += buttonNJog_MouseDown;
            buttonNJog.MouseUp += buttonNJog_MouseUp;
            // 
            // buttonINCMove
            // 
            resources.ApplyResources(buttonINCMove, "buttonINCMove");
            buttonINCMove.Name = "buttonINCMove";
            buttonINCMove.UseVisualStyleBackColor = true;
            buttonINCMove.Click += buttonINCMove_Click;
            // 
            // comboBoxOrgMethod
            // 
            comboBoxOrgMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxOrgMethod.DropDownWidth = 200;
            comboBoxOrgMethod.FormattingEnabled = true;
            resources.ApplyResources(comboBoxOrgMethod, "comboBoxOrgMethod");
            comboBoxOrgMethod.Name = "comboBoxOrgMethod";
            // 
            // label22
            // 
            resources.ApplyResources(label22, "label22");
            label22.Name = "label22";
            // 
            // groupBoxOutputs
            // 
            groupBoxOutputs.Controls.Add(flowLayoutPanelOutputs);
            resources.ApplyResources(groupBoxOutputs, "groupBoxOutputs");
            groupBoxOutputs.Name = "groupBoxOutputs";
            groupBoxOutputs.TabStop = false;
            // 
            // flowLayoutPanelOutputs
            // 
            flowLayoutPanelOutputs.Controls.Add(buttonOutput1);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput2);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput3);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput4);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput5);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput6);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput7);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput8);
            flowLayoutPanelOutputs.Controls.Add(buttonOutput9);
            resources.ApplyResources(flowLayoutPanelOutputs, "flowLayoutPanelOutputs");
            flowLayoutPanelOutputs.Name = "flowLayoutPanelOutputs";
            // 
            // buttonOutput1 ~ buttonOutput9
            // 
            buttonOutput1.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput1, "buttonOutput1");
            buttonOutput1.Name = "buttonOutput1";
            buttonOutput1.UseVisualStyleBackColor = false;
            buttonOutput2.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput2, "buttonOutput2");
            buttonOutput2.Name = "buttonOutput2";
            buttonOutput2.UseVisualStyleBackColor = false;
            buttonOutput3.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput3, "buttonOutput3");
            buttonOutput3.Name = "buttonOutput3";
            buttonOutput3.UseVisualStyleBackColor = false;
            buttonOutput4.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput4, "buttonOutput4");
            buttonOutput4.Name = "buttonOutput4";
            buttonOutput4.UseVisualStyleBackColor = false;
            buttonOutput5.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput5, "buttonOutput5");
            buttonOutput5.Name = "buttonOutput5";
            buttonOutput5.UseVisualStyleBackColor = false;
            buttonOutput6.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput6, "buttonOutput6");
            buttonOutput6.Name = "buttonOutput6";
            buttonOutput6.UseVisualStyleBackColor = false;
            buttonOutput7.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput7, "buttonOutput7");
            buttonOutput7.Name = "buttonOutput7";
            buttonOutput7.UseVisualStyleBackColor = false;
            buttonOutput8.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput8, "buttonOutput8");
            buttonOutput8.Name = "buttonOutput8";
            buttonOutput8.UseVisualStyleBackColor = false;
            buttonOutput9.BackColor = Color.Snow;
            resources.ApplyResources(buttonOutput9, "buttonOutput9");
            buttonOutput9.Name = "buttonOutput9";
            buttonOutput9.UseVisualStyleBackColor = false;
            // 
            // textBoxOrgAccDecTime
            // 
            resources.ApplyResources(textBoxOrgAccDecTime, "textBoxOrgAccDecTime");
            textBoxOrgAccDecTime.Name = "textBoxOrgAccDecTime";
            // 
            // label25, label26
            // 
            resources.ApplyResources(label25, "label25");
            label25.Name = "label25";
            resources.ApplyResources(label26, "label26");
            label26.Name = "label26";
            // 
            // textBoxOrgSpeed
            // 
            resources.ApplyResources(textBoxOrgSpeed, "textBoxOrgSpeed");
            textBoxOrgSpeed.Name = "textBoxOrgSpeed";
            // 
            // label27, label28
            // 
            resources.ApplyResources(label27, "label27");
            label27.Name = "label27";
            resources.ApplyResources(label28, "label28");
            label28.Name = "label28";
            // 
            // buttonMoveOrigin
            // 
            resources.ApplyResources(buttonMoveOrigin, "buttonMoveOrigin");
            buttonMoveOrigin.Name = "buttonMoveOrigin";
            buttonMoveOrigin.UseVisualStyleBackColor = true;
            buttonMoveOrigin.Click += buttonMoveOrigin_Click;
            // 
            // groupBoxErrorCode
            // 
            groupBoxErrorCode.Controls.Add(textBoxErrorCode);
            resources.ApplyResources(groupBoxErrorCode, "groupBoxErrorCode");
            groupBoxErrorCode.Name = "groupBoxErrorCode";
            groupBoxErrorCode.TabStop = false;
            // 
            // textBoxErrorCode
            // 
            textBoxErrorCode.BorderStyle = BorderStyle.None;
            resources.ApplyResources(textBoxErrorCode, "textBoxErrorCode");
            textBoxErrorCode.Name = "textBoxErrorCode";
            textBoxErrorCode.ReadOnly = true;
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            // 
            // buttonDECMove
            // 
            resources.ApplyResources(buttonDECMove, "buttonDECMove");
            buttonDECMove.Name = "buttonDECMove";
            buttonDECMove.UseVisualStyleBackColor = true;
            buttonDECMove.Click += buttonDECMove_Click;
            // 
            // label21, label17, label18
            // 
            resources.ApplyResources(label21, "label21");
            label21.Name = "label21";
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // buttonABSMove
            // 
            resources.ApplyResources(buttonABSMove, "buttonABSMove");
            buttonABSMove.Name = "buttonABSMove";
            buttonABSMove.UseVisualStyleBackColor = true;
            buttonABSMove.Click += buttonABSMove_Click;
            // 
            // textBoxOrgSearchSpd, textBoxDecelTime
            // 
            resources.ApplyResources(textBoxOrgSearchSpd, "textBoxOrgSearchSpd");
            textBoxOrgSearchSpd.Name = "textBoxOrgSearchSpd";
            resources.ApplyResources(textBoxDecelTime, "textBoxDecelTime");
            textBoxDecelTime.Name = "textBoxDecelTime";
            // 
            // label15, label16
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // groupBoxInputs
            // 
            groupBoxInputs.Controls.Add(flowLayoutPanelInputs);
            resources.ApplyResources(groupBoxInputs, "groupBoxInputs");
            groupBoxInputs.Name = "groupBoxInputs";
            groupBoxInputs.TabStop = false;
            // 
            // flowLayoutPanelInputs
            // 
            flowLayoutPanelInputs.Controls.Add(buttonInput1);
            flowLayoutPanelInputs.Controls.Add(buttonInput2);
            flowLayoutPanelInputs.Controls.Add(buttonInput3);
            flowLayoutPanelInputs.Controls.Add(buttonInput4);
            flowLayoutPanelInputs.Controls.Add(buttonInput5);
            flowLayoutPanelInputs.Controls.Add(buttonInput6);
            flowLayoutPanelInputs.Controls.Add(buttonInput7);
            flowLayoutPanelInputs.Controls.Add(buttonInput8);
            flowLayoutPanelInputs.Controls.Add(buttonInput9);
            resources.ApplyResources(flowLayoutPanelInputs, "flowLayoutPanelInputs");
            flowLayoutPanelInputs.Name = "flowLayoutPanelInputs";
            // 
            // buttonInput1 ~ buttonInput9
            // 
            buttonInput1.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput1, "buttonInput1");
            buttonInput1.Name = "buttonInput1";
            buttonInput1.UseVisualStyleBackColor = false;
            buttonInput2.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput2, "buttonInput2");
            buttonInput2.Name = "buttonInput2";
            buttonInput2.UseVisualStyleBackColor = false;
            buttonInput3.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput3, "buttonInput3");
            buttonInput3.Name = "buttonInput3";
            buttonInput3.UseVisualStyleBackColor = false;
            buttonInput4.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput4, "buttonInput4");
            buttonInput4.Name = "buttonInput4";
            buttonInput4.UseVisualStyleBackColor = false;
            buttonInput5.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput5, "buttonInput5");
            buttonInput5.Name = "buttonInput5";
            buttonInput5.UseVisualStyleBackColor = false;
            buttonInput6.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput6, "buttonInput6");
            buttonInput6.Name = "buttonInput6";
            buttonInput6.UseVisualStyleBackColor = false;
            buttonInput7.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput7, "buttonInput7");
            buttonInput7.Name = "buttonInput7";
            buttonInput7.UseVisualStyleBackColor = false;
            buttonInput8.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput8, "buttonInput8");
            buttonInput8.Name = "buttonInput8";
            buttonInput8.UseVisualStyleBackColor = false;
            buttonInput9.BackColor = Color.Snow;
            resources.ApplyResources(buttonInput9, "buttonInput9");
            buttonInput9.Name = "buttonInput9";
            buttonInput9.UseVisualStyleBackColor = false;
            // 
            // tabPageOrigin
            // 
            tabPageOrigin.Controls.Add(comboBoxOrgDir);
            tabPageOrigin.Controls.Add(label1);
            tabPageOrigin.Controls.Add(comboBoxOrgMethod);
            tabPageOrigin.Controls.Add(buttonMoveOrigin);
            tabPageOrigin.Controls.Add(label20);
            tabPageOrigin.Controls.Add(label21);
            tabPageOrigin.Controls.Add(label22);
            tabPageOrigin.Controls.Add(textBoxOrgAccDecTime);
            tabPageOrigin.Controls.Add(label25);
            tabPageOrigin.Controls.Add(label26);
            tabPageOrigin.Controls.Add(textBoxOrgSpeed);
            tabPageOrigin.Controls.Add(label27);
            tabPageOrigin.Controls.Add(label28);
            tabPageOrigin.Controls.Add(textBoxOrgSearchSpd);
            resources.ApplyResources(tabPageOrigin, "tabPageOrigin");
            tabPageOrigin.Name = "tabPageOrigin";
            tabPageOrigin.UseVisualStyleBackColor = true;
            // 
            // comboBoxOrgDir
            // 
            comboBoxOrgDir.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxOrgDir.FormattingEnabled = true;
            resources.ApplyResources(comboBoxOrgDir, "comboBoxOrgDir");
            comboBoxOrgDir.Name = "comboBoxOrgDir";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // groupBoxPosStatus
            // 
            groupBoxPosStatus.Controls.Add(flowLayoutPanelPosition);
            groupBoxPosStatus.Controls.Add(buttonClearPos);
            resources.ApplyResources(groupBoxPosStatus, "groupBoxPosStatus");
            groupBoxPosStatus.Name = "groupBoxPosStatus";
            groupBoxPosStatus.TabStop = false;
            // 
            // flowLayoutPanelPosition
            // 
            resources.ApplyResources(flowLayoutPanelPosition, "flowLayoutPanelPosition");
            flowLayoutPanelPosition.Name = "flowLayoutPanelPosition";
            // 
            // buttonClearPos
            // 
            resources.ApplyResources(buttonClearPos, "buttonClearPos");
            buttonClearPos.Name = "buttonClearPos";
            buttonClearPos.UseVisualStyleBackColor = true;
            buttonClearPos.Click += buttonClearPos_Click;
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // groupBoxAxisStatus
            // 
            groupBoxAxisStatus.Controls.Add(flowLayoutPanelAxisStatus);
            resources.ApplyResources(groupBoxAxisStatus, "groupBoxAxisStatus");
            groupBoxAxisStatus.Name = "groupBoxAxisStatus";
            groupBoxAxisStatus.TabStop = false;
            // 
            // flowLayoutPanelAxisStatus
            // 
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus00);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus01);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus02);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus03);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus04);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus05);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus06);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus07);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus08);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus09);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus10);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus11);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus12);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus13);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus14);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus15);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus16);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus17);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus18);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus19);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus20);
            flowLayoutPanelAxisStatus.Controls.Add(ucioStatus21);
            resources.ApplyResources(flowLayoutPanelAxisStatus, "flowLayoutPanelAxisStatus");
            flowLayoutPanelAxisStatus.Name = "flowLayoutPanelAxisStatus";
            // 
            // ucioStatus00 ~ ucioStatus21
            // 
            ucioStatus00.Caption = "Drive Error";
            resources.ApplyResources(ucioStatus00, "ucioStatus00");
            ucioStatus00.Name = "ucioStatus00";
            ucioStatus00.Status = false;
            ucioStatus00.Type = false;
            ucioStatus01.Caption = "H/W +Limit";
            resources.ApplyResources(ucioStatus01, "ucioStatus01");
            ucioStatus01.Name = "ucioStatus01";
            ucioStatus01.Status = false;
            ucioStatus01.Type = false;
            ucioStatus02.Caption = "H/W -Limit";
            resources.ApplyResources(ucioStatus02, "ucioStatus02");
            ucioStatus02.Name = "ucioStatus02";
            ucioStatus02.Status = false;
            ucioStatus02.Type = false;
            ucioStatus03.Caption = "S/W +Limit";
            resources.ApplyResources(ucioStatus03, "ucioStatus03");
            ucioStatus03.Name = "ucioStatus03";
            ucioStatus03.Status = false;
            ucioStatus03.Type = false;
            ucioStatus04.Caption = "S/W -Limit";
            resources.ApplyResources(ucioStatus04, "ucioStatus04");
            ucioStatus04.Name = "ucioStatus04";
            ucioStatus04.Status = false;
            ucioStatus04.Type = false;
            ucioStatus05.Caption = "Origin Sensor";
            resources.ApplyResources(ucioStatus05, "ucioStatus05");
            ucioStatus05.Name = "ucioStatus05";
            ucioStatus05.Status = false;
            ucioStatus05.Type = false;
            ucioStatus06.Caption = "Z Pulse";
            resources.ApplyResources(ucioStatus06, "ucioStatus06");
            ucioStatus06.Name = "ucioStatus06";
            ucioStatus06.Status = false;
            ucioStatus06.Type = false;
            ucioStatus07.Caption = "Safety Act";
            resources.ApplyResources(ucioStatus07, "ucioStatus07");
            ucioStatus07.Name = "ucioStatus07";
            ucioStatus07.Status = false;
            ucioStatus07.Type = false;
            ucioStatus08.Caption = "Brake";
            resources.ApplyResources(ucioStatus08, "ucioStatus08");
            ucioStatus08.Name = "ucioStatus08";
            ucioStatus08.Status = false;
            ucioStatus08.Type = false;
            ucioStatus09.Caption = "";
            resources.ApplyResources(ucioStatus09, "ucioStatus09");
            ucioStatus09.Name = "ucioStatus09";
            ucioStatus09.Status = false;
            ucioStatus09.Type = false;
            ucioStatus10.Caption = "";
            resources.ApplyResources(ucioStatus10, "ucioStatus10");
            ucioStatus10.Name = "ucioStatus10";
            ucioStatus10.Status = false;
            ucioStatus10.Type = false;
            ucioStatus11.Caption = "Servo On";
            resources.ApplyResources(ucioStatus11, "ucioStatus11");
            ucioStatus11.Name = "ucioStatus11";
            ucioStatus11.Status = false;
            ucioStatus11.Type = false;
            ucioStatus12.Caption = "Inposition";
            resources.ApplyResources(ucioStatus12, "ucioStatus12");
            ucioStatus12.Name = "ucioStatus12";
            ucioStatus12.Status = false;
            ucioStatus12.Type = false;
            ucioStatus13.Caption = "Org Returning";
            resources.ApplyResources(ucioStatus13, "ucioStatus13");
            ucioStatus13.Name = "ucioStatus13";
            ucioStatus13.Status = false;
            ucioStatus13.Type = false;
            ucioStatus14.Caption = "Org Ret OK";
            resources.ApplyResources(ucioStatus14, "ucioStatus14");
            ucioStatus14.Name = "ucioStatus14";
            ucioStatus14.Status = false;
            ucioStatus14.Type = false;
            ucioStatus15.Caption = "Motion DIR";
            resources.ApplyResources(ucioStatus15, "ucioStatus15");
            ucioStatus15.Name = "ucioStatus15";
            ucioStatus15.Status = false;
            ucioStatus15.Type = false;
            ucioStatus16.Caption = "Motioning";
            resources.ApplyResources(ucioStatus16, "ucioStatus16");
            ucioStatus16.Name = "ucioStatus16";
            ucioStatus16.Status = false;
            ucioStatus16.Type = false;
            ucioStatus17.Caption = "Motion Accel";
            resources.ApplyResources(ucioStatus17, "ucioStatus17");
            ucioStatus17.Name = "ucioStatus17";
            ucioStatus17.Status = false;
            ucioStatus17.Type = false;
            ucioStatus18.Caption = "Motion Decel";
            resources.ApplyResources(ucioStatus18, "ucioStatus18");
            ucioStatus18.Name = "ucioStatus18";
            ucioStatus18.Status = false;
            ucioStatus18.Type = false;
            ucioStatus19.Caption = "Motion Const";
            resources.ApplyResources(ucioStatus19, "ucioStatus19");
            ucioStatus19.Name = "ucioStatus19";
            ucioStatus19.Status = false;
            ucioStatus19.Type = false;
            ucioStatus20.Caption = "Push State";
            resources.ApplyResources(ucioStatus20, "ucioStatus20");
            ucioStatus20.Name = "ucioStatus20";
            ucioStatus20.Status = false;
            ucioStatus20.Type = false;
            ucioStatus21.Caption = "Push Detected";
            resources.ApplyResources(ucioStatus21, "ucioStatus21");
            ucioStatus21.Name = "ucioStatus21";
            ucioStatus21.Status = false;
            ucioStatus21.Type = false;
            // 
            // buttonAlarmReset
            // 
            resources.ApplyResources(buttonAlarmReset, "buttonAlarmReset");
            buttonAlarmReset.Name = "buttonAlarmReset";
            buttonAlarmReset.UseVisualStyleBackColor = true;
            buttonAlarmReset.Click += buttonAlarmReset_Click;
            // 
            // buttonON
            // 
            resources.ApplyResources(buttonON, "buttonON");
            buttonON.Name = "buttonON";
            buttonON.UseVisualStyleBackColor = true;
            buttonON.Click += buttonON_Click;
            // 
            // textBoxAccelTime
            // 
            resources.ApplyResources(textBoxAccelTime, "textBoxAccelTime");
            textBoxAccelTime.Name = "textBoxAccelTime";
            // 
            // buttonOFF
            // 
            resources.ApplyResources(buttonOFF, "buttonOFF");
            buttonOFF.Name = "buttonOFF";
            buttonOFF.UseVisualStyleBackColor = true;
            buttonOFF.Click += buttonOFF_Click;
            // 
            // label13, label14
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // textBoxMoveSpd, textBoxCmdPos
            // 
            resources.ApplyResources(textBoxMoveSpd, "textBoxMoveSpd");
            textBoxMoveSpd.Name = "textBoxMoveSpd";
            resources.ApplyResources(textBoxCmdPos, "textBoxCmdPos");
            textBoxCmdPos.Name = "textBoxCmdPos";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // tabPageSingleMove
            // 
            tabPageSingleMove.Controls.Add(buttonPJog);
            tabPageSingleMove.Controls.Add(buttonNJog);
            tabPageSingleMove.Controls.Add(buttonINCMove);
            tabPageSingleMove.Controls.Add(buttonDECMove);
            tabPageSingleMove.Controls.Add(buttonABSMove);
            tabPageSingleMove.Controls.Add(label17);
            tabPageSingleMove.Controls.Add(label18);
            tabPageSingleMove.Controls.Add(textBoxDecelTime);
            tabPageSingleMove.Controls.Add(label15);
            tabPageSingleMove.Controls.Add(label16);
            tabPageSingleMove.Controls.Add(textBoxAccelTime);
            tabPageSingleMove.Controls.Add(label13);
            tabPageSingleMove.Controls.Add(label14);
            tabPageSingleMove.Controls.Add(textBoxMoveSpd);
            tabPageSingleMove.Controls.Add(label9);
            tabPageSingleMove.Controls.Add(label10);
            tabPageSingleMove.Controls.Add(textBoxCmdPos);
            resources.ApplyResources(tabPageSingleMove, "tabPageSingleMove");
            tabPageSingleMove.Name = "tabPageSingleMove";
            tabPageSingleMove.UseVisualStyleBackColor = true;
            // 
            // tabControlMotion
            // 
            tabControlMotion.Controls.Add(tabPageSingleMove);
            tabControlMotion.Controls.Add(tabPageOrigin);
            tabControlMotion.Controls.Add(tabPagePushMove);
            resources.ApplyResources(tabControlMotion, "tabControlMotion");
            tabControlMotion.Name = "tabControlMotion";
            tabControlMotion.SelectedIndex = 0;
            // 
            // tabPagePushMove
            // 
            tabPagePushMove.Controls.Add(buttonPushNonStop);
            tabPagePushMove.Controls.Add(buttonPushStop);
            tabPagePushMove.Controls.Add(label24);
            tabPagePushMove.Controls.Add(label19);
            tabPagePushMove.Controls.Add(label2);
            tabPagePushMove.Controls.Add(label23);
            tabPagePushMove.Controls.Add(label12);
            tabPagePushMove.Controls.Add(label3);
            tabPagePushMove.Controls.Add(textBoxPullback);
            tabPagePushMove.Controls.Add(textBoxPushRatio);
            tabPagePushMove.Controls.Add(textBoxPushDecel);
            tabPagePushMove.Controls.Add(label4);
            tabPagePushMove.Controls.Add(label5);
            tabPagePushMove.Controls.Add(textBoxPushAccel);
            tabPagePushMove.Controls.Add(label6);
            tabPagePushMove.Controls.Add(label7);
            tabPagePushMove.Controls.Add(textBoxPushSpd);
            tabPagePushMove.Controls.Add(label8);
            tabPagePushMove.Controls.Add(label11);
            tabPagePushMove.Controls.Add(textBoxPushPos);
            resources.ApplyResources(tabPagePushMove, "tabPagePushMove");
            tabPagePushMove.Name = "tabPagePushMove";
            tabPagePushMove.UseVisualStyleBackColor = true;
            // 
            // buttonPushNonStop
            // 
            resources.ApplyResources(buttonPushNonStop, "buttonPushNonStop");
            buttonPushNonStop.Name = "buttonPushNonStop";
            buttonPushNonStop.UseVisualStyleBackColor = true;
            buttonPushNonStop.Click += buttonPushNonStop_Click;
            // 
            // buttonPushStop
            // 
            resources.ApplyResources(buttonPushStop, "buttonPushStop");
            buttonPushStop.Name = "buttonPushStop";
            buttonPushStop.UseVisualStyleBackColor = true;
            buttonPushStop.Click += buttonPushStop_Click;
            // 
            // labels of push move
            // 
            resources.ApplyResources(label24, "label24");
            label24.Name = "label24";
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // textBoxPullback, textBoxPushRatio, textBoxPushDecel
            // 
            resources.ApplyResources(textBoxPullback, "textBoxPullback");
            textBoxPullback.Name = "textBoxPullback";
            resources.ApplyResources(textBoxPushRatio, "textBoxPushRatio");
            textBoxPushRatio.Name = "textBoxPushRatio";
            resources.ApplyResources(textBoxPushDecel, "textBoxPushDecel");
            textBoxPushDecel.Name = "textBoxPushDecel";
            // 
            // label4, label5
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // textBoxPushAccel
            // 
            resources.ApplyResources(textBoxPushAccel, "textBoxPushAccel");
            textBoxPushAccel.Name = "textBoxPushAccel";
            // 
            // label6, label7
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // textBoxPushSpd
            // 
            resources.ApplyResources(textBoxPushSpd, "textBoxPushSpd");
            textBoxPushSpd.Name = "textBoxPushSpd";
            // 
            // label8, label11
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // textBoxPushPos
            // 
            resources.ApplyResources(textBoxPushPos, "textBoxPushPos");
            textBoxPushPos.Name = "textBoxPushPos";
            // 
            // groupBoxStop
            // 
            groupBoxStop.Controls.Add(buttonSTOP);
            groupBoxStop.Controls.Add(buttonESTOP);
            resources.ApplyResources(groupBoxStop, "groupBoxStop");
            groupBoxStop.Name = "groupBoxStop";
            groupBoxStop.TabStop = false;
            // 
            // buttonSTOP
            // 
            resources.ApplyResources(buttonSTOP, "buttonSTOP");
            buttonSTOP.Name = "buttonSTOP";
            buttonSTOP.UseVisualStyleBackColor = true;
            buttonSTOP.Click += buttonSTOP_Click;
            // 
            // buttonESTOP
            // 
            resources.ApplyResources(buttonESTOP, "buttonESTOP");
            buttonESTOP.Name = "buttonESTOP";
            buttonESTOP.UseVisualStyleBackColor = true;
            buttonESTOP.Click += buttonESTOP_Click;
            // 
            // pictureBoxONOFF
            // 
            pictureBoxONOFF.Image = Properties.Resources.Image_SVOFF;
            resources.ApplyResources(pictureBoxONOFF, "pictureBoxONOFF");
            pictureBoxONOFF.Name = "pictureBoxONOFF";
            pictureBoxONOFF.TabStop = false;
            // 
            // groupBoxControl
            // 
            groupBoxControl.Controls.Add(buttonAlarmReset);
            groupBoxControl.Controls.Add(buttonON);
            groupBoxControl.Controls.Add(buttonOFF);
            groupBoxControl.Controls.Add(pictureBoxONOFF);
            resources.ApplyResources(groupBoxControl, "groupBoxControl");
            groupBoxControl.Name = "groupBoxControl";
            groupBoxControl.TabStop = false;
            // 
            // groupBoxDriveEvent
            // 
            groupBoxDriveEvent.Controls.Add(flowLayoutPanelEvent);
            resources.ApplyResources(groupBoxDriveEvent, "groupBoxDriveEvent");
            groupBoxDriveEvent.Name = "groupBoxDriveEvent";
            groupBoxDriveEvent.TabStop = false;
            // 
            // flowLayoutPanelEvent
            // 
            flowLayoutPanelEvent.Controls.Add(ucioEvent00);
            flowLayoutPanelEvent.Controls.Add(ucioEvent01);
            flowLayoutPanelEvent.Controls.Add(ucioEvent02);
            flowLayoutPanelEvent.Controls.Add(ucioEvent03);
            flowLayoutPanelEvent.Controls.Add(ucioEvent04);
            flowLayoutPanelEvent.Controls.Add(ucioEvent05);
            flowLayoutPanelEvent.Controls.Add(ucioEvent06);
            flowLayoutPanelEvent.Controls.Add(ucioEvent07);
            flowLayoutPanelEvent.Controls.Add(ucioEvent08);
            flowLayoutPanelEvent.Controls.Add(ucioEvent09);
            flowLayoutPanelEvent.Controls.Add(ucioEvent10);
            flowLayoutPanelEvent.Controls.Add(ucioEvent11);
            flowLayoutPanelEvent.Controls.Add(ucioEvent12);
            flowLayoutPanelEvent.Controls.Add(ucioEvent13);
            flowLayoutPanelEvent.Controls.Add(ucioEvent14);
            flowLayoutPanelEvent.Controls.Add(ucioEvent15);
            resources.ApplyResources(flowLayoutPanelEvent, "flowLayoutPanelEvent");
            flowLayoutPanelEvent.Name = "flowLayoutPanelEvent";
            // 
            // ucioEvent00 ~ ucioEvent15
            // 
            ucioEvent00.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent00, "ucioEvent00");
            ucioEvent00.Name = "ucioEvent00";
            ucioEvent00.Status = false;
            ucioEvent00.Type = false;
            ucioEvent01.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent01, "ucioEvent01");
            ucioEvent01.Name = "ucioEvent01";
            ucioEvent01.Status = false;
            ucioEvent01.Type = false;
            ucioEvent02.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent02, "ucioEvent02");
            ucioEvent02.Name = "ucioEvent02";
            ucioEvent02.Status = false;
            ucioEvent02.Type = false;
            ucioEvent03.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent03, "ucioEvent03");
            ucioEvent03.Name = "ucioEvent03";
            ucioEvent03.Status = false;
            ucioEvent03.Type = false;
            ucioEvent04.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent04, "ucioEvent04");
            ucioEvent04.Name = "ucioEvent04";
            ucioEvent04.Status = false;
            ucioEvent04.Type = false;
            ucioEvent05.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent05, "ucioEvent05");
            ucioEvent05.Name = "ucioEvent05";
            ucioEvent05.Status = false;
            ucioEvent05.Type = false;
            ucioEvent06.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent06, "ucioEvent06");
            ucioEvent06.Name = "ucioEvent06";
            ucioEvent06.Status = false;
            ucioEvent06.Type = false;
            ucioEvent07.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent07, "ucioEvent07");
            ucioEvent07.Name = "ucioEvent07";
            ucioEvent07.Status = false;
            ucioEvent07.Type = false;
            ucioEvent08.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent08, "ucioEvent08");
            ucioEvent08.Name = "ucioEvent08";
            ucioEvent08.Status = false;
            ucioEvent08.Type = false;
            ucioEvent09.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent09, "ucioEvent09");
            ucioEvent09.Name = "ucioEvent09";
            ucioEvent09.Status = false;
            ucioEvent09.Type = false;
            ucioEvent10.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent10, "ucioEvent10");
            ucioEvent10.Name = "ucioEvent10";
            ucioEvent10.Status = false;
            ucioEvent10.Type = false;
            ucioEvent11.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent11, "ucioEvent11");
            ucioEvent11.Name = "ucioEvent11";
            ucioEvent11.Status = false;
            ucioEvent11.Type = false;
            ucioEvent12.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent12, "ucioEvent12");
            ucioEvent12.Name = "ucioEvent12";
            ucioEvent12.Status = false;
            ucioEvent12.Type = false;
            ucioEvent13.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent13, "ucioEvent13");
            ucioEvent13.Name = "ucioEvent13";
            ucioEvent13.Status = false;
            ucioEvent13.Type = false;
            ucioEvent14.Caption = "Drive Event";
            resources.ApplyResources(ucioEvent14, "ucioEvent14");
            ucioEvent14.Name = "ucioEvent14";
            ucioEvent14.Status = false;
            ucioEvent14.Type = false;
            ucioEvent15.Caption = "Drive Event";
            flowLayoutPanelEvent.SetFlowBreak(ucioEvent15, true);
            resources.ApplyResources(ucioEvent15, "ucioEvent15");
            ucioEvent15.Name = "ucioEvent15";
            ucioEvent15.Status = false;
            ucioEvent15.Type = false;
            // 
            // SubFormMotionTest
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(groupBoxDriveEvent);
            Controls.Add(groupBoxOutputs);
            Controls.Add(groupBoxErrorCode);
            Controls.Add(groupBoxInputs);
            Controls.Add(groupBoxPosStatus);
            Controls.Add(groupBoxAxisStatus);
            Controls.Add(tabControlMotion);
            Controls.Add(groupBoxStop);
            Controls.Add(groupBoxControl);
            MinimizeBox = false;
            Name = "SubFormMotionTest";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += SubFormMotionTest_FormClosing;
            Load += SubFormMotionTest_Load;
            groupBoxOutputs.ResumeLayout(false);
            flowLayoutPanelOutputs.ResumeLayout(false);
            groupBoxErrorCode.ResumeLayout(false);
            groupBoxErrorCode.PerformLayout();
            groupBoxInputs.ResumeLayout(false);
            flowLayoutPanelInputs.ResumeLayout(false);
            tabPageOrigin.ResumeLayout(false);
            tabPageOrigin.PerformLayout();
            groupBoxPosStatus.ResumeLayout(false);
            groupBoxAxisStatus.ResumeLayout(false);
            flowLayoutPanelAxisStatus.ResumeLayout(false);
            tabPageSingleMove.ResumeLayout(false);
            tabPageSingleMove.PerformLayout();
            tabControlMotion.ResumeLayout(false);
            tabPagePushMove.ResumeLayout(false);
            tabPagePushMove.PerformLayout();
            groupBoxStop.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxONOFF).EndInit();
            groupBoxControl.ResumeLayout(false);
            groupBoxDriveEvent.ResumeLayout(false);
            flowLayoutPanelEvent.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
