/*
 * Hosts a WPF autotuning control inside a WinForms window and answers its view-model events by
 * talking to a connected drive. The constructor sets the control's dispatcher, notification and
 * culture, subscribes to the view-model events, builds the designer layout and then places the
 * control in the ElementHost. On Load, StartInitialLoading turns status bit names into masks and
 * puts the status and error-code objects on the device's autotuning watch list, then the control
 * is started. CyclicUpdateViewData feeds the status word into the shared AxisStatusMask, which the
 * servo and slave-status handlers read. Closing asks the control for permission and stops the
 * watch, and Dispose unsubscribes the events.
 */
using AutotuningModule;
using AutotuningModule.AtCommand;
using NetworkModule;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using USB_VCP;

namespace USBTools
{
    public class FormAutotuning : Form, ISubForm
    {
        /// <summary>
        /// One static logger shared by every instance; all log lines from the event handlers go
        /// through AddLog to this logger at Info level.
        /// </summary>
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Drive this form works against; its Comm object carries every command, and its watch flag
        /// is switched on at load and off on close.
        /// </summary>
        private readonly DevicePOS m_TargetDevice;
        /// <summary>
        /// The explicit cast throws InvalidCastException when the device's Network is not a
        /// VCPComm_EtherCAT, so the form can only be built for such devices; it is used to look up
        /// EtherCAT objects for parameter reads.
        /// </summary>
        private readonly VCPComm_EtherCAT m_EtherCAT;

        private readonly Autotuning _autotuning;
        /// <summary>
        /// Filled with bit masks by InitializeViewDataBeforeLoading, updated by
        /// CyclicUpdateViewData and read by the servo and slave-status handlers, so its flags are
        /// only as fresh as the last cyclic update.
        /// </summary>
        private AxisStatusMask m_AxisStatusMask = new AxisStatusMask();

        /// <summary>
        /// Guards Dispose so events are unsubscribed and components released only once.
        /// </summary>
        private bool _disposed;

        private IContainer components = null;
        private ElementHost elementHost1;

        public FormAutotuning(DevicePOS device)
        {
            m_TargetDevice = device;
            m_EtherCAT = (VCPComm_EtherCAT)m_TargetDevice.Network;

            _autotuning = new Autotuning();
            // Captures the dispatcher of the thread running the constructor, so the form should be
            // created on the UI thread that will run the WPF control.
            _autotuning.SetDispatcher(Dispatcher.CurrentDispatcher);
            _autotuning.SetNotification();

            if (Properties.Settings.Default.DisplayLanguage.Equals("English"))
            {
                _autotuning.SetCultureInfo("en-US");
            }
            else if (Properties.Settings.Default.DisplayLanguage.Equals("Korean"))
            {
                _autotuning.SetCultureInfo("ko-KR");
            }
            else
            {
                _autotuning.SetCultureInfo(CultureInfo.CurrentCulture.Name);
            }

            // Subscribes before InitializeComponent; RegisterEvents throws if the control has no
            // ViewModel yet, which would abort construction.
            RegisterEvents(true);

            InitializeComponent();

            // Set after InitializeComponent because the designer code creates elementHost1 and
            // leaves its Child null.
            elementHost1.Child = _autotuning;
        }

        #region Member functions (Form)
        /// <summary>
        /// Runs for every close, including the one requested through OnCloseEvent; the control
        /// decides from the close reason whether closing is allowed.
        /// </summary>
        private void FormAutotuning_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_autotuning != null)
            {
                if (_autotuning.CanClose(e.CloseReason))
                {
                    // Stops the autotuning watch only when the close will proceed; a cancelled
                    // close leaves the watch running.
                    m_TargetDevice.IsUpdateAutotuningWatch = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        private void FormAutotuning_Load(object sender, EventArgs e)
        {
            // Builds the status masks and watch list before the control is started, so handlers
            // called after Start find them in place.
            StartInitialLoading();
            _autotuning.Start();
        }
        #endregion
        #region Member functions (Dispose)
        protected override void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                // Unsubscribing keeps the view model from calling back into a disposed form; it
                // happens only on the managed path.
                RegisterEvents(false);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            _disposed = true;
            base.Dispose(disposing);
        }
        #endregion
        #region Member functions (ISubForm)
        private void InitializeViewDataBeforeLoading()
        {
            COMMENT_BIT findItem;
            // Each lookup finds a bit-comment entry whose name contains the given text (a
            // substring match) and turns its Offset into a single-bit mask, e.g. Offset 3 gives 1
            // << 3 = 8; when no entry matches, the mask is 0.
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Alarm") >= 0));
            m_AxisStatusMask.m_bitmaskErrorAll = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("H/W +Limit Sensor") >= 0));
            m_AxisStatusMask.m_bitmaskHWPLimit = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("H/W -Limit Sensor") >= 0));
            m_AxisStatusMask.m_bitmaskHWNLimit = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            // Substring matching means the text must be specific enough that only the intended bit
            // name contains it, as with the separate "+" and "-" limit texts.
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("S/W +Limit") >= 0));
            m_AxisStatusMask.m_bitmaskSWPLimit = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("S/W -Limit") >= 0));
            m_AxisStatusMask.m_bitmaskSWNLimit = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Origin Sensor") >= 0));
            m_AxisStatusMask.m_bitmaskOrigin = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Z Pulse") >= 0));
            m_AxisStatusMask.m_bitmaskZPulse = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Brake Released") >= 0));
            m_AxisStatusMask.m_bitmaskBrake = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Torque Enabled") >= 0));
            m_AxisStatusMask.m_bitmaskServoOn = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("In-Position") >= 0));
            m_AxisStatusMask.m_bitmaskInposition = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Motion Dir") >= 0));
            m_AxisStatusMask.m_bitmaskMotionDir = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Motioning") >= 0));
            m_AxisStatusMask.m_bitmaskMotioning = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Motion Accel") >= 0));
            m_AxisStatusMask.m_bitmaskMotionAccel = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Motion Decel") >= 0));
            m_AxisStatusMask.m_bitmaskMotionDecel = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Motion Const") >= 0));
            m_AxisStatusMask.m_bitmaskMotionConst = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
            findItem = m_TargetDevice.Objects.OBJ_STATUS.BitsComment.Find((COMMENT_BIT c) => (c.Name.IndexOf("Safety Activated") >= 0));
            m_AxisStatusMask.m_bitmaskSafetyActivated = (uint)(findItem != null ? (1 << findItem.Offset) : 0);
        }
        public void StartInitialLoading()
        {
            InitializeViewDataBeforeLoading();
            m_TargetDevice.IsConnected();
            // The watch list is cleared first so repeated loading does not pile up IDs; afterwards
            // it holds only the status and error-code objects.
            m_TargetDevice.AutotuningWatchList.Clear();
            m_TargetDevice.AutotuningWatchList.SetID(m_TargetDevice.Objects.OBJ_STATUS);
            m_TargetDevice.AutotuningWatchList.SetID(m_TargetDevice.Objects.OBJ_ERR_CODE);
            // From here the watch stays enabled until FormClosing clears it, and
            // CyclicUpdateViewData updates the masks only while it is set.
            m_TargetDevice.IsUpdateAutotuningWatch = true;
        }
        public void CyclicUpdateViewData()
        {
            if (m_TargetDevice.IsConnected() && m_TargetDevice.IsUpdateAutotuningWatch)
            {
                // Only the status object's value is passed, cast to uint; the other two arguments
                // are always 0.
                m_AxisStatusMask.SetAxisStatusValue((uint)m_TargetDevice.Objects.OBJ_STATUS.value, 0u, 0u);
            }
        }
        #endregion
        #region Public member functions
        /// <summary>
        /// Matches OnCloseEvent's signature so Invoke can re-run that handler on the form's thread.
        /// </summary>
        private delegate void CallbackFormClosed(object sender, EventArgs e);
        /// <summary>
        /// Returns false with returnCode -1 when the device is missing, disconnected or its objects
        /// are not loaded; otherwise returnCode holds the byte reported by the last command write
        /// made.
        /// </summary>
        private bool EnableServo(out int returnCode)
        {
            bool success = false;
            returnCode = -1;
            if (m_TargetDevice != null && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte returnValue;

                // ack Safety Error
                if (m_AxisStatusMask.SafetyAct)
                {
                    // The value 53 is written to the command object first, and only when SafetyAct
                    // is set in the last cyclic status update.
                    success = m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 53, out returnValue);
                    returnCode = returnValue;
                }
                else
                {
                    success = true;
                }

                // Value 37 is sent only if the preceding step succeeded; e.g. if the write of 53
                // fails, success stays false, returnCode keeps that write's byte and 37 is never
                // sent.
                if (success == true)
                {
                    success = m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 37, out returnValue);
                    returnCode = returnValue;
                }
            }

            return success;
        }
        /// <summary>
        /// Writes the value 36 to the command object under the same connection checks as
        /// EnableServo; returnCode is -1 when the checks fail.
        /// </summary>
        private bool DisableServo(out int returnCode)
        {
            bool success = false;
            returnCode = -1;
            if (m_TargetDevice != null && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                byte returnValue;
                success = m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 36, out returnValue);
                returnCode = returnValue;
            }
            return success;
        }
        /// <summary>
        ///  Register/Unregister events with AutotuingViewModel
        /// </summary>
        /// <param name="register">Register or Unregister</param>
        public void RegisterEvents(bool register)
        {
            // Called both from the constructor and from Dispose, so a null ViewModel fails either
            // one with this exception.
            if (_autotuning.ViewModel == null)
            {
                throw new NullReferenceException("ViewModel is null");
            }
            // Handlers are multicast, so calling with true twice would subscribe each handler
            // twice; unsubscribing removes one subscription per call.
            if (register)
            {
                _autotuning.ViewModel.CloseEvent += OnCloseEvent;
                _autotuning.ViewModel.SlaveStatusEvent += OnSlaveStatusEvent;
                _autotuning.ViewModel.AtCommandEvent += OnAtCommandEvent;
                _autotuning.ViewModel.DriveAlarmEvent += OnDriveAlarmEvent;
                _autotuning.ViewModel.ServoEnableEvent += OnServoEnableEvent;
                _autotuning.ViewModel.DriveParameterEvent += OnDriveParameterEvent;
            }
            else
            {
                // Unsubscription runs in the reverse order of subscription.
                _autotuning.ViewModel.AtCommandEvent -= OnAtCommandEvent;
                _autotuning.ViewModel.DriveAlarmEvent -= OnDriveAlarmEvent;
                _autotuning.ViewModel.ServoEnableEvent -= OnServoEnableEvent;
                _autotuning.ViewModel.DriveParameterEvent -= OnDriveParameterEvent;
                _autotuning.ViewModel.SlaveStatusEvent -= OnSlaveStatusEvent;
                _autotuning.ViewModel.CloseEvent -= OnCloseEvent;
            }
        }
        #endregion
        #region Private member functions
        /// <summary>
        /// Logs the command, forwards it to the drive via Command_Autotuning and writes the drive's
        /// reply back into the same argument object, which the view model reads after the event
        /// returns.
        /// </summary>
        private void OnAtCommandEvent(object sender, AtCommandBase e)
        {
            ((AtEventArgs)e).ReturnCode = -1;
            // The SEND line is built for every call but written only when debug logging is enabled
            // on the command.
            string logMessage = string.Format("AT SEND: [CMD:{0}]", e.FunctionCode);

            // Each function code is matched to its command subclass with as, and that subclass's
            // fields are appended; Preload adds nothing and any other code gets " undefined
            // command".
            if (e.FunctionCode == AtCommandBase.FunctionCodes.Control)
            {
                AtCommandControl ctrl = e as AtCommandControl;
                logMessage = string.Format("{0} [AE:{1}] [JS:{2}] [AS:{3}] [TS:{4}] [AH:{5}] [AR:{6}]",
                                           logMessage, ctrl.AE, ctrl.JS, ctrl.AS, ctrl.TS, ctrl.AH, ctrl.AR);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Motion)
            {
                AtCommandMotion motion = e as AtCommandMotion;
                logMessage = string.Format("{0} [RW:{1}] [Type:{2}] [Dsp:{3}] [IncPos:{4}]",
                                           logMessage,
                                           motion.IsWrite, motion.IsTestMotion, motion.DataSamplingPeriod, motion.IncrementalPosition);
                logMessage = string.Format("{0} [Speed:{1}] [AccDec:{2}]", logMessage, motion.Speed, motion.AccDec);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Config)
            {
                AtCommandConfig config = e as AtCommandConfig;
                logMessage = string.Format("{0} [RW:{1}] [Type:{2}]",
                                           logMessage, config.IsWrite, config.IsGain);
                if (config.IsGain)
                {
                    logMessage = string.Format("{0} [PosKp:{1}] [VelKi:{2}]",
                                               logMessage, config.PosKp, config.VelKi);
                }
                else
                {
                    logMessage = string.Format("{0} [IR:{1}] [VelWn:{2}] [VelKp:{3}]",
                                               logMessage, config.InertiaRatio, config.VelWn, config.VelKp);
                }
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Buffer)
            {
                AtCommandBuffer buf = e as AtCommandBuffer;
                logMessage = string.Format("{0} [Type:{1}]", logMessage, buf.Type);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Rollback)
            {
                AtCommandRollback roll = e as AtCommandRollback;
                logMessage = string.Format("{0} [Option:{1}]", logMessage, roll.Option);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Preload)
            {
            }
            else
            {
                logMessage += " undefined command";
            }

            if (e.IsDebugLogEnabled)
            {
                AddLog(logMessage);
            }

            UInt16 returnD1;
            UInt32 returnD2;
            UInt32 returnD3;

            // The function code is cast to byte and Data1 and Data2 are sent; all three reply
            // words come back through the out parameters.
            if (m_TargetDevice.Comm.Command_Autotuning((byte)e.FunctionCode,
                                                       e.Data1, e.Data2,
                                                       out returnD1, out returnD2, out returnD3)) 
            {
                ((AtEventArgs)e).ReturnCode = 0;
                // ReturnCode is set to 0 and Data1 to Data3 are overwritten only on success; on
                // failure they keep the sent values and ReturnCode stays -1.
                e.Data1 = returnD1;
                e.Data2 = returnD2;
                e.Data3 = returnD3;
            }

            // The command's fields are logged again after the reply has been written back; Buffer
            // commands log more fields here than on send.
            logMessage = string.Format("AT RCVD: [CMD:{0}]", e.FunctionCode);

            if (e.FunctionCode == AtCommandBase.FunctionCodes.Control)
            {
                AtCommandControl ctrl = e as AtCommandControl;
                logMessage = string.Format("{0} [AE:{1}] [JS:{2}] [AS:{3}] [TS:{4}] [AH:{5}] [AR:{6}]",
                                           logMessage, ctrl.AE, ctrl.JS, ctrl.AS, ctrl.TS, ctrl.AH, ctrl.AR);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Motion)
            {
                AtCommandMotion motion = e as AtCommandMotion;
                logMessage = string.Format("{0} [RW:{1}] [Type:{2}] [Dsp:{3}] [IncPos:{4}]",
                                           logMessage,
                                           motion.IsWrite, motion.IsTestMotion, motion.DataSamplingPeriod, motion.IncrementalPosition);
                logMessage = string.Format("{0} [Speed:{1}] [AccDec:{2}]", logMessage, motion.Speed, motion.AccDec);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Config)
            {
                AtCommandConfig config = e as AtCommandConfig;
                logMessage = string.Format("{0} [RW:{1}] [Type:{2}]",
                                           logMessage, config.IsWrite, config.IsGain);
                if (config.IsGain)
                {
                    logMessage = string.Format("{0} [PosKp:{1}] [VelKi:{2}]",
                                               logMessage, config.PosKp, config.VelKi);
                }
                else
                {
                    logMessage = string.Format("{0} [IR:{1}] [VelWn:{2}] [VelKp:{3}]",
                                               logMessage, config.InertiaRatio, config.VelWn, config.VelKp);
                }
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Buffer)
            {
                AtCommandBuffer buf = e as AtCommandBuffer;
                logMessage = string.Format("{0} [Type:{1}] [Ready:{2}] [Status:{3}] [BE:{4}] [BF:{5}] [BO:{6}]",
                                           logMessage, buf.Type, buf.IsReady, buf.Status, buf.IsEmpty, buf.Full, buf.IsOverflow);
                logMessage = string.Format("{0} [SpdR:{1}] [SdpF:{2}] [PosR:{3}] [PosF:{4}]",
                                           logMessage, buf.SpeedReference, buf.SpeedFeedback, buf.PositionReference, buf.PositionFeedback);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Rollback)
            {
                AtCommandRollback roll = e as AtCommandRollback;
                logMessage = string.Format("{0} [Option:{1}]", logMessage, roll.Option);
            }
            else if (e.FunctionCode == AtCommandBase.FunctionCodes.Preload)
            {
            }
            else
            {
                logMessage += " undefined command";
            }

            // A failed exchange (ReturnCode not 0) is logged even when debug logging is off,
            // together with the return code.
            if (e.IsDebugLogEnabled || e.ReturnCode != 0)
            {
                logMessage = string.Format("{0} Return code: {1}", logMessage, e.ReturnCode);
                AddLog(logMessage);
            }
        }
        /// <summary>
        /// The view model may raise this from another thread, so the call is marshalled with
        /// Invoke; Close then goes through FormClosing, which may still cancel it.
        /// </summary>
        private void OnCloseEvent(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.Invoke(new CallbackFormClosed(OnCloseEvent), new object[] { sender, e });
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Answers parameter reads from the autotuning control; ReturnCode starts at -1 and is set
        /// to 0 only when a value is actually read.
        /// </summary>
        private void OnDriveParameterEvent(object sender, DriveParameterEventArgs e)
        {
            string logMessage = "AT PARM: [ID:" + e.ParamId + "]";
            e.ReturnCode = -1;

            if (m_TargetDevice != null)
            {
                if (e.IsRequest)
                {
                    // Parameter write requests are not supported; ReturnCode stays -1.
                }
                else
                {
                    // Update data.ParamVal
                    if (e.ParamId.Equals(AutotuningViewModel.SlaveParamNameDriveSpeedMax))
                    {
                        int rtnVal;
                        // The read uses parameter index 8 and keeps only the low 16 bits, e.g. a
                        // result of 0x00031388 gives ParamVal 0x1388 = 5000.
                        if (m_TargetDevice.Comm.CmdEx_MotorDBReadParam((ushort)8, out rtnVal))
                        {
                            e.ReturnCode = 0;
                            e.ParamVal = rtnVal & 0x0000FFFF;
                        }
                    }
                    else
                    {
                        EtherCATObjectInfo ecatObj = null;
                        // Two parameter names map to EtherCAT object 12294 and two to 12296; any
                        // other name leaves ecatObj null, so ReturnCode stays -1.
                        if (e.ParamId.Equals(AutotuningViewModel.SlaveParamNamePulsePerReveolution)
                         || e.ParamId.Equals("REF_REVOLUTION_RO"))
                        {
                            ecatObj = m_EtherCAT.ECATObjects.FindEtherCATObject((ushort)12294);
                        }
                        else if (e.ParamId.Equals("DRV_MAX_SPD_RO")
                              || e.ParamId.Equals("101"))
                        {
                            ecatObj = m_EtherCAT.ECATObjects.FindEtherCATObject((ushort)12296);
                        }

                        if (ecatObj != null)
                        {
                            byte[] rtnBuf;
                            ushort emCode;
                            // On a successful read the buffer is stored in the object and its text
                            // form parsed as int; if parsing fails ReturnCode stays -1 even though
                            // the read succeeded.
                            if (m_TargetDevice.Comm.Command_ECAT_ReadObjectBuffer(ecatObj.ID, 0, out rtnBuf, out emCode))
                            {
                                ecatObj.UpdateValueBuffer(rtnBuf);
                                int val;
                                if (int.TryParse(ecatObj.ToString(), out val))
                                {
                                    e.ReturnCode = 0;
                                    e.ParamVal = (int)val;
                                }
                            }
                            else
                            {
                                // A failed read reports the emCode from the drive as ReturnCode
                                // instead of -1.
                                e.ReturnCode = (int)emCode;
                            }
                        }
                    }

                    // logging
                    logMessage = string.Format("{0} [Value:{1}]", logMessage, e.ParamVal);
                }
            }

            // Unlike OnAtCommandEvent, failures here are logged only when debug logging is
            // enabled.
            if (e.IsDebugLogEnabled)
            {
                logMessage = string.Format("{0} - [Return code:{1}]", logMessage, e.ReturnCode);
                AddLog(logMessage);
            }
        }
        /// <summary>
        /// ReturnCode stays -1 unless the device is present, connected and has its objects loaded.
        /// </summary>
        private void OnDriveAlarmEvent(object sender, DriveAlarmEventArgs e)
        {
            e.ReturnCode = -1;
            if (m_TargetDevice != null && m_TargetDevice.IsConnected() && m_TargetDevice.Objects.Loaded)
            {
                if (e.IsRequest)
                {
                    byte returnValue;
                    // A request writes the value 38 to the command object; ReturnCode is the byte
                    // reported by that write, whatever the call's own result.
                    m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 38, out returnValue);
                    e.ReturnCode = returnValue;
                }
                else
                {
                    // A read returns the value held in the error-code object, which
                    // StartInitialLoading puts on the watch list.
                    e.Code = m_TargetDevice.Objects.OBJ_ERR_CODE.value;
                    e.ReturnCode = 0;
                }
            }
        }
        /// <summary>
        /// Only connection is checked here; EnableServo and DisableServo also check that objects
        /// are loaded and leave returnValue at -1 if not.
        /// </summary>
        private void OnServoEnableEvent(object sender, ServoEnableEventArgs e)
        {
            e.ReturnCode = -1;
            if (m_TargetDevice?.IsConnected() == true)
            {
                if (e.IsRequest)
                {
                    int returnValue;
                    if (e.IsEnabled)
                    {
                        EnableServo(out returnValue);
                        e.ReturnCode = returnValue;
                    }
                    else
                    {
                        DisableServo(out returnValue);
                        e.ReturnCode = returnValue;
                    }
                }
                else
                {
                    // Servo state comes from the last cyclic status update, not from a fresh read
                    // of the drive.
                    e.IsEnabled = m_AxisStatusMask.ServoOn;
                    e.ReturnCode = 0;
                }
            }
        }
        /// <summary>
        /// Always fills IsConnected; when disconnected, ReturnCode stays -1 and the servo and alarm
        /// fields are reset to false and 0 so no stale state is reported.
        /// </summary>
        private void OnSlaveStatusEvent(object sender, SlaveStatusEventArgs e)
        {
            e.ReturnCode = -1;
            e.IsConnected = m_TargetDevice?.IsConnected() == true;

            if (e.IsConnected)
            {
                e.ReturnCode = 0;
                // Servo state and alarm code come from the cached status mask and the watched
                // error-code object, not from a new command to the drive.
                e.IsServoEnabled = m_AxisStatusMask.ServoOn;
                e.AlarmCode = m_TargetDevice.Objects.OBJ_ERR_CODE.value;
            }
            else
            {
                e.IsServoEnabled = false;
                e.AlarmCode = 0;
            }
        }
        #endregion
        #region Private funcitons
        /// <summary>
        /// Default overload writes at Info level.
        /// </summary>
        private void AddLog(string message)
        {
            AddLog(LogLevel.Info, message);
        }
        private void AddLog(LogLevel level, string message)
        {
            _logger.Log(level, message);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the ElementHost that fills the form with no child and wires the Load and
        /// FormClosing handlers; the constructor sets the child after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new ElementHost();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(800, 450);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // FormAutotuning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.elementHost1);
            this.Name = "FormAutotuning";
            this.Text = "FormAutotuning";
            this.FormClosing += new FormClosingEventHandler(this.FormAutotuning_FormClosing);
            this.Load += new EventHandler(this.FormAutotuning_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
