/*
 * Shows live EtherCAT drive status in a WinForms window, using the network object of the shared
 * VCPComm_Manager instance. The constructor subscribes to mode-of-operation changes and wires the
 * full and mini toggles. Load resets the change-detection backups, sets up the views and calls
 * StartInitialLoading, which applies the current mode and queues InitializeRelatedObjectsInfo
 * behind the object list load. Once that callback sets bUpdateECATMonitorWatchList, each
 * CyclicUpdateViewData call reads MonitorStatus and redraws the labels whose values differ from
 * their backups, and it refreshes all eight bit views every time. FormClosing clears the flag and
 * removes the event subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraCharts;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// This form shows bus state, sync mode, operation mode, error code, the control and status
    /// words, digital I/O and per-mode object values. Every field is redrawn only when its value
    /// changes.
    /// </summary>
    public class SubFormEtherCATMonitor : Form, ISubForm
    {
        /// <summary>
        /// The shared manager is used for the connection check on every cycle and for translating
        /// error codes into tooltip text.
        /// </summary>
        readonly VCPComm_Manager m_Manager;
        /// <summary>
        /// The cast runs in the constructor. If the manager's Network is not a VCPComm_EtherCAT,
        /// the cast throws InvalidCastException and the form is never created.
        /// </summary>
        readonly VCPComm_EtherCAT m_EtherCAT;

        /// <summary>
        /// These hold the last values drawn, so each cycle redraws only what changed. Load resets
        /// them.
        /// </summary>
        byte alstatus_backup;
        /// <summary>
        /// The requested mode and the displayed mode are compared as a pair, so a change in either
        /// one redraws the mode label.
        /// </summary>
        sbyte modeofop_backup;
        sbyte modeofopdp_backup;
        /// <summary>
        /// An error code of 0xFFFF can never be drawn by the first cycle, because the backup starts
        /// at 0xFFFF.
        /// </summary>
        ushort errorcode_backup;
        /// <summary>
        /// Written only at the end of a CyclicUpdateViewData cycle. It holds the bus state from the
        /// previous cycle, and the synchronization and object enable logic compare against it.
        /// </summary>
        byte ecat_state_machine_backup;

        /// <summary>
        /// The picture, label and text box at the same index form one slot. All three arrays have
        /// ten entries, and that count caps how many objects a mode can show.
        /// </summary>
        PictureBox[] picRelatedObjects;
        Label[] labelRelatedObjects;
        TextBox[] textRelatedObjects;
        /// <summary>
        /// The constructor fills this array. Load does not change it, so a slot is redrawn only
        /// when its raw Value differs from the last one drawn in that slot.
        /// </summary>
        int[] valueRelatedObjects_backup;

        /// <summary>
        /// The signature matches ModeOfOperationDisplayChanged, so Invoke can call the same handler
        /// again on the UI thread.
        /// </summary>
        delegate void delModeOfOperationDisplayChanged(object sender, ECATModeOPArgs modearg);

        public SubFormEtherCATMonitor()
        {
            // Must run before the arrays below are built, because the designer fields are null
            // until InitializeComponent creates them.
            InitializeComponent();

            m_Manager = VCPComm_Manager.Instance;
            // Both fields are readonly and are assigned once here, so the form always talks to the
            // network object that was current when it was constructed.
            m_EtherCAT = (VCPComm_EtherCAT)m_Manager.Network;

            // This subscription is removed in SubFormEtherCATMonitor_FormClosing. The handler may
            // run on a non-UI thread.
            m_EtherCAT.ModeOfOperationDisplayChanged += ModeOfOperationDisplayChanged;

            // Slot i in these three arrays displays monitor object i of the active mode.
            picRelatedObjects = new PictureBox[] { picReleateObject0, picReleateObject1, picReleateObject2, picReleateObject3, picReleateObject4, picReleateObject5, picReleateObject6, picReleateObject7, picReleateObject8, picReleateObject9 };
            labelRelatedObjects = new Label[] { labelReleateObject0, labelReleateObject1, labelReleateObject2, labelReleateObject3, labelReleateObject4, labelReleateObject5, labelReleateObject6, labelReleateObject7, labelReleateObject8, labelReleateObject9 };
            textRelatedObjects = new TextBox[] { textReleateObject0, textReleateObject1, textReleateObject2, textReleateObject3, textReleateObject4, textReleateObject5, textReleateObject6, textReleateObject7, textReleateObject8, textReleateObject9 };

            // Each slot stays hidden until ChangeModeofOperation assigns an object to it.
            foreach (PictureBox pic in picRelatedObjects)
            {
                pic.Visible = false;
            }

            foreach (Label label in labelRelatedObjects)
            {
                label.Visible = false;
            }

            foreach (TextBox text in textRelatedObjects)
            {
                text.Visible = false;
            }

            // Only the full views raise Shrinked and only the mini views raise Expanded. Each
            // handler picks the pair to swap by comparing the sender reference.
            uC16bitDataControlWord.Shrinked += UC16bitData_Shrinked;
            uC16bitDataStatusWord.Shrinked += UC16bitData_Shrinked;
            uC16bitDataDigitalInput.Shrinked += UC16bitData_Shrinked;
            uC16bitDataDigitalOutput.Shrinked += UC16bitData_Shrinked;
            uC16bitDataControlWordMini.Expanded += UC16bitData_Expanded;
            uC16bitDataStatusWordMini.Expanded += UC16bitData_Expanded;
            uC16bitDataDigitalInputMini.Expanded += UC16bitData_Expanded;
            uC16bitDataDigitalOutputMini.Expanded += UC16bitData_Expanded;

            // The array is sized to the slot count so that it lines up with the text boxes.
            valueRelatedObjects_backup = new int[textRelatedObjects.Length];
            for (int ii = 0; ii < textRelatedObjects.Length; ii++)
            {
                // int.MaxValue marks each slot as never drawn, so the first value received is
                // always written.
                valueRelatedObjects_backup[ii] = int.MaxValue;
            }

            // The tooltip delay is 100 ms, so mode and error text appears almost at once.
            toolTipECAT.InitialDelay = 100;
        }

        /// <summary>
        /// Runs once when the form is first shown. The order is: reset the backups, pick the start
        /// layout, set the base bit names, then apply the current mode.
        /// </summary>
        private void SubFormEtherCATMonitor_Load(object sender, EventArgs e)
        {
            // These start values force the first cycle to redraw every field. 0x7F is the sbyte
            // maximum, so the mode label is skipped only if the drive reports exactly 127 for both
            // values.
            alstatus_backup = 0xFF;
            modeofop_backup = 0x7F;
            modeofopdp_backup = 0x7F;
            errorcode_backup = 0xFFFF;
            ecat_state_machine_backup = 0xFF;

            // Start layout: control and status word are expanded, and the digital inputs and
            // outputs are compact.
            uC16bitDataControlWord.Visible = true;
            uC16bitDataControlWordMini.Visible = false;
            uC16bitDataStatusWord.Visible = true;
            uC16bitDataStatusWordMini.Visible = false;
            uC16bitDataDigitalInput.Visible = false;
            uC16bitDataDigitalInputMini.Visible = true;
            uC16bitDataDigitalOutput.Visible = false;
            uC16bitDataDigitalOutputMini.Visible = true;

            // Must come before StartInitialLoading. InitializeView sets base-only bit names, and
            // ChangeModeofOperation then adds the mode-specific names for the control and status
            // words on top of them.
            InitializeView();

            // If the manager is not connected at this point, nothing is queued and the watch-list
            // flag is not set here.
            StartInitialLoading();
        }

        /// <summary>
        /// The refresh flag lives on the shared network object, so clearing it stops cyclic drawing
        /// for this monitor.
        /// </summary>
        private void SubFormEtherCATMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This stops the cyclic refresh from touching this form after it closes. The flag is
            // turned on again only by InitializeRelatedObjectsInfo.
            m_EtherCAT.bUpdateECATMonitorWatchList = false;
            // The network object comes from the shared manager instance. Without this unsubscribe
            // it would keep calling into a closed form.
            m_EtherCAT.ModeOfOperationDisplayChanged -= ModeOfOperationDisplayChanged;
        }
        #region UC16bit
        /// <summary>
        /// Each signal has a full view and a mini view, and exactly one of them is visible.
        /// Collapsing the full view shows the mini one.
        /// </summary>
        void UC16bitData_Shrinked(object sender, EventArgs e)
        {
            // The test compares references, so only the four full views declared on this form
            // trigger a swap.
            if (sender == uC16bitDataControlWord)
            {
                uC16bitDataControlWord.Visible = false;
                uC16bitDataControlWordMini.Visible = true;
            }
            else if (sender == uC16bitDataStatusWord)
            {
                uC16bitDataStatusWord.Visible = false;
                uC16bitDataStatusWordMini.Visible = true;
            }
            else if (sender == uC16bitDataDigitalInput)
            {
                uC16bitDataDigitalInput.Visible = false;
                uC16bitDataDigitalInputMini.Visible = true;
            }
            else if (sender == uC16bitDataDigitalOutput)
            {
                uC16bitDataDigitalOutput.Visible = false;
                uC16bitDataDigitalOutputMini.Visible = true;
            }
        }

        /// <summary>
        /// Expanding the mini view shows the full one again.
        /// </summary>
        void UC16bitData_Expanded(object sender, EventArgs e)
        {
            if (sender == uC16bitDataControlWordMini)
            {
                uC16bitDataControlWordMini.Visible = false;
                uC16bitDataControlWord.Visible = true;
            }
            else if (sender == uC16bitDataStatusWordMini)
            {
                uC16bitDataStatusWordMini.Visible = false;
                uC16bitDataStatusWord.Visible = true;
            }
            else if (sender == uC16bitDataDigitalInputMini)
            {
                uC16bitDataDigitalInputMini.Visible = false;
                uC16bitDataDigitalInput.Visible = true;
            }
            else if (sender == uC16bitDataDigitalOutputMini)
            {
                uC16bitDataDigitalOutputMini.Visible = false;
                uC16bitDataDigitalOutput.Visible = true;
            }
        }
        #endregion

        #region ModeofOperation Monitoring

        /// <summary>
        /// Receives the new mode from the network object and routes it to ChangeModeofOperation on
        /// the UI thread.
        /// </summary>
        void ModeOfOperationDisplayChanged(object sender, ECATModeOPArgs modearg)
        {
            // The event can be raised off the UI thread. Invoke runs the handler on the UI thread
            // and blocks the raising thread until it finishes.
            if (this.InvokeRequired)
            {
                delModeOfOperationDisplayChanged d = new delModeOfOperationDisplayChanged(ModeOfOperationDisplayChanged);
                // Invoke is synchronous, so the raising thread waits until the slots and bit names
                // have been relabelled.
                this.Invoke(d, new object[] { sender, modearg });
            }
            else
            {
                // The mode object from the event is applied as is. A null mode clears all slots
                // and restores the base bit names.
                ChangeModeofOperation(modearg.mode);
            }
        }

        //=========================================================================
        public void StartInitialLoading()
        {
            // When disconnected, no mode is applied and the callback is not queued.
            if (m_Manager.IsConnected())
            {
                // The current mode is applied at once instead of waiting for the next change
                // event.
                ChangeModeofOperation(m_EtherCAT.CurrentECATModeOP);
                // The callback is queued behind the object list load. It fills in names and
                // lengths and then enables the watch list.
                m_EtherCAT.ECATObjects.AddLoadingQueueObjectList(InitializeRelatedObjectsInfo);
            }
        }
        //=========================================================================
        public void CyclicUpdateViewData()
        {
            // While disconnected, the fields keep the last values shown.
            if (m_Manager.IsConnected())
            {
                //=============================================================            
                if (m_EtherCAT.bUpdateECATMonitorWatchList)
                {
                    // The state as this cycle starts. The status thread may change it during the
                    // cycle, and the next cycle then draws that change.
                    byte esm = m_EtherCAT.Status_ESM;
                    // Only the state label uses the AL status byte. Every other update reads
                    // Status_ESM directly.
                    UpdateECATStateMachine(m_EtherCAT.MonitorStatus.AlStatus);
                    UpdateECATSynchronization(m_EtherCAT.Status_ESM, m_EtherCAT.Status_SyncType);
                    UpdateModeofOperation(m_EtherCAT.Status_ESM, m_EtherCAT.MonitorStatus.ModeofOp, m_EtherCAT.MonitorStatus.ModeofDp);
                    UpdateErrorCode(m_EtherCAT.Status_ESM, m_EtherCAT.MonitorStatus.ErrorCode);
                    // Object values are compared slot by slot against valueRelatedObjects_backup.
                    // The slot labels are enabled or disabled only in a cycle where the bus state
                    // differs from the previous cycle.
                    UpdateRelativeObjects(m_EtherCAT.Status_ESM, m_EtherCAT.MonitorStatus.Objects);

                    // The full view and the mini view are both updated every cycle, so whichever
                    // one is shown after a toggle is already current.
                    uC16bitDataControlWord.UpdateStatus(m_EtherCAT.MonitorStatus.ControlWord, m_EtherCAT.Status_ESM, false);
                    uC16bitDataControlWordMini.UpdateStatus(m_EtherCAT.MonitorStatus.ControlWord, m_EtherCAT.Status_ESM, false);

                    uC16bitDataStatusWord.UpdateStatus(m_EtherCAT.MonitorStatus.StatusWord, m_EtherCAT.Status_ESM, false);
                    uC16bitDataStatusWordMini.UpdateStatus(m_EtherCAT.MonitorStatus.StatusWord, m_EtherCAT.Status_ESM, false);

                    uC16bitDataDigitalInput.UpdateStatus(m_EtherCAT.MonitorStatus.DigitalInput, m_EtherCAT.Status_ESM, false);
                    uC16bitDataDigitalInputMini.UpdateStatus(m_EtherCAT.MonitorStatus.DigitalInput, m_EtherCAT.Status_ESM, false);

                    uC16bitDataDigitalOutput.UpdateStatus(m_EtherCAT.MonitorStatus.DigitalOutput, m_EtherCAT.Status_ESM, false);
                    uC16bitDataDigitalOutputMini.UpdateStatus(m_EtherCAT.MonitorStatus.DigitalOutput, m_EtherCAT.Status_ESM, false);

                    // This must stay after every Update call above. UpdateECATSynchronization and
                    // UpdateRelativeObjects compare the new state against this field, so setting
                    // it earlier would make them miss the state change.
                    ecat_state_machine_backup = esm;
                }
            }
        }
        //=========================================================================
        void InitializeView()
        {
            // The full view and the mini view get the same title and flags, so they stay
            // interchangeable when toggled.
            uC16bitDataControlWord.Set("Control Word", true, false);
            uC16bitDataControlWordMini.Set("Control Word", true, false);
            // Bit names are applied to the full view only.
            uC16bitDataControlWord.UpdateStatusName(m_EtherCAT.ControlWordBase, null);

            uC16bitDataStatusWord.Set("Status Word", false, false);
            uC16bitDataStatusWordMini.Set("Status Word", false, false);
            uC16bitDataStatusWord.UpdateStatusName(m_EtherCAT.StatusWordBase, null);

            uC16bitDataDigitalInput.Set("Digital Inputs", false, true);
            uC16bitDataDigitalInputMini.Set("Digital Inputs", false, true);
            uC16bitDataDigitalInput.UpdateStatusName(m_EtherCAT.DigitalInputsBase, null);

            uC16bitDataDigitalOutput.Set("Digital Outputs", true, true);
            uC16bitDataDigitalOutputMini.Set("Digital Outputs", true, true);
            uC16bitDataDigitalOutput.UpdateStatusName(m_EtherCAT.DigitalOutputsBase, null);
        }

        /// <summary>
        /// Runs as the queued loading callback once the object list load finishes. It fills in the
        /// names and lengths for every supported mode, not only the current one. Slot labels
        /// already shown keep their text until ChangeModeofOperation runs again.
        /// </summary>
        void InitializeRelatedObjectsInfo()
        {
            if (m_EtherCAT.ECATObjects.ListLoaded)
            {
                foreach (ECATModeOP modeop in m_EtherCAT.SupportedECATModeOPList)
                {
                    foreach (ECATOBJECT_MONITOR eom in modeop.MonitorObjects)
                    {
                        // The lookup uses the object's index and subindex. An entry the dictionary
                        // does not contain is left exactly as configured.
                        EtherCATObjectBase eco = m_EtherCAT.ECATObjects.FindEtherCATObject(eom.ID, eom.Subindex);
                        if (eco != null)
                        {
                            // A name configured for the mode is kept. The dictionary name is used
                            // only when none was set.
                            if (eom.Name.Length <= 0)
                            {
                                eom.Name = eco.Name;
                            }
                            // The length always comes from the dictionary when the object is
                            // found, even if a name was configured.
                            eom.nValueLength = eco.Length;
                        }
                    }
                }
            }
            // This is set even when the object list failed to load. Monitoring then starts with
            // the names and lengths as configured. CyclicUpdateViewData does nothing until this
            // flag is true.
            m_EtherCAT.bUpdateECATMonitorWatchList = true;
        }

        #region ======================================================================
        /// <summary>
        /// Only the low nibble selects the state text; bit 0x10 sets the red text. For example,
        /// 0x14 gives "Safe-Operational" on orange with red text, and 0x05 falls to the default
        /// branch and shows "0x05". The default text prints the whole byte, so the error bit
        /// appears in it too.
        /// </summary>
        void UpdateECATStateMachine(byte alstatus)
        {
            if (alstatus_backup != alstatus)
            {
                alstatus_backup = alstatus;
                //----------------------------------------------------------
                switch (alstatus & 0x0F)
                {
                    case 0x01:
                        labelStateMachineValue.Text = "Init";
                        labelStateMachineValue.BackColor = Color.Silver;
                        break;
                    case 0x02:
                        labelStateMachineValue.Text = "Pre-Operational";
                        labelStateMachineValue.BackColor = Color.Yellow;
                        break;
                    case 0x04:
                        labelStateMachineValue.Text = "Safe-Operational";
                        labelStateMachineValue.BackColor = Color.Orange;
                        break;
                    case 0x08:
                        labelStateMachineValue.Text = "Operational";
                        labelStateMachineValue.BackColor = Color.PaleGreen;
                        break;
                    case 0x03:
                        labelStateMachineValue.Text = "Bootstrap";
                        labelStateMachineValue.BackColor = Color.Aqua;
                        break;
                    default:
                        labelStateMachineValue.Text = string.Format("0x{0:X2}", alstatus);
                        labelStateMachineValue.BackColor = SystemColors.Control;
                        break;
                }
                // The colour follows the error flag on every AL status change, even when the state
                // is unchanged.
                labelStateMachineValue.ForeColor = ((alstatus & 0x10) == 0) ? SystemColors.ControlText : Color.Red;
            }
        }

        void UpdateECATSynchronization(byte esm, byte synctype)
        {
            // Runs only in a cycle where the bus state changed. A change of sync type while the
            // state stays the same is not shown until the state changes again.
            if (esm != ecat_state_machine_backup)
            {
                // States are coded 1, 2, 4 and 8 (Bootstrap is 3), so this test passes only in
                // Safe-Operational and Operational. The sync type is shown only in those states.
                if (esm >= 0x04)
                {
                    // For example, esm 0x08 with sync type 0x02 shows "DC Sync". With sync type
                    // 0x00, or any value other than 1 or 2, it shows "No mode".
                    if (synctype == 0x02)
                    {
                        labelSync.Text = "DC Sync";
                    }
                    else if (synctype == 0x01)
                    {
                        labelSync.Text = "SM Event";
                    }
                    else  // Default
                    {
                        labelSync.Text = "No mode";
                    }
                }
                else
                {
                    // Below Safe-Operational the sync type is shown as "-".
                    labelSync.Text = "-";
                }
            }
        }

        void UpdateModeofOperation(byte esm, sbyte mode, sbyte modedp)
        {
            {
                // The backups are updated before the text is built, so a given pair is drawn once
                // and then skipped until one of its values changes.
                if (modeofop_backup != mode || modeofopdp_backup != modedp)
                {
                    modeofop_backup = mode;
                    modeofopdp_backup = modedp;
                    //--------------------------------------------------------------
                    String sMode = null;
                    String sModeDp = null;
                    // This is a linear scan of the supported list. If two entries share a number,
                    // the later entry's name is used.
                    foreach (ECATModeOP modeop in m_EtherCAT.SupportedECATModeOPList)
                    {
                        if (mode == modeop.No) sMode = modeop.Name;
                        if (modedp == modeop.No) sModeDp = modeop.Name;
                    }
                    // A mode number missing from the supported list still gets tooltip text.
                    if (string.IsNullOrEmpty(sMode))
                    {
                        sMode = "Not Supported Mode";
                    }
                    if (string.IsNullOrEmpty(sModeDp))
                    {
                        sModeDp = "Not Supported Mode";
                    }

                    // The label shows one number when the requested and displayed modes agree, and
                    // otherwise shows "requested / displayed", e.g. "8 / 1".
                    if (mode == modedp)
                    {
                        labelModeOfOpValue.Text = mode.ToString();
                        toolTipECAT.SetToolTip(labelModeOfOpValue, sMode);
                    }
                    else
                    {
                        // For example, requested mode 8 with displayed mode 1 shows "8 / 1", with
                        // a tooltip of the two names joined the same way.
                        labelModeOfOpValue.Text = string.Format("{0} / {1}", mode, modedp);
                        toolTipECAT.SetToolTip(labelModeOfOpValue, string.Format("{0} / {1}", sMode, sModeDp) );

                    }
                }
            }
        }

        /// <summary>
        /// Called from StartInitialLoading and from the mode-change event, both on the UI thread.
        /// It relabels the slots only and writes no values; the next UpdateRelativeObjects call
        /// fills those in.
        /// </summary>
        void ChangeModeofOperation(ECATModeOP modeTarget)
        {
            // All slots are hidden first so slots past the new mode's object count do not keep the
            // previous mode's names.
            foreach (PictureBox pic in picRelatedObjects)
            {
                pic.Visible = false;
            }
            foreach (Label label in labelRelatedObjects)
            {
                label.Visible = false;
            }
            foreach (TextBox text in textRelatedObjects)
            {
                text.Visible = false;
            }
            //--------------------------------------
            if (modeTarget != null)
            {
                // The base bit names are passed together with the mode's own names. The digital
                // I/O views are not changed by a mode switch.
                uC16bitDataControlWord.UpdateStatusName(m_EtherCAT.ControlWordBase, modeTarget.NewControlWord);
                uC16bitDataStatusWord.UpdateStatusName(m_EtherCAT.StatusWordBase, modeTarget.NewStatusWord);

                // A mode with a null or empty MonitorObjects array leaves every slot hidden.
                ECATOBJECT_MONITOR[] objects = modeTarget.MonitorObjects;
                if (objects != null)
                {
                    // At most ten slots exist, so any further objects of a mode are not shown.
                    for (int ii = 0; ii < objects.Length && ii < labelRelatedObjects.Length; ii++)
                    {
                        // Command objects get the down arrow and all others get the up arrow.
                        picRelatedObjects[ii].Image = objects[ii].isCmd ? Properties.Resources.DOWN_16x16 : Properties.Resources.UP_16x16;
                        labelRelatedObjects[ii].Text = objects[ii].Name;
                        // The chained assignment makes all three controls of slot ii visible
                        // together.
                        picRelatedObjects[ii].Visible = labelRelatedObjects[ii].Visible = textRelatedObjects[ii].Visible = true;
                    }
                }
            }
            else
            {
                // With no mode, the control and status words fall back to their base bit names.
                uC16bitDataControlWord.UpdateStatusName(m_EtherCAT.ControlWordBase, null);
                uC16bitDataStatusWord.UpdateStatusName(m_EtherCAT.StatusWordBase, null);
            }
        }

        /// <summary>
        /// For example, 0 shows "0" on the control colour and removes the tooltip. 0x1234 shows
        /// "0x1234" on bisque, but neither branch below matches it, so the tooltip keeps whatever
        /// text it had before.
        /// </summary>
        void UpdateErrorCode(byte esm, ushort errorcode)
        {
            if (errorcode_backup != errorcode)
            {
                errorcode_backup = errorcode;
                if (errorcode == 0)
                {
                    textBoxErrorCode.BackColor = SystemColors.Control;
                    textBoxErrorCode.Text = "0";
                    // Passing null as the tooltip text removes the tooltip from the error box.
                    toolTipECAT.SetToolTip(textBoxErrorCode, null);
                }
                else
                {
                    String tooltipstring = "";
                    textBoxErrorCode.BackColor = Color.Bisque;
                    textBoxErrorCode.Text = string.Format("0x{0:X4}", errorcode);

                    // Only these two code ranges get translated text. 0x7500 maps to message 500.
                    // 0xFFxx maps to message xx, so 0xFF23 gives message 0x23 (35).
                    if (errorcode == 0x7500)
                    {
                        tooltipstring = string.Format("(0x7500) {0}", m_Manager.LogTranslator.TranslateErrorCodeMessage(500));
                    }
                    else if ((errorcode & 0xFF00) == 0xFF00)
                    {
                        // The mask makes the message number an int from 0 to 255, so 0xFF00 gives
                        // message 0.
                        tooltipstring = string.Format("(0x{0:X4}) {1}", errorcode, m_Manager.LogTranslator.TranslateErrorCodeMessage(errorcode & 0x00FF));
                    }

                    if (tooltipstring.Length > 0)
                    {
                        toolTipECAT.SetToolTip(textBoxErrorCode, tooltipstring);
                    }
                }
            }
        }

        /// <summary>
        /// Slot ii shows objects[ii] from the monitor status. The values are matched to the slots
        /// by position only, so the array must be in the same order as the current mode's
        /// MonitorObjects.
        /// </summary>
        void UpdateRelativeObjects(byte esm, ECATOBJECT_MONITOR[] objects)
        {
            if (objects != null)
            {
                // Values are clipped to the ten slots, matching ChangeModeofOperation.
                int length = Math.Min(objects.Length, textRelatedObjects.Length);

                for (int ii = 0; ii < length; ii++)
                {
                    // A text box is rewritten only when the raw value changes, so each cycle does
                    // not reset the text.
                    if (valueRelatedObjects_backup[ii] != objects[ii].Value)
                    {
                        valueRelatedObjects_backup[ii] = objects[ii].Value;
                        // The change test uses the raw Value, but the shown text comes from the
                        // object's ToString.
                        textRelatedObjects[ii].Text = objects[ii].ToString();
                    }
                }

                // The Enabled state is recomputed only on a bus state change. A mode change alone
                // leaves the labels as they were.
                if (esm != ecat_state_machine_backup)
                {
                    for (int ii = 0; ii < length; ii++)
                    {
                        // Command objects are enabled only in Operational (0x08). Other objects
                        // are also enabled in Safe-Operational (0x04 | 0x08 = 0x0C). This is
                        // recomputed only when the bus state changes.
                        labelRelatedObjects[ii].Enabled = objects[ii].isCmd ? (esm & 0x08) != 0 : (esm & 0x0C) != 0;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Designer Generation Codes
        /// <summary>
        /// The components container is disposed here, and that includes toolTipECAT. The event
        /// subscription is removed in FormClosing, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Owns the components created with this container. Here that is toolTipECAT, so it is
        /// disposed with the form.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// These ten pictures, together with the matching labels and text boxes, are collected into
        /// the slot arrays in the constructor.
        /// </summary>
        private PictureBox picReleateObject0;
        private PictureBox picReleateObject1;
        private PictureBox picReleateObject2;
        private PictureBox picReleateObject3;
        private PictureBox picReleateObject4;
        private PictureBox picReleateObject5;
        private PictureBox picReleateObject6;
        private PictureBox picReleateObject7;
        private PictureBox picReleateObject8;
        private PictureBox picReleateObject9;
        private TextBox textReleateObject9;
        private Label labelReleateObject9;
        private TextBox textReleateObject8;
        private Label labelReleateObject8;
        private TextBox textReleateObject7;
        private Label labelReleateObject7;
        private TextBox textReleateObject6;
        private GroupBox groupBoxErrorCode;
        private TextBox textBoxErrorCode;
        private Label labelReleateObject6;
        private TextBox textReleateObject5;
        private Label labelReleateObject5;
        private TextBox textReleateObject4;
        private Label labelReleateObject4;
        private TextBox textReleateObject3;
        private Label labelReleateObject3;
        private TextBox textReleateObject2;
        private Label labelReleateObject2;
        private TextBox textReleateObject1;
        private Label labelReleateObject1;
        private TextBox textReleateObject0;
        private Label labelReleateObject0;
        private ToolTip toolTipECAT;
        private GroupBox groupBoxECATStateMachine;
        private Label labelStateMachineValue;
        private Label labelModeOfOpValue;
        private GroupBox groupBoxModeOfOp;
        private GroupBox groupBoxRelateObjects;
        private GroupBox groupBoxSync;
        private Label labelSync;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Each of the four signals has a full UC16bitData view and a UC16bitDataMini view. All
        /// eight sit in flowLayoutPanel1, so hiding one of a pair lets the flow layout close the
        /// gap.
        /// </summary>
        private UC16bitData uC16bitDataControlWord;
        private UC16bitData uC16bitDataStatusWord;
        private UC16bitData uC16bitDataDigitalInput;
        private UC16bitData uC16bitDataDigitalOutput;
        private UC16bitDataMini uC16bitDataControlWordMini;
        private UC16bitDataMini uC16bitDataStatusWordMini;
        private UC16bitDataMini uC16bitDataDigitalInputMini;
        private UC16bitDataMini uC16bitDataDigitalOutputMini;
        /// <summary>
        /// Creates every control, applies the layout, text and tooltips from the form's resources,
        /// and hooks Load and FormClosing. Layout is suspended around the setup and resumed once at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormEtherCATMonitor));
            this.picReleateObject0 = new System.Windows.Forms.PictureBox();
            this.picReleateObject1 = new System.Windows.Forms.PictureBox();
            this.picReleateObject2 = new System.Windows.Forms.PictureBox();
            this.picReleateObject3 = new System.Windows.Forms.PictureBox();
            this.picReleateObject4 = new System.Windows.Forms.PictureBox();
            this.picReleateObject5 = new System.Windows.Forms.PictureBox();
            this.picReleateObject6 = new System.Windows.Forms.PictureBox();
            this.picReleateObject7 = new System.Windows.Forms.PictureBox();
            this.picReleateObject8 = new System.Windows.Forms.PictureBox();
            this.picReleateObject9 = new System.Windows.Forms.PictureBox();
            this.textReleateObject9 = new System.Windows.Forms.TextBox();
            this.labelReleateObject9 = new System.Windows.Forms.Label();
            this.textReleateObject8 = new System.Windows.Forms.TextBox();
            this.labelReleateObject8 = new System.Windows.Forms.Label();
            this.textReleateObject7 = new System.Windows.Forms.TextBox();
            this.labelReleateObject7 = new System.Windows.Forms.Label();
            this.textReleateObject6 = new System.Windows.Forms.TextBox();
            this.groupBoxErrorCode = new System.Windows.Forms.GroupBox();
            this.textBoxErrorCode = new System.Windows.Forms.TextBox();
            this.labelReleateObject6 = new System.Windows.Forms.Label();
            this.textReleateObject5 = new System.Windows.Forms.TextBox();
            this.labelReleateObject5 = new System.Windows.Forms.Label();
            this.textReleateObject4 = new System.Windows.Forms.TextBox();
            this.labelReleateObject4 = new System.Windows.Forms.Label();
            this.textReleateObject3 = new System.Windows.Forms.TextBox();
            this.labelReleateObject3 = new System.Windows.Forms.Label();
            this.textReleateObject2 = new System.Windows.Forms.TextBox();
            this.labelReleateObject2 = new System.Windows.Forms.Label();
            this.textReleateObject1 = new System.Windows.Forms.TextBox();
            this.labelReleateObject1 = new System.Windows.Forms.Label();
            this.textReleateObject0 = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.uC16bitDataControlWord = new UC16bitData();
            this.uC16bitDataStatusWord = new UC16bitData();
            this.uC16bitDataDigitalInput = new UC16bitData();
            this.uC16bitDataDigitalOutput = new UC16bitData();
            this.uC16bitDataControlWordMini = new UC16bitDataMini();
            this.uC16bitDataStatusWordMini = new UC16bitDataMini();
            this.uC16bitDataDigitalInputMini = new UC16bitDataMini();
            this.uC16bitDataDigitalOutputMini = new UC16bitDataMini();
            this.labelReleateObject0 = new System.Windows.Forms.Label();
            this.toolTipECAT = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxECATStateMachine = new System.Windows.Forms.GroupBox();
            this.labelStateMachineValue = new System.Windows.Forms.Label();
            this.labelModeOfOpValue = new System.Windows.Forms.Label();
            this.groupBoxModeOfOp = new System.Windows.Forms.GroupBox();
            this.groupBoxRelateObjects = new System.Windows.Forms.GroupBox();
            this.groupBoxSync = new System.Windows.Forms.GroupBox();
            this.labelSync = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject9)).BeginInit();
            this.groupBoxErrorCode.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBoxECATStateMachine.SuspendLayout();
            this.groupBoxModeOfOp.SuspendLayout();
            this.groupBoxRelateObjects.SuspendLayout();
            this.groupBoxSync.SuspendLayout();
            this.SuspendLayout();
            // 
            // picReleateObject0
            // 
            resources.ApplyResources(this.picReleateObject0, "picReleateObject0");
            this.picReleateObject0.Name = "picReleateObject0";
            this.picReleateObject0.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject0, resources.GetString("picReleateObject0.ToolTip"));
            // 
            // picReleateObject1
            // 
            resources.ApplyResources(this.picReleateObject1, "picReleateObject1");
            this.picReleateObject1.Name = "picReleateObject1";
            this.picReleateObject1.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject1, resources.GetString("picReleateObject1.ToolTip"));
            // 
            // picReleateObject2
            // 
            resources.ApplyResources(this.picReleateObject2, "picReleateObject2");
            this.picReleateObject2.Name = "picReleateObject2";
            this.picReleateObject2.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject2, resources.GetString("picReleateObject2.ToolTip"));
            // 
            // picReleateObject3
            // 
            resources.ApplyResources(this.picReleateObject3, "picReleateObject3");
            this.picReleateObject3.Name = "picReleateObject3";
            this.picReleateObject3.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject3, resources.GetString("picReleateObject3.ToolTip"));
            // 
            // picReleateObject4
            // 
            resources.ApplyResources(this.picReleateObject4, "picReleateObject4");
            this.picReleateObject4.Name = "picReleateObject4";
            this.picReleateObject4.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject4, resources.GetString("picReleateObject4.ToolTip"));
            // 
            // picReleateObject5
            // 
            resources.ApplyResources(this.picReleateObject5, "picReleateObject5");
            this.picReleateObject5.Name = "picReleateObject5";
            this.picReleateObject5.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject5, resources.GetString("picReleateObject5.ToolTip"));
            // 
            // picReleateObject6
            // 
            resources.ApplyResources(this.picReleateObject6, "picReleateObject6");
            this.picReleateObject6.Name = "picReleateObject6";
            this.picReleateObject6.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject6, resources.GetString("picReleateObject6.ToolTip"));
            // 
            // picReleateObject7
            // 
            resources.ApplyResources(this.picReleateObject7, "picReleateObject7");
            this.picReleateObject7.Name = "picReleateObject7";
            this.picReleateObject7.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject7, resources.GetString("picReleateObject7.ToolTip"));
            // 
            // picReleateObject8
            // 
            resources.ApplyResources(this.picReleateObject8, "picReleateObject8");
            this.picReleateObject8.Name = "picReleateObject8";
            this.picReleateObject8.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject8, resources.GetString("picReleateObject8.ToolTip"));
            // 
            // picReleateObject9
            // 
            resources.ApplyResources(this.picReleateObject9, "picReleateObject9");
            this.picReleateObject9.Name = "picReleateObject9";
            this.picReleateObject9.TabStop = false;
            this.toolTipECAT.SetToolTip(this.picReleateObject9, resources.GetString("picReleateObject9.ToolTip"));
            // 
            // textReleateObject9
            // 
            resources.ApplyResources(this.textReleateObject9, "textReleateObject9");
            this.textReleateObject9.Name = "textReleateObject9";
            this.textReleateObject9.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject9, resources.GetString("textReleateObject9.ToolTip"));
            // 
            // labelReleateObject9
            // 
            resources.ApplyResources(this.labelReleateObject9, "labelReleateObject9");
            this.labelReleateObject9.Name = "labelReleateObject9";
            this.toolTipECAT.SetToolTip(this.labelReleateObject9, resources.GetString("labelReleateObject9.ToolTip"));
            // 
            // textReleateObject8
            // 
            resources.ApplyResources(this.textReleateObject8, "textReleateObject8");
            this.textReleateObject8.Name = "textReleateObject8";
            this.textReleateObject8.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject8, resources.GetString("textReleateObject8.ToolTip"));
            // 
            // labelReleateObject8
            // 
            resources.ApplyResources(this.labelReleateObject8, "labelReleateObject8");
            this.labelReleateObject8.Name = "labelReleateObject8";
            this.toolTipECAT.SetToolTip(this.labelReleateObject8, resources.GetString("labelReleateObject8.ToolTip"));
            // 
            // textReleateObject7
            // 
            resources.ApplyResources(this.textReleateObject7, "textReleateObject7");
            this.textReleateObject7.Name = "textReleateObject7";
            this.textReleateObject7.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject7, resources.GetString("textReleateObject7.ToolTip"));
            // 
            // labelReleateObject7
            // 
            resources.ApplyResources(this.labelReleateObject7, "labelReleateObject7");
            this.labelReleateObject7.Name = "labelReleateObject7";
            this.toolTipECAT.SetToolTip(this.labelReleateObject7, resources.GetString("labelReleateObject7.ToolTip"));
            // 
            // textReleateObject6
            // 
            resources.ApplyResources(this.textReleateObject6, "textReleateObject6");
            this.textReleateObject6.Name = "textReleateObject6";
            this.textReleateObject6.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject6, resources.GetString("textReleateObject6.ToolTip"));
            // 
            // groupBoxErrorCode
            // 
            resources.ApplyResources(this.groupBoxErrorCode, "groupBoxErrorCode");
            this.groupBoxErrorCode.Controls.Add(this.textBoxErrorCode);
            this.groupBoxErrorCode.Name = "groupBoxErrorCode";
            this.groupBoxErrorCode.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxErrorCode, resources.GetString("groupBoxErrorCode.ToolTip"));
            // 
            // textBoxErrorCode
            // 
            resources.ApplyResources(this.textBoxErrorCode, "textBoxErrorCode");
            this.textBoxErrorCode.Name = "textBoxErrorCode";
            this.textBoxErrorCode.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textBoxErrorCode, resources.GetString("textBoxErrorCode.ToolTip"));
            // 
            // labelReleateObject6
            // 
            resources.ApplyResources(this.labelReleateObject6, "labelReleateObject6");
            this.labelReleateObject6.Name = "labelReleateObject6";
            this.toolTipECAT.SetToolTip(this.labelReleateObject6, resources.GetString("labelReleateObject6.ToolTip"));
            // 
            // textReleateObject5
            // 
            resources.ApplyResources(this.textReleateObject5, "textReleateObject5");
            this.textReleateObject5.Name = "textReleateObject5";
            this.textReleateObject5.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject5, resources.GetString("textReleateObject5.ToolTip"));
            // 
            // labelReleateObject5
            // 
            resources.ApplyResources(this.labelReleateObject5, "labelReleateObject5");
            this.labelReleateObject5.Name = "labelReleateObject5";
            this.toolTipECAT.SetToolTip(this.labelReleateObject5, resources.GetString("labelReleateObject5.ToolTip"));
            // 
            // textReleateObject4
            // 
            resources.ApplyResources(this.textReleateObject4, "textReleateObject4");
            this.textReleateObject4.Name = "textReleateObject4";
            this.textReleateObject4.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject4, resources.GetString("textReleateObject4.ToolTip"));
            // 
            // labelReleateObject4
            // 
            resources.ApplyResources(this.labelReleateObject4, "labelReleateObject4");
            this.labelReleateObject4.Name = "labelReleateObject4";
            this.toolTipECAT.SetToolTip(this.labelReleateObject4, resources.GetString("labelReleateObject4.ToolTip"));
            // 
            // textReleateObject3
            // 
            resources.ApplyResources(this.textReleateObject3, "textReleateObject3");
            this.textReleateObject3.Name = "textReleateObject3";
            this.textReleateObject3.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject3, resources.GetString("textReleateObject3.ToolTip"));
            // 
            // labelReleateObject3
            // 
            resources.ApplyResources(this.labelReleateObject3, "labelReleateObject3");
            this.labelReleateObject3.Name = "labelReleateObject3";
            this.toolTipECAT.SetToolTip(this.labelReleateObject3, resources.GetString("labelReleateObject3.ToolTip"));
            // 
            // textReleateObject2
            // 
            resources.ApplyResources(this.textReleateObject2, "textReleateObject2");
            this.textReleateObject2.Name = "textReleateObject2";
            this.textReleateObject2.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject2, resources.GetString("textReleateObject2.ToolTip"));
            // 
            // labelReleateObject2
            // 
            resources.ApplyResources(this.labelReleateObject2, "labelReleateObject2");
            this.labelReleateObject2.Name = "labelReleateObject2";
            this.toolTipECAT.SetToolTip(this.labelReleateObject2, resources.GetString("labelReleateObject2.ToolTip"));
            // 
            // textReleateObject1
            // 
            resources.ApplyResources(this.textReleateObject1, "textReleateObject1");
            this.textReleateObject1.Name = "textReleateObject1";
            this.textReleateObject1.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject1, resources.GetString("textReleateObject1.ToolTip"));
            // 
            // labelReleateObject1
            // 
            resources.ApplyResources(this.labelReleateObject1, "labelReleateObject1");
            this.labelReleateObject1.Name = "labelReleateObject1";
            this.toolTipECAT.SetToolTip(this.labelReleateObject1, resources.GetString("labelReleateObject1.ToolTip"));
            // 
            // textReleateObject0
            // 
            resources.ApplyResources(this.textReleateObject0, "textReleateObject0");
            this.textReleateObject0.Name = "textReleateObject0";
            this.textReleateObject0.ReadOnly = true;
            this.toolTipECAT.SetToolTip(this.textReleateObject0, resources.GetString("textReleateObject0.ToolTip"));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataControlWord);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataStatusWord);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalInput);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalOutput);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataControlWordMini);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataStatusWordMini);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalInputMini);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalOutputMini);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.toolTipECAT.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // uC16bitDataControlWord
            // 
            resources.ApplyResources(this.uC16bitDataControlWord, "uC16bitDataControlWord");
            this.uC16bitDataControlWord.Name = "uC16bitDataControlWord";
            this.toolTipECAT.SetToolTip(this.uC16bitDataControlWord, resources.GetString("uC16bitDataControlWord.ToolTip"));
            // 
            // uC16bitDataStatusWord
            // 
            resources.ApplyResources(this.uC16bitDataStatusWord, "uC16bitDataStatusWord");
            this.uC16bitDataStatusWord.Name = "uC16bitDataStatusWord";
            this.toolTipECAT.SetToolTip(this.uC16bitDataStatusWord, resources.GetString("uC16bitDataStatusWord.ToolTip"));
            // 
            // uC16bitDataDigitalInput
            // 
            resources.ApplyResources(this.uC16bitDataDigitalInput, "uC16bitDataDigitalInput");
            this.uC16bitDataDigitalInput.Name = "uC16bitDataDigitalInput";
            this.toolTipECAT.SetToolTip(this.uC16bitDataDigitalInput, resources.GetString("uC16bitDataDigitalInput.ToolTip"));
            // 
            // uC16bitDataDigitalOutput
            // 
            resources.ApplyResources(this.uC16bitDataDigitalOutput, "uC16bitDataDigitalOutput");
            this.uC16bitDataDigitalOutput.Name = "uC16bitDataDigitalOutput";
            this.toolTipECAT.SetToolTip(this.uC16bitDataDigitalOutput, resources.GetString("uC16bitDataDigitalOutput.ToolTip"));
            // 
            // uC16bitDataControlWordMini
            // 
            resources.ApplyResources(this.uC16bitDataControlWordMini, "uC16bitDataControlWordMini");
            this.uC16bitDataControlWordMini.Name = "uC16bitDataControlWordMini";
            this.toolTipECAT.SetToolTip(this.uC16bitDataControlWordMini, resources.GetString("uC16bitDataControlWordMini.ToolTip"));
            // 
            // uC16bitDataStatusWordMini
            // 
            resources.ApplyResources(this.uC16bitDataStatusWordMini, "uC16bitDataStatusWordMini");
            this.uC16bitDataStatusWordMini.Name = "uC16bitDataStatusWordMini";
            this.toolTipECAT.SetToolTip(this.uC16bitDataStatusWordMini, resources.GetString("uC16bitDataStatusWordMini.ToolTip"));
            // 
            // uC16bitDataDigitalInputMini
            // 
            resources.ApplyResources(this.uC16bitDataDigitalInputMini, "uC16bitDataDigitalInputMini");
            this.uC16bitDataDigitalInputMini.Name = "uC16bitDataDigitalInputMini";
            this.toolTipECAT.SetToolTip(this.uC16bitDataDigitalInputMini, resources.GetString("uC16bitDataDigitalInputMini.ToolTip"));
            // 
            // uC16bitDataDigitalOutputMini
            // 
            resources.ApplyResources(this.uC16bitDataDigitalOutputMini, "uC16bitDataDigitalOutputMini");
            this.uC16bitDataDigitalOutputMini.Name = "uC16bitDataDigitalOutputMini";
            this.toolTipECAT.SetToolTip(this.uC16bitDataDigitalOutputMini, resources.GetString("uC16bitDataDigitalOutputMini.ToolTip"));
            // 
            // labelReleateObject0
            // 
            resources.ApplyResources(this.labelReleateObject0, "labelReleateObject0");
            this.labelReleateObject0.Name = "labelReleateObject0";
            this.toolTipECAT.SetToolTip(this.labelReleateObject0, resources.GetString("labelReleateObject0.ToolTip"));
            // 
            // groupBoxECATStateMachine
            // 
            resources.ApplyResources(this.groupBoxECATStateMachine, "groupBoxECATStateMachine");
            this.groupBoxECATStateMachine.Controls.Add(this.labelStateMachineValue);
            this.groupBoxECATStateMachine.Name = "groupBoxECATStateMachine";
            this.groupBoxECATStateMachine.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxECATStateMachine, resources.GetString("groupBoxECATStateMachine.ToolTip"));
            // 
            // labelStateMachineValue
            // 
            resources.ApplyResources(this.labelStateMachineValue, "labelStateMachineValue");
            this.labelStateMachineValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStateMachineValue.Name = "labelStateMachineValue";
            this.toolTipECAT.SetToolTip(this.labelStateMachineValue, resources.GetString("labelStateMachineValue.ToolTip"));
            // 
            // labelModeOfOpValue
            // 
            resources.ApplyResources(this.labelModeOfOpValue, "labelModeOfOpValue");
            this.labelModeOfOpValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelModeOfOpValue.Name = "labelModeOfOpValue";
            this.toolTipECAT.SetToolTip(this.labelModeOfOpValue, resources.GetString("labelModeOfOpValue.ToolTip"));
            // 
            // groupBoxModeOfOp
            // 
            resources.ApplyResources(this.groupBoxModeOfOp, "groupBoxModeOfOp");
            this.groupBoxModeOfOp.Controls.Add(this.labelModeOfOpValue);
            this.groupBoxModeOfOp.Name = "groupBoxModeOfOp";
            this.groupBoxModeOfOp.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxModeOfOp, resources.GetString("groupBoxModeOfOp.ToolTip"));
            // 
            // groupBoxRelateObjects
            // 
            resources.ApplyResources(this.groupBoxRelateObjects, "groupBoxRelateObjects");
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject0);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject1);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject2);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject3);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject4);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject5);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject6);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject7);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject8);
            this.groupBoxRelateObjects.Controls.Add(this.picReleateObject9);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject9);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject9);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject8);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject8);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject7);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject7);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject6);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject6);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject5);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject5);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject4);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject4);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject3);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject3);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject2);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject2);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject1);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject1);
            this.groupBoxRelateObjects.Controls.Add(this.textReleateObject0);
            this.groupBoxRelateObjects.Controls.Add(this.labelReleateObject0);
            this.groupBoxRelateObjects.Name = "groupBoxRelateObjects";
            this.groupBoxRelateObjects.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxRelateObjects, resources.GetString("groupBoxRelateObjects.ToolTip"));
            // 
            // groupBoxSync
            // 
            resources.ApplyResources(this.groupBoxSync, "groupBoxSync");
            this.groupBoxSync.Controls.Add(this.labelSync);
            this.groupBoxSync.Name = "groupBoxSync";
            this.groupBoxSync.TabStop = false;
            this.toolTipECAT.SetToolTip(this.groupBoxSync, resources.GetString("groupBoxSync.ToolTip"));
            // 
            // labelSync
            // 
            resources.ApplyResources(this.labelSync, "labelSync");
            this.labelSync.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSync.Name = "labelSync";
            this.toolTipECAT.SetToolTip(this.labelSync, resources.GetString("labelSync.ToolTip"));
            // 
            // SubFormEtherCATMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxSync);
            this.Controls.Add(this.groupBoxErrorCode);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.groupBoxECATStateMachine);
            this.Controls.Add(this.groupBoxModeOfOp);
            this.Controls.Add(this.groupBoxRelateObjects);
            this.MinimizeBox = false;
            this.Name = "SubFormEtherCATMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTipECAT.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormEtherCATMonitor_FormClosing);
            this.Load += new System.EventHandler(this.SubFormEtherCATMonitor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject9)).EndInit();
            this.groupBoxErrorCode.ResumeLayout(false);
            this.groupBoxErrorCode.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBoxECATStateMachine.ResumeLayout(false);
            this.groupBoxModeOfOp.ResumeLayout(false);
            this.groupBoxRelateObjects.ResumeLayout(false);
            this.groupBoxRelateObjects.PerformLayout();
            this.groupBoxSync.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
