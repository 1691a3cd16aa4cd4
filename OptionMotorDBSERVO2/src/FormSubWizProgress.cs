/*
 * Runs the encoder calibration as a wizard page. InitPage starts a BackgroundWorker whose
 * WorkLoading chains four steps: servo enable, move to the start position, a calibrated move to
 * the end position, and reading back the feedback step size. Each step returns false on a failure
 * or a pending cancel. The steps talk to the drive through the shared VCPComm_Manager and share
 * state through fields: the looked-up ObjectInfo handles, m_ResultMessage and the expected
 * duration that CyclicUpdate displays. A failed step leads to a stop and servo off before the
 * worker ends; RunWorkerCompleted then stores the outcome in the shared CalibrationData and raises
 * NextPageRequested, except after a user cancel.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using NLog;

using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
    public class FormSubWizProgress : Form, ISubWizard
    {
        #region Fields
        private readonly USB_VCP_V1.VCPComm_Manager m_Manager;
        private readonly VCPComm_V1_DRVCMD m_DrvComm;
        private readonly Logger m_Logger;
        /// <summary>
        /// Null until InitPage runs and replaced on every InitPage call, which is why TryCancel and
        /// CyclicUpdate test it for null before use.
        /// </summary>
        public BackgroundWorker bgworker;
        private ObjectInfo m_OBJ_START_SPD;
        private ObjectInfo m_OBJ_MOVE_SPD;
        private ObjectInfo m_OBJ_POS_ACCR;
        private ObjectInfo m_OBJ_POS_DECR;
        private ObjectInfo m_OBJ_TARGET_POS;
        private ObjectInfo m_OBJ_CUR_POS;
        /// <summary>
        /// Shared instance also read by the finish page. It supplies StartPosition, EndPosition,
        /// MoveSpeed, AccTime and bUseEncCnt, and receives Result and FBStepSize_Result.
        /// </summary>
        private CalibrationData m_CalibrationData;
        /// <summary>
        /// Failure text set on the worker thread by whichever step fails, then read by
        /// RunWorkerCompleted. Failures that set no text, such as a failed status read at the start
        /// of SubWorkMoveStartPosition, and all cancels leave it empty, in which case no message
        /// box appears.
        /// </summary>
        private string m_ResultMessage;
        /// <summary>
        /// Start time of the run and its estimated total, both shown by CyclicUpdate; the estimate
        /// stays zero until SubWorkMoveStartPosition computes it.
        /// </summary>
        private DateTime m_TimeStart;
        private TimeSpan m_ElapseTimeExpected;
        /// <summary>
        /// Pauses between and inside the steps; m_delayStartPos, m_delayEncMeasure and
        /// m_delayEndPos are also added into the time estimate, m_delayServoOn is not.
        /// </summary>
        private readonly TimeSpan m_delayServoOn = TimeSpan.FromMilliseconds(1000);
        private readonly TimeSpan m_delayStartPos = TimeSpan.FromMilliseconds(500);
        private readonly TimeSpan m_delayEncMeasure = TimeSpan.FromMilliseconds(500);
        private readonly TimeSpan m_delayEndPos = TimeSpan.FromMilliseconds(1000);
        #endregion

        #region Constructors
        public FormSubWizProgress()
        {
            // GUI
            InitializeComponent();

            // Tools
            m_Manager = VCPComm_Manager.Instance;
            // This object is handed to the worker as its argument, and SubWorkReadResult also uses
            // it directly from this field.
            m_DrvComm = new VCPComm_V1_DRVCMD(m_Manager.Comm);
            m_Logger = LogManager.GetLogger("MotorDB");

            m_CalibrationData = CalibrationData.Instance;
        }
        #endregion

        #region Properties
        public string Title
        {
            get { return Properties.Resources.KEYWORD_PROGRESS_TITLE; }
        }

        public bool ShowPrevButton
        {
            get { return false; }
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
            get { return Properties.Resources.KEYWORD_BTN_PREV; }
        }

        public string ButtonTextNext
        {
            get { return Properties.Resources.KEYWORD_BTN_NEXT; }
        }

        public string ButtonTextCancel
        {
            get { return Properties.Resources.KEYWORD_BTN_CANCEL; }
        }
        #endregion

        #region ISubWizard members

        #region Events
        public event EventHandler NextPageRequested;
        #endregion

        #region Methods
        /// <summary>
        /// Resolves the motion objects by name, resets the run state and starts the worker.
        /// BackgroundWorker raises ProgressChanged and RunWorkerCompleted through the
        /// synchronization context of the thread that called RunWorkerAsync; on a WinForms UI
        /// thread that lets those handlers update controls directly.
        /// </summary>
        public void InitPage()
        {
            // find object info
            m_OBJ_START_SPD = m_Manager.Objects.FindObject("OBJ_START_SPD");
            m_OBJ_MOVE_SPD = m_Manager.Objects.FindObject("OBJ_MOVE_SPD");
            m_OBJ_POS_ACCR = m_Manager.Objects.FindObject("OBJ_POS_ACCR");
            m_OBJ_POS_DECR = m_Manager.Objects.FindObject("OBJ_POS_DECR");
            m_OBJ_TARGET_POS = m_Manager.Objects.FindObject("OBJ_TARGET_POS");
            m_OBJ_CUR_POS = m_Manager.Objects.FindObject("OBJ_CUR_POS");

            // Cleared for every run so that text left by an earlier failed run cannot be shown for
            // this one.
            m_ResultMessage = "";
            m_TimeStart = DateTime.Now;
            m_ElapseTimeExpected = TimeSpan.Zero;

            // A new worker on every call, with cancellation enabled for TryCancel and progress
            // reporting for the step messages and the end-move percentage.
            bgworker = new BackgroundWorker();
            bgworker.WorkerReportsProgress = true;
            bgworker.WorkerSupportsCancellation = true;
            bgworker.DoWork += new DoWorkEventHandler(WorkLoading);
            bgworker.ProgressChanged += new ProgressChangedEventHandler(bgworker_ProgressChanged);
            bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgworker_RunWorkerCompleted);
            // m_DrvComm becomes e.Argument, which each step casts back to VCPComm_V1_DRVCMD.
            bgworker.RunWorkerAsync(m_DrvComm);
        }

        /// <summary>
        /// Writes the saved encoder-count setting back to the drive before advancing. A zero
        /// bUseEncCnt or a missing OBJ_USE_ENCCNT object skips the write, and the write's result is
        /// not checked. Always returns true.
        /// </summary>
        public bool TryLeavePage()
        {
            // restore use encoder val setting
            ObjectInfo objENCCNT = m_Manager.Objects.FindObject("OBJ_USE_ENCCNT");
            if (objENCCNT != null && m_CalibrationData.bUseEncCnt != 0)
            {
                byte commandResult;
                m_Manager.Comm.Command_WriteObject(objENCCNT.ID, m_CalibrationData.bUseEncCnt, out commandResult);
            }

            if (NextPageRequested != null)
            {
                NextPageRequested(this, null);
            }

            return true;
        }

        /// <summary>
        /// Only requests cancellation and returns true without waiting. The worker notices the
        /// request at its next CancellationPending check, then stops and switches the servo off
        /// itself through SubWorkCancelCalibMode.
        /// </summary>
        public bool TryCancel()
        {
            if (bgworker != null && bgworker.IsBusy)
            {
                bgworker.CancelAsync();
            }

            return true;
        }

        /// <summary>
        /// Refreshes the elapsed-time label only while the worker runs. Both values are truncated
        /// to whole seconds and zero-padded to three digits: 5.7 s elapsed of an expected 12.4 s
        /// shows "005 / 012 [s]".
        /// </summary>
        public void CyclicUpdate()
        {
            if (bgworker != null && bgworker.IsBusy)
            {
                TimeSpan elapse = DateTime.Now - m_TimeStart;
                labelElapse.Text = String.Format("{0:D3} / {1:D3} [s]", (int)(elapse.TotalSeconds), (int)m_ElapseTimeExpected.TotalSeconds);
            }
        }
        #endregion
        #endregion

        #region Private method
        /// <summary>
        /// Runs on the UI thread. Every report carries the step message as UserState. Each step
        /// starts by reporting 0, which resets the bar; only the end-position move reports values
        /// above 0.
        /// </summary>
        private void bgworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarCalibration.Value = e.ProgressPercentage;
            labelProgressMessage.Text = (string)e.UserState;
        }

        /// <summary>
        /// Checks the outcome in a fixed order. Cancelled and Error are tested before Result
        /// because RunWorkerCompletedEventArgs throws when Result is read after a cancel or an
        /// exception.
        /// </summary>
        void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // cancelled by user
            if (e.Cancelled)
            {
                // A user cancel leaves CalibrationData.Result as it was and raises no
                // NextPageRequested; the worker has already sent stop and servo off.
                return;
            }

            // worker ended with an exception: stop and switch off, then report failure
            if (e.Error != null)
            {
                // An exception in a step skips WorkLoading's own cleanup, so the stop and
                // servo-off commands are sent here from the UI thread, with their results ignored.
                m_Logger.Fatal("CALIB-CRT Calibration aborted: {0}", e.Error.Message);
                byte commandResult;
                m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, (int)USBCANCommand.Servo_Stop, out commandResult);
                m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, (int)USBCANCommand.Servo_Off, out commandResult);
                m_CalibrationData.Result = false;
                if (NextPageRequested != null)
                {
                    NextPageRequested(this, new EventArgs());
                }
                return;
            }

            // successful
            if ((bool)e.Result)
            {
                m_CalibrationData.Result = true;
            }
            // fail
            else
            {
                m_CalibrationData.Result = false;

                // Only failures that recorded a message show a box; the wizard is advanced below
                // either way.
                if (m_ResultMessage.Length > 0)
                    MessageBox.Show(m_ResultMessage, Properties.Resources.MSGTITLE_ENCCALIBRATION_FAIL, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            // Reached on success and on a non-cancel failure; CalibrationData.Result tells the two
            // apart for later pages.
            if (NextPageRequested != null)
            {
                NextPageRequested(this, new EventArgs());
            }
        }

        /// <summary>
        /// Runs on the worker thread. Each step runs only if the previous one returned true, and
        /// the first false ends the chain. A fixed pause follows servo-on (1000 ms), the start move
        /// (500 ms) and the end move (1000 ms), on top of the 500 ms encoder wait inside the
        /// end-position step.
        /// </summary>
        private void WorkLoading(object sender, DoWorkEventArgs e)
        {
            // BackgroundWorker 
            BackgroundWorker origWorker = sender as BackgroundWorker;

            VCPComm_V1_DRVCMD drvComm = e.Argument as VCPComm_V1_DRVCMD;

            bool bResult = false;

            // init result
            if (e != null)
            {
                e.Result = false;
            }

            if (SubWorkServoEnable(sender, e)) // Calibration Mode, Torque Enable
            {
                Thread.Sleep(m_delayServoOn);

                if (SubWorkMoveStartPosition(sender, e)) // 1st Position Move
                {
                    Thread.Sleep(m_delayStartPos);

                    if (SubWorkMoveEndPosition(sender, e)) // 2nd Position Move
                    {
                        Thread.Sleep(m_delayEndPos);

                        if (SubWorkReadResult(sender, e)) // Read result
                        {
                            bResult = true;
                        }
                    }
                }
            }

            // error or pressed Cancel
            if (bResult == false)
            {
                // Any failure, not only a cancel, sends stop and servo off, so the drive ends
                // stopped and servo-off whichever step returned false.
                SubWorkCancelCalibMode(sender, e);
            }

            if (e != null)
            {
                // CancellationPending is checked once more here. A cancel requested at any time
                // before this point is reported as cancelled, even after every step succeeded, and
                // RunWorkerCompleted then ignores the result.
                if (origWorker != null && origWorker.CancellationPending)
                {
                    e.Cancel = true;
                }

                e.Result = bResult;
            }
        }

        /// <summary>
        /// Ensures torque is on. If status bit 8 is already set, nothing is sent. Otherwise it
        /// writes Servo_On and polls the status every 1 ms for up to 5 s until bit 8 sets, failing
        /// early if bit 0 or 1 appears, which is logged as an alarm. If the first status read
        /// fails, objStatus stays 0 and the Servo_On path runs.
        /// </summary>
        private bool SubWorkServoEnable(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            VCPComm_V1_DRVCMD drvComm = e.Argument as VCPComm_V1_DRVCMD;

            int objStatus = 0;
            byte commandResult;
            DateTime timeLimit;

            worker.ReportProgress(0, Properties.Resources.MESSAGE_ENCCALIB_ENABLE);

            m_Logger.Warn("CALIB-DBG Enable Calibration Mode");

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // check status
            m_Manager.Comm.Command_ReadObject(m_Manager.Objects.OBJ_STATUS.ID, ref objStatus);
            // T-ON = 0 (Torque X)
            if ((objStatus & (1 << 8)) == 0)
            {
                if (worker != null && worker.CancellationPending)
                {
                    return false;
                }

                // torque on
                timeLimit = DateTime.Now.AddSeconds(5.0);
                // timeLimit is taken before this write, so the 5 s budget includes the time the
                // command itself takes.
                if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID,
                                                        (int)(USBCANCommand.Servo_On), out commandResult))
                {
                    m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                    m_Logger.Fatal("CALIB-CRT Failed to Torque Enable! (result: {0})", commandResult);
                    return false;
                }

                while (true)
                {
                    if (worker != null && worker.CancellationPending)
                    {
                        return false;
                    }

                    // A failed status read is not an error here; the loop keeps polling and only
                    // the time limit or a cancel ends it.
                    if (m_Manager.Comm.Command_ReadObject(m_Manager.Objects.OBJ_STATUS.ID, ref objStatus))
                    {
                        // T-ON = 1 (Torque O)
                        if ((objStatus & (1 << 8)) != 0)
                        {
                            break;
                        }
                        else if ((objStatus & ((1 << 0) | (1 << 1))) != 0)
                        {
                            m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_ALARM;
                            m_Logger.Fatal("CALIB-CRT Alarm was detected!");
                            return false;
                        }
                    }

                    if (timeLimit < DateTime.Now)
                    {
                        m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_SVON;
                        m_Logger.Fatal("CALIB-CRT Torque Enable time-out!");
                        return false;
                    }

                    Thread.Sleep(1);
                }
            }

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks that torque is on, reads the current position and computes the time estimate. If
        /// the axis is not already at StartPosition, it programs a position move (mode MO, target,
        /// speed, start speed 1, accel and decel) and starts it with USERSET2_START. It then waits
        /// and requires the position to equal StartPosition exactly.
        /// </summary>
        private bool SubWorkMoveStartPosition(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            VCPComm_V1_DRVCMD drvComm = e.Argument as VCPComm_V1_DRVCMD;

            int objStatus = 0;
            int objCurPosition = 0;
            byte commandResult;

            worker.ReportProgress(0, Properties.Resources.MESSAGE_ENCCALIB_STARTPOS);

            m_Logger.Warn("CALIB-DBG Moving to start position");

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // check status
            if (m_Manager.Comm.Command_ReadObject(m_Manager.Objects.OBJ_STATUS.ID, ref objStatus))
            {
                // T-ON = 0 (Torque X)
                if ((objStatus & (1 << 8)) == 0)
                {
                    m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_SVON;
                    m_Logger.Fatal("CALIB-CRT it's Torque Disabled!");
                    return false;
                }
            }
            else
            {
                m_Logger.Fatal("CALIB-CRT Failed to read status!");
                return false;
            }

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            if (!m_Manager.Comm.Command_ReadObject(m_OBJ_CUR_POS.ID, ref objCurPosition))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to read position!");
                return false;
            }

            // Estimate for the calibration travel. With Start 0, End 10000, MoveSpeed 5000 and
            // AccTime 200 it is 10000 / 5000 = 2 s, plus 0.2 s AccTime, plus 0.5 s, 0.5 s and 1.0
            // s of pauses, giving 4.2 s.
            m_ElapseTimeExpected = TimeSpan.FromSeconds((double)Math.Abs(m_CalibrationData.EndPosition - m_CalibrationData.StartPosition) / m_CalibrationData.MoveSpeed);
            m_ElapseTimeExpected = m_ElapseTimeExpected.Add(TimeSpan.FromMilliseconds(m_CalibrationData.AccTime));
            m_ElapseTimeExpected = m_ElapseTimeExpected.Add(m_delayStartPos);
            m_ElapseTimeExpected = m_ElapseTimeExpected.Add(m_delayEncMeasure);
            m_ElapseTimeExpected = m_ElapseTimeExpected.Add(m_delayEndPos);

            // Already at the start, so no move is sent and the estimate covers only the
            // calibration travel.
            if (objCurPosition == m_CalibrationData.StartPosition)
            {
                return true;
            }

            // Adds the approach move. Starting 2500 away at speed 5000 adds 0.5 s and another 0.2
            // s of AccTime, making 4.9 s in the example above.
            m_ElapseTimeExpected = m_ElapseTimeExpected.Add(TimeSpan.FromSeconds((double)Math.Abs(objCurPosition - m_CalibrationData.StartPosition) / m_CalibrationData.MoveSpeed));
            m_ElapseTimeExpected = m_ElapseTimeExpected.Add(TimeSpan.FromMilliseconds(m_CalibrationData.AccTime));

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // set operation mode to MO (move start position)
            if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_MODE_OP.ID, (int)(Servo2Mode.MO), out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set Operation Mode to {0}! (result: {1})", (int)(Servo2Mode.MO), commandResult);
                return false;
            }

            // set start position target
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, m_CalibrationData.StartPosition, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set target position to {0}! (result: {1})", m_CalibrationData.StartPosition, commandResult);
                return false;
            }

            // set speed
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)m_CalibrationData.MoveSpeed, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set move speed to {0}! (result: {1})", m_CalibrationData.MoveSpeed, commandResult);
                return false;
            }

            // set start speed to 1
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_START_SPD.ID, (int)1, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set start speed to {0}! (result: {1})", 1, commandResult);
                return false;
            }

            // set accel/decel time
            int accdecTime = (int)((float)m_CalibrationData.MoveSpeed * 1000f / m_CalibrationData.AccTime);
            // The same value goes to both acceleration and deceleration. MoveSpeed 5000 and
            // AccTime 200 give 5000 * 1000 / 200 = 25000, truncated toward zero by the int cast.
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, accdecTime, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set accel. time to {0}! (result: {1})", accdecTime, commandResult);
                return false;
            }
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, accdecTime, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set decel. time to {0}! (result: {1})", accdecTime, commandResult);
                return false;
            }

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // call move command
            if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, (int)USBCANCommand.USERSET2_START, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to call move command! (result: {0})", commandResult);
                return false;
            }

            // The first status poll comes 100 ms after the start command, and the polls then
            // repeat every 100 ms.
            Thread.Sleep(100);

            // check complte
            while (true)
            {
                // This wait has no time limit; it ends when status bit 13 reads clear or on
                // cancel, and failed status reads are simply retried.
                if (worker != null && worker.CancellationPending)
                {
                    return false;
                }

                if (m_Manager.Comm.Command_ReadObject(m_Manager.Objects.OBJ_STATUS.ID, ref objStatus))
                {
                    // IP = 0 (In Position Off)
                    if ((objStatus & (1 << 13)) == 0)
                    {
                        break;
                    }
                }

                Thread.Sleep(100);
            }

            if (m_Manager.Comm.Command_ReadObject(m_OBJ_CUR_POS.ID, ref objCurPosition))
            {
                if (objCurPosition != m_CalibrationData.StartPosition)
                {
                    m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_POSITION;
                    m_Logger.Fatal("CALIB-CRT Failed to move to start position! Start position= {0}, Current Position= {1}", m_CalibrationData.StartPosition, objCurPosition);
                    return false;
                }
            }
            else
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to read current position!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Switches the drive into calibration mode through the driver command and waits
        /// m_delayEncMeasure. It then runs the same move setup as the start step, but to
        /// EndPosition, reporting progress while it waits, and finally requires the exact end
        /// position. Unlike the start step, it does not check torque first and always sends the
        /// move.
        /// </summary>
        private bool SubWorkMoveEndPosition(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            VCPComm_V1_DRVCMD drvComm = e.Argument as VCPComm_V1_DRVCMD;

            int objStatus = 0;
            int objCurPosition = 0;
            byte commandResult;

            worker.ReportProgress(0, Properties.Resources.MESSAGE_ENCCALIB_ENDPOS);

            m_Logger.Warn("CALIB-DBG Calibrating...");

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // set Calibration Mode
            if (!drvComm.CmdEx_MotorDBSetCalibration(3))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set Calibration Mode!");
                return false;
            }

            // wait for measure encoder
            Thread.Sleep(m_delayEncMeasure);

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // set operation mode to MO
            if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_MODE_OP.ID, (int)(Servo2Mode.MO), out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set Operation Mode to {0}! (result: {1})", (int)(Servo2Mode.MO), commandResult);
                return false;
            }

            // set end position target
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_TARGET_POS.ID, m_CalibrationData.EndPosition, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set target position to {0}! (result: {1})", m_CalibrationData.EndPosition, commandResult);
                return false;
            }

            // set speed
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_MOVE_SPD.ID, (int)m_CalibrationData.MoveSpeed, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set move speed to {0}! (result: {1})", m_CalibrationData.MoveSpeed, commandResult);
                return false;
            }

            // set start speed to 1
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_START_SPD.ID, (int)1, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set start speed to {0}! (result: {1})", 1, commandResult);
                return false;
            }

            // set accel/decel time
            int accdecTime = (int)((float)m_CalibrationData.MoveSpeed * 1000f / m_CalibrationData.AccTime);
            // Same acceleration and deceleration value as the start step, derived from the same
            // MoveSpeed and AccTime.
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_ACCR.ID, accdecTime, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set accel. time to {0}! (result: {1})", accdecTime, commandResult);
                return false;
            }
            if (!m_Manager.Comm.Command_WriteObject(m_OBJ_POS_DECR.ID, accdecTime, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to set decel. time to {0}! (result: {1})", accdecTime, commandResult);
                return false;
            }

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // call move command
            if (!m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, (int)USBCANCommand.USERSET2_START, out commandResult))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to call move command! (result: {0})", commandResult);
                return false;
            }

            Thread.Sleep(100);

            // check complete
            while (true)
            {
                if (worker != null && worker.CancellationPending)
                {
                    return false;
                }

                // This read's result is not checked. On failure objCurPosition keeps its last
                // value (0 before the first successful read), and the progress value uses it.
                m_Manager.Comm.Command_ReadObject(m_OBJ_CUR_POS.ID, ref objCurPosition);

                if (m_Manager.Comm.Command_ReadObject(m_Manager.Objects.OBJ_STATUS.ID, ref objStatus))
                {
                    // IP = 0 (In Position Off)
                    if ((objStatus & (1 << 13)) == 0)
                    {
                        break;
                    }
                }

                if (worker != null)
                {
                    // Progress is the share of the start-to-end distance already covered. Start 0,
                    // end 10000 and current 7500 give 100 - 2500 * 100 / 10000 = 75. A position
                    // farther from the end than the start is, for example -1000, gives -10 and is
                    // clamped to 0.
                    int percentage = 100 - (int)((float)Math.Abs(m_CalibrationData.EndPosition - objCurPosition) * 100 / Math.Abs(m_CalibrationData.EndPosition - m_CalibrationData.StartPosition));
                    if (percentage < 0)
                    {
                        percentage = 0;
                    }
                    else if (percentage > 100)
                    {
                        percentage = 100;
                    }

                    worker.ReportProgress(percentage, Properties.Resources.MESSAGE_ENCCALIB_ENDPOS);
                }

                Thread.Sleep(100);
            }

            // check current position at end
            if (!m_Manager.Comm.Command_ReadObject(m_OBJ_CUR_POS.ID, ref objCurPosition))
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to read current position!");
                return false;
            }
            if (objCurPosition != m_CalibrationData.EndPosition)
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_POSITION;
                m_Logger.Fatal("CALIB-CRT Failed to move to end position! End position= {0}, Current Position= {1}", m_CalibrationData.EndPosition, objCurPosition);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends Servo_Off with its result ignored, waits 100 ms, then loads the feedback step size
        /// from the drive. Apart from a cancel, only a failed load makes this step return false.
        /// </summary>
        private bool SubWorkReadResult(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            VCPComm_V1_DRVCMD drvComm = e.Argument as VCPComm_V1_DRVCMD;

            byte commandResult;

            worker.ReportProgress(0, Properties.Resources.MESSAGE_ENCCALIB_DISABLE);

            m_Logger.Warn("CALIB-DBG Disable Calibration Mode");

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // clear Calibration Mode
            m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, (int)USBCANCommand.Servo_Off, out commandResult);

            if (worker != null && worker.CancellationPending)
            {
                return false;
            }

            // data load
            Thread.Sleep(100);

            int val;
            if (MotorDBSERVO2.LoadFBStepSizeFromDevice(m_DrvComm, out val) != DOWNLOAD_RESULT.RESULT_OK)
            {
                m_ResultMessage = Properties.Resources.MESSAGE_ENCCALIB_FAIL_COMMERR;
                m_Logger.Fatal("CALIB-CRT Failed to read FBStepSize!");
                return false;
            }

            // Stored as a fraction of 65535: a raw 32768 becomes about 0.50001, and 65535 becomes
            // 1.0.
            m_CalibrationData.FBStepSize_Result = (float)val / 65535f;

            return true;
        }

        /// <summary>
        /// Cleanup after any failed or cancelled run. It reports the cancel message, sends
        /// Servo_Stop then Servo_Off with their results ignored, and always returns true.
        /// </summary>
        private bool SubWorkCancelCalibMode(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            worker.ReportProgress(0, Properties.Resources.MESSAGE_ENCCALIB_CANCEL);
            m_Logger.Error("CALIB-WRN Calibration cancelled.");

            byte commandResult;
            m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, (int)USBCANCommand.Servo_Stop, out commandResult);
            m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, (int)USBCANCommand.Servo_Off, out commandResult);

            return true;
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelProgressMessage;
        private System.Windows.Forms.Label labelElapse;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.ProgressBar progressBarCalibration;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Position, size and text of all four controls and of the form come from the form's
        /// resources through ApplyResources rather than being set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSubWizProgress));
            this.labelProgressMessage = new System.Windows.Forms.Label();
            this.labelElapse = new System.Windows.Forms.Label();
            this.labelWarning = new System.Windows.Forms.Label();
            this.progressBarCalibration = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelProgressMessage
            // 
            resources.ApplyResources(this.labelProgressMessage, "labelProgressMessage");
            this.labelProgressMessage.Name = "labelProgressMessage";
            // 
            // labelElapse
            // 
            resources.ApplyResources(this.labelElapse, "labelElapse");
            this.labelElapse.Name = "labelElapse";
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            // 
            // progressBarCalibration
            // 
            resources.ApplyResources(this.progressBarCalibration, "progressBarCalibration");
            this.progressBarCalibration.Name = "progressBarCalibration";
            // 
            // FormSubWizProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelProgressMessage);
            this.Controls.Add(this.labelElapse);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.progressBarCalibration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSubWizProgress";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
