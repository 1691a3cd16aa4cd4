/*
 * Handles this form's ribbon and panel events for a device that m_Manager connects to, and opens
 * the tabbed documents that show its data. Most tool buttons hand m_Manager to static methods of
 * the EtherCAT parameter and motor DB sub-forms, while the firmware and lifetime-record buttons
 * check the connection first and then act on the device directly. Every ShowDoc_ method looks up a
 * document by its caption in documentManager1, creates the sub-form only if none exists, records
 * it in m_iterSubViews and optionally activates it. Activating a document switches which ribbon
 * category and group are visible. Background-worker progress drives a status bar item, and
 * UpdateDeviceConnected enables ribbon items from the model's features and announces the
 * connection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.ButtonPanel;
using USB_VCP_V1;
using USBTools.Properties;
using OptionEtherCAT;
using OptionMotorDBSERVO2;


namespace USBTools
{
    public partial class FormMain : RibbonForm
    {
        #region Event Handlers

        /// <summary>
        /// Opens the EtherCAT network status document and brings it to the front. Nothing opens
        /// unless the network type is "ECAT".
        /// </summary>
        void barButtonItemECATNetworkStatus_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_ECATNetworkStatus(true);
        }

        /// <summary>
        /// Opens and activates the EtherCAT diagnosis history document, under the same "ECAT"
        /// network check as the other EtherCAT documents.
        /// </summary>
        void barButtonItemECATDiagHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_ECATDiagnosisHistory(true);
        }

        void barButtonItemECATPacketTiming_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// The four EtherCAT parameter handlers call static methods of SubFormEtherCATParameters
        /// with the shared m_Manager rather than methods of an open document instance. Their group
        /// is only shown while the parameter document is active, as set in
        /// documentManager1_DocumentActivate.
        /// </summary>
        void barButtonItemECATSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            OptionEtherCAT.SubFormEtherCATParameters.ParamSave(m_Manager);
        }

        void barButtonItemECATDefault_ItemClick(object sender, ItemClickEventArgs e)
        {
            OptionEtherCAT.SubFormEtherCATParameters.ParamSetToDefault(m_Manager);
        }

        void barButtonItemECATExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            OptionEtherCAT.SubFormEtherCATParameters.ParamExport(m_Manager);
        }

        void barButtonItemECATImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            OptionEtherCAT.SubFormEtherCATParameters.ParamImport(m_Manager);
        }

        /// <summary>
        /// The motor DB handlers delegate to static methods of SubFormMotorDBTable and pass it the
        /// shared m_Manager.
        /// </summary>
        void barButtonItemMotorDBDownload_ItemClick(object sender, ItemClickEventArgs e)
        {
            OptionMotorDBSERVO2.SubFormMotorDBTable.MotorDBDownload(m_Manager);
        }

        void barButtonItemMotorDBEncRes_ItemClick(object sender, ItemClickEventArgs e)
        {
            OptionMotorDBSERVO2.SubFormMotorDBTable.MotorDBEncRes(m_Manager);
        }

        void barButtonItemEncCalibration_ItemClick(object sender, ItemClickEventArgs e)
        {
            OptionMotorDBSERVO2.SubFormMotorDBTable.EncCalibration(m_Manager);
        }

        /// <summary>
        /// Opens the firmware update dialog, but only for a connected device on an "ECAT" network.
        /// Every failed check returns silently without a message, so other network types get no
        /// feedback.
        /// </summary>
        void barButtonItemFWUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!m_Manager.IsConnected())
            {
                return;
            }

            if (m_Manager.Network == null)
            {
                return;
            }

            // The firmware directory is read from the clicked item's Tag, so the handler needs
            // e.Item and not a particular field; this lets several ribbon items share the handler
            // with different directories.
            BarButtonItem biketBarItem = e.Item as BarButtonItem;
            if (biketBarItem == null)
            {
                return;
            }

            // A Tag that is not a string also yields null here, and both null and empty become "",
            // so the dialog always receives a non-null path.
            String firmwareDir = biketBarItem.Tag as String;
            if ((firmwareDir == null) || (firmwareDir.Length <= 0))
            {
                firmwareDir = "";
            }

            if (m_Manager.Network.NETWORK_TYPE == "ECAT")
            {
                // The using block disposes the modal dialog once ShowDialog returns.
                using (FormFirmwareUpdate formFirmwareUpdate = new FormFirmwareUpdate(firmwareDir))
                { 
                    formFirmwareUpdate.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Erases the device's lifetime record after the user confirms. It tells the user when
        /// disconnected instead of returning silently, and aborts on any answer but Yes.
        /// </summary>
        void barButtonItemEraseLifetime_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!m_Manager.IsConnected())
            {
                MessageBox.Show(Resources.MESSAGE_DISCONNECTED, Resources.TITLE_WND_LIFETIME_RECORD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show(Resources.MESSAGE_ERASE_LIFETIME_RECORD, Resources.TITLE_WND_LIFETIME_RECORD, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Writes the value 52 to the device's command object through the communication layer.
            // On failure errorCode carries the device's reply code, which is turned into text
            // below.
            if (m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 52, out byte errorCode))
            {
                MessageBox.Show(Resources.MESSAGE_ERASE_LIFETIME_RECORD_DONE, Resources.TITLE_WND_LIFETIME_RECORD);
            }
            else
            {
                // When the error code maps to text, it is combined with the generic failure
                // message through the format resource; otherwise the generic failure message is
                // shown alone.
                String errorMessage = GetObjectWriteErrorMessage(errorCode);

                if (errorMessage.Length > 0)
                {
                    errorMessage = String.Format(Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Resources.MESSAGE_ERASE_LIFETIME_RECORD_FAIL, errorMessage);
                }
                else
                {
                    errorMessage = Resources.MESSAGE_ERASE_LIFETIME_RECORD_FAIL;
                }

                MessageBox.Show(errorMessage, Resources.TITLE_WND_LIFETIME_RECORD, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Same flow as the erase handler, but writes command value 51 and uses the lifetime2 clear
        /// messages.
        /// </summary>
        void barButtonItemClearLifetime2_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!m_Manager.IsConnected())
            {
                MessageBox.Show(Resources.MESSAGE_DISCONNECTED, Resources.TITLE_WND_LIFETIME_RECORD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show(Resources.MESSAGE_CLEAR_LIFETIME2_RECORD, Resources.TITLE_WND_LIFETIME_RECORD, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // A true result means the write succeeded. On false, errorCode is used to build the
            // message shown in the else branch.
            if (m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 51, out byte errorCode))
            {
                MessageBox.Show(Resources.MESSAGE_CLEAR_LIFETIME2_RECORD_DONE, Resources.TITLE_WND_LIFETIME_RECORD);
            }
            else
            {
                String errorMessage = GetObjectWriteErrorMessage(errorCode);

                if (errorMessage.Length > 0)
                {
                    errorMessage = String.Format(Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Resources.MESSAGE_CLEAR_LIFETIME2_RECORD_FAIL, errorMessage);
                }
                else
                {
                    errorMessage = Resources.MESSAGE_CLEAR_LIFETIME2_RECORD_FAIL;
                }

                MessageBox.Show(errorMessage, Resources.TITLE_WND_LIFETIME_RECORD, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empties the output text box; also called from the output panel's "Clear" button.
        /// </summary>
        void menuitemOutputClear_Click(object sender, EventArgs e)
        {
            richTextBoxOutput.Text = "";
        }

        /// <summary>
        /// Opens the firmware converter modally without checking the connection.
        /// </summary>
        void barButtonItemConvertEFW_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormEfwFwConverter formConverter = new FormEfwFwConverter();
            formConverter.ShowDialog();
        }

        /// <summary>
        /// Opens the motor DB converter modally, also without a connection check.
        /// </summary>
        void barButtonItemConvertMotorDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormEfwMotorDBConverter formConverter = new FormEfwMotorDBConverter();
            formConverter.ShowDialog();
        }

        /// <summary>
        /// Keeps the ribbon in step with the active document. The memory map document shows its
        /// ribbon category and selects its page, the motor DB table selects the Tools page, and the
        /// EtherCAT parameter document shows the parameter group. Every other case hides both the
        /// category and the group, including a null document, e.g. after the last tab closes.
        /// </summary>
        void documentManager1_DocumentActivate(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentEventArgs e)
        {
            if (e.Document != null)
            {
                // The type of the hosted control decides the branch, not the caption, so renamed
                // titles do not affect it.
                if (e.Document.Control is SubFormMotionObjects)
                {
                    ribbonPageCategoryMemoryMap.Visible = false;
                    ribbonPageGroupECATParam.Visible = false;
                } 
                else if (e.Document.Control is SubFormMemoryMap)
                {
                    ribbonPageCategoryMemoryMap.Visible = true;
                    ribbon.SelectPage(ribbonPageMemoryMap);
                    ribbonPageGroupECATParam.Visible = false;
                }
                else if (e.Document.Control is SubFormMotorDBTable)
                {
                    ribbon.SelectPage(ribbonPageTools);
                    ribbonPageCategoryMemoryMap.Visible = false;
                    ribbonPageGroupECATParam.Visible = false;
                }
                else if (e.Document.Control is SubFormEtherCATParameters)
                {
                    ribbonPageGroupECATParam.Visible = true;
                    ribbonPageCategoryMemoryMap.Visible = false;
                }
                else
                {
                    ribbonPageCategoryMemoryMap.Visible = false;
                    ribbonPageGroupECATParam.Visible = false;
                }
                
            } 
            else 
            {
                ribbonPageCategoryMemoryMap.Visible = false;
                ribbonPageGroupECATParam.Visible = false;
            }

            
        }

        /// <summary>
        /// Only a button whose Tag equals "Clear" acts, and it reuses the output clear handler so
        /// both paths behave the same.
        /// </summary>
        void dockPanelOutputWindow_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.ButtonEventArgs e)
        {
            if(e.Button.Properties.Tag.Equals("Clear"))
            {
                menuitemOutputClear_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Any custom button on the info panel refreshes the device info, and only while connected.
        /// </summary>
        void dockPanelInfoWindow_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.ButtonEventArgs e)
        {
            if(!m_Manager.IsConnected())
            {
                return;
            }

            UpdateDeviceInfo();
        }

        #endregion // Event Handlers

        #region Private Methods

        #region Show DocumentManager liked Doc

        /// <summary>
        /// Find-or-create for the object monitor document. It returns null when disconnected,
        /// otherwise the existing or new document. The same pattern repeats in every ShowDoc_
        /// method below, which differ only in the title, the sub-form type and the guard.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MotionObjects(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if (m_Manager.IsConnected())
            {
                var sTitle = Resources.TITLE_WND_OBJECT_MONITOR;
                var views = documentManager1.View;

                // BeginUpdate and EndUpdate bracket the lookup, the add and the activation so the
                // view repaints once. Both sit inside the guard, so the pair stays balanced.
                documentManager1.BeginUpdate();
                // Documents are matched by caption, so each title resource must be unique. With
                // duplicates, FindFirst returns the first match.
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormMotionObjects();
                    form.Text = sTitle;

                    // A sub-form is recorded in m_iterSubViews only when it is created, so
                    // reopening an existing tab adds no duplicate entry.
                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                // ActivateDocument takes the hosted control, not the document, which is why
                // documentResult.Control is passed.
                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the motion test document. It requires a connection and returns null
        /// otherwise.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MotionTest(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if (m_Manager.IsConnected())
            {
                var sTitle = Resources.TITLE_WND_MOTION_TEST;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormMotionTest();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the motor DB table document. Activating it selects the Tools ribbon
        /// page through the activate handler.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MotorDBTable(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if (m_Manager.IsConnected())
            {
                var sTitle = Resources.TITLE_WND_MOTOR_DB;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormMotorDBTable();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the memory map document. Activating it shows the memory map ribbon
        /// category.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MemoryMap(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if (m_Manager.IsConnected())
            {
                var sTitle = Resources.TITLE_WND_MEMORY_MAP;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormMemoryMap();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the error history document, hosting SubFormAlarmHistory.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_AlarmHistory(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if (m_Manager.IsConnected())
            {
                var sTitle = Resources.TITLE_WND_ERROR_HISTORY;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormAlarmHistory();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// The EtherCAT documents are gated on m_Manager.Network being non-null with NETWORK_TYPE
        /// "ECAT" rather than on IsConnected, unlike the methods above.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATMonitor(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if ((m_Manager.Network != null) && (m_Manager.Network.NETWORK_TYPE == "ECAT"))
            {
                var sTitle = Resources.TITLE_WND_ECAT_MONITOR;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormEtherCATMonitor();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the EtherCAT object list document, under the same network-type guard.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATObjectList(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if ((m_Manager.Network != null) && (m_Manager.Network.NETWORK_TYPE == "ECAT"))
            {
                var sTitle = Resources.TITLE_WND_ECAT_OBJECTLIST;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormEtherCATObjectList();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the EtherCAT parameter document. Activating it reveals the parameter
        /// ribbon group.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATParameter(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if ((m_Manager.Network != null) && (m_Manager.Network.NETWORK_TYPE == "ECAT"))
            {
                var sTitle = Resources.TITLE_WND_ECAT_PARAMETER;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormEtherCATParameters();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the EtherCAT network status document, opened from the network status
        /// ribbon button.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATNetworkStatus(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if ((m_Manager.Network != null) && (m_Manager.Network.NETWORK_TYPE == "ECAT"))
            {
                var sTitle = Resources.TITLE_WND_ECAT_NETWORK;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormEtherCATNetworkStatus();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        /// <summary>
        /// Find-or-create for the diagnosis history document, opened from the diagnosis history
        /// ribbon button.
        /// </summary>
        DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATDiagnosisHistory(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument documentResult = null;

            if ((m_Manager.Network != null) && (m_Manager.Network.NETWORK_TYPE == "ECAT"))
            {
                
                var sTitle = Resources.TITLE_WND_DIAG_HISTORY;
                var views = documentManager1.View;

                documentManager1.BeginUpdate();
                documentResult = views.Documents.FindFirst(p => p.Caption.Equals(sTitle));

                if (documentResult == null)
                {
                    var form = new SubFormDiagnosisHistory();
                    form.Text = sTitle;

                    m_iterSubViews.Add(form);

                    documentResult = views.AddDocument(form);
                    documentResult.Caption = sTitle;
                }

                if (bActivate)
                {
                    views.ActivateDocument(documentResult.Control);
                }

                documentManager1.EndUpdate();
            }

            return documentResult;
        }

        #endregion //Show DocumentManager liked Doc

        #region Waitable Command in BackgroundWorker

        /// <summary>
        /// The first progress report makes the status bar progress item visible. After that, each
        /// report sets its caption from UserState and its value from ProgressPercentage, e.g. 40
        /// puts the bar at 40.
        /// </summary>
        void bgworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (barEditItemProgress.Visibility != BarItemVisibility.Always)
            {
                barEditItemProgress.Visibility = BarItemVisibility.Always;
            }

            barEditItemProgress.Caption = (string)e.UserState;
            barEditItemProgress.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Hides the progress item when the work ends, and refreshes device info only if the device
        /// is still connected, since the command may have ended the connection.
        /// </summary>
        void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            barEditItemProgress.Visibility = BarItemVisibility.Never;
            if (m_Manager.IsConnected())
            {
                UpdateDeviceInfo();
            }
        }

        #endregion // Waitable Command in BackgroundWorker

        #region Device Connect/Disconnect

        /// <summary>
        /// Only sets m_bDisconnectedEventPending and does not touch any control here.
        /// </summary>
        void VCPManager_DeviceDisconnected(object sender, EventArgs e)
        {
            m_bDisconnectedEventPending = true;
        }

        /// <summary>
        /// Switches the ribbon to its connected state: Connect is disabled and Disconnect enabled.
        /// Items tied to a model feature are enabled only when ModelDesc is non-null and reports
        /// that feature, so a missing ModelDesc disables all of them.
        /// </summary>
        void UpdateDeviceConnected()
        {
            barButtonItemConnect.Enabled = false;
            barButtonItemDisconnect.Enabled = true;

            barButtonItemShowMotionTest.Enabled = true;
            barButtonItemShowObject.Enabled = true;
            barButtonItemShowAlarmHistory.Enabled = m_Manager.ModelDesc != null && m_Manager.ModelDesc.IsFeatureAvailable("AlarmHistory");
            barButtonItemShowMemory.Enabled = m_Manager.ModelDesc != null && m_Manager.ModelDesc.IsFeatureAvailable("MemoryMap");

            ribbonPageGroupFirmware.Enabled = m_Manager.ModelDesc != null && m_Manager.ModelDesc.IsFeatureAvailable("FirmwareUpdate");
            // The firmware and motor DB converter buttons copy the enabled state of their feature
            // groups, so they are available only when the matching feature is.
            barButtonItemConvertFirmware.Enabled = ribbonPageGroupFirmware.Enabled;

            ribbonPageGroupMotorDBView.Enabled = m_Manager.ModelDesc != null && m_Manager.ModelDesc.IsFeatureAvailable("MotorDB");
            barButtonItemConvertMotorDB.Enabled = ribbonPageGroupMotorDBView.Enabled;

            ribbonPageGroupLifetime.Enabled = m_Manager.ModelDesc != null && m_Manager.ModelDesc.IsFeatureAvailable("LifetimeRecord");

            ribbonPageGroupEtc.Enabled = true;

            ribbonPageGroupEtherCAT.Enabled = true;
            ribbonPageGroupECATParam.Enabled = true;

            // The connection caption fills the port name into the KEYWORD_CONNECTED format
            // resource.
            barStaticItemConnection.Caption = string.Format(Resources.KEYWORD_CONNECTED, m_Manager.Comm.PortName);
            barStaticItemConnection.ImageOptions.Image = Resources.Icon_Connect16;

            // Shows the model description's file name without its directory, followed by its model
            // index in brackets, e.g. "model.xml [3]"; when there is no ModelDesc it shows an
            // empty string.
            barStaticItemModelDescFile.Caption = (m_Manager.ModelDesc != null) ? string.Format("{0} [{1}]", Path.GetFileName(m_Manager.ModelDesc.FileName), m_Manager.ModelDesc.ModelIndex) : "";

            // m_IsConnectionEstablished is set on every call. The message and the alert are shown
            // only while m_bConnectionBackup is false, and it is set to true right away, so
            // repeated calls announce the connection just once.
            m_IsConnectionEstablished = true;
            if(m_bConnectionBackup == false)
            {
                m_bConnectionBackup = true;
                PrintSystemMessage(Resources.MESSAGE_CONNECTED);
                alertControlMain.Show(this, Resources.TITLE_CONNECTION, Resources.MESSAGE_CONNECTED, "", Resources.Icon_Connect, null, true);
            }            
        }
        #endregion // Device Connect/Disconnect
        #endregion // Private Methods
    }
}
