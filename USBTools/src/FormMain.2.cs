/*
 * Handles the main form's ribbon clicks, docking-panel buttons and document activation, and sends
 * each action to the device held in m_TargetDevice. Most ShowDoc_ methods share one pattern inside
 * a documentManager1 BeginUpdate/EndUpdate pair: find a tabbed document by its localized caption,
 * create its sub-form only when none exists, record that sub-form in m_iterSubViews, and activate
 * it if asked. Activating a document shows or hides the memory-map ribbon category and the
 * EtherCAT parameter group according to the active sub-form's type. The lifetime-record commands
 * write a numeric command to the device's command object, then report success or a translated
 * error. Background-worker progress reports drive the ribbon progress bar item.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NetworkModule;
using USB_VCP;
using OptionEtherCAT;
using OptionMotorDBSERVO2;

namespace USBTools
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // 메인 메뉴 item Click event
        #region Main menu event =====================================================================
        #region "option / ECAT parameter & Object list"
        private void barButtonItemECATPDOMapping_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog opens only when a device exists, reports itself connected and has a
            // network object. Otherwise the click does nothing and shows no message.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected() && m_TargetDevice.Network != null)
            {
                // The using block disposes the modal form as soon as ShowDialog returns.
                using (OptionEtherCAT.FormECATPDOMapping frmECATPDOMapping = new OptionEtherCAT.FormECATPDOMapping(m_TargetDevice))
                {
                    // Passing this makes the main form the owner, so the dialog stays in front of
                    // the ribbon window while it is open.
                    frmECATPDOMapping.ShowDialog(this);
                }
            }
        }

        private void barButtonItemECATNetworkStatus_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // true activates the document as well. The call returns null and opens nothing unless
            // the network type is "ECAT".
            ShowDoc_ECATNetworkStatus(true);
        }

        private void barButtonItemECATDiagHistory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same gate as the network status handler: it works only when the device network
            // reports "ECAT".
            ShowDoc_ECATDiagnosisHistory(true);
        }

        private void barButtonItemECATPacketTiming_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void barButtonItemECATSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // These parameter handlers do no connection check of their own. m_TargetDevice is
            // passed as is to static methods on the parameters sub-form.
            OptionEtherCAT.SubFormEtherCATParameters.ParamSave(m_TargetDevice);
        }

        private void barButtonItemECATDefault_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Restores the parameters to their defaults through the static helper. The device is
            // passed unchecked, as in the other parameter handlers.
            OptionEtherCAT.SubFormEtherCATParameters.ParamSetToDefault(m_TargetDevice);
        }

        private void barButtonItemECATExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Export and import take the same device argument, so the static helpers act on
            // whichever device is current.
            OptionEtherCAT.SubFormEtherCATParameters.ParamExport(m_TargetDevice);
        }

        private void barButtonItemECATImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Import goes through the same static helper path as export and is not gated here.
            OptionEtherCAT.SubFormEtherCATParameters.ParamImport(m_TargetDevice);
        }
        #endregion

        #region "option / Motor DB"
        private void barButtonItemMotorDBDownload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The motor DB actions are static helpers on the motor DB table sub-form. They receive
            // the current device directly and work whether or not that document is open.
            OptionMotorDBSERVO2.SubFormMotorDBTable.MotorDBDownload(m_TargetDevice);
        }

        private void barButtonItemMotorDBSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OptionMotorDBSERVO2.SubFormMotorDBTable.SaveMotorDB(m_TargetDevice);
        }

        private void barButtonItemMotorDBEncRes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the device to the encoder-resolution helper; no connection check happens in
            // this handler.
            OptionMotorDBSERVO2.SubFormMotorDBTable.MotorDBEncRes(m_TargetDevice);
        }

        private void barButtonItemEncCalibration_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Encoder calibration is routed the same way, without a connection check here.
            OptionMotorDBSERVO2.SubFormMotorDBTable.EncCalibration(m_TargetDevice);
        }

        private void barButtonItemSaveMotorInfoEnc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The "save motor info" button calls MotorInfoDownload on the motor DB helper.
            OptionMotorDBSERVO2.SubFormMotorDBTable.MotorInfoDownload(m_TargetDevice);
        }
        #endregion

        #region "option / Firmware update"
        private void barButtonItemFWUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Firmware update requires a present, connected device with a network object, the same
            // gate as the PDO mapping dialog.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected() && m_TargetDevice.Network != null)
            {
                // The clicked item carries its own Tag, so several ribbon buttons can share this
                // handler and differ only by the string they pass on.
                DevExpress.XtraBars.BarButtonItem barBTN = (DevExpress.XtraBars.BarButtonItem)e.Item;
                if (barBTN == null)
                    return;
                // The Tag is read as a string and handed to the update form as its second
                // constructor argument.
                String sExt = (String)barBTN.Tag;
                // A null or empty Tag becomes "", so the form always receives a non-null string.
                if (sExt == null || sExt.Length <= 0)
                    sExt = "";

                // Only the "ECAT" network type opens the update form. Any other network type ends
                // the click silently.
                if (m_TargetDevice.Network.NETWORK_TYPE == "ECAT")
                {
                    using (OptionEtherCAT.FormFirmwareUpdate frmFWUpdate = new OptionEtherCAT.FormFirmwareUpdate(m_TargetDevice, sExt))
                    {
                        // Unlike the PDO mapping dialog, this form is shown with no owner window.
                        frmFWUpdate.ShowDialog();
                    }
                }
            }
        }
        #endregion

        #region "option / lifetime record"
        private void barButtonItemEraseLifetime_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Every path of this handler reports back: disconnected, success or failure. The only
            // silent case is a No answer to the confirmation.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                // Nothing is sent to the device unless the user answers Yes.
                if(MessageBox.Show(Properties.Resources.MESSAGE_ERASE_LIFETIME_RECORD, 
                                   Properties.Resources.TITLE_WND_LIFETIME_RECORD, 
                                   MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // retval receives the device's write status code and is used only to build the
                    // failure text.
                    byte retval;
                    // The value 52 is written to the object whose ID is OBJ_COMMAND.ID. A true
                    // return shows the "done" message.
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 52, out retval))
                        MessageBox.Show(Properties.Resources.MESSAGE_ERASE_LIFETIME_RECORD_DONE,
                                        Properties.Resources.TITLE_WND_LIFETIME_RECORD);
                    else
                    {
                        // An empty string from GetObjectWriteErrorMessage means no specific text
                        // exists for this code. In that case the generic failure message is shown
                        // on its own.
                        string sMsg = m_TargetDevice.Comm.GetObjectWriteErrorMessage(retval);
                        // When device text exists, the generic failure message and that text
                        // become the first and second arguments of the
                        // MESSAGEFORMAT_OBJWRITE_ERROR format string.
                        if (sMsg.Length > 0)
                            sMsg = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR,
                                                 Properties.Resources.MESSAGE_ERASE_LIFETIME_RECORD_FAIL,
                                                 sMsg);
                        else
                            sMsg = Properties.Resources.MESSAGE_ERASE_LIFETIME_RECORD_FAIL;
                        // Failures use a Stop icon and an OK button, in contrast to the plain
                        // success box.
                        MessageBox.Show(sMsg,
                                        Properties.Resources.TITLE_WND_LIFETIME_RECORD,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                    }
                }
            }
            else
                MessageBox.Show(Properties.Resources.MESSAGE_DISCONNECTED,
                                Properties.Resources.TITLE_WND_LIFETIME_RECORD,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
        }

        private void barButtonItemClearLifetime2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same flow as erasing the lifetime record, but it writes 51 and uses the
            // CLEAR_LIFETIME2 message strings under the same window title.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                if(MessageBox.Show(Properties.Resources.MESSAGE_CLEAR_LIFETIME2_RECORD, 
                                   Properties.Resources.TITLE_WND_LIFETIME_RECORD, 
                                MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes )
                { 
                    // retval again carries the device's write status and matters only when the
                    // write fails.
                    byte retval;
                    // Only the command value differs from the erase handler; the target object is
                    // the same OBJ_COMMAND.ID.
                    if (m_TargetDevice.Comm.Command_WriteObject(m_TargetDevice.Objects.OBJ_COMMAND.ID, 51, out retval))
                        MessageBox.Show(Properties.Resources.MESSAGE_CLEAR_LIFETIME2_RECORD_DONE,
                                        Properties.Resources.TITLE_WND_LIFETIME_RECORD);
                    else
                    {
                        // Failure text is built as in the erase handler. Device text, when
                        // present, is merged with the generic failure message through the shared
                        // format string.
                        string sMsg = m_TargetDevice.Comm.GetObjectWriteErrorMessage(retval);
                        if (sMsg.Length > 0)
                            sMsg = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR,
                                                 Properties.Resources.MESSAGE_CLEAR_LIFETIME2_RECORD_FAIL,
                                                 sMsg);
                        else
                            sMsg = Properties.Resources.MESSAGE_CLEAR_LIFETIME2_RECORD_FAIL;
                        // The failure box is shown with a Stop icon, matching the erase handler.
                        MessageBox.Show(sMsg,
                                        Properties.Resources.TITLE_WND_LIFETIME_RECORD,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                    }
                }
            }
            else
                MessageBox.Show(Properties.Resources.MESSAGE_DISCONNECTED,
                                Properties.Resources.TITLE_WND_LIFETIME_RECORD,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
        }
        #endregion
        #endregion =====================================================================

        // output window menu
        #region output window menu event ========================================================
        private void menuitemOutputClear_Click(object sender, EventArgs e)
        {
            // Clears all text in the output pane. The output dock panel's "Clear" button also
            // reaches this method.
            richTextBoxOutput.Text = "";
        }
        #endregion

        #region "tool / convert EFW"
        private void barButtonItemConvertEFW_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens whether or not a device is connected, and receives m_TargetDevice as is.
            OptionEtherCAT.FormEfwFwConverter frmFwCvt = new OptionEtherCAT.FormEfwFwConverter(m_TargetDevice);
            frmFwCvt.ShowDialog();
        }
        #endregion

        #region "tool / convert MotorDB"
        private void barButtonItemConvertMotorDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The motor DB converter takes no device, so it can run with nothing connected.
            OptionEtherCAT.FormEfwMotorDBConverter frmMotorDBCvt = new OptionEtherCAT.FormEfwMotorDBConverter();
            frmMotorDBCvt.ShowDialog();
        }
        #endregion

        #region document event ==================================================================
        // document panel
        private void documentManager1_DocumentActivate(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentEventArgs e)
        {
            // Every branch sets both ribbonPageCategoryMemoryMap and ribbonPageGroupECATParam, so
            // at most one of them is visible at once. Both are hidden when no document is active.
            if (e.Document != null)
            {
                if (e.Document.Control is SubFormMotionObjects)
                {
                    this.ribbonPageCategoryMemoryMap.Visible = false;
                    this.ribbonPageGroupECATParam.Visible = false;
                }
                else if (e.Document.Control is SubFormMemoryMap)
                {
                    // Activating the memory map document shows its ribbon category and also
                    // switches the ribbon to that category's page.
                    this.ribbonPageCategoryMemoryMap.Visible = true;
                    ribbon.SelectPage(this.ribbonPageMemoryMap);
                    this.ribbonPageGroupECATParam.Visible = false;
                }
                else if (e.Document.Control is SubFormMotorDBTable)
                {
                    // Activating the motor DB table switches the ribbon to the Tools page and
                    // hides both context elements.
                    ribbon.SelectPage(this.ribbonPageTools);
                    this.ribbonPageCategoryMemoryMap.Visible = false;
                    this.ribbonPageGroupECATParam.Visible = false;
                }
                else if (e.Document.Control is OptionEtherCAT.SubFormEtherCATParameters)
                {
                    // Only the EtherCAT parameters document makes the save, default, export and
                    // import group visible.
                    this.ribbonPageGroupECATParam.Visible = true;
                    this.ribbonPageCategoryMemoryMap.Visible = false;
                }
                else
                {
                    // Any other document type, including the EtherCAT monitor and object list,
                    // hides both context elements.
                    this.ribbonPageCategoryMemoryMap.Visible = false;
                    this.ribbonPageGroupECATParam.Visible = false;
                }
            }
            else
            {
                this.ribbonPageCategoryMemoryMap.Visible = false;
                this.ribbonPageGroupECATParam.Visible = false;
            }
        }
        #endregion

        #region docking window event ============================================================
        private void dockPanelOutputWindow_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.ButtonEventArgs e)
        {
            // Buttons are told apart by their Tag string. Only "Clear" does anything, and it
            // reuses the output menu's clear handler.
            if (((string)e.Button.Properties.Tag).Equals("Clear"))
                menuitemOutputClear_Click(this, new EventArgs());
        }

        private void dockPanelInfoWindow_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.ButtonEventArgs e)
        {
            // Refreshing device info is skipped while disconnected, so the button does nothing
            // then.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
                UpdateDeviceInfo();
        }
        #endregion

        #region show document =====================================================================
        // show document - 'Motion objects'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MotionObjects(bool bActivate)
        {
            // Returns null without touching the view when no connected device exists, so callers
            // must handle a null document.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                string sTitle = Properties.Resources.TITLE_WND_OBJECT_MONITOR;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;
                DevExpress.XtraBars.Docking2010.Views.BaseDocument document;

                // BeginUpdate and EndUpdate wrap the lookup, add and activate so the view updates
                // once. Every BeginUpdate here is matched by an EndUpdate before return.
                documentManager1.BeginUpdate();
                // The localized caption serves as the document key. Repeated calls return the
                // existing document instead of adding a second one with the same title.
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    SubFormMotionObjects frmSubView = new SubFormMotionObjects(m_TargetDevice) { Text = sTitle };
                    // Each new sub-form is recorded in m_iterSubViews before it is wrapped in a
                    // document.
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    // The caption is set to the same title used in the lookup, so the next
                    // FindFirst call matches this document.
                    document.Caption = sTitle;
                }
                // With bActivate false, the document is found or created without taking focus.
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();

                return document;
            }
            else
                return null;
        }

        // show document - 'Motion test'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MotionTest(bool bActivate)
        {
            // Same find-or-create pattern as the motion objects document, keyed by the motion test
            // title.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                String sTitle = Properties.Resources.TITLE_WND_MOTION_TEST;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;
                DevExpress.XtraBars.Docking2010.Views.BaseDocument document;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    SubFormMotionTest frmSubView = new SubFormMotionTest(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();

                return document;
            }
            return null;
        }

        // show document - 'Motor Database Table'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MotorDBTable(bool bActivate)
        {
            // Same pattern for the motor DB table. Activating this document later also switches
            // the ribbon to the Tools page.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                String sTitle = Properties.Resources.TITLE_WND_MOTOR_DB;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;
                DevExpress.XtraBars.Docking2010.Views.BaseDocument document;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    SubFormMotorDBTable frmSubView = new SubFormMotorDBTable(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();

                return document;
            }
            return null;
        }

        // show document - 'Memory map'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_MemoryMap(bool bActivate)
        {
            // Same pattern for the memory map. Its activation shows the memory-map ribbon
            // category.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                String sTitle = Properties.Resources.TITLE_WND_MEMORY_MAP;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;
                DevExpress.XtraBars.Docking2010.Views.BaseDocument document;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    SubFormMemoryMap frmSubView = new SubFormMemoryMap(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();

                return document;
            }
            return null;
        }

        // show document - 'Error history'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_AlarmHistory(bool bActivate)
        {
            // Same find-or-create pattern for the error history, keyed by the error history title.
            if (m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                string sTitle = Properties.Resources.TITLE_WND_ERROR_HISTORY;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;
                DevExpress.XtraBars.Docking2010.Views.BaseDocument document;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    SubFormAlarmHistory frmSubView = new SubFormAlarmHistory(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();

                return document;
            }
            return null;
        }

        // show document - 'Autotuning'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_Autotuning(bool bActivate)
        {
            // document stays null when the object data is not yet loaded or the device is
            // disconnected, and that null is returned.
            DevExpress.XtraBars.Docking2010.Views.BaseDocument document = null;

            // Until the device's object data is loaded, the user sees a warning asking them to try
            // again, and no document is built.
            if(m_TargetDevice.Objects.Loaded == true)
            {
                // The default wait form is shown before the device check and closed after it
                // whether or not a document was built.
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm(null, null);

                if (m_TargetDevice != null && m_TargetDevice.IsConnected())
                {
                    string sTitle = Properties.Resources.TITLE_WND_AUTOTUNING;
                    DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;

                    documentManager1.BeginUpdate();
                    document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                    if (document == null)
                    {
                        FormAutotuning frmSubView = new FormAutotuning(m_TargetDevice) { Text = sTitle };
                        // This is the only sub-form type here that subscribes to Disposed. That
                        // subscription lets its m_iterSubViews entry be removed when the form is
                        // disposed.
                        frmSubView.Disposed += AutotuingForm_Disposed;
                        m_iterSubViews.Add(frmSubView);
                        document = baseView.AddDocument(frmSubView);
                        document.Caption = sTitle;
                    }
                    if (bActivate)
                        baseView.ActivateDocument(document.Control);
                    documentManager1.EndUpdate();
                }
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultWaitForm();
            }
            else
            {
                MessageBox.Show(Properties.Resources.MESSAGE_DATA_LOADING_TRY_AGAIN,
                            Properties.Resources.TITLE_WND_AUTOTUNING,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            }
            
            return document;
        }

        /// <summary>
        /// Compares by reference and removes only the first matching entry from m_iterSubViews.
        /// </summary>
        private void AutotuingForm_Disposed(object sender, EventArgs e)
        {
            FormAutotuning autotuning = sender as FormAutotuning;
            if (autotuning != null)
            {
                // Unsubscribing first detaches the form from this handler so it is not invoked for
                // this form again.
                autotuning.Disposed -= AutotuingForm_Disposed;

                for (int i = 0; i < m_iterSubViews.Count; i++)
                {
                    if (autotuning == m_iterSubViews[i])
                    {
                        m_iterSubViews.RemoveAt(i);
                        break;
                    }
                }
                
            }
        }

        // 오토튜닝 지원 안하는 경우에는 아예 버튼이 보이지 않도록 갱신
        private void SetAutotuningBarButtonVisibiliy()
        {
            // Starts as Never, so the button stays hidden unless every check below passes. It is
            // hidden for a non-servo model, a missing model description or Comm object, or a
            // failed read.
            DevExpress.XtraBars.BarItemVisibility Autotuning_Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            if (m_TargetDevice != null
                && m_TargetDevice.ModelDesc != null && m_TargetDevice.ModelDesc.BaseType == DEVICE_TYPE.SERVO
                && m_TargetDevice.Comm != null)
            {
                int iValue;
                // 오토튜닝 지원 하는지 확인 (MotorDB2, bit 1) ------------------------
                if (m_TargetDevice.Comm.CmdEx_MotorDBReadParam(2, out iValue)
                    && ((iValue & (1 << 1)) != 0))
                {
                    Autotuning_Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
            }

            // Visibility is always assigned, so a device that fails the check hides a button left
            // visible by an earlier device.
            barButtonItemShowAutotuning.Visibility = Autotuning_Visibility;
        }

        // show document - 'ECAT monitor'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATMonitor(bool bActivate)
        {
            // The EtherCAT documents check only for a non-null network with NETWORK_TYPE "ECAT",
            // not IsConnected. A null return means the network type did not match.
            DevExpress.XtraBars.Docking2010.Views.BaseDocument document = null;

            if (m_TargetDevice.Network != null && m_TargetDevice.Network.NETWORK_TYPE == "ECAT")
            {
                string sTitle = Properties.Resources.TITLE_WND_ECAT_MONITOR;
               DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;

                documentManager1.BeginUpdate();
                // Keyed by the EtherCAT monitor caption, so only one monitor document exists at a
                // time.
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    OptionEtherCAT.SubFormEtherCATMonitor frmSubView = new OptionEtherCAT.SubFormEtherCATMonitor(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();
            }
            return document;
        }

        // show document - 'ECAT object list'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATObjectList(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument document = null;

            // Same "ECAT" gate and find-or-create pattern, keyed by the object list title.
            if (m_TargetDevice.Network != null && m_TargetDevice.Network.NETWORK_TYPE == "ECAT")
            {
                string sTitle = Properties.Resources.TITLE_WND_ECAT_OBJECTLIST;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    OptionEtherCAT.SubFormEtherCATObjectList frmSubView = new OptionEtherCAT.SubFormEtherCATObjectList(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();
            }
            return document;
        }

        // show document - 'ECAT parameter'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATParameter(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument document = null;

            // Same gate for the parameters document. Activating it shows the EtherCAT parameter
            // ribbon group.
            if (m_TargetDevice.Network != null && m_TargetDevice.Network.NETWORK_TYPE == "ECAT")
            {
                string sTitle = Properties.Resources.TITLE_WND_ECAT_PARAMETER;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    OptionEtherCAT.SubFormEtherCATParameters frmSubView = new OptionEtherCAT.SubFormEtherCATParameters(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();
            }
            return document;
        }


        // show document - 'ECAT network status'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATNetworkStatus(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument document = null;

            // The network status document is reached from its ribbon button with activation set to
            // true.
            if (m_TargetDevice.Network != null && m_TargetDevice.Network.NETWORK_TYPE == "ECAT")
            {
                string sTitle = Properties.Resources.TITLE_WND_ECAT_NETWORK;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    OptionEtherCAT.SubFormEtherCATNetworkStatus frmSubView = new OptionEtherCAT.SubFormEtherCATNetworkStatus(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();
            }
            return document;
        }

        // show document - 'ECAT diagnosis history'
        private DevExpress.XtraBars.Docking2010.Views.BaseDocument ShowDoc_ECATDiagnosisHistory(bool bActivate)
        {
            DevExpress.XtraBars.Docking2010.Views.BaseDocument document = null;

            // The diagnosis history document is reached the same way from its ribbon button.
            if (m_TargetDevice.Network != null && m_TargetDevice.Network.NETWORK_TYPE == "ECAT")
            {
                string sTitle = Properties.Resources.TITLE_WND_DIAG_HISTORY;
                DevExpress.XtraBars.Docking2010.Views.BaseView baseView = this.documentManager1.View;

                documentManager1.BeginUpdate();
                document = baseView.Documents.FindFirst(p => p.Caption.Equals(sTitle));
                if (document == null)
                {
                    OptionEtherCAT.SubFormDiagnosisHistory frmSubView = new OptionEtherCAT.SubFormDiagnosisHistory(m_TargetDevice) { Text = sTitle };
                    m_iterSubViews.Add(frmSubView);
                    document = baseView.AddDocument(frmSubView);
                    document.Caption = sTitle;
                }
                if (bActivate)
                    baseView.ActivateDocument(document.Control);
                documentManager1.EndUpdate();
            }
            return document;
        }
        #endregion

        #region main menu progress bar ==========================================================
        private void bgworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // 최초에 한번 보이게
            if (barEditItemProgress.Visibility != DevExpress.XtraBars.BarItemVisibility.Always)
                barEditItemProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

            // UserState is expected to be a string or null and becomes the caption. The percentage
            // is written straight into the item's edit value.
            barEditItemProgress.Caption = (string)e.UserState;
            barEditItemProgress.EditValue = e.ProgressPercentage;
        }
        #endregion
    }
}
