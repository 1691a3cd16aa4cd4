/*
 * Manages the main window's device session: it opens a serial port, picks the network layer and
 * feature set the device reports, and resets the ribbon, documents and info list when the session
 * ends. ConnectDevice runs the setup steps in a fixed order through the shared m_Manager, then
 * hands off to GenerateEtherCATView or GenerateUnknownNetworkView. Those two enable ribbon items
 * from the model description and open the startup documents chosen in Settings.
 * UpdateDeviceDisconnected undoes that layout, including the EtherCAT groups the EtherCAT view
 * inserts. Two writers share richTextBoxOutput: PrintLogMessage drains device log packets from
 * m_Manager, and PrintSystemMessage adds timestamped local messages; both cap the box at
 * MAX_LOG_COUNT lines and scroll only when the caret is at the end.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;

using Microsoft.Win32;

using USB_VCP_V1;

using OptionEtherCAT;
using OptionMotorDBSERVO2;

using DevExpress.XtraBars;
using DevExpress.Utils;

using DevExpress.XtraBars.Ribbon;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using System.Threading;
using System.Diagnostics.Contracts;
using USBTools.Properties;

namespace USBTools
{
    public partial class FormMain : RibbonForm
    {
        #region Subroutine
        /// <summary>
        /// Puts the form back in its idle state: it clears m_IsConnectionEstablished, leaves only
        /// Connect enabled and disables the device feature groups. It also closes every open
        /// document, forgets the tracked sub-views and empties the device info list, so a later
        /// connection starts from an empty layout.
        /// </summary>
        private void UpdateDeviceDisconnected()
        {
            m_IsConnectionEstablished = false;
            barButtonItemConnect.Enabled = true;
            barButtonItemDisconnect.Enabled = false;
            barButtonItemShowMotionTest.Enabled = false;
            barButtonItemShowObject.Enabled = false;
            barButtonItemShowAlarmHistory.Enabled = false;
            barButtonItemShowMemory.Enabled = false;

            ribbonPageGroupFirmware.Enabled = false;
            ribbonPageGroupMotorDBView.Enabled = false;
            ribbonPageGroupLifetime.Enabled = false;
            ribbonPageGroupEtc.Enabled = false;
            // GenerateEtherCATView inserts these same two groups at indexes 1 and 2, so the
            // insertion there and the removal here form a pair across a connect/disconnect cycle.
            ribbonPageHome.Groups.Remove(ribbonPageGroupEtherCAT);
            ribbonPageHome.Groups.Remove(ribbonPageGroupECATParam);
            barStaticItemConnection.Caption = Resources.KEYWORD_DISCONNECTED;
            barStaticItemConnection.ImageOptions.Image = Resources.Icon_Disconnect16;
            barStaticItemModelDescFile.Caption = string.Empty;

            // Close all document
            this.documentManager1.View.Controller.CloseAll();
            // CloseAll only closes the documents; clearing the groups and m_iterSubViews as well
            // drops the leftover tab groups and the form's own references to the closed views.
            this.tabbedViewMain.DocumentGroups.Clear();
            this.m_iterSubViews.Clear();

            // Clear Device Info
            listViewDeviceInfo.Items.Clear();

            // Log
            if (m_bConnectionBackup)
            {
                // m_bConnectionBackup works as a one-shot flag: the disconnect log line and alert
                // appear only while it is set, and clearing it here means repeated calls after one
                // disconnection report it once.
                m_bConnectionBackup = false;

                PrintSystemMessage(Resources.MESSAGE_DISCONNECTED);
                this.alertControlMain.Show(this, Resources.TITLE_CONNECTION, Resources.MESSAGE_DISCONNECTED, string.Empty, Resources.Icon_Disconnect, null, true);
            }
       }
        /// <summary>
        /// Moves every queued device log packet from m_Manager into richTextBoxOutput, one line per
        /// packet, with the background and text colours chosen by the packet's level.
        /// </summary>
        private void PrintLogMessage()
        {
            // Check scroll position
            int selectionStart = richTextBoxOutput.SelectionStart;
            int selectionLength = richTextBoxOutput.SelectionLength;
            // The view follows new output only when the caret sits at the very end of the text;
            // otherwise the user's earlier selection is put back after appending, so reading
            // further up is not interrupted.
            bool IsScrollAvailable = selectionStart == richTextBoxOutput.Text.Length;

            // Log Remove
            int lineCount = richTextBoxOutput.Lines.Length;
            if (lineCount > MAX_LOG_COUNT)
            {
                richTextBoxOutput.Select(0, richTextBoxOutput.GetFirstCharIndexFromLine(lineCount - MAX_LOG_COUNT));
                richTextBoxOutput.SelectedRtf = @"{\rtf1\ansi}";
            }

            // Log Add
            if (m_Manager.LogPacketQueue.Count > 0)
            {
                PACKET_V1_LOG log;
                // The loop stops when the queue is empty or a null entry comes out; a null entry
                // ends this pass, and any packets behind it stay queued for the next call.
                while (m_Manager.LogPacketQueue.TryDequeue(out log) && log != null)
                {
                    // Moving the caret to the end before setting the colours makes
                    // SelectionBackColor and SelectionColor apply to the text appended next.
                    richTextBoxOutput.SelectionStart = richTextBoxOutput.Text.Length;
                    switch (log.Level)
                    {
                        case PACKET_V1_LOG.LOGLEVEL.INFO:
                            richTextBoxOutput.SelectionBackColor = Color.LightBlue;
                            richTextBoxOutput.SelectionColor = SystemColors.WindowText;
                            break;
                        case PACKET_V1_LOG.LOGLEVEL.ERROR:
                            richTextBoxOutput.SelectionBackColor = Color.OrangeRed;
                            richTextBoxOutput.SelectionColor = Color.White;
                            break;
                        case PACKET_V1_LOG.LOGLEVEL.WARN:
                            richTextBoxOutput.SelectionBackColor = Color.Gold;
                            richTextBoxOutput.SelectionColor = SystemColors.WindowText;
                            break;
                        // DEBUG, TRACE and unknown levels set no colours, so their text takes
                        // whatever formatting is in effect at the end of the box.
                        case PACKET_V1_LOG.LOGLEVEL.DEBUG:
                            break;
                        case PACKET_V1_LOG.LOGLEVEL.TRACE:
                            break;
                        default:
                            break;
                    }
                    richTextBoxOutput.AppendText(log.TranslatedMessage + "\r\n");
                }

                // Set scroll position
                if (IsScrollAvailable)
                {
                    // A zero-length selection at TextLength followed by ScrollToCaret keeps the
                    // newest line in view.
                    richTextBoxOutput.Select(richTextBoxOutput.TextLength, 0);
                    richTextBoxOutput.ScrollToCaret();
                }
                else
                {
                    // No! Do not set position.
                    richTextBoxOutput.Select(selectionStart, selectionLength);
                }
            }
        }
        /// <summary>
        /// Appends one locally generated message with the same trimming and scroll rules as
        /// PrintLogMessage. The text gets a green-yellow background and a timestamp prefix; for
        /// example, msg "Connected" at 14:05:09 becomes "&gt;&gt; [14:05:09] Connected".
        /// </summary>
        private void PrintSystemMessage(string msg)
        {
            // Check scroll position
            int selectionStart = richTextBoxOutput.SelectionStart;
            int selectionLength = richTextBoxOutput.SelectionLength;
            bool IsScrollAvailable = selectionStart == richTextBoxOutput.Text.Length;

            // Log Remove
            int lineCount = richTextBoxOutput.Lines.Length;
            if (lineCount > MAX_LOG_COUNT)
            {
                richTextBoxOutput.Select(0, richTextBoxOutput.GetFirstCharIndexFromLine(lineCount - MAX_LOG_COUNT));
                richTextBoxOutput.SelectedRtf = @"{\rtf1\ansi}";
            }

            // Log Add
            string sMsg = $">> [{DateTime.Now.ToString("HH:mm:ss")}] {msg}";
            richTextBoxOutput.SelectionStart = richTextBoxOutput.Text.Length;

            richTextBoxOutput.SelectionBackColor = Color.GreenYellow;
            richTextBoxOutput.SelectionColor = SystemColors.WindowText;
            richTextBoxOutput.AppendText(sMsg + "\r\n");

            // Set scroll position
            if (IsScrollAvailable)
            {
                richTextBoxOutput.Select(richTextBoxOutput.TextLength, 0);
                richTextBoxOutput.ScrollToCaret();
            }
            else
            {
                // No! Do not set position.
                richTextBoxOutput.Select(selectionStart, selectionLength);
            }
        }

        /// <summary>
        /// Opens sPortName and builds the session in order: close any existing connection, connect,
        /// choose the network layer, load the model description, initialise storage, add MotorDB
        /// support if the model has it, build the view, start status reading and log collection,
        /// then mark the form connected. It returns m_IsConnectionEstablished rather than a local
        /// result, so the answer is whatever the connected/disconnected updates left in that flag.
        /// </summary>
        private bool ConnectDevice(string sPortName)
        {
            DisconnectDevice();
            if (m_Manager.Connect(sPortName))
            {
                // Network Manager
                string sNetworkType= string.Empty;
                // Only the exact, case-sensitive type "ECAT" creates a network layer. Any other
                // type, or a failed query, shows an error without assigning Network, and setup
                // then carries on to the unknown-network view.
                if (m_Manager.Comm.Command_GetNetworkType(out sNetworkType))
                {
                    if (sNetworkType.Equals("ECAT"))
                    {
                        m_Manager.Network = new VCPComm_EtherCAT(m_Manager.Comm);
                    }
                    else
                    {
                        MessageBox.Show(Resources.MESSAGE_UNKNOWN_NETWORK, Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.MESSAGE_NETWORKTYPE_READ_ERROR, Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Model Manager
                if (!m_Manager.LoadProductModelDesc())
                {
                    // A missing model description also discards the network layer, so even an
                    // EtherCAT device then gets the unknown-network view.
                    m_Manager.Network = null;
                    MessageBox.Show(Resources.MESSAGE_PRODUCT_DESC_MISSING, Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Storage Manager
                if (!m_Manager.StorageInit())
                {
                    // Storage failure is the one step that aborts. It returns false before any
                    // view is built, before the status and log loops start and before the form is
                    // marked connected.
                    return false;
                }

                // MotorDB Manager
                if (m_Manager.ModelDesc.IsFeatureAvailable("MotorDB"))
                {
                    m_Manager.MotorDB = new VCPComm_MotorDB(m_Manager.Comm);
                }

                // Check Description Feature
                m_Manager.CheckFeatures();

                // Object Lock
                m_Manager.Objects.AddLoadingQueueObjectInfo(null);
                if (m_Manager.Network != null && m_Manager.Network is VCPComm_EtherCAT)
                {
                    GenerateEtherCATView();
                }
                else
                {
                    GenerateUnknownNetworkView();
                }

                // Status reading and log collection start only once the view exists, and the
                // device log level is set to WARN after the collector is running.
                m_Manager.StartReadStatus();
                m_Manager.StartLogCollector();
                m_Manager.Comm.Command_SetLogLevel(PACKET_V1_LOG.LOGLEVEL.WARN);

                // The port name is recorded only on this success path.
                m_LatestPortName = sPortName;

                // The form shows the connected state before the hello command is sent.
                UpdateDeviceConnected();

                // Say hello packet
                m_Manager.Comm.Command_SayHello();
            }
            else
            {
                // When the port cannot be opened, status reading is stopped and the form is reset,
                // which clears the flag this method returns.
                m_Manager.StopReadStatus();
                UpdateDeviceDisconnected();
            }

            return m_IsConnectionEstablished;
        }
        /// <summary>
        /// Closes the manager only if it reports a connection, so it can run before every connect
        /// attempt. It leaves the UI untouched; resetting that is the job of
        /// UpdateDeviceDisconnected.
        /// </summary>
        private void DisconnectDevice()
        {
            if (m_Manager.IsConnected())
            {
                m_Manager.Close();
            }
        }

        /// <summary>
        /// Reports whether sPortName is among the COM ports the registry lists for the default
        /// VID/PID pair. The comparison is exact and case-sensitive, so "com3" does not match
        /// "COM3".
        /// </summary>
        private bool FindSerialPort(string sPortName)
        {
            bool bRes = false;

            List<string> list = GetComPortNames("0483", "5740");
            foreach (string s in list)
            {
                if (s.Equals(sPortName))
                {
                    bRes = true;
                    break;
                }
            }
            return bRes;
        }

        /// <summary>
        /// Rebuilds the device info list from scratch between BeginUpdate and EndUpdate: model
        /// name, EtherCAT network info, motor values, then two lifetime record sections. While
        /// connected some objects are read from the device first; otherwise the values already held
        /// in the object table are shown.
        /// </summary>
        private void UpdateDeviceInfo()
        {
            bool bConnected = m_Manager.Comm.IsConnected;

            listViewDeviceInfo.BeginUpdate();
            listViewDeviceInfo.Items.Clear();

            // Model Name
            if (m_Manager.ModelDesc != null)
            {
                listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_PRODUCTNAME)
                                        .SubItems.Add(m_Manager.ModelDesc.ModelName);
            }
            
            // Device Info
            if (m_Manager.Network != null && m_Manager.Network.NETWORK_TYPE == "ECAT")
            {
                // Network rows are added only for the ECAT network type, and each key/value pair
                // of the returned map becomes one label/value row.
                Dictionary<string, string> map = m_Manager.Network.LoadNetworkInfo(bConnected);
                foreach (KeyValuePair<string, string> kv in map)
                {
                    listViewDeviceInfo.Items.Add(kv.Key)
                                            .SubItems.Add(kv.Value);
                }
            }

            // MOTOR
            if (m_Manager.Objects.Loaded)
            {
                ObjectInfo oi_Drive_Ver = m_Manager.Objects.FindObject("OBJ_DRV_VER2");
                ObjectInfo oi_MotorDB = m_Manager.Objects.FindObject("OBJ_MOTOR_NO");
                ObjectInfo oi_RefRes = m_Manager.Objects.FindObject("OBJ_REF_RES");
                ObjectInfo oi_EncRes = m_Manager.Objects.FindObject("OBJ_ENC_RES");
                // Of the motor objects, only the reference resolution is re-read from the device;
                // drive version, motor number and encoder resolution are shown from their stored
                // values.
                if (bConnected && oi_RefRes != null)
                {
                    m_Manager.Comm.Command_ReadObject(oi_RefRes.ID, ref oi_RefRes.value);
                }
            
                // A row added with no subitem serves as a section heading in the list.
                listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_MOTOR);
                if (oi_Drive_Ver != null)
                {
                    // The version shown is the stored value shifted right by 5 bits and cast to
                    // byte, which keeps only the low 8 bits; for example, 416 >> 5 gives 13.
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_NETBASEVER)
                                            .SubItems.Add(((byte)(oi_Drive_Ver.value >> 5)).ToString());
                }
                if (oi_MotorDB != null)
                {
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_MOTORDB)
                                            .SubItems.Add(VCPComm_MotorDB.GetMotorName(oi_MotorDB.value));
                }
                if (oi_RefRes != null)
                {
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_REFRES)
                                            .SubItems.Add(oi_RefRes.value.ToString());
                }
                if (oi_EncRes != null)
                {
                    // The encoder resolution is listed multiplied by four, so a stored 2500
                    // appears as 10000.
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_ENCRES)
                                            .SubItems.Add((oi_EncRes.value * 4).ToString());
                }
            }

            // Lifetime Record
            if (m_Manager.Objects.Loaded)
            {
                ObjectInfo oi_LifetimeRecordTimer = m_Manager.Objects.FindObject("OBJ_LTR_TIME1");
                ObjectInfo oi_PowerOnTimer = m_Manager.Objects.FindObject("OBJ_POR_TIME1");
                ObjectInfo oi_LifetimeRecordRotation = m_Manager.Objects.FindObject("OBJ_LTR_ROT1");
                ObjectInfo oi_LifetimeRecordTimer2 = m_Manager.Objects.FindObject("OBJ_LTR2_TIME1");
                ObjectInfo oi_LifetimeRecordRotation2 = m_Manager.Objects.FindObject("OBJ_LTR2_ROT1");
                // Each lifetime object is re-read only if it exists in the object table, and only
                // while connected.
                if (bConnected)
                {
                    if (oi_LifetimeRecordTimer != null)
                    {
                        m_Manager.Comm.Command_ReadObject(oi_LifetimeRecordTimer.ID, ref oi_LifetimeRecordTimer.value);
                    }
                    if (oi_PowerOnTimer != null)
                    {
                        m_Manager.Comm.Command_ReadObject(oi_PowerOnTimer.ID, ref oi_PowerOnTimer.value);
                    }
                    if (oi_LifetimeRecordRotation != null)
                    {
                        m_Manager.Comm.Command_ReadObject(oi_LifetimeRecordRotation.ID, ref oi_LifetimeRecordRotation.value);
                    }
                    if (oi_LifetimeRecordTimer2 != null)
                    {
                        m_Manager.Comm.Command_ReadObject(oi_LifetimeRecordTimer2.ID, ref oi_LifetimeRecordTimer2.value);
                    }
                    if (oi_LifetimeRecordRotation2 != null)
                    {
                        m_Manager.Comm.Command_ReadObject(oi_LifetimeRecordRotation2.ID, ref oi_LifetimeRecordRotation2.value);
                    }
                }

                listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_LIFETIMERECORD);
                if (oi_LifetimeRecordTimer != null)
                {
                    // The value is taken as seconds and printed from the largest non-zero unit
                    // down; once a larger unit is shown, every smaller one follows even if it is
                    // zero. For example, 90061 s gives 1 day, 1 hour, 1 minute, 1 second; 3600 s
                    // gives 1 hour, 0 minutes, 0 seconds; 75 s gives 1 minute, 15 seconds.
                    var timeSpan = TimeSpan.FromSeconds(oi_LifetimeRecordTimer.value);
                    var timeSpanString = "";
                    if (timeSpan.Days > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_DAYS, timeSpan.Days);
                    }
                    if (timeSpan.Days > 0 || timeSpan.Hours > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_HOURS, timeSpan.Hours);
                    }
                    if (timeSpan.Days > 0 || timeSpan.Hours > 0 || timeSpan.Minutes > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_MINS, timeSpan.Minutes);
                    }
                    timeSpanString += string.Format(Resources.KEYWORD_INFO_SECS, timeSpan.Seconds);
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_LIFETIME)
                                            .SubItems.Add(timeSpanString);
                }
                if (oi_PowerOnTimer != null)
                {
                    // Power-on time uses the same seconds-to-text rule as the lifetime timer
                    // above.
                    var timeSpan = TimeSpan.FromSeconds(oi_PowerOnTimer.value);
                    var timeSpanString = "";
                    if (timeSpan.Days > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_DAYS, timeSpan.Days);
                    }
                    if (timeSpan.Days > 0 || timeSpan.Hours > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_HOURS, timeSpan.Hours);
                    }
                    if (timeSpan.Days > 0 || timeSpan.Hours > 0 || timeSpan.Minutes > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_MINS, timeSpan.Minutes);
                    }
                    timeSpanString += string.Format(Resources.KEYWORD_INFO_SECS, timeSpan.Seconds);
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_POT)
                                            .SubItems.Add(timeSpanString);
                }
                if (oi_LifetimeRecordRotation != null)
                {
                    // "N0" prints the rotation count with the current culture's digit grouping and
                    // no decimals; in an English culture, 1234567 becomes 1,234,567.
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_ROTATION)
                                            .SubItems.Add(oi_LifetimeRecordRotation.value.ToString("N0", CultureInfo.CurrentCulture));
                }
                
                // The second record heading is added whenever objects are loaded, even if neither
                // of its objects exists; in that case it has no rows under it.
                listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_LIFETIME2RECORD);
                if (oi_LifetimeRecordTimer2 != null)
                {
                    // The second record reuses the seconds-to-text rule and the same row labels as
                    // the first.
                    var timeSpan = TimeSpan.FromSeconds(oi_LifetimeRecordTimer2.value);
                    var timeSpanString = "";
                    if (timeSpan.Days > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_DAYS, timeSpan.Days);
                    }
                    if (timeSpan.Days > 0 || timeSpan.Hours > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_HOURS, timeSpan.Hours);
                    }
                    if (timeSpan.Days > 0 || timeSpan.Hours > 0 || timeSpan.Minutes > 0)
                    {
                        timeSpanString += string.Format(Resources.KEYWORD_INFO_MINS, timeSpan.Minutes);
                    }
                    timeSpanString += string.Format(Resources.KEYWORD_INFO_SECS, timeSpan.Seconds);
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_LIFETIME)
                                            .SubItems.Add(timeSpanString);
                }
                if (oi_LifetimeRecordRotation2 != null)
                {
                    listViewDeviceInfo.Items.Add(Resources.KEYWORD_INFO_ROTATION)
                                            .SubItems.Add(oi_LifetimeRecordRotation2.value.ToString("N0", CultureInfo.CurrentCulture));
                }
            }

            // Each column is sized to its content and then to its header, and the later call sets
            // the width. The last column is then sized once more to its content.
            foreach (ColumnHeader header in listViewDeviceInfo.Columns)
            {
                header.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                header.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            if (listViewDeviceInfo.Columns.Count > 0)
            {
                listViewDeviceInfo.Columns[listViewDeviceInfo.Columns.Count - 1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }

            listViewDeviceInfo.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the memory map popup on each call. The popup is cleared first and refilled, one
        /// item per map, only when the map list is loaded, so an unloaded list leaves it empty.
        /// Every item shares barButtonItemMemoryMap_ItemClick and carries the map name as both
        /// Caption and Name.
        /// </summary>
        private void UpdateMemoryMapList()
        {
            popupMenuMemoryMap.ItemLinks.Clear();
            if (m_Manager.MemoryMap.MapListLoaded)
            {
                List<BarButtonItem> barItemMemMapList = new List<BarButtonItem>();
                foreach (MemoryMapInfo map in m_Manager.MemoryMap.MapList)
                {
                    BarButtonItem barItem = new BarButtonItem()
                    {
                        Caption = map.Name,
                        Name = map.Name
                    };
                    barItem.ItemClick += new ItemClickEventHandler(barButtonItemMemoryMap_ItemClick);
                    barItemMemMapList.Add(barItem);
                }
                popupMenuMemoryMap.ItemLinks.AddRange(barItemMemMapList.ToArray());
            }
        }
        /// <summary>
        /// Sets up the ribbon for an EtherCAT device from the model description's feature flags,
        /// inserts the EtherCAT groups and opens the documents chosen in Settings. It first copies
        /// the EtherCATLoadObjectFromDevice setting into a static on StorageEtherCATObjects, before
        /// any document below is opened. ModelDesc is used throughout without a null check.
        /// </summary>
        private void GenerateEtherCATView()
        {
            // ---------------------------------------------------------------
            // Application Setting
            StorageEtherCATObjects.LoadObjectInfofromDevice = Settings.Default.EtherCATLoadObjectFromDevice;

            // ---------------------------------------------------------------
            // Right
            barButtonItemShowAlarmHistory.Enabled = m_Manager.ModelDesc.IsFeatureAvailable("AlarmHistory");
            barButtonItemShowMemory.Enabled = m_Manager.ModelDesc.IsFeatureAvailable("MemoryMap");

            // Firmware Update
            ribbonPageGroupFirmware.Enabled = m_Manager.ModelDesc.IsFeatureAvailable("FirmwareUpdate");
            // The firmware popup is rebuilt only when the feature is on and a list comes back;
            // otherwise it keeps its earlier items. Each item carries the firmware type in
            // Caption, Name and Tag, and all share one click handler.
            if (ribbonPageGroupFirmware.Enabled)
            {
                List<FirmwareDescrition> firmwareList = m_Manager.ModelDesc.GetFirmwareDesc();
                if (firmwareList != null)
                {
                    List<BarButtonItem> barItemFWList = new List<BarButtonItem>();
                    popupMenuFirmware.ItemLinks.Clear();
                    foreach (FirmwareDescrition fw in firmwareList)
                    {
                        BarButtonItem barItem = new BarButtonItem()
                        {
                            Caption = fw.Type,
                            Name = fw.Type,
                            Tag = fw.Type
                        };
                        barItem.ItemClick += new ItemClickEventHandler(barButtonItemFWUpdate_ItemClick);
                        barItemFWList.Add(barItem);
                    }
                    popupMenuFirmware.ItemLinks.AddRange(barItemFWList.ToArray());
                }
            }

            // MotorDB View
            ribbonPageGroupMotorDBView.Enabled = m_Manager.ModelDesc.IsFeatureAvailable("MotorDB");
            barButtonItemEncCalibration.Enabled = m_Manager.ModelDesc.IsFeatureAvailable("LinearEncoderCalibration");

            // Lifetime Record
            ribbonPageGroupLifetime.Enabled = m_Manager.ModelDesc.IsFeatureAvailable("LifetimeRecord");
            barButtonItemClearLifetime2.Enabled = m_Manager.ModelDesc.IsFeatureAvailable("LifetimeRecord/LifetimeRecord2");

            // Select Network Type
            // 1. EtherCAT
            ribbonPageHome.Groups.Insert(1, ribbonPageGroupEtherCAT);
            ribbonPageGroupEtherCAT.Visible = true;
            // The two EtherCAT groups go in right after the Home page's first group. The parameter
            // group is added hidden and stays hidden here, though its Enabled state is still set
            // below.
            ribbonPageHome.Groups.Insert(2, ribbonPageGroupECATParam);
            ribbonPageGroupECATParam.Visible = false;

            // ECAT Display
            barButtonItemECATMonitor.Enabled = m_Manager.ModelDesc.IsNetworkFeatureAvailable("ECATMonitoring");

            // ECAT Parameter
            bool bECATParameterEnabled = m_Manager.ModelDesc.IsNetworkFeatureAvailable("ECATParameters");
            // One feature flag drives both the parameter group and its button.
            ribbonPageGroupECATParam.Enabled = barButtonItemECATParameter.Enabled = bECATParameterEnabled;
            barButtonItemECATNetworkStatus.Enabled = m_Manager.ModelDesc.IsNetworkFeatureAvailable("ECATNetworkStatus");
            barButtonItemECATObjectList.Enabled = m_Manager.ModelDesc.IsNetworkFeatureAvailable("ECATObjectList");
            barButtonItemECATPDOMapping.Enabled = m_Manager.ModelDesc.IsNetworkFeatureAvailable("ECATPDOMapping");
            barButtonItemECATDiagHistory.Enabled = m_Manager.ModelDesc.IsNetworkFeatureAvailable("ECATDiagnosisHistory");

            // ECAT Packet Timing
            var etherCATComm = m_Manager.Network as VCPComm_EtherCAT;
            // Packet timing depends on a command that the EtherCAT layer reports as available; if
            // Network is not that type, the button is disabled.
            if (etherCATComm != null)
            {
                barButtonItemECATPacketTiming.Enabled = etherCATComm.isCMD_Available_EtherCATPacketTiming;
            }
            else
            {
                barButtonItemECATPacketTiming.Enabled = false;
            }

            // ---------------------------------------------------------------
            // Open First
            if (Settings.Default.ShowMotionTestFirst)
            {
                // Each startup document is opened, and once more than one document exists it is
                // moved into a new group created with Orientation.Vertical. The first document
                // opened therefore stays in the original group and each later one gets its own
                // group. For example, with motion test and monitor both enabled, the motion test
                // stays put and the monitor is split off.
                Document doc = (Document)ShowDoc_MotionTest(false);
                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    this.tabbedViewMain.Controller.CreateNewDocumentGroup(doc, Orientation.Vertical);
                }
            }

            if (Settings.Default.ShowMotorDBFirst)
            {
                Document doc = (Document)ShowDoc_MotorDBTable(false);
                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    this.tabbedViewMain.Controller.CreateNewDocumentGroup(doc, Orientation.Vertical);
                }
            }

            if (Settings.Default.ShowNetworkStatusFirst)
            {
                Document doc = (Document)ShowDoc_ECATMonitor(false);
                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    this.tabbedViewMain.Controller.CreateNewDocumentGroup(doc, Orientation.Vertical);
                }
            }

            if (Settings.Default.ShowNetworkParamFirst)
            {
                Document doc = (Document)ShowDoc_ECATParameter(false);
                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    this.tabbedViewMain.Controller.CreateNewDocumentGroup(doc, Orientation.Vertical);
                }
            }

            // A second pass calls the motion test and monitor methods with true and opens the
            // parameter document again, this time moving it into a new group without the document
            // count check.
            if (Settings.Default.ShowMotionTestFirst)
            {
                ShowDoc_MotionTest(true);
            }
            if (Settings.Default.ShowNetworkStatusFirst)
            {
                ShowDoc_ECATMonitor(true);
            }
            if (Settings.Default.ShowNetworkParamFirst)
            {
                Document doc = (Document)ShowDoc_ECATParameter(false);
                if (doc != null)
                {
                    this.tabbedViewMain.Controller.CreateNewDocumentGroup(doc, Orientation.Vertical);
                }
            }
        }
        /// <summary>
        /// Fallback layout when no EtherCAT layer exists: the network-dependent features are
        /// disabled and the EtherCAT group is hidden. Only the motion test and MotorDB documents
        /// can open at start, grouped by the same more-than-one-document rule.
        /// </summary>
        private void GenerateUnknownNetworkView()
        {
            // Right
            barButtonItemShowAlarmHistory.Enabled = false;
            barButtonItemShowMemory.Enabled = false;
            ribbonPageGroupFirmware.Enabled = false;
            ribbonPageGroupMotorDBView.Enabled = false;
            barButtonItemEncCalibration.Enabled = false;
            ribbonPageGroupLifetime.Enabled = false;
            barButtonItemClearLifetime2.Enabled = false;
            ribbonPageGroupEtherCAT.Visible = false;

            if (Settings.Default.ShowMotionTestFirst)
            {
                Document doc = (Document)ShowDoc_MotionTest(false);
                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    this.tabbedViewMain.Controller.CreateNewDocumentGroup(doc, Orientation.Vertical);
                }
            }

            if (Settings.Default.ShowMotorDBFirst)
            {
                Document doc = (Document)ShowDoc_MotorDBTable(false);
                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    this.tabbedViewMain.Controller.CreateNewDocumentGroup(doc, Orientation.Vertical);
                }
            }
        }

        /// <summary>
        /// Collects COM port names for devices whose registry key name starts with VID_&lt;VID&gt;,
        /// then any single character, then PID_&lt;PID&gt;, ignoring case. With the defaults, a key
        /// named VID_0483&amp;PID_5740 matches.
        /// </summary>
        private List<string> GetComPortNames(String VID = "0483", String PID = "5740")
        {
            var usbVidPidRegex = new Regex(string.Format("^VID_{0}.PID_{1}", VID, PID), RegexOptions.IgnoreCase);

            var comPortNames = new List<string>();
            // Walks HKLM\SYSTEM\CurrentControlSet\Enum three levels deep: enumerator keys, then
            // device keys matched by the regex, then instance keys. It reads PortName from each
            // instance's Device Parameters subkey, so every matching instance adds one entry and
            // the list can hold several ports.
            RegistryKey rkEnum = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            foreach (var sSubKeyName in rkEnum.GetSubKeyNames())
            {
                RegistryKey rkSubEnum = rkEnum.OpenSubKey(sSubKeyName);
                foreach (var sSubKeyName2 in rkSubEnum.GetSubKeyNames())
                {
                    if (usbVidPidRegex.Match(sSubKeyName2).Success)
                    {
                        RegistryKey rk3 = rkSubEnum.OpenSubKey(sSubKeyName2);
                        foreach (var sSubKeyName3 in rk3.GetSubKeyNames())
                        {
                            RegistryKey rkDeviceParam = rk3.OpenSubKey(sSubKeyName3).OpenSubKey("Device Parameters");
                            comPortNames.Add((string)rkDeviceParam.GetValue("PortName"));
                        }
                    }
                }
            }
            return comPortNames;
        }
        /// <summary>
        /// Picks the manual PDF by UI culture: a culture name starting with "ko" tries the KOR file
        /// first, and every culture falls back to the ENG file. An empty result means neither file
        /// exists. The paths are relative, so File.Exists checks them against the process's current
        /// directory.
        /// </summary>
        private string GetCurrentCultureManualFile()
        {
            string file = string.Empty;
            if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith("ko", StringComparison.CurrentCultureIgnoreCase))
            {
                file = "..\\Doc\\Network Setting Program Manual_KOR.pdf";
                if (File.Exists(file)) return file;
            }
            file = "..\\Doc\\Network Setting Program Manual_ENG.pdf";
            if (File.Exists(file)) return file;

            return "";
        }
        #endregion
    }
}
