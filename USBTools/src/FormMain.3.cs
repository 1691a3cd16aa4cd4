/*
 * Reacts to a USB virtual COM port device connecting and disconnecting, and shows its log and
 * details in the main form. ConnectDevice first closes any earlier session and then asks the
 * manager to connect. On success it wires the data loader's progress and completion events, builds
 * a view for the network type, starts status reading and log collection, and enables the ribbon.
 * UpdateDeviceConnected and UpdateDeviceDisconnected switch ribbon items to match the connection
 * state, and use m_bConnectionBackup so that each state change is announced only once.
 * PrintLogMessage and PrintSystemMessage append colored lines to the output box, trimming it to
 * MAX_LOG_COUNT lines. UpdateDeviceInfo fills the info list from the model description, the
 * network info and named device objects.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using NetworkModule;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using USB_VCP;

namespace USBTools
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// BackgroundWorker
        /// </summary>
        private void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hides the progress bar once the loader finishes. Device info is refreshed only while
            // a device is still attached and connected, because UpdateDeviceInfo dereferences
            // m_TargetDevice, which DisconnectDevice sets to null.
            barEditItemProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            
            // Information Update
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                UpdateDeviceInfo();
            }
        }
        /// <summary>
        /// VCPManager
        /// </summary>
        private void VCPManager_DeviceDisconnected(object sender, EventArgs e)
        {
            // Only records the disconnect and does no UI work here; UpdateDeviceDisconnected
            // clears this flag when it resets the form.
            m_bDisconnectedEventPending = true;            
        }

        /// <summary>
        /// Puts the ribbon and status bar into the connected state. Items tied to a device feature
        /// are enabled only when a model description is loaded and reports that feature.
        /// </summary>
        private void UpdateDeviceConnected()
        {
            barButtonItemConnect.Enabled = false;
            barButtonItemDisconnect.Enabled = true;
            barButtonItemShowMotionTest.Enabled = true;
            barButtonItemShowObject.Enabled = true;
            // Without a model description, every feature-gated item stays disabled rather than
            // failing on a null description.
            barButtonItemShowAlarmHistory.Enabled = m_TargetDevice.ModelDesc != null ? m_TargetDevice.ModelDesc.IsFeatureAvailable("AlarmHistory") : false;
            barButtonItemShowMemory.Enabled = m_TargetDevice.ModelDesc != null ? m_TargetDevice.ModelDesc.IsFeatureAvailable("MemoryMap") : false;
            SetAutotuningBarButtonVisibiliy();            
            ribbonPageGroupFirmware.Enabled = m_TargetDevice.ModelDesc != null ? m_TargetDevice.ModelDesc.IsFeatureAvailable("FirmwareUpdate") : false;
            // The firmware conversion button follows the enabled state of the firmware group just
            // computed, so this line must stay after it; the motor DB conversion button does the
            // same below.
            barButtonItemConvertFirmware.Enabled = ribbonPageGroupFirmware.Enabled;
            ribbonPageGroupMotorDBView.Enabled = m_TargetDevice.ModelDesc != null ? m_TargetDevice.ModelDesc.IsFeatureAvailable("MotorDB") : false;
            barButtonItemConvertMotorDB.Enabled = ribbonPageGroupMotorDBView.Enabled;
            ribbonPageGroupLifetime.Enabled = m_TargetDevice.ModelDesc != null ? m_TargetDevice.ModelDesc.IsFeatureAvailable("LifetimeRecord") : false;
            ribbonPageGroupEtc.Enabled = true;
            ribbonPageGroupEtherCAT.Enabled = true;
            ribbonPageGroupECATParam.Enabled = true;

            // The status caption is built from a resource format string filled with the port name
            // of the connected link.
            barStaticItemConnection.Caption = string.Format(Properties.Resources.KEYWORD_CONNECTED, m_TargetDevice.Comm.PortName);
            barStaticItemConnection.ImageOptions.Image = Properties.Resources.Icon_Connect_x16;
            // Shows "file name [model index]" for the loaded model description, or an empty
            // caption when there is none.
            barStaticItemModelDescFile.Caption = m_TargetDevice.ModelDesc != null ? string.Format("{0} [{1}]", Path.GetFileName(m_TargetDevice.ModelDesc.FileName), m_TargetDevice.ModelDesc.ModelIndex) : "";            
            
            m_IsConnectionEstablished = true;
            // m_bConnectionBackup holds the last announced state, so repeated calls print and
            // raise the alert only once until a disconnect resets the flag.
            if (!m_bConnectionBackup)
            {
                m_bConnectionBackup = true;

                PrintSystemMessage(Properties.Resources.MESSAGE_CONNECTED);
                alertControlMain.Show(this, Properties.Resources.TITLE_CONNECTION, Properties.Resources.MESSAGE_CONNECTED, "", Properties.Resources.Icon_Connect, null, true);
            }            
        }
        /// <summary>
        /// Returns the form to the disconnected state: it disables device actions, hides
        /// autotuning, clears the status captions and closes every open document view.
        /// </summary>
        private void UpdateDeviceDisconnected()
        {
            // Cleared first so that the pending disconnect counts as handled.
            m_bDisconnectedEventPending = false;

            m_IsConnectionEstablished = false;
            barButtonItemConnect.Enabled = true;
            barButtonItemDisconnect.Enabled = false;
            barButtonItemShowMotionTest.Enabled = false;
            barButtonItemShowObject.Enabled = false;
            barButtonItemShowAlarmHistory.Enabled = false;
            barButtonItemShowMemory.Enabled = false;
            barButtonItemShowAutotuning.Visibility = BarItemVisibility.Never;
            ribbonPageGroupFirmware.Enabled = false;
            ribbonPageGroupMotorDBView.Enabled = false;
            ribbonPageGroupLifetime.Enabled = false;
            ribbonPageGroupEtc.Enabled = false;
            // These two groups are removed from the Home page rather than disabled;
            // UpdateDeviceConnected only sets Enabled on them and never adds them back.
            ribbonPageHome.Groups.Remove(ribbonPageGroupEtherCAT);
            ribbonPageHome.Groups.Remove(ribbonPageGroupECATParam);
            barStaticItemConnection.Caption = Properties.Resources.KEYWORD_DISCONNECTED;
            barStaticItemConnection.ImageOptions.Image = Properties.Resources.Icon_Disconnect_x16;
            barStaticItemModelDescFile.Caption = "";

            // Closes all documents, clears the document groups and empties m_iterSubViews and the
            // info list, so no view or row is left over from the lost device.
            documentManager1.View.Controller.CloseAll();
            tabbedViewMain.DocumentGroups.Clear();
            m_iterSubViews.Clear();
            listViewDeviceInfo.Items.Clear();

            // The disconnect message appears only if a connection was announced before, so a
            // failed first connect (ConnectDevice calls this method on failure) prints nothing.
            if (m_bConnectionBackup)
            {
                m_bConnectionBackup = false;

                PrintSystemMessage(Properties.Resources.MESSAGE_DISCONNECTED);
                alertControlMain.Show(this, Properties.Resources.TITLE_CONNECTION, Properties.Resources.MESSAGE_DISCONNECTED, "", Properties.Resources.Icon_Disconnect, null, true);
            }
        }
        /// <summary>
        /// Moves every queued log packet from the device into the output box, colored by level, and
        /// keeps the reader's scroll position.
        /// </summary>
        private void PrintLogMessage()
        {
            int selpos = richTextBoxOutput.SelectionStart;
            int sellen = richTextBoxOutput.SelectionLength;
            // IsMaxScroll is true when the caret sits at the very end, meaning the user is
            // following the newest output.
            bool IsMaxScroll = selpos == richTextBoxOutput.Text.Length;

            int linecount = richTextBoxOutput.Lines.Length;
            // When the line count exceeds MAX_LOG_COUNT, the text from the start up to the first
            // character of line (linecount - MAX_LOG_COUNT) is replaced by empty RTF. For example,
            // with a limit of 1000 and 1050 lines, the first 50 lines are removed.
            if (linecount > MAX_LOG_COUNT)
            {
                richTextBoxOutput.Select(0, richTextBoxOutput.GetFirstCharIndexFromLine(linecount - MAX_LOG_COUNT));
                richTextBoxOutput.SelectedRtf = @"{\rtf1\ansi}";
            }

            if (!m_TargetDevice.LogPacketQueue.IsEmpty)
            {
                LOGMSG_PACKET pkt;
                // Stops when the queue is empty or a null packet is dequeued.
                while (m_TargetDevice.LogPacketQueue.TryDequeue(out pkt) && pkt != null)
                {
                    // The caret moves to the end so that the colors set next apply to the text
                    // appended after it.
                    richTextBoxOutput.SelectionStart = richTextBoxOutput.Text.Length;
                    switch (pkt.Level)
                    {
                        // Trace, error and warning lines each get their own background and text
                        // color; info and debug lines set no colors.
                        case LOGLEVEL.LOG_TRACE: richTextBoxOutput.SelectionBackColor = System.Drawing.Color.LightBlue; richTextBoxOutput.SelectionColor = System.Drawing.SystemColors.WindowText; break;
                        case LOGLEVEL.LOG_ERROR: richTextBoxOutput.SelectionBackColor = System.Drawing.Color.OrangeRed; richTextBoxOutput.SelectionColor = System.Drawing.Color.White; break;
                        case LOGLEVEL.LOG_WARN: richTextBoxOutput.SelectionBackColor = System.Drawing.Color.Gold; richTextBoxOutput.SelectionColor = System.Drawing.SystemColors.WindowText; break;
                        case LOGLEVEL.LOG_INFO: break;
                        case LOGLEVEL.LOG_DEBUG: break;
                    }
                    richTextBoxOutput.AppendText(pkt.TranslatedMessage + "\r\n");
                }

                // If the user was at the bottom, the view scrolls to the new end; otherwise the
                // saved selection is restored so the text being read stays put.
                if (IsMaxScroll)
                {
                    richTextBoxOutput.Select(richTextBoxOutput.TextLength, 0);
                    richTextBoxOutput.ScrollToCaret();
                }
                else
                {
                    richTextBoxOutput.Select(selpos, sellen);
                }
            }
        }
        /// <summary>
        /// Appends one system line with a green-yellow background. It uses the same trimming and
        /// scroll handling as PrintLogMessage.
        /// </summary>
        private void PrintSystemMessage(string msg)
        {
            int selpos = richTextBoxOutput.SelectionStart;
            int sellen = richTextBoxOutput.SelectionLength;
            bool IsMaxScroll = selpos == richTextBoxOutput.Text.Length;

            int linecount = richTextBoxOutput.Lines.Length;
            if (linecount > MAX_LOG_COUNT)
            {
                richTextBoxOutput.Select(0, richTextBoxOutput.GetFirstCharIndexFromLine(linecount - MAX_LOG_COUNT));
                richTextBoxOutput.SelectedRtf = @"{\rtf1\ansi}";
            }

            // Prefixes the local time, so "Connected" at 14:05:09 becomes ">> [14:05:09]
            // Connected".
            string value = string.Format(">> [{0}] {1}", DateTime.Now.ToString("HH:mm:ss"), msg);
            richTextBoxOutput.SelectionStart = richTextBoxOutput.Text.Length;
            richTextBoxOutput.SelectionBackColor = System.Drawing.Color.GreenYellow;
            richTextBoxOutput.SelectionColor = System.Drawing.SystemColors.WindowText;
            richTextBoxOutput.AppendText(value + "\r\n");

            if (IsMaxScroll)
            {
                richTextBoxOutput.Select(richTextBoxOutput.TextLength, 0);
                richTextBoxOutput.ScrollToCaret();
            }
            else
            {
                richTextBoxOutput.Select(selpos, sellen);
            }
        }        
        /// <summary>
        /// Returns true only when the manager reports CONNECT_SUCCESS; every other result leaves
        /// the form in the disconnected state.
        /// </summary>
        private bool ConnectDevice(string sPortName)
        {
            // Any earlier session is closed and m_TargetDevice is cleared before a new connection
            // is tried.
            DisconnectDevice();

            CONNECT_RESULT result = m_Manager.ConnectVCP(sPortName);
            if (result == CONNECT_RESULT.CONNECT_SUCCESS)
            {
                m_TargetDevice = m_Manager.Device;
                // The loader's progress and completion are routed to the form's bgworker handlers,
                // which drive the progress bar and the info refresh.
                m_TargetDevice.DataLoaderMng.ProgressChanged += bgworker_ProgressChanged;
                m_TargetDevice.DataLoaderMng.WorkerCompleted += bgworker_RunWorkerCompleted;

                // An EtherCAT view is built when the network object is VCPComm_EtherCAT; a missing
                // or any other network gets the unknown network view.
                if (m_TargetDevice.Network != null && m_TargetDevice.Network is VCPComm_EtherCAT)
                {
                    GenerateEtherCATView();
                }
                else
                {
                    GenerateUnknownNetworkView();
                }                

                // Status reading and log collection start only after the views exist.
                m_Manager.StartReadStatus();
                m_Manager.StartLogCollector();

                // Sets the device log level to warning.
                m_TargetDevice.Comm.Command_SetLogLevel(LOGLEVEL.LOG_WARN);
                // Remembers the port that connected successfully.
                m_LatestPortName = sPortName;
                UpdateDeviceConnected();
            }
            else
            {
                // Three failure kinds show an error box; an unknown serial or a manager error
                // fails silently.
                switch (result)
                {
                    case CONNECT_RESULT.CONNECT_FAIL_READ_NETWORKTYPE: MessageBox.Show(Properties.Resources.MESSAGE_CONNECT_NETWORKTYPE_READ, Properties.Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                    case CONNECT_RESULT.CONNECT_FAIL_UNKNOWN_NETWORK: MessageBox.Show(Properties.Resources.MESSAGE_CONNECT_UNKNOWN_NETWORK, Properties.Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                    case CONNECT_RESULT.CONNECT_FAIL_MODELDESC_MISSING: MessageBox.Show(Properties.Resources.MESSAGE_CONNECT_MODELDESC_MISSING, Properties.Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                    case CONNECT_RESULT.CONNECT_FAIL_UNKNOWN_SERIAL: break;
                    case CONNECT_RESULT.CONNECT_FAIL_MANAGER_ERROR: break;                        
                }

                // Resets the UI. No alert is shown unless a connection had been announced before.
                UpdateDeviceDisconnected();
            }

            return result == CONNECT_RESULT.CONNECT_SUCCESS;
        }
        /// <summary>
        /// Closes the manager's link and drops the device reference. It makes no UI changes of its
        /// own.
        /// </summary>
        private void DisconnectDevice()
        {
            m_Manager.Close();
            m_TargetDevice = null;
        }

        /// <summary>
        /// Rebuilds the device info list. Values are read live from the device only while the link
        /// is connected; otherwise the values already held in the object table are shown.
        /// </summary>
        private void UpdateDeviceInfo()
        {
            bool IsConnected = m_TargetDevice.Comm.IsConnected;

            // BeginUpdate and EndUpdate group all the row changes into a single redraw.
            listViewDeviceInfo.BeginUpdate();
            listViewDeviceInfo.Items.Clear();
            if (m_TargetDevice.ModelDesc != null)
            {
                listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_PRODUCTNAME).SubItems.Add(m_TargetDevice.ModelDesc.ModelName);
            }

            // Network rows are added only when the network type is "ECAT"; LoadNetworkInfo is told
            // whether it may query the device.
            if (m_TargetDevice.Network != null && m_TargetDevice.Network.NETWORK_TYPE == "ECAT")
            {
                List<KeyValuePair<string, string>> iterNetworkInfo = m_TargetDevice.Network.LoadNetworkInfo(IsConnected);
                foreach (var item in iterNetworkInfo)
                {
                    listViewDeviceInfo.Items.Add(item.Key).SubItems.Add(item.Value);
                }
            }

            if (m_TargetDevice.Objects.Loaded)
            {
                // Objects are looked up by name, and any object that is not found simply skips its
                // row.
                ObjectInfo objDrvVer2 = m_TargetDevice.Objects.FindObject("OBJ_DRV_VER2");
                ObjectInfo objMotorNo = m_TargetDevice.Objects.FindObject("OBJ_MOTOR_NO");
                ObjectInfo objRefRes = m_TargetDevice.Objects.FindObject("OBJ_REF_RES");
                ObjectInfo objEncRes = m_TargetDevice.Objects.FindObject("OBJ_ENC_RES");

                // In this section only the reference resolution is read live; the other values
                // shown here come from the table.
                if (IsConnected)
                {
                    if (objRefRes != null)
                        m_TargetDevice.Comm.Command_ReadObject(objRefRes.ID, ref objRefRes.value);
                }

                // A header row with no value starts the motor section.
                listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_MOTOR);
                if (objDrvVer2 != null)
                {
                    // Shows the value shifted right by 5 and cut to a byte, so a stored value of
                    // 96 is shown as 3.
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_NETBASEVER).SubItems.Add(((byte)(objDrvVer2.value >> 5)).ToString());
                }
                if (objMotorNo != null)
                {
                    // The motor number is turned into a name by VCPComm_MotorDB.
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_MOTORDB).SubItems.Add(VCPComm_MotorDB.GetMotorName(objMotorNo.value));
                }
                if (objRefRes != null)
                {
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_REFRES).SubItems.Add(objRefRes.value.ToString());
                }
                if (objEncRes != null)
                {
                    // The encoder resolution is shown multiplied by 4, so a stored 2500 appears as
                    // 10000.
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_ENCRES).SubItems.Add((objEncRes.value * 4).ToString());
                }
                else
                {
                    // 하드코딩
                    objEncRes = m_TargetDevice.Objects.FindObject("OBJ_ENC_RESOLUTION");
                    // The fallback object under a different name is shown as stored, without the
                    // factor of 4.
                    if(objEncRes != null)
                    {
                        listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_ENCRES).SubItems.Add(objEncRes.value.ToString());
                    }
                }
            }

            // The lifetime section needs the object table to be loaded.
            if (m_TargetDevice.Objects.Loaded)
            {
                ObjectInfo objLTR_TIME1 = m_TargetDevice.Objects.FindObject("OBJ_LTR_TIME1");
                ObjectInfo objPOR_TIME1 = m_TargetDevice.Objects.FindObject("OBJ_POR_TIME1");
                ObjectInfo objLTR_ROT1 = m_TargetDevice.Objects.FindObject("OBJ_LTR_ROT1");
                ObjectInfo objLTR2_TIME1 = m_TargetDevice.Objects.FindObject("OBJ_LTR2_TIME1");
                ObjectInfo objLTR2_ROT1 = m_TargetDevice.Objects.FindObject("OBJ_LTR2_ROT1");
                // When connected, each lifetime object that exists is refreshed from the device
                // before it is shown.
                if (IsConnected)
                {
                    if (objLTR_TIME1 != null)
                        m_TargetDevice.Comm.Command_ReadObject(objLTR_TIME1.ID, ref objLTR_TIME1.value);
                    if (objPOR_TIME1 != null)
                        m_TargetDevice.Comm.Command_ReadObject(objPOR_TIME1.ID, ref objPOR_TIME1.value);
                    if (objLTR_ROT1 != null)
                        m_TargetDevice.Comm.Command_ReadObject(objLTR_ROT1.ID, ref objLTR_ROT1.value);
                    if (objLTR2_TIME1 != null)
                        m_TargetDevice.Comm.Command_ReadObject(objLTR2_TIME1.ID, ref objLTR2_TIME1.value);
                    if (objLTR2_ROT1 != null)
                        m_TargetDevice.Comm.Command_ReadObject(objLTR2_ROT1.ID, ref objLTR2_ROT1.value);
                }


                // A header row is added even when none of the lifetime objects exist.
                listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_LIFETIMERECORD);
                if (objLTR_TIME1 != null)
                {
                    // Seconds are split into days, hours, minutes and seconds, leaving out leading
                    // units that are zero. For example, 3725 s shows hours 1, minutes 2, seconds
                    // 5, while 45 s shows seconds only.
                    TimeSpan time = TimeSpan.FromSeconds(objLTR_TIME1.value);
                    string ltrtime = "";
                    if (time.Days > 0)  ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_DAYS, time.Days);
                    if (time.Days > 0 || time.Hours > 0) ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_HOURS, time.Hours);
                    if (time.Days > 0 || time.Hours > 0 || time.Minutes > 0) ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_MINS, time.Minutes);
                    ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_SECS, time.Seconds);
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_LIFETIME).SubItems.Add(ltrtime);
                }
                if (objPOR_TIME1 != null)
                {
                    // The power-on time uses the same formatting under its own label.
                    TimeSpan time = TimeSpan.FromSeconds(objPOR_TIME1.value);
                    string ltrtime = "";
                    if (time.Days > 0)  ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_DAYS, time.Days);
                    if (time.Days > 0 || time.Hours > 0) ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_HOURS, time.Hours);
                    if (time.Days > 0 || time.Hours > 0 || time.Minutes > 0) ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_MINS, time.Minutes);
                    ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_SECS, time.Seconds);
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_POT).SubItems.Add(ltrtime);
                }
                if (objLTR_ROT1 != null)
                {
                    // "N0" adds the current culture's group separators with no decimals, so
                    // 1234567 appears as 1,234,567 under en-US.
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_ROTATION).SubItems.Add(objLTR_ROT1.value.ToString("N0", CultureInfo.CurrentCulture));
                }

                // The second record header is added whether or not its objects exist.
                listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_LIFETIME2RECORD);

                if (objLTR2_TIME1 != null)
                {
                    // Same formatting as the first record, and it reuses the same lifetime label.
                    TimeSpan time = TimeSpan.FromSeconds(objLTR2_TIME1.value);
                    string ltrtime = "";
                    if (time.Days > 0) ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_DAYS, time.Days);
                    if (time.Days > 0 || time.Hours > 0) ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_HOURS, time.Hours);
                    if (time.Days > 0 || time.Hours > 0 || time.Minutes > 0) ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_MINS, time.Minutes);
                    ltrtime += string.Format(Properties.Resources.KEYWORD_INFO_SECS, time.Seconds);
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_LIFETIME).SubItems.Add(ltrtime);
                }
                if (objLTR2_ROT1 != null)
                {
                    listViewDeviceInfo.Items.Add(Properties.Resources.KEYWORD_INFO_ROTATION).SubItems.Add(objLTR2_ROT1.value.ToString("N0", CultureInfo.CurrentCulture));
                }
            }


            // Adjust Size
            foreach(ColumnHeader col in listViewDeviceInfo.Columns)
            {
                // The second AutoResize call sets the final width, so each column ends up sized to
                // its header.
                col.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                col.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            // The guard keeps an empty column collection from being indexed at -1; the last column
            // is then sized to its content.
            if(listViewDeviceInfo.Columns.Count != 0)
            {
                listViewDeviceInfo.Columns[listViewDeviceInfo.Columns.Count - 1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            listViewDeviceInfo.EndUpdate();
        }
        /// <summary>
        /// Rebuilds the memory map popup with one button per loaded map, using the map name as both
        /// caption and name. All the buttons share one click handler, and the menu stays empty when
        /// no map list is loaded.
        /// </summary>
        private void UpdateMemoryMapList()
        {
            popupMenuMemoryMap.ItemLinks.Clear();
            if(m_TargetDevice.MemoryMap.MapListLoaded)
            {
                List<BarButtonItem> barList = new List<BarButtonItem>();
                foreach (MemoryMapInfo mapinfo in m_TargetDevice.MemoryMap.MapList)
                {
                    BarButtonItem bar = new BarButtonItem();
                    bar.Caption = mapinfo.Name;
                    bar.Name = mapinfo.Name;
                    bar.ItemClick += barButtonItemMemoryMap_ItemClick;
                    barList.Add(bar);
                }
                popupMenuMemoryMap.ItemLinks.AddRange(barList.ToArray());
            }
        }
    }
}
