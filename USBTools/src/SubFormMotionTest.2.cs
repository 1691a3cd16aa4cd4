/*
 * Runs a Windows Forms window that drives one motion axis by hand over the VCPComm_Manager link.
 * It shows the axis status flags, position values, the drive error code and the general-purpose
 * input and output bits, and its buttons move, jog, home, push, switch on or off, stop and toggle
 * outputs. On load, InitializeViewDataBeforeLoading looks up device objects by name, builds status
 * bit masks from their bit comments and lays out the view. InitializeViewData then runs either at
 * once or from the manager's object loading queue, registers the watched objects and sets
 * bUpdateMotionTestWatch, which is the flag that lets CyclicUpdateViewData repaint. Each motion
 * button first writes its parameters through one Apply method and sends a value to OBJ_COMMAND
 * only if every one of those writes succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USB_VCP_V1;
using USBTools.Properties;

namespace USBTools
{
	public class SubFormMotionTest : Form, ISubForm
	{
		/// <summary>
		/// Shared manager instance taken in the constructor; every handler checks IsConnected and
		/// Objects.Loaded on it before writing anything.
		/// </summary>
		private readonly VCPComm_Manager m_Manager;

		/// <summary>
		/// Looked up by name and null when the device has no such object; CyclicUpdateViewData then
		/// passes 0 for its bits, and no homing masks are set.
		/// </summary>
		private ObjectInfo m_OBJ_HP_STATUS;

		/// <summary>
		/// Looked up by name and may be null; then the push bits read as 0 and the push masks stay
		/// unset.
		/// </summary>
		private ObjectInfo m_OBJ_PP_STATUS;

		/// <summary>
		/// Holds the masks set in InitializeViewDataBeforeLoading and the flags decoded from the
		/// polled status words, read by CyclicUpdateViewData and by buttonON_Click for SafetyAct.
		/// </summary>
		private readonly AxisStatusMask m_AxisStatusMask = new AxisStatusMask();

		/// <summary>
		/// One node per non-optional position entry, rebuilt on each StartInitialLoading and
		/// refreshed on every cycle.
		/// </summary>
		private readonly List<UCStatusNode> m_PositionStatus = new List<UCStatusNode>();

		/// <summary>
		/// Starts at 0, so the error label stays blank until the device reports a nonzero code.
		/// </summary>
		private int m_ErrorCodeBackup;

		/// <summary>
		/// The controls that EnableControls switches together; labels, status indicators and input
		/// buttons are not in it.
		/// </summary>
		private readonly List<Control> m_lstControls = new List<Control>();

		/// <summary>
		/// Starts true to match the designer default of enabled controls, so EnableControls only
		/// acts when the busy state first changes.
		/// </summary>
		private bool m_flagControlsEnabled = true;

		/// <summary>
		/// With its initial DateTime.MinValue the busy check at the end of CyclicUpdateViewData
		/// runs on the first refresh. Once it fires, it re-arms itself one second ahead.
		/// </summary>
		private DateTime m_NetworkBusyCheckTimer = DateTime.MinValue;

		/// <summary>
		/// Index i shows bit i of the input object's value.
		/// </summary>
		private Button[] m_btnInputs;

		/// <summary>
		/// Index i shows and toggles bit i of the output object's value; buttonOutputs_Click
		/// searches this array to find the clicked bit.
		/// </summary>
		private Button[] m_btnOutputs;

		/// <summary>
		/// Last input word painted; starts at 0, matching the buttons' initial Snow colour.
		/// </summary>
		private uint m_Inputbackup;

		/// <summary>
		/// Last output word painted, and the base that buttonOutputs_Click flips a bit in, so a
		/// click builds on the most recently polled value.
		/// </summary>
		private uint m_Outputbackup;

		/// <summary>
		/// May be null; the input refresh in CyclicUpdateViewData is then skipped.
		/// </summary>
		private ObjectInfo m_OBJ_GINPUT;

		/// <summary>
		/// May be null; the output refresh is skipped and output clicks return without writing.
		/// </summary>
		private ObjectInfo m_OBJ_GOUTPUT;

		/// <summary>
		/// Its current value is subtracted from the target speed before every acceleration or
		/// deceleration rate is computed.
		/// </summary>
		private ObjectInfo m_OBJ_START_SPD;

		private ObjectInfo m_OBJ_MOVE_SPD;

		/// <summary>
		/// Its min and max clamp the computed acceleration rate in the position, jog and push
		/// moves.
		/// </summary>
		private ObjectInfo m_OBJ_POS_ACCR;

		/// <summary>
		/// Its min and max clamp the computed deceleration rate in the same three moves.
		/// </summary>
		private ObjectInfo m_OBJ_POS_DECR;

		/// <summary>
		/// Written by every move: the typed position, its negation, a range end for jogging, or 0
		/// for clearing.
		/// </summary>
		private ObjectInfo m_OBJ_TARGET_POS;

		private ObjectInfo m_OBJ_PPS_RATIO;

		private ObjectInfo m_OBJ_PPS_PULLBACK;

		/// <summary>
		/// Kept in the same order as comboBoxOrgMethod's items, so a combo index selects the entry
		/// whose No is written or matched.
		/// </summary>
		private List<HomingMethod> m_lstHomingMethods = new List<HomingMethod>();

		private ObjectInfo m_OBJ_HOME_SEARCH;

		private ObjectInfo m_OBJ_HOME_MOVE;

		private ObjectInfo m_OBJ_HOME_ACCR;

		private ObjectInfo m_OBJ_HOME_METHOD;

		private ObjectInfo m_OBJ_HOME_DIR;

		/// <summary>
		/// The twenty ucioStatus nodes sit in flowLayoutPanel1 in numeric order, and ModelDesc axis
		/// status numbers index that panel to set captions and visibility.
		/// </summary>
		private UCIONode ucioStatus00;

		private UCIONode ucioStatus01;

		private UCIONode ucioStatus02;

		private UCIONode ucioStatus03;

		private UCIONode ucioStatus04;

		private UCIONode ucioStatus05;

		private UCIONode ucioStatus06;

		private UCIONode ucioStatus07;

		private UCIONode ucioStatus08;

		private UCIONode ucioStatus09;

		private UCIONode ucioStatus10;

		private UCIONode ucioStatus11;

		private UCIONode ucioStatus12;

		private UCIONode ucioStatus13;

		private UCIONode ucioStatus14;

		private UCIONode ucioStatus15;

		private UCIONode ucioStatus16;

		private IContainer components;

		private Button buttonPJog;

		private Button buttonNJog;

		private Button buttonINCMove;

		private ComboBox comboBoxOrgMethod;

		private Label label22;

		private GroupBox groupBoxOutputs;

		private FlowLayoutPanel flowLayoutPanel3;

		private Button buttonOutput1;

		private Button buttonOutput2;

		private Button buttonOutput3;

		private Button buttonOutput4;

		private Button buttonOutput5;

		private Button buttonOutput6;

		private Button buttonOutput7;

		private Button buttonOutput8;

		private Button buttonOutput9;

		private TextBox textBoxOrgAccDecTime;

		private Label label25;

		private Label label26;

		private TextBox textBoxOrgSpeed;

		private Label label27;

		private Label label28;

		private Button buttonMoveOrigin;

		private GroupBox groupBoxErrorCode;

		private Label labelErrorCode;

		private Label label20;

		private Button buttonDECMove;

		private Label label21;

		private Label label17;

		private Label label18;

		private Button buttonABSMove;

		private TextBox textBoxOrgSearchSpd;

		private TextBox textBoxDecelTime;

		private Label label15;

		private Label label16;

		private GroupBox groupBoxInputs;

		private FlowLayoutPanel flowLayoutPanel2;

		private Button buttonInput1;

		private Button buttonInput2;

		private Button buttonInput3;

		private Button buttonInput4;

		private Button buttonInput5;

		private Button buttonInput6;

		private Button buttonInput7;

		private Button buttonInput8;

		private Button buttonInput9;

		private TabPage tabPageOrigin;

		private GroupBox groupBox1;

		private FlowLayoutPanel flowLayoutPanelPosition;

		private Button buttonClearPos;

		private Label label10;

		private GroupBox groupBox2;

		private FlowLayoutPanel flowLayoutPanel1;

		private Button buttonAlarmReset;

		private Button buttonON;

		private TextBox textBoxAccelTime;

		private Button buttonOFF;

		private Label label13;

		private Label label14;

		private TextBox textBoxMoveSpd;

		private TextBox textBoxCmdPos;

		private Label label9;

		private TabPage tabPageSingleMove;

		private TabControl tabControlMotion;

		private GroupBox groupBoxStop;

		private Button buttonSTOP;

		private Button buttonESTOP;

		private PictureBox pictureBoxONOFF;

		private GroupBox groupBoxControl;

		private UCIONode ucioStatus17;

		private ComboBox comboBoxOrgDir;

		private Label label1;

		private TabPage tabPagePushMove;

		private Button buttonPushNonStop;

		private Button buttonPushStop;

		private Label label2;

		private Label label3;

		private TextBox textBoxPushDecel;

		private Label label4;

		private Label label5;

		private TextBox textBoxPushAccel;

		private Label label6;

		private Label label7;

		private TextBox textBoxPushSpd;

		private Label label8;

		private Label label11;

		private TextBox textBoxPushPos;

		private Label label24;

		private Label label19;

		private Label label23;

		private Label label12;

		private TextBox textBoxPullback;

		private TextBox textBoxPushRatio;

		private UCIONode ucioStatus18;

		private UCIONode ucioStatus19;

		public SubFormMotionTest()
		{
			InitializeComponent();
			// The singleton must be taken after InitializeComponent and before
			// StartInitialLoading, which runs from the Load event.
			m_Manager = VCPComm_Manager.Instance;
			// The array order fixes the bit mapping: buttonInput1 is bit 0 and buttonInput9 is bit
			// 8.
			m_btnInputs = new Button[9] { buttonInput1, buttonInput2, buttonInput3, buttonInput4, buttonInput5, buttonInput6, buttonInput7, buttonInput8, buttonInput9 };
			m_btnOutputs = new Button[9] { buttonOutput1, buttonOutput2, buttonOutput3, buttonOutput4, buttonOutput5, buttonOutput6, buttonOutput7, buttonOutput8, buttonOutput9 };
			// Only output buttons get a click handler; input buttons only display state.
			Button[] btnOutputs = m_btnOutputs;
			foreach (Button button in btnOutputs)
			{
				button.Click += buttonOutputs_Click;
			}
			// Listing the tab control disables all three tab pages together, and the text boxes
			// inside them are also listed one by one.
			m_lstControls.Add(tabControlMotion);
			m_lstControls.Add(textBoxCmdPos);
			m_lstControls.Add(textBoxMoveSpd);
			m_lstControls.Add(textBoxAccelTime);
			m_lstControls.Add(textBoxDecelTime);
			m_lstControls.Add(buttonABSMove);
			m_lstControls.Add(buttonINCMove);
			m_lstControls.Add(buttonDECMove);
			m_lstControls.Add(buttonNJog);
			m_lstControls.Add(buttonPJog);
			m_lstControls.Add(textBoxOrgSearchSpd);
			m_lstControls.Add(textBoxOrgSpeed);
			m_lstControls.Add(textBoxOrgAccDecTime);
			m_lstControls.Add(comboBoxOrgMethod);
			m_lstControls.Add(comboBoxOrgDir);
			m_lstControls.Add(buttonMoveOrigin);
			m_lstControls.Add(textBoxPushPos);
			m_lstControls.Add(textBoxPushSpd);
			m_lstControls.Add(textBoxPushAccel);
			m_lstControls.Add(textBoxPushDecel);
			m_lstControls.Add(textBoxPushRatio);
			m_lstControls.Add(textBoxPullback);
			m_lstControls.Add(buttonPushNonStop);
			m_lstControls.Add(buttonPushStop);
			m_lstControls.Add(buttonClearPos);
			m_lstControls.Add(buttonON);
			m_lstControls.Add(buttonOFF);
			m_lstControls.Add(buttonAlarmReset);
			m_lstControls.Add(buttonSTOP);
			m_lstControls.Add(buttonESTOP);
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

		/// <summary>
		/// Uses the generic failure text alone when no message exists for the code, and otherwise
		/// formats the generic text with the specific message.
		/// </summary>
		private static void ShowWriteFailMessage(byte errorCode)
		{
			string text = FormMain.GetObjectWriteErrorMessage(errorCode);
			text = ((text.Length > 0) ? string.Format(Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Resources.MESSAGE_CMD_FAIL, text) : Resources.MESSAGE_CMD_FAIL);
			MessageBox.Show(text, Resources.TITLE_WND_MOTION_TEST, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Loading starts when the form is first shown, not in the constructor.
		/// </summary>
		private void SubFormMotionTest_Load(object sender, EventArgs e)
		{
			StartInitialLoading();
		}

		private void SubFormMotionTest_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Clearing this flag stops CyclicUpdateViewData from touching this form's controls
			// after it closes.
			m_Manager.bUpdateMotionTestWatch = false;
		}

		private void buttonClearPos_Click(object sender, EventArgs e)
		{
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded)
			{
				byte errorCode;
				// Writes a target of 0 first; command value 39 is sent only if that write
				// succeeded, and at most one message box appears.
				if (!m_Manager.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, 0, out errorCode))
				{
					ShowWriteFailMessage(errorCode);
				}
				else if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 39, out errorCode))
				{
					ShowWriteFailMessage(errorCode);
				}
			}
		}

		private void buttonABSMove_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// The && chain stops at the first false, so the command is not sent when not
			// connected, not loaded or when ApplyPositionObjects fails; that method shows its own
			// error, so this box only reports the command write.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyPositionObjects(bDEC: false) && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 257, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonDECMove_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// Same as the absolute move except that ApplyPositionObjects negates the typed
			// position and the command value is 258.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyPositionObjects(bDEC: true) && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonINCMove_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// Writes the typed position unchanged and then the same command value 258 as the DEC
			// move.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyPositionObjects(bDEC: false) && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonNJog_KeyDown(object sender, KeyEventArgs e)
		{
			byte errorCode;
			// Only Space counts. Holding the key repeats KeyDown, so parameters and command are
			// written again on each repeat; ApplyJogObjects aims at the low end of the position
			// range.
			if (e.KeyCode == Keys.Space && m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyJogObjects(bDEC: true) && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonNJog_KeyUp(object sender, KeyEventArgs e)
		{
			byte errorCode;
			// Releasing Space writes 34, the same value the STOP button sends, which ends the jog.
			if (e.KeyCode == Keys.Space && m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonPJog_KeyDown(object sender, KeyEventArgs e)
		{
			byte errorCode;
			// Positive jog: ApplyJogObjects aims at the position object's maximum before the
			// command is sent.
			if (e.KeyCode == Keys.Space && m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyJogObjects(bDEC: false) && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonPJog_KeyUp(object sender, KeyEventArgs e)
		{
			byte errorCode;
			// Same stop on release as the negative jog.
			if (e.KeyCode == Keys.Space && m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonNJog_MouseDown(object sender, MouseEventArgs e)
		{
			byte errorCode;
			// Mouse jog starts on left-button press only; other buttons do nothing.
			if (e.Button == MouseButtons.Left && m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyJogObjects(bDEC: true) && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonNJog_MouseUp(object sender, MouseEventArgs e)
		{
			byte errorCode;
			// Releasing the left button writes 34 whether or not the press managed to start the
			// jog.
			if (e.Button == MouseButtons.Left && m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonPJog_MouseDown(object sender, MouseEventArgs e)
		{
			byte errorCode;
			// Positive mouse jog, with the same parameter path as the Space key.
			if (e.Button == MouseButtons.Left && m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyJogObjects(bDEC: false) && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 258, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonPJog_MouseUp(object sender, MouseEventArgs e)
		{
			byte errorCode;
			// Left-button release stops the positive jog with value 34.
			if (e.Button == MouseButtons.Left && m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonMoveOrigin_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// ApplyHomingObjects returns false when the home method object is missing, so no
			// homing command is sent then.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyHomingObjects() && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 1537, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonPushStop_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// Both push buttons write identical parameters; they differ only in the command value,
			// 338 here and 340 for the other.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyPosPushObjects() && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 338, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonPushNonStop_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// Sends 340 after the same push parameters as the other push button.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && ApplyPosPushObjects() && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 340, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonON_Click(object sender, EventArgs e)
		{
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded)
			{
				byte errorCode;
				// When SafetyAct is set, 53 is written first: if that fails the error is shown and
				// 37 is skipped; if it succeeds, or SafetyAct is clear, the else branch writes 37.
				if (m_AxisStatusMask.SafetyAct && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 53, out errorCode))
				{
					ShowWriteFailMessage(errorCode);
				}
				else if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 37, out errorCode))
				{
					ShowWriteFailMessage(errorCode);
				}
			}
		}

		private void buttonOFF_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// One write of 36, with no parameter step.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 36, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonAlarmReset_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// One write of 38.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 38, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonSTOP_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// Writes 34, the value the jog buttons also send on release.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 34, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonESTOP_Click(object sender, EventArgs e)
		{
			byte errorCode;
			// Writes 35.
			if (m_Manager.IsConnected() && m_Manager.Objects.Loaded && !m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 35, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		private void buttonOutputs_Click(object sender, EventArgs e)
		{
			if (!m_Manager.IsConnected() || !m_Manager.Objects.Loaded || m_OBJ_GOUTPUT == null)
			{
				return;
			}
			// Finds the clicked button by reference; the array index is the bit number.
			int outputIndex = -1;
			for (int i = 0; i < m_btnOutputs.Length; i++)
			{
				if (sender.Equals(m_btnOutputs[i]))
				{
					outputIndex = i;
					break;
				}
			}
			// Guards against a sender that is not one of the output buttons.
			if (outputIndex < 0 || outputIndex >= m_btnOutputs.Length)
			{
				return;
			}
			uint outputs = m_Outputbackup;
			// Flips one bit of the last polled word: with a backup of 5 (bits 0 and 2), clicking
			// buttonOutput2 (index 1) writes 7. Button colours change only when a later poll reads
			// the new value.
			outputs ^= (uint)(1 << outputIndex);
			byte errorCode;
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_GOUTPUT.ID, (int)outputs, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
			}
		}

		/// <summary>
		/// Called from the Load event and public through ISubForm, so it can rebuild the view
		/// again.
		/// </summary>
		public void StartInitialLoading()
		{
			// Object lookups and layout run first so that InitializeViewData, direct or queued,
			// finds the fields and combo items filled.
			InitializeViewDataBeforeLoading();
			if (m_Manager.IsConnected())
			{
				// When connected, the callback waits in the manager's loading queue so device
				// values are present before selections are taken from them.
				m_Manager.Objects.AddLoadingQueueObjectInfo(InitializeViewData);
			}
			else
			{
				// Without a connection the callback runs at once; it skips the device-dependent
				// part when objects are not loaded.
				InitializeViewData();
			}
		}

		public void CyclicUpdateViewData()
		{
			// Nothing but the busy check runs until InitializeViewData has set the watch flag, or
			// after the form is closing.
			if (m_Manager.IsConnected() && m_Manager.bUpdateMotionTestWatch)
			{
				// The indicators and servo picture are rewritten only when SetAxisStatusValue
				// returns true; a missing homing or push object contributes 0.
				if (m_AxisStatusMask.SetAxisStatusValue((uint)m_Manager.Objects.OBJ_STATUS.value, (m_OBJ_HP_STATUS != null) ? ((uint)m_OBJ_HP_STATUS.value) : 0u, (m_OBJ_PP_STATUS != null) ? ((uint)m_OBJ_PP_STATUS.value) : 0u))
				{
					ucioStatus00.Status = m_AxisStatusMask.ErrorAll;
					ucioStatus01.Status = m_AxisStatusMask.HWPLimit;
					ucioStatus02.Status = m_AxisStatusMask.HWNLimit;
					ucioStatus03.Status = m_AxisStatusMask.SWPLimit;
					ucioStatus04.Status = m_AxisStatusMask.SWNLimit;
					ucioStatus05.Status = m_AxisStatusMask.Origin;
					ucioStatus06.Status = m_AxisStatusMask.ZPulse;
					ucioStatus07.Status = m_AxisStatusMask.ServoOn;
					ucioStatus08.Status = m_AxisStatusMask.Inposition;
					ucioStatus09.Status = m_AxisStatusMask.SafetyAct;
					ucioStatus10.Status = m_AxisStatusMask.ExtReady;
					ucioStatus11.Status = m_AxisStatusMask.OrgReturning;
					ucioStatus12.Status = m_AxisStatusMask.OrgRetOK;
					ucioStatus13.Status = m_AxisStatusMask.MotionDir;
					ucioStatus14.Status = m_AxisStatusMask.Motioning;
					ucioStatus15.Status = m_AxisStatusMask.MotionAccel;
					ucioStatus16.Status = m_AxisStatusMask.MotionDecel;
					ucioStatus17.Status = m_AxisStatusMask.MotionConst;
					ucioStatus18.Status = m_AxisStatusMask.PushState;
					ucioStatus19.Status = m_AxisStatusMask.PushDetect;
					// The image is assigned only when the reference differs, which avoids
					// resetting the picture on every pass.
					Image image = (m_AxisStatusMask.ServoOn ? Resources.SVON : Resources.SVOFF);
					if (pictureBoxONOFF.Image != image)
					{
						pictureBoxONOFF.Image = image;
					}
				}
				// Each node reads and shows its own object's value.
				for (int i = 0; i < m_PositionStatus.Count; i++)
				{
					m_PositionStatus[i].UpdateValue();
				}
				// The label changes only when the code changes; a translation with no text falls
				// back to the number, and a code of 0 clears the label and colour.
				if (m_ErrorCodeBackup != m_Manager.Objects.OBJ_ERR_CODE.value)
				{
					m_ErrorCodeBackup = m_Manager.Objects.OBJ_ERR_CODE.value;
					if (m_ErrorCodeBackup != 0)
					{
						string text = m_Manager.LogTranslator.TranslateErrorCode(m_ErrorCodeBackup);
						labelErrorCode.Text = ((text.Length > 0) ? text : m_ErrorCodeBackup.ToString());
						labelErrorCode.BackColor = Color.Bisque;
					}
					else
					{
						labelErrorCode.Text = "";
						labelErrorCode.BackColor = SystemColors.Control;
					}
				}
				// Repaints only on change. With an input value of 5, buttons 1 and 3 (bits 0 and
				// 2) turn LawnGreen and the rest turn Snow.
				if (m_OBJ_GINPUT != null && (int)m_Inputbackup != m_OBJ_GINPUT.value)
				{
					m_Inputbackup = (uint)m_OBJ_GINPUT.value;
					for (int j = 0; j < m_btnInputs.Length; j++)
					{
						m_btnInputs[j].BackColor = (((ulong)m_Inputbackup & (ulong)(1 << j)) != 0L) ? Color.LawnGreen : Color.Snow;
					}
				}
				// Set output bits are painted Tomato, clear ones Snow, again only when the polled
				// word differs from the backup.
				if (m_OBJ_GOUTPUT != null && (int)m_Outputbackup != m_OBJ_GOUTPUT.value)
				{
					m_Outputbackup = (uint)m_OBJ_GOUTPUT.value;
					for (int k = 0; k < m_btnOutputs.Length; k++)
					{
						m_btnOutputs[k].BackColor = (((ulong)m_Outputbackup & (ulong)(1 << k)) != 0L) ? Color.Tomato : Color.Snow;
					}
				}
			}
			// Runs on every call, connected or not, but at most about once per second; a missing
			// network object counts as not busy.
			if (m_NetworkBusyCheckTimer < DateTime.Now)
			{
				EnableControls(m_Manager.Network == null || !m_Manager.Network.NetworkBusy);
				m_NetworkBusyCheckTimer = DateTime.Now.AddSeconds(1.0);
			}
		}

		private void InitializeViewDataBeforeLoading()
		{
			// FindObject results for optional objects may be null; later code checks HP_STATUS,
			// PP_STATUS, GINPUT, GOUTPUT, HOME_METHOD, HOME_DIR and the push ratio and pullback
			// objects before using them.
			m_OBJ_HP_STATUS = m_Manager.Objects.FindObject("OBJ_HP_STATUS");
			m_OBJ_PP_STATUS = m_Manager.Objects.FindObject("OBJ_PP_STATUS");
			m_OBJ_START_SPD = m_Manager.Objects.FindObject("OBJ_START_SPD");
			m_OBJ_MOVE_SPD = m_Manager.Objects.FindObject("OBJ_MOVE_SPD");
			m_OBJ_POS_ACCR = m_Manager.Objects.FindObject("OBJ_POS_ACCR");
			m_OBJ_POS_DECR = m_Manager.Objects.FindObject("OBJ_POS_DECR");
			m_OBJ_TARGET_POS = m_Manager.Objects.FindObject("OBJ_TARGET_POS");
			m_OBJ_PPS_RATIO = m_Manager.Objects.FindObject("OBJ_PPS_RATIO");
			m_OBJ_PPS_PULLBACK = m_Manager.Objects.FindObject("OBJ_PPS_PULLBACK");
			m_OBJ_HOME_SEARCH = m_Manager.Objects.FindObject("OBJ_HOME_SEARCH");
			m_OBJ_HOME_MOVE = m_Manager.Objects.FindObject("OBJ_HOME_MOVE");
			m_OBJ_HOME_ACCR = m_Manager.Objects.FindObject("OBJ_HOME_ACCR");
			m_OBJ_HOME_METHOD = m_Manager.Objects.FindObject("OBJ_HOME_METHOD");
			m_OBJ_HOME_DIR = m_Manager.Objects.FindObject("OBJ_HOME_DIR");
			m_OBJ_GINPUT = m_Manager.Objects.FindObject("OBJ_GINPUT");
			m_OBJ_GOUTPUT = m_Manager.Objects.FindObject("OBJ_GOUTPUT");
			// Each mask is 1 shifted by the offset of the first status bit comment whose name
			// contains the given text. A bit at offset 3 gives mask 8, and the first match in list
			// order wins.
			COMMENT_BIT bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Alarm") >= 0);
			m_AxisStatusMask.m_bitmaskErrorAll = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("H/W +Limit Sensor") >= 0);
			m_AxisStatusMask.m_bitmaskHWPLimit = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("H/W -Limit Sensor") >= 0);
			m_AxisStatusMask.m_bitmaskHWNLimit = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("S/W +Limit") >= 0);
			m_AxisStatusMask.m_bitmaskSWPLimit = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("S/W -Limit") >= 0);
			m_AxisStatusMask.m_bitmaskSWNLimit = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Origin Sensor") >= 0);
			m_AxisStatusMask.m_bitmaskOrigin = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Z Pulse") >= 0);
			m_AxisStatusMask.m_bitmaskZPulse = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Torque Enabled") >= 0);
			m_AxisStatusMask.m_bitmaskServoOn = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("In-Position") >= 0);
			m_AxisStatusMask.m_bitmaskInposition = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Motion Dir") >= 0);
			m_AxisStatusMask.m_bitmaskMotionDir = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Motioning") >= 0);
			m_AxisStatusMask.m_bitmaskMotioning = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Motion Accel") >= 0);
			m_AxisStatusMask.m_bitmaskMotionAccel = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Motion Decel") >= 0);
			m_AxisStatusMask.m_bitmaskMotionDecel = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Motion Const") >= 0);
			m_AxisStatusMask.m_bitmaskMotionConst = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Safety Activated") >= 0);
			m_AxisStatusMask.m_bitmaskSafetyActivated = (uint)(1 << bit.Offset);
			bit = m_Manager.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Ext. Ready") >= 0);
			m_AxisStatusMask.m_bitmaskExtReady = (uint)(1 << bit.Offset);
			// The homing masks come from the homing status object and are set only when that
			// object exists.
			if (m_OBJ_HP_STATUS != null)
			{
				bit = m_OBJ_HP_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Homing is in progress") >= 0);
				m_AxisStatusMask.m_bitmaskOrgReturning = (uint)(1 << bit.Offset);
				bit = m_OBJ_HP_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Home was found") >= 0);
				m_AxisStatusMask.m_bitmaskOrgRetOK = (uint)(1 << bit.Offset);
			}
			// The push masks come from the push status object; "Detected" matches the first bit
			// name that contains it.
			if (m_OBJ_PP_STATUS != null)
			{
				bit = m_OBJ_PP_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Push Busy") >= 0);
				m_AxisStatusMask.m_bitmaskPushBusy = (uint)(1 << bit.Offset);
				bit = m_OBJ_PP_STATUS.BitsComment.Find((COMMENT_BIT c) => c.Name.IndexOf("Detected") >= 0);
				m_AxisStatusMask.m_bitmaskPushDetect = (uint)(1 << bit.Offset);
			}
			// Axis status entries whose number is at or past the panel's child count are skipped;
			// the others rename and show or hide the indicator at that index.
			if (m_Manager.ModelDesc != null)
			{
				foreach (AxisStatus axisStatu in m_Manager.ModelDesc.GetAxisStatus())
				{
					if (axisStatu.No < flowLayoutPanel1.Controls.Count)
					{
						((UCIONode)flowLayoutPanel1.Controls[axisStatu.No]).Caption = axisStatu.Name;
						((UCIONode)flowLayoutPanel1.Controls[axisStatu.No]).Visibility = axisStatu.Visible;
					}
				}
			}
			// The panel and the list are cleared together so that nodes are not duplicated when
			// loading runs again.
			flowLayoutPanelPosition.Controls.Clear();
			m_PositionStatus.Clear();
			foreach (PositionStatus item in m_Manager.PositionStatusList)
			{
				// Entries marked Option get no node here; InitializeViewData still adds every
				// entry's object to the watch list.
				if (!item.Option)
				{
					UCStatusNode statusNode = new UCStatusNode(item, m_Manager.Objects.FindObject(item.Obj));
					m_PositionStatus.Add(statusNode);
					flowLayoutPanelPosition.Controls.Add(statusNode);
				}
			}
			// Default move values are reset on each loading pass and overwrite whatever the user
			// typed.
			textBoxCmdPos.Text = "10000";
			textBoxMoveSpd.Text = "10000";
			textBoxAccelTime.Text = "100";
			textBoxDecelTime.Text = "100";
			textBoxOrgSearchSpd.Text = "1000";
			textBoxOrgSpeed.Text = "5000";
			textBoxOrgAccDecTime.Text = "100";
			comboBoxOrgMethod.Items.Clear();
			if (m_Manager.ModelDesc != null)
			{
				// Replacing the list keeps it aligned with the combo items; without ModelDesc the
				// list keeps its previous contents while the combo is left empty.
				m_lstHomingMethods = m_Manager.ModelDesc.GetHomingMethod();
				if (m_lstHomingMethods.Count > 0)
				{
					comboBoxOrgMethod.BeginUpdate();
					comboBoxOrgMethod.Items.Clear();
					List<string> methodNames = new List<string>();
					foreach (HomingMethod method in m_lstHomingMethods)
					{
						methodNames.Add(method.Name);
					}
					comboBoxOrgMethod.Items.AddRange(methodNames.ToArray());
					comboBoxOrgMethod.EndUpdate();
				}
			}
			if (m_OBJ_HOME_DIR != null)
			{
				comboBoxOrgDir.BeginUpdate();
				comboBoxOrgDir.Items.Clear();
				// Items follow the key list order, so the combo position, not the key, is what
				// ApplyHomingObjects later writes.
				List<int> keyList = m_OBJ_HOME_DIR.GetKeyList();
				List<string> directions = new List<string>();
				foreach (int key in keyList)
				{
					directions.Add(m_OBJ_HOME_DIR.GetValueComment(key));
				}
				comboBoxOrgDir.Items.AddRange(directions.ToArray());
				comboBoxOrgDir.EndUpdate();
			}
			else
			{
				comboBoxOrgDir.Items.Clear();
			}
			// The push tab needs both the ratio and the pullback objects; otherwise the page is
			// removed from the tab control.
			if (m_OBJ_PPS_RATIO != null && m_OBJ_PPS_PULLBACK != null)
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
				tabControlMotion.TabPages.Remove(tabPagePushMove);
			}
			if (m_Manager.ModelDesc != null)
			{
				List<UserIO> userInput = m_Manager.ModelDesc.GetUserInput();
				if (userInput.Count > 0)
				{
					groupBoxInputs.Visible = true;
					Button[] btnInputs = m_btnInputs;
					// All nine buttons are hidden first, and then one button per user input is
					// shown and captioned in order.
					foreach (Button button in btnInputs)
					{
						button.Visible = false;
					}
					for (int j = 0; j < userInput.Count; j++)
					{
						m_btnInputs[j].Visible = true;
						m_btnInputs[j].Text = userInput[j].Name;
					}
				}
				else
				{
					groupBoxInputs.Visible = false;
				}
				List<UserIO> userOutput = m_Manager.ModelDesc.GetUserOutput();
				if (userOutput.Count > 0)
				{
					groupBoxOutputs.Visible = true;
					Button[] btnOutputs = m_btnOutputs;
					foreach (Button button2 in btnOutputs)
					{
						button2.Visible = false;
					}
					// Same pattern for outputs: hide all, then show and caption one per entry.
					for (int k = 0; k < userOutput.Count; k++)
					{
						m_btnOutputs[k].Visible = true;
						m_btnOutputs[k].Text = userOutput[k].Name;
					}
				}
				else
				{
					groupBoxOutputs.Visible = false;
				}
			}
			else
			{
				// Without a model description both I/O groups stay hidden.
				groupBoxInputs.Visible = false;
				groupBoxOutputs.Visible = false;
			}
		}

		private void InitializeViewData()
		{
			// When objects are not loaded the watch list and selections are left untouched, but
			// controls are still enabled and the watch flag is still set.
			if (m_Manager.Objects.Loaded)
			{
				// Rebuilds the manager's watch list from scratch with the status, error, I/O and
				// position objects; the optional objects may be null here.
				m_Manager.MotionTestWatchList.Clear();
				m_Manager.MotionTestWatchList.SetID(m_Manager.Objects.OBJ_STATUS);
				m_Manager.MotionTestWatchList.SetID(m_OBJ_HP_STATUS);
				m_Manager.MotionTestWatchList.SetID(m_OBJ_PP_STATUS);
				m_Manager.MotionTestWatchList.SetID(m_Manager.Objects.OBJ_ERR_CODE);
				m_Manager.MotionTestWatchList.SetID(m_OBJ_GINPUT);
				m_Manager.MotionTestWatchList.SetID(m_OBJ_GOUTPUT);
				for (int i = 0; i < m_Manager.PositionStatusList.Count; i++)
				{
					m_Manager.MotionTestWatchList.SetID(m_Manager.Objects.FindObject(m_Manager.PositionStatusList[i].Obj));
				}
				if (m_OBJ_HOME_METHOD != null)
				{
					// Selects the combo entry whose No equals the device's current home method,
					// and falls back to the first entry when none matches.
					int selectedIndex = 0;
					for (int j = 0; j < m_lstHomingMethods.Count; j++)
					{
						if (m_OBJ_HOME_METHOD.value == m_lstHomingMethods[j].No)
						{
							selectedIndex = j;
							break;
						}
					}
					if (selectedIndex < comboBoxOrgMethod.Items.Count)
					{
						comboBoxOrgMethod.SelectedIndex = selectedIndex;
					}
				}
				if (m_OBJ_HOME_DIR != null)
				{
					string valueComment = m_OBJ_HOME_DIR.GetValueComment();
					// Matches the combo text against the comment for the object's current value
					// and falls back to index 0 when nothing matches.
					int directionIndex = comboBoxOrgDir.FindString(valueComment);
					comboBoxOrgDir.SelectedIndex = ((directionIndex >= 0) ? directionIndex : 0);
				}
			}
			// Applies the busy state at once instead of waiting for the first once-per-second
			// check.
			EnableControls(m_Manager.Network == null || !m_Manager.Network.NetworkBusy);
			// Set last, so CyclicUpdateViewData does not paint before the watch list and
			// selections are in place.
			m_Manager.bUpdateMotionTestWatch = true;
		}

		private void EnableControls(bool bEnable)
		{
			// Acts only on a change of state, so repeated calls with the same value do not touch
			// every control.
			if (m_flagControlsEnabled != bEnable)
			{
				m_flagControlsEnabled = bEnable;
				foreach (Control control in m_lstControls)
				{
					control.Enabled = bEnable;
				}
			}
		}

		/// <summary>
		/// Checks all four fields before writing, then writes position, speed, acceleration,
		/// deceleration and operation mode 1 in that order. Every failure returns false after
		/// focusing a field, and earlier writes are left on the device.
		/// </summary>
		private bool ApplyPositionObjects(bool bDEC)
		{
			int cmdPosition;
			if (!int.TryParse(textBoxCmdPos.Text, out cmdPosition))
			{
				textBoxCmdPos.Focus();
				return false;
			}
			uint moveSpeed;
			if (!uint.TryParse(textBoxMoveSpd.Text, out moveSpeed))
			{
				textBoxMoveSpd.Focus();
				return false;
			}
			if (moveSpeed <= 0)
			{
				textBoxMoveSpd.Focus();
				return false;
			}
			uint accelTime;
			if (!uint.TryParse(textBoxAccelTime.Text, out accelTime) || accelTime <= 0)
			{
				textBoxAccelTime.Focus();
				return false;
			}
			if (accelTime <= 0)
			{
				textBoxAccelTime.Focus();
				return false;
			}
			uint decelTime;
			if (!uint.TryParse(textBoxDecelTime.Text, out decelTime) || decelTime <= 0)
			{
				textBoxDecelTime.Focus();
				return false;
			}
			if (decelTime <= 0)
			{
				textBoxDecelTime.Focus();
				return false;
			}
			byte errorCode;
			// bDEC sends the negated position, so a typed 10000 is written as -10000.
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, bDEC ? (-cmdPosition) : cmdPosition, out errorCode))
			{
				textBoxCmdPos.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)moveSpeed, out errorCode))
			{
				textBoxMoveSpd.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			// Rate = (speed − start speed, not below 0) × 1000 / time. With speed 10000, start
			// speed 1000 and 100 entered: 9000 × 1000 / 100 = 90000. A speed at or below the start
			// speed gives 0, which the clamp below raises to the minimum.
			accelTime = (uint)Math.Max(0L, (long)moveSpeed - m_OBJ_START_SPD.value) * 1000 / accelTime;
			decelTime = (uint)Math.Max(0L, (long)moveSpeed - m_OBJ_START_SPD.value) * 1000 / decelTime;
			// Out-of-range results are clamped to the object's limits instead of being rejected.
			if (accelTime < m_OBJ_POS_ACCR.min)
			{
				accelTime = (uint)m_OBJ_POS_ACCR.min;
			}
			else if (accelTime > m_OBJ_POS_ACCR.max)
			{
				accelTime = (uint)m_OBJ_POS_ACCR.max;
			}
			if (decelTime < m_OBJ_POS_DECR.min)
			{
				decelTime = (uint)m_OBJ_POS_DECR.min;
			}
			else if (decelTime > m_OBJ_POS_DECR.max)
			{
				decelTime = (uint)m_OBJ_POS_DECR.max;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, (int)accelTime, out errorCode))
			{
				textBoxAccelTime.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, (int)decelTime, out errorCode))
			{
				textBoxDecelTime.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			// Mode 1 is written after the motion parameters; the caller sends the command only
			// after this returns true.
			if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_MODE_OP.ID, 1, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same checks and write order as ApplyPositionObjects, but the target is a range end
		/// instead of a typed position.
		/// </summary>
		private bool ApplyJogObjects(bool bDEC)
		{
			uint moveSpeed;
			if (!uint.TryParse(textBoxMoveSpd.Text, out moveSpeed))
			{
				textBoxMoveSpd.Focus();
				return false;
			}
			if (moveSpeed <= 0)
			{
				textBoxMoveSpd.Focus();
				return false;
			}
			uint accelTime;
			if (!uint.TryParse(textBoxAccelTime.Text, out accelTime))
			{
				textBoxAccelTime.Focus();
				return false;
			}
			if (accelTime <= 0)
			{
				textBoxAccelTime.Focus();
				return false;
			}
			uint decelTime;
			if (!uint.TryParse(textBoxDecelTime.Text, out decelTime))
			{
				textBoxDecelTime.Focus();
				return false;
			}
			if (decelTime <= 0)
			{
				textBoxDecelTime.Focus();
				return false;
			}
			byte errorCode;
			// Negative jogs aim at one above the position minimum and positive jogs at the
			// maximum, so the axis runs until the release handler writes the stop value.
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, bDEC ? ((int)(m_OBJ_TARGET_POS.min + 1)) : m_OBJ_TARGET_POS.max, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)moveSpeed, out errorCode))
			{
				textBoxMoveSpd.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			// Same rate formula in float, truncated toward zero by the cast: speed 10000, start
			// 1000 and time 100 give 90000.
			accelTime = (uint)(Math.Max(0L, (long)moveSpeed - (long)m_OBJ_START_SPD.value) * 1000f / (float)accelTime);
			decelTime = (uint)(Math.Max(0L, (long)moveSpeed - (long)m_OBJ_START_SPD.value) * 1000f / (float)decelTime);
			if (accelTime < m_OBJ_POS_ACCR.min)
			{
				accelTime = (uint)m_OBJ_POS_ACCR.min;
			}
			else if (accelTime > m_OBJ_POS_ACCR.max)
			{
				accelTime = (uint)m_OBJ_POS_ACCR.max;
			}
			if (decelTime < m_OBJ_POS_DECR.min)
			{
				decelTime = (uint)m_OBJ_POS_DECR.min;
			}
			else if (decelTime > m_OBJ_POS_DECR.max)
			{
				decelTime = (uint)m_OBJ_POS_DECR.max;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, (int)accelTime, out errorCode))
			{
				textBoxAccelTime.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, (int)decelTime, out errorCode))
			{
				textBoxDecelTime.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_MODE_OP.ID, 1, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Homing uses a single time for acceleration, writes no deceleration and no clamp, and
		/// ends with operation mode 6.
		/// </summary>
		private bool ApplyHomingObjects()
		{
			if (m_OBJ_HOME_METHOD == null)
			{
				return false;
			}
			uint orgSearchSpeed;
			if (!uint.TryParse(textBoxOrgSearchSpd.Text, out orgSearchSpeed))
			{
				textBoxOrgSearchSpd.Focus();
				return false;
			}
			uint orgSpeed;
			if (!uint.TryParse(textBoxOrgSpeed.Text, out orgSpeed))
			{
				textBoxOrgSpeed.Focus();
				return false;
			}
			if (orgSpeed <= 0)
			{
				textBoxOrgSpeed.Focus();
				return false;
			}
			uint orgAccDecTime;
			if (!uint.TryParse(textBoxOrgAccDecTime.Text, out orgAccDecTime))
			{
				textBoxOrgAccDecTime.Focus();
				return false;
			}
			if (orgAccDecTime <= 0)
			{
				textBoxOrgAccDecTime.Focus();
				return false;
			}
			int homingMethod = comboBoxOrgMethod.SelectedIndex;
			// The combo index is checked against the method list, then replaced by that entry's
			// No, the value the device receives.
			if (homingMethod < 0 || homingMethod >= m_lstHomingMethods.Count)
			{
				comboBoxOrgMethod.Focus();
				return false;
			}
			homingMethod = m_lstHomingMethods[homingMethod].No;
			int selectedIndex = comboBoxOrgDir.SelectedIndex;
			if (selectedIndex < 0 || selectedIndex >= comboBoxOrgDir.Items.Count)
			{
				comboBoxOrgDir.Focus();
				return false;
			}
			byte errorCode;
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_HOME_SEARCH.ID, (int)orgSearchSpeed, out errorCode))
			{
				textBoxDecelTime.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_HOME_MOVE.ID, (int)orgSpeed, out errorCode))
			{
				textBoxDecelTime.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			// Uses the homing speed: 5000 with start speed 1000 and time 100 gives 4000 × 1000 /
			// 100 = 40000.
			orgAccDecTime = (uint)Math.Max(0L, (long)orgSpeed - (long)m_OBJ_START_SPD.value) * 1000 / orgAccDecTime;
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_HOME_ACCR.ID, (int)orgAccDecTime, out errorCode))
			{
				textBoxDecelTime.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_HOME_METHOD.ID, homingMethod, out errorCode))
			{
				comboBoxOrgMethod.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			// Writes the direction combo's position, which matches the key list order built in
			// InitializeViewDataBeforeLoading.
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_HOME_DIR.ID, selectedIndex, out errorCode))
			{
				comboBoxOrgDir.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_MODE_OP.ID, 6, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
				return false;
			}
			return true;
		}

		private bool ApplyPosPushObjects()
		{
			// Without both push objects no write happens and the push buttons send nothing.
			if (m_OBJ_PPS_RATIO == null || m_OBJ_PPS_PULLBACK == null)
			{
				return false;
			}
			int pushPosition;
			if (!int.TryParse(textBoxPushPos.Text, out pushPosition))
			{
				textBoxPushPos.Focus();
				return false;
			}
			uint pushSpeed;
			if (!uint.TryParse(textBoxPushSpd.Text, out pushSpeed))
			{
				textBoxPushSpd.Focus();
				return false;
			}
			if (pushSpeed <= 0)
			{
				textBoxPushSpd.Focus();
				return false;
			}
			uint pushAccel;
			if (!uint.TryParse(textBoxPushAccel.Text, out pushAccel) || pushAccel <= 0)
			{
				textBoxPushAccel.Focus();
				return false;
			}
			uint pushDecel;
			if (!uint.TryParse(textBoxPushDecel.Text, out pushDecel) || pushDecel <= 0)
			{
				textBoxPushDecel.Focus();
				return false;
			}
			byte pushRatio;
			// The ratio must parse as a byte in 1 through 100, so 0, 101 or 300 are rejected.
			if (!byte.TryParse(textBoxPushRatio.Text, out pushRatio) || pushRatio <= 0 || pushRatio > 100)
			{
				textBoxPushRatio.Focus();
				return false;
			}
			uint pullback;
			// Values at or above int.MaxValue are rejected, so the int cast below stays
			// non-negative; 0 is accepted.
			if (!uint.TryParse(textBoxPullback.Text, out pullback) || pullback >= int.MaxValue)
			{
				textBoxPullback.Focus();
				return false;
			}
			byte errorCode;
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, pushPosition, out errorCode))
			{
				textBoxCmdPos.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)pushSpeed, out errorCode))
			{
				textBoxPushSpd.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			// Same rate formula and clamping as the position move, driven by the push speed.
			pushAccel = (uint)Math.Max(0L, (long)pushSpeed - (long)m_OBJ_START_SPD.value) * 1000 / pushAccel;
			pushDecel = (uint)Math.Max(0L, (long)pushSpeed - (long)m_OBJ_START_SPD.value) * 1000 / pushDecel;
			if (pushAccel < m_OBJ_POS_ACCR.min)
			{
				pushAccel = (uint)m_OBJ_POS_ACCR.min;
			}
			else if (pushAccel > m_OBJ_POS_ACCR.max)
			{
				pushAccel = (uint)m_OBJ_POS_ACCR.max;
			}
			if (pushDecel < m_OBJ_POS_DECR.min)
			{
				pushDecel = (uint)m_OBJ_POS_DECR.min;
			}
			else if (pushDecel > m_OBJ_POS_DECR.max)
			{
				pushDecel = (uint)m_OBJ_POS_DECR.max;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, (int)pushAccel, out errorCode))
			{
				textBoxPushAccel.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, (int)pushDecel, out errorCode))
			{
				textBoxPushDecel.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			// Ratio and pullback are written after the motion profile and before mode 1.
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_PPS_RATIO.ID, (int)pushRatio, out errorCode))
			{
				textBoxPushRatio.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_OBJ_PPS_PULLBACK.ID, (int)pullback, out errorCode))
			{
				textBoxPullback.Focus();
				ShowWriteFailMessage(errorCode);
				return false;
			}
			if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_MODE_OP.ID, 1, out errorCode))
			{
				ShowWriteFailMessage(errorCode);
				return false;
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer component container only on explicit disposal.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It adds the push tab, which InitializeViewDataBeforeLoading may remove;
		/// it fixes the indicator order that axis status numbers index; it wires jog buttons to key
		/// and mouse events rather than Click; and it starts the servo picture on SVOFF.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBTools.SubFormMotionTest));
			this.buttonPJog = new System.Windows.Forms.Button();
			this.buttonNJog = new System.Windows.Forms.Button();
			this.buttonINCMove = new System.Windows.Forms.Button();
			this.comboBoxOrgMethod = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.groupBoxOutputs = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonOutput1 = new System.Windows.Forms.Button();
			this.buttonOutput2 = new System.Windows.Forms.Button();
			this.buttonOutput3 = new System.Windows.Forms.Button();
			this.buttonOutput4 = new System.Windows.Forms.Button();
			this.buttonOutput5 = new System.Windows.Forms.Button();
			this.buttonOutput6 = new System.Windows.Forms.Button();
			this.buttonOutput7 = new System.Windows.Forms.Button();
			this.buttonOutput8 = new System.Windows.Forms.Button();
			this.buttonOutput9 = new System.Windows.Forms.Button();
			this.textBoxOrgAccDecTime = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.textBoxOrgSpeed = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.buttonMoveOrigin = new System.Windows.Forms.Button();
			this.groupBoxErrorCode = new System.Windows.Forms.GroupBox();
			this.labelErrorCode = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.buttonDECMove = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.buttonABSMove = new System.Windows.Forms.Button();
			this.textBoxOrgSearchSpd = new System.Windows.Forms.TextBox();
			this.textBoxDecelTime = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.groupBoxInputs = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonInput1 = new System.Windows.Forms.Button();
			this.buttonInput2 = new System.Windows.Forms.Button();
			this.buttonInput3 = new System.Windows.Forms.Button();
			this.buttonInput4 = new System.Windows.Forms.Button();
			this.buttonInput5 = new System.Windows.Forms.Button();
			this.buttonInput6 = new System.Windows.Forms.Button();
			this.buttonInput7 = new System.Windows.Forms.Button();
			this.buttonInput8 = new System.Windows.Forms.Button();
			this.buttonInput9 = new System.Windows.Forms.Button();
			this.tabPageOrigin = new System.Windows.Forms.TabPage();
			this.comboBoxOrgDir = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanelPosition = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonClearPos = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonAlarmReset = new System.Windows.Forms.Button();
			this.buttonON = new System.Windows.Forms.Button();
			this.textBoxAccelTime = new System.Windows.Forms.TextBox();
			this.buttonOFF = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxMoveSpd = new System.Windows.Forms.TextBox();
			this.textBoxCmdPos = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tabPageSingleMove = new System.Windows.Forms.TabPage();
			this.tabControlMotion = new System.Windows.Forms.TabControl();
			this.tabPagePushMove = new System.Windows.Forms.TabPage();
			this.buttonPushNonStop = new System.Windows.Forms.Button();
			this.buttonPushStop = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPullback = new System.Windows.Forms.TextBox();
			this.textBoxPushRatio = new System.Windows.Forms.TextBox();
			this.textBoxPushDecel = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxPushAccel = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxPushSpd = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxPushPos = new System.Windows.Forms.TextBox();
			this.groupBoxStop = new System.Windows.Forms.GroupBox();
			this.buttonSTOP = new System.Windows.Forms.Button();
			this.buttonESTOP = new System.Windows.Forms.Button();
			this.pictureBoxONOFF = new System.Windows.Forms.PictureBox();
			this.groupBoxControl = new System.Windows.Forms.GroupBox();
			this.ucioStatus00 = new USBTools.UCIONode();
			this.ucioStatus01 = new USBTools.UCIONode();
			this.ucioStatus02 = new USBTools.UCIONode();
			this.ucioStatus03 = new USBTools.UCIONode();
			this.ucioStatus04 = new USBTools.UCIONode();
			this.ucioStatus05 = new USBTools.UCIONode();
			this.ucioStatus06 = new USBTools.UCIONode();
			this.ucioStatus07 = new USBTools.UCIONode();
			this.ucioStatus08 = new USBTools.UCIONode();
			this.ucioStatus09 = new USBTools.UCIONode();
			this.ucioStatus10 = new USBTools.UCIONode();
			this.ucioStatus11 = new USBTools.UCIONode();
			this.ucioStatus12 = new USBTools.UCIONode();
			this.ucioStatus13 = new USBTools.UCIONode();
			this.ucioStatus14 = new USBTools.UCIONode();
			this.ucioStatus15 = new USBTools.UCIONode();
			this.ucioStatus16 = new USBTools.UCIONode();
			this.ucioStatus17 = new USBTools.UCIONode();
			this.ucioStatus18 = new USBTools.UCIONode();
			this.ucioStatus19 = new USBTools.UCIONode();
			this.groupBoxOutputs.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			this.groupBoxErrorCode.SuspendLayout();
			this.groupBoxInputs.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.tabPageOrigin.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tabPageSingleMove.SuspendLayout();
			this.tabControlMotion.SuspendLayout();
			this.tabPagePushMove.SuspendLayout();
			this.groupBoxStop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxONOFF)).BeginInit();
			this.groupBoxControl.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.buttonPJog, "buttonPJog");
			this.buttonPJog.Name = "buttonPJog";
			this.buttonPJog.UseVisualStyleBackColor = true;
			this.buttonPJog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPJog_KeyDown);
			this.buttonPJog.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonPJog_KeyUp);
			this.buttonPJog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonPJog_MouseDown);
			this.buttonPJog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPJog_MouseUp);
			resources.ApplyResources(this.buttonNJog, "buttonNJog");
			this.buttonNJog.Name = "buttonNJog";
			this.buttonNJog.UseVisualStyleBackColor = true;
			this.buttonNJog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonNJog_KeyDown);
			this.buttonNJog.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonNJog_KeyUp);
			this.buttonNJog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonNJog_MouseDown);
			this.buttonNJog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonNJog_MouseUp);
			resources.ApplyResources(this.buttonINCMove, "buttonINCMove");
			this.buttonINCMove.Name = "buttonINCMove";
			this.buttonINCMove.UseVisualStyleBackColor = true;
			this.buttonINCMove.Click += new System.EventHandler(this.buttonINCMove_Click);
			this.comboBoxOrgMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOrgMethod.DropDownWidth = 200;
			resources.ApplyResources(this.comboBoxOrgMethod, "comboBoxOrgMethod");
			this.comboBoxOrgMethod.FormattingEnabled = true;
			this.comboBoxOrgMethod.Name = "comboBoxOrgMethod";
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			this.groupBoxOutputs.Controls.Add(this.flowLayoutPanel3);
			resources.ApplyResources(this.groupBoxOutputs, "groupBoxOutputs");
			this.groupBoxOutputs.Name = "groupBoxOutputs";
			this.groupBoxOutputs.TabStop = false;
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput1);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput2);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput3);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput4);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput5);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput6);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput7);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput8);
			this.flowLayoutPanel3.Controls.Add(this.buttonOutput9);
			resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			this.buttonOutput1.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput1, "buttonOutput1");
			this.buttonOutput1.Name = "buttonOutput1";
			this.buttonOutput1.UseVisualStyleBackColor = false;
			this.buttonOutput2.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput2, "buttonOutput2");
			this.buttonOutput2.Name = "buttonOutput2";
			this.buttonOutput2.UseVisualStyleBackColor = false;
			this.buttonOutput3.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput3, "buttonOutput3");
			this.buttonOutput3.Name = "buttonOutput3";
			this.buttonOutput3.UseVisualStyleBackColor = false;
			this.buttonOutput4.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput4, "buttonOutput4");
			this.buttonOutput4.Name = "buttonOutput4";
			this.buttonOutput4.UseVisualStyleBackColor = false;
			this.buttonOutput5.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput5, "buttonOutput5");
			this.buttonOutput5.Name = "buttonOutput5";
			this.buttonOutput5.UseVisualStyleBackColor = false;
			this.buttonOutput6.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput6, "buttonOutput6");
			this.buttonOutput6.Name = "buttonOutput6";
			this.buttonOutput6.UseVisualStyleBackColor = false;
			this.buttonOutput7.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput7, "buttonOutput7");
			this.buttonOutput7.Name = "buttonOutput7";
			this.buttonOutput7.UseVisualStyleBackColor = false;
			this.buttonOutput8.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput8, "buttonOutput8");
			this.buttonOutput8.Name = "buttonOutput8";
			this.buttonOutput8.UseVisualStyleBackColor = false;
			this.buttonOutput9.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonOutput9, "buttonOutput9");
			this.buttonOutput9.Name = "buttonOutput9";
			this.buttonOutput9.UseVisualStyleBackColor = false;
			resources.ApplyResources(this.textBoxOrgAccDecTime, "textBoxOrgAccDecTime");
			this.textBoxOrgAccDecTime.Name = "textBoxOrgAccDecTime";
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			resources.ApplyResources(this.textBoxOrgSpeed, "textBoxOrgSpeed");
			this.textBoxOrgSpeed.Name = "textBoxOrgSpeed";
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			resources.ApplyResources(this.buttonMoveOrigin, "buttonMoveOrigin");
			this.buttonMoveOrigin.Name = "buttonMoveOrigin";
			this.buttonMoveOrigin.UseVisualStyleBackColor = true;
			this.buttonMoveOrigin.Click += new System.EventHandler(this.buttonMoveOrigin_Click);
			this.groupBoxErrorCode.Controls.Add(this.labelErrorCode);
			resources.ApplyResources(this.groupBoxErrorCode, "groupBoxErrorCode");
			this.groupBoxErrorCode.Name = "groupBoxErrorCode";
			this.groupBoxErrorCode.TabStop = false;
			resources.ApplyResources(this.labelErrorCode, "labelErrorCode");
			this.labelErrorCode.Name = "labelErrorCode";
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			resources.ApplyResources(this.buttonDECMove, "buttonDECMove");
			this.buttonDECMove.Name = "buttonDECMove";
			this.buttonDECMove.UseVisualStyleBackColor = true;
			this.buttonDECMove.Click += new System.EventHandler(this.buttonDECMove_Click);
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			resources.ApplyResources(this.buttonABSMove, "buttonABSMove");
			this.buttonABSMove.Name = "buttonABSMove";
			this.buttonABSMove.UseVisualStyleBackColor = true;
			this.buttonABSMove.Click += new System.EventHandler(this.buttonABSMove_Click);
			resources.ApplyResources(this.textBoxOrgSearchSpd, "textBoxOrgSearchSpd");
			this.textBoxOrgSearchSpd.Name = "textBoxOrgSearchSpd";
			resources.ApplyResources(this.textBoxDecelTime, "textBoxDecelTime");
			this.textBoxDecelTime.Name = "textBoxDecelTime";
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			this.groupBoxInputs.Controls.Add(this.flowLayoutPanel2);
			resources.ApplyResources(this.groupBoxInputs, "groupBoxInputs");
			this.groupBoxInputs.Name = "groupBoxInputs";
			this.groupBoxInputs.TabStop = false;
			this.flowLayoutPanel2.Controls.Add(this.buttonInput1);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput2);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput3);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput4);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput5);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput6);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput7);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput8);
			this.flowLayoutPanel2.Controls.Add(this.buttonInput9);
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.buttonInput1.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput1, "buttonInput1");
			this.buttonInput1.Name = "buttonInput1";
			this.buttonInput1.UseVisualStyleBackColor = false;
			this.buttonInput2.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput2, "buttonInput2");
			this.buttonInput2.Name = "buttonInput2";
			this.buttonInput2.UseVisualStyleBackColor = false;
			this.buttonInput3.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput3, "buttonInput3");
			this.buttonInput3.Name = "buttonInput3";
			this.buttonInput3.UseVisualStyleBackColor = false;
			this.buttonInput4.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput4, "buttonInput4");
			this.buttonInput4.Name = "buttonInput4";
			this.buttonInput4.UseVisualStyleBackColor = false;
			this.buttonInput5.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput5, "buttonInput5");
			this.buttonInput5.Name = "buttonInput5";
			this.buttonInput5.UseVisualStyleBackColor = false;
			this.buttonInput6.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput6, "buttonInput6");
			this.buttonInput6.Name = "buttonInput6";
			this.buttonInput6.UseVisualStyleBackColor = false;
			this.buttonInput7.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput7, "buttonInput7");
			this.buttonInput7.Name = "buttonInput7";
			this.buttonInput7.UseVisualStyleBackColor = false;
			this.buttonInput8.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput8, "buttonInput8");
			this.buttonInput8.Name = "buttonInput8";
			this.buttonInput8.UseVisualStyleBackColor = false;
			this.buttonInput9.BackColor = System.Drawing.Color.Snow;
			resources.ApplyResources(this.buttonInput9, "buttonInput9");
			this.buttonInput9.Name = "buttonInput9";
			this.buttonInput9.UseVisualStyleBackColor = false;
			this.tabPageOrigin.Controls.Add(this.comboBoxOrgDir);
			this.tabPageOrigin.Controls.Add(this.label1);
			this.tabPageOrigin.Controls.Add(this.comboBoxOrgMethod);
			this.tabPageOrigin.Controls.Add(this.buttonMoveOrigin);
			this.tabPageOrigin.Controls.Add(this.label20);
			this.tabPageOrigin.Controls.Add(this.label21);
			this.tabPageOrigin.Controls.Add(this.label22);
			this.tabPageOrigin.Controls.Add(this.textBoxOrgAccDecTime);
			this.tabPageOrigin.Controls.Add(this.label25);
			this.tabPageOrigin.Controls.Add(this.label26);
			this.tabPageOrigin.Controls.Add(this.textBoxOrgSpeed);
			this.tabPageOrigin.Controls.Add(this.label27);
			this.tabPageOrigin.Controls.Add(this.label28);
			this.tabPageOrigin.Controls.Add(this.textBoxOrgSearchSpd);
			resources.ApplyResources(this.tabPageOrigin, "tabPageOrigin");
			this.tabPageOrigin.Name = "tabPageOrigin";
			this.tabPageOrigin.UseVisualStyleBackColor = true;
			this.comboBoxOrgDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxOrgDir, "comboBoxOrgDir");
			this.comboBoxOrgDir.FormattingEnabled = true;
			this.comboBoxOrgDir.Name = "comboBoxOrgDir";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.groupBox1.Controls.Add(this.flowLayoutPanelPosition);
			this.groupBox1.Controls.Add(this.buttonClearPos);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.flowLayoutPanelPosition, "flowLayoutPanelPosition");
			this.flowLayoutPanelPosition.Name = "flowLayoutPanelPosition";
			resources.ApplyResources(this.buttonClearPos, "buttonClearPos");
			this.buttonClearPos.Name = "buttonClearPos";
			this.buttonClearPos.UseVisualStyleBackColor = true;
			this.buttonClearPos.Click += new System.EventHandler(this.buttonClearPos_Click);
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			this.groupBox2.Controls.Add(this.flowLayoutPanel1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus00);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus01);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus02);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus03);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus04);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus05);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus06);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus07);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus08);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus09);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus10);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus11);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus12);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus13);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus14);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus15);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus16);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus17);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus18);
			this.flowLayoutPanel1.Controls.Add(this.ucioStatus19);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			resources.ApplyResources(this.buttonAlarmReset, "buttonAlarmReset");
			this.buttonAlarmReset.Name = "buttonAlarmReset";
			this.buttonAlarmReset.UseVisualStyleBackColor = true;
			this.buttonAlarmReset.Click += new System.EventHandler(this.buttonAlarmReset_Click);
			resources.ApplyResources(this.buttonON, "buttonON");
			this.buttonON.Name = "buttonON";
			this.buttonON.UseVisualStyleBackColor = true;
			this.buttonON.Click += new System.EventHandler(this.buttonON_Click);
			resources.ApplyResources(this.textBoxAccelTime, "textBoxAccelTime");
			this.textBoxAccelTime.Name = "textBoxAccelTime";
			resources.ApplyResources(this.buttonOFF, "buttonOFF");
			this.buttonOFF.Name = "buttonOFF";
			this.buttonOFF.UseVisualStyleBackColor = true;
			this.buttonOFF.Click += new System.EventHandler(this.buttonOFF_Click);
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			resources.ApplyResources(this.textBoxMoveSpd, "textBoxMoveSpd");
			this.textBoxMoveSpd.Name = "textBoxMoveSpd";
			resources.ApplyResources(this.textBoxCmdPos, "textBoxCmdPos");
			this.textBoxCmdPos.Name = "textBoxCmdPos";
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.tabPageSingleMove.Controls.Add(this.buttonPJog);
			this.tabPageSingleMove.Controls.Add(this.buttonNJog);
			this.tabPageSingleMove.Controls.Add(this.buttonINCMove);
			this.tabPageSingleMove.Controls.Add(this.buttonDECMove);
			this.tabPageSingleMove.Controls.Add(this.buttonABSMove);
			this.tabPageSingleMove.Controls.Add(this.label17);
			this.tabPageSingleMove.Controls.Add(this.label18);
			this.tabPageSingleMove.Controls.Add(this.textBoxDecelTime);
			this.tabPageSingleMove.Controls.Add(this.label15);
			this.tabPageSingleMove.Controls.Add(this.label16);
			this.tabPageSingleMove.Controls.Add(this.textBoxAccelTime);
			this.tabPageSingleMove.Controls.Add(this.label13);
			this.tabPageSingleMove.Controls.Add(this.label14);
			this.tabPageSingleMove.Controls.Add(this.textBoxMoveSpd);
			this.tabPageSingleMove.Controls.Add(this.label9);
			this.tabPageSingleMove.Controls.Add(this.label10);
			this.tabPageSingleMove.Controls.Add(this.textBoxCmdPos);
			resources.ApplyResources(this.tabPageSingleMove, "tabPageSingleMove");
			this.tabPageSingleMove.Name = "tabPageSingleMove";
			this.tabPageSingleMove.UseVisualStyleBackColor = true;
			this.tabControlMotion.Controls.Add(this.tabPageSingleMove);
			this.tabControlMotion.Controls.Add(this.tabPageOrigin);
			this.tabControlMotion.Controls.Add(this.tabPagePushMove);
			resources.ApplyResources(this.tabControlMotion, "tabControlMotion");
			this.tabControlMotion.Name = "tabControlMotion";
			this.tabControlMotion.SelectedIndex = 0;
			this.tabPagePushMove.Controls.Add(this.buttonPushNonStop);
			this.tabPagePushMove.Controls.Add(this.buttonPushStop);
			this.tabPagePushMove.Controls.Add(this.label24);
			this.tabPagePushMove.Controls.Add(this.label19);
			this.tabPagePushMove.Controls.Add(this.label2);
			this.tabPagePushMove.Controls.Add(this.label23);
			this.tabPagePushMove.Controls.Add(this.label12);
			this.tabPagePushMove.Controls.Add(this.label3);
			this.tabPagePushMove.Controls.Add(this.textBoxPullback);
			this.tabPagePushMove.Controls.Add(this.textBoxPushRatio);
			this.tabPagePushMove.Controls.Add(this.textBoxPushDecel);
			this.tabPagePushMove.Controls.Add(this.label4);
			this.tabPagePushMove.Controls.Add(this.label5);
			this.tabPagePushMove.Controls.Add(this.textBoxPushAccel);
			this.tabPagePushMove.Controls.Add(this.label6);
			this.tabPagePushMove.Controls.Add(this.label7);
			this.tabPagePushMove.Controls.Add(this.textBoxPushSpd);
			this.tabPagePushMove.Controls.Add(this.label8);
			this.tabPagePushMove.Controls.Add(this.label11);
			this.tabPagePushMove.Controls.Add(this.textBoxPushPos);
			resources.ApplyResources(this.tabPagePushMove, "tabPagePushMove");
			this.tabPagePushMove.Name = "tabPagePushMove";
			this.tabPagePushMove.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.buttonPushNonStop, "buttonPushNonStop");
			this.buttonPushNonStop.Name = "buttonPushNonStop";
			this.buttonPushNonStop.UseVisualStyleBackColor = true;
			this.buttonPushNonStop.Click += new System.EventHandler(this.buttonPushNonStop_Click);
			resources.ApplyResources(this.buttonPushStop, "buttonPushStop");
			this.buttonPushStop.Name = "buttonPushStop";
			this.buttonPushStop.UseVisualStyleBackColor = true;
			this.buttonPushStop.Click += new System.EventHandler(this.buttonPushStop_Click);
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.textBoxPullback, "textBoxPullback");
			this.textBoxPullback.Name = "textBoxPullback";
			resources.ApplyResources(this.textBoxPushRatio, "textBoxPushRatio");
			this.textBoxPushRatio.Name = "textBoxPushRatio";
			resources.ApplyResources(this.textBoxPushDecel, "textBoxPushDecel");
			this.textBoxPushDecel.Name = "textBoxPushDecel";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.textBoxPushAccel, "textBoxPushAccel");
			this.textBoxPushAccel.Name = "textBoxPushAccel";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.textBoxPushSpd, "textBoxPushSpd");
			this.textBoxPushSpd.Name = "textBoxPushSpd";
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			resources.ApplyResources(this.textBoxPushPos, "textBoxPushPos");
			this.textBoxPushPos.Name = "textBoxPushPos";
			this.groupBoxStop.Controls.Add(this.buttonSTOP);
			this.groupBoxStop.Controls.Add(this.buttonESTOP);
			resources.ApplyResources(this.groupBoxStop, "groupBoxStop");
			this.groupBoxStop.Name = "groupBoxStop";
			this.groupBoxStop.TabStop = false;
			resources.ApplyResources(this.buttonSTOP, "buttonSTOP");
			this.buttonSTOP.Name = "buttonSTOP";
			this.buttonSTOP.UseVisualStyleBackColor = true;
			this.buttonSTOP.Click += new System.EventHandler(this.buttonSTOP_Click);
			resources.ApplyResources(this.buttonESTOP, "buttonESTOP");
			this.buttonESTOP.Name = "buttonESTOP";
			this.buttonESTOP.UseVisualStyleBackColor = true;
			this.buttonESTOP.Click += new System.EventHandler(this.buttonESTOP_Click);
			this.pictureBoxONOFF.Image = USBTools.Properties.Resources.SVOFF;
			resources.ApplyResources(this.pictureBoxONOFF, "pictureBoxONOFF");
			this.pictureBoxONOFF.Name = "pictureBoxONOFF";
			this.pictureBoxONOFF.TabStop = false;
			this.groupBoxControl.Controls.Add(this.buttonAlarmReset);
			this.groupBoxControl.Controls.Add(this.buttonON);
			this.groupBoxControl.Controls.Add(this.buttonOFF);
			this.groupBoxControl.Controls.Add(this.pictureBoxONOFF);
			resources.ApplyResources(this.groupBoxControl, "groupBoxControl");
			this.groupBoxControl.Name = "groupBoxControl";
			this.groupBoxControl.TabStop = false;
			this.ucioStatus00.Caption = "Drive Error";
			resources.ApplyResources(this.ucioStatus00, "ucioStatus00");
			this.ucioStatus00.Name = "ucioStatus00";
			this.ucioStatus00.Status = false;
			this.ucioStatus00.Type = false;
			this.ucioStatus01.Caption = "H/W +Limit";
			resources.ApplyResources(this.ucioStatus01, "ucioStatus01");
			this.ucioStatus01.Name = "ucioStatus01";
			this.ucioStatus01.Status = false;
			this.ucioStatus01.Type = false;
			this.ucioStatus02.Caption = "H/W -Limit";
			resources.ApplyResources(this.ucioStatus02, "ucioStatus02");
			this.ucioStatus02.Name = "ucioStatus02";
			this.ucioStatus02.Status = false;
			this.ucioStatus02.Type = false;
			this.ucioStatus03.Caption = "S/W +Limit";
			resources.ApplyResources(this.ucioStatus03, "ucioStatus03");
			this.ucioStatus03.Name = "ucioStatus03";
			this.ucioStatus03.Status = false;
			this.ucioStatus03.Type = false;
			this.ucioStatus04.Caption = "S/W -Limit";
			resources.ApplyResources(this.ucioStatus04, "ucioStatus04");
			this.ucioStatus04.Name = "ucioStatus04";
			this.ucioStatus04.Status = false;
			this.ucioStatus04.Type = false;
			this.ucioStatus05.Caption = "Origin Sensor";
			resources.ApplyResources(this.ucioStatus05, "ucioStatus05");
			this.ucioStatus05.Name = "ucioStatus05";
			this.ucioStatus05.Status = false;
			this.ucioStatus05.Type = false;
			this.ucioStatus06.Caption = "Z Pulse";
			resources.ApplyResources(this.ucioStatus06, "ucioStatus06");
			this.ucioStatus06.Name = "ucioStatus06";
			this.ucioStatus06.Status = false;
			this.ucioStatus06.Type = false;
			this.ucioStatus07.Caption = "Servo On";
			resources.ApplyResources(this.ucioStatus07, "ucioStatus07");
			this.ucioStatus07.Name = "ucioStatus07";
			this.ucioStatus07.Status = false;
			this.ucioStatus07.Type = false;
			this.ucioStatus08.Caption = "Inposition";
			resources.ApplyResources(this.ucioStatus08, "ucioStatus08");
			this.ucioStatus08.Name = "ucioStatus08";
			this.ucioStatus08.Status = false;
			this.ucioStatus08.Type = false;
			this.ucioStatus09.Caption = "Safety Act";
			resources.ApplyResources(this.ucioStatus09, "ucioStatus09");
			this.ucioStatus09.Name = "ucioStatus09";
			this.ucioStatus09.Status = false;
			this.ucioStatus09.Type = false;
			this.ucioStatus10.Caption = "Ext. Ready";
			resources.ApplyResources(this.ucioStatus10, "ucioStatus10");
			this.ucioStatus10.Name = "ucioStatus10";
			this.ucioStatus10.Status = false;
			this.ucioStatus10.Type = false;
			this.ucioStatus11.Caption = "Org Returning";
			resources.ApplyResources(this.ucioStatus11, "ucioStatus11");
			this.ucioStatus11.Name = "ucioStatus11";
			this.ucioStatus11.Status = false;
			this.ucioStatus11.Type = false;
			this.ucioStatus12.Caption = "Org Ret OK";
			resources.ApplyResources(this.ucioStatus12, "ucioStatus12");
			this.ucioStatus12.Name = "ucioStatus12";
			this.ucioStatus12.Status = false;
			this.ucioStatus12.Type = false;
			this.ucioStatus13.Caption = "Motion DIR";
			resources.ApplyResources(this.ucioStatus13, "ucioStatus13");
			this.ucioStatus13.Name = "ucioStatus13";
			this.ucioStatus13.Status = false;
			this.ucioStatus13.Type = false;
			this.ucioStatus14.Caption = "Motioning";
			resources.ApplyResources(this.ucioStatus14, "ucioStatus14");
			this.ucioStatus14.Name = "ucioStatus14";
			this.ucioStatus14.Status = false;
			this.ucioStatus14.Type = false;
			this.ucioStatus15.Caption = "Motion Accel";
			resources.ApplyResources(this.ucioStatus15, "ucioStatus15");
			this.ucioStatus15.Name = "ucioStatus15";
			this.ucioStatus15.Status = false;
			this.ucioStatus15.Type = false;
			this.ucioStatus16.Caption = "Motion Decel";
			resources.ApplyResources(this.ucioStatus16, "ucioStatus16");
			this.ucioStatus16.Name = "ucioStatus16";
			this.ucioStatus16.Status = false;
			this.ucioStatus16.Type = false;
			this.ucioStatus17.Caption = "Motion Const";
			resources.ApplyResources(this.ucioStatus17, "ucioStatus17");
			this.ucioStatus17.Name = "ucioStatus17";
			this.ucioStatus17.Status = false;
			this.ucioStatus17.Type = false;
			this.ucioStatus18.Caption = "Push State";
			resources.ApplyResources(this.ucioStatus18, "ucioStatus18");
			this.ucioStatus18.Name = "ucioStatus18";
			this.ucioStatus18.Status = false;
			this.ucioStatus18.Type = false;
			this.ucioStatus19.Caption = "Push Detected";
			resources.ApplyResources(this.ucioStatus19, "ucioStatus19");
			this.ucioStatus19.Name = "ucioStatus19";
			this.ucioStatus19.Status = false;
			this.ucioStatus19.Type = false;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.groupBoxOutputs);
			this.Controls.Add(this.groupBoxErrorCode);
			this.Controls.Add(this.groupBoxInputs);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.tabControlMotion);
			this.Controls.Add(this.groupBoxStop);
			this.Controls.Add(this.groupBoxControl);
			this.MinimizeBox = false;
			this.Name = "SubFormMotionTest";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormMotionTest_FormClosing);
			this.Load += new System.EventHandler(this.SubFormMotionTest_Load);
			this.groupBoxOutputs.ResumeLayout(false);
			this.flowLayoutPanel3.ResumeLayout(false);
			this.groupBoxErrorCode.ResumeLayout(false);
			this.groupBoxInputs.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.tabPageOrigin.ResumeLayout(false);
			this.tabPageOrigin.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.tabPageSingleMove.ResumeLayout(false);
			this.tabPageSingleMove.PerformLayout();
			this.tabControlMotion.ResumeLayout(false);
			this.tabPagePushMove.ResumeLayout(false);
			this.tabPagePushMove.PerformLayout();
			this.groupBoxStop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxONOFF)).EndInit();
			this.groupBoxControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
