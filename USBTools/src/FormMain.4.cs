/*
 * Adjusts the ribbon and the startup documents of the main form to the connected device and its
 * network. GenerateEtherCATView reads feature flags from m_TargetDevice.ModelDesc to enable items,
 * rebuilds the firmware popup menu, inserts the EtherCAT ribbon groups and opens the documents
 * that the user settings ask for first. GenerateUnknownNetworkView turns the device features off
 * and opens only Motion Test or Motor DB when the settings ask for them. Small helpers find the
 * manual for the UI language, build the log folder path and dispose the designer components.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.Utils;
using USB_VCP;
using NetworkModule;
using System.Collections.Generic;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using OptionMotorDBSERVO2;
using DevExpress.XtraBars.Ribbon;
using NLog;

namespace USBTools
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        void GenerateEtherCATView()
        {
            // This static switch is copied from the user settings before any document in this
            // method is opened.
            NetworkModule.StorageEtherCATObjects.LoadObjectInfofromDevice =
                                                              USBTools.Properties.Settings.Default.EtherCATLoadObjectFromDevice;

            barButtonItemShowAlarmHistory.Enabled = m_TargetDevice.ModelDesc.IsFeatureAvailable("AlarmHistory");
            barButtonItemShowMemory.Enabled = m_TargetDevice.ModelDesc.IsFeatureAvailable("MemoryMap");

            // FW Update
            ribbonPageGroupFirmware.Enabled = m_TargetDevice.ModelDesc.IsFeatureAvailable("FirmwareUpdate");
            // The popup menu is rebuilt only when firmware update is available; otherwise it keeps
            // the items it already had.
            if (ribbonPageGroupFirmware.Enabled == true)
            {
                List<FirmwareDescrition> fd = m_TargetDevice.ModelDesc.GetFirmwareDesc();
                if (fd != null)
                {

                    List<BarButtonItem> firmwareButtons = new List<BarButtonItem>();

                    // The old links are cleared first, so running this again for another device
                    // does not add the same buttons twice.
                    popupMenuFirmware.ItemLinks.Clear();
                    foreach (FirmwareDescrition fwd in fd)
                    {
                        // Each firmware type gets one button with the type string as its Caption,
                        // Name and Tag, and every button uses the same click handler.
                        BarButtonItem buttonFW = new BarButtonItem
                        {
                            Caption = fwd.Type,
                            Name = fwd.Type,
                            Tag = fwd.Type
                        };

                        buttonFW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemFWUpdate_ItemClick);

                        firmwareButtons.Add(buttonFW);
                    }

                    popupMenuFirmware.ItemLinks.AddRange(firmwareButtons.ToArray());
                }
            }

            ribbonPageGroupMotorDBView.Enabled = m_TargetDevice.ModelDesc.IsFeatureAvailable("MotorDB");
            // Encoder resolution depends on the base device type, not on a feature name, and only
            // the two types listed here enable it.
            barButtonItemMotorDBEncRes.Enabled = (m_TargetDevice.ModelDesc.BaseType == DEVICE_TYPE.EQ_MODEL_SERVO_V1) ||
                                                  (m_TargetDevice.ModelDesc.BaseType == DEVICE_TYPE.EQ_MODEL_ECAT_BMOTION);

            barButtonItemEncCalibration.Enabled = m_TargetDevice.ModelDesc.IsFeatureAvailable("LinearEncoderCalibration");
            // Saving motor info from the encoder is enabled only for the EQ_MODEL_MON_V2 base
            // type.
            barButtonItemSaveMotorInfoEnc.Enabled = m_TargetDevice.ModelDesc.BaseType == DEVICE_TYPE.EQ_MODEL_MON_V2;

            // Lifetime
            ribbonPageGroupLifetime.Enabled = m_TargetDevice.ModelDesc.IsFeatureAvailable("LifetimeRecord");
            // The slash-separated name checks a sub-feature, so Clear Lifetime 2 can be off even
            // while the lifetime group is on.
            barButtonItemClearLifetime2.Enabled = m_TargetDevice.ModelDesc.IsFeatureAvailable("LifetimeRecord/LifetimeRecord2");


            // Menu 추가
            ribbonPageHome.Groups.Insert(1, ribbonPageGroupEtherCAT);
            // The EtherCAT group goes in at index 1, right after the first group of the Home page,
            // and is shown.
            ribbonPageGroupEtherCAT.Visible = true;

            ribbonPageHome.Groups.Insert(2, ribbonPageGroupECATParam);
            // The parameter group goes in at index 2, right after the EtherCAT group, but starts
            // hidden; its Enabled state is set below.
            ribbonPageGroupECATParam.Visible = false;

            barButtonItemECATMonitor.Enabled = m_TargetDevice.ModelDesc.IsNetworkFeatureAvailable("ECATMonitoring");
            // The chained assignment gives the parameter button and the parameter group the same
            // Enabled value.
            barButtonItemECATParameter.Enabled = ribbonPageGroupECATParam.Enabled = m_TargetDevice.ModelDesc.IsNetworkFeatureAvailable("ECATParameters");
            barButtonItemECATNetworkStatus.Enabled = m_TargetDevice.ModelDesc.IsNetworkFeatureAvailable("ECATNetworkStatus");
            barButtonItemECATObjectList.Enabled = m_TargetDevice.ModelDesc.IsNetworkFeatureAvailable("ECATObjectList");
            barButtonItemECATPDOMapping.Enabled = m_TargetDevice.ModelDesc.IsNetworkFeatureAvailable("ECATPDOMapping");
            barButtonItemECATDiagHistory.Enabled = m_TargetDevice.ModelDesc.IsNetworkFeatureAvailable("ECATDiagnosisHistory");

            // Packet timing needs a VCPComm_EtherCAT network that reports the command as
            // available; any other network type turns the button off.
            if(m_TargetDevice.Network is VCPComm_EtherCAT vcpcomm_EtherCAT)
            {
                barButtonItemECATPacketTiming.Enabled = vcpcomm_EtherCAT.isCMD_Available_EtherCATPacketTiming;
            }
            else
            {
                barButtonItemECATPacketTiming.Enabled = false;
            }

            if (USBTools.Properties.Settings.Default.ShowMotionTestFirst)
            {
                // A document is moved into a new vertical group only when more than one document
                // is open. For example, if Motion Test is the only document, it stays where it is,
                // and a Motor DB document opened next (count 2) is split off beside it.
                Document doc = (Document)ShowDoc_MotionTest(false);

                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    tabbedViewMain.Controller.CreateNewDocumentGroup(doc, System.Windows.Forms.Orientation.Vertical);
                }
            }

            if (USBTools.Properties.Settings.Default.ShowMotorDBFirst)
            {
                Document doc = (Document)ShowDoc_MotorDBTable(false);

                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    tabbedViewMain.Controller.CreateNewDocumentGroup(doc, System.Windows.Forms.Orientation.Vertical);
                }
            }

            if (USBTools.Properties.Settings.Default.ShowNetworkStatusFirst)
            {
                Document doc = (Document)ShowDoc_ECATMonitor(false);

                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    tabbedViewMain.Controller.CreateNewDocumentGroup(doc, System.Windows.Forms.Orientation.Vertical);
                }
            }

            if (USBTools.Properties.Settings.Default.ShowNetworkParamFirst)
            {
                Document doc = (Document)ShowDoc_ECATParameter(false);

                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    tabbedViewMain.Controller.CreateNewDocumentGroup(doc, System.Windows.Forms.Orientation.Vertical);
                }
            }

            // Network Setting의 경우 Motion Test가 기본이다.
            if (USBTools.Properties.Settings.Default.ShowMotionTestFirst)
            {
                // After the layout pass, Motion Test and the EtherCAT monitor are shown again by
                // calling them with true.
                ShowDoc_MotionTest(true);
            }
            if (USBTools.Properties.Settings.Default.ShowNetworkStatusFirst)
            {
                ShowDoc_ECATMonitor(true);
            }
            if (USBTools.Properties.Settings.Default.ShowNetworkParamFirst)
            {
                // Unlike the first pass, no document-count check applies here; a non-null
                // parameter document always gets a new vertical group.
                Document doc = (Document)ShowDoc_ECATParameter(false);

                if (doc != null)
                {
                    tabbedViewMain.Controller.CreateNewDocumentGroup(doc, System.Windows.Forms.Orientation.Vertical);
                }
            }
        }


        /// <summary>
        /// Used when the network type is not recognised; it turns off every device feature that
        /// this form controls.
        /// </summary>
        void GenerateUnknownNetworkView()
        {
            barButtonItemShowAlarmHistory.Enabled = false;
            barButtonItemShowMemory.Enabled = false;

            // FW Update
            ribbonPageGroupFirmware.Enabled = false;

            ribbonPageGroupMotorDBView.Enabled = false;

            barButtonItemEncCalibration.Enabled = false;

            // Lifetime
            ribbonPageGroupLifetime.Enabled = false;
            barButtonItemClearLifetime2.Enabled = false;


            // The EtherCAT group is hidden here instead of being inserted, so no EtherCAT button
            // is reachable.
            ribbonPageGroupEtherCAT.Visible = false;

            if (USBTools.Properties.Settings.Default.ShowMotionTestFirst)
            {
                // The same rule as the EtherCAT view applies: the document is split into a new
                // vertical group only when other documents are already open.
                Document doc = (Document)ShowDoc_MotionTest(false);

                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    tabbedViewMain.Controller.CreateNewDocumentGroup(doc, System.Windows.Forms.Orientation.Vertical);
                }
            }

            if (USBTools.Properties.Settings.Default.ShowMotorDBFirst)
            {
                Document doc = (Document)ShowDoc_MotorDBTable(false);

                if (doc != null && this.tabbedViewMain.Documents.Count > 1)
                {
                    tabbedViewMain.Controller.CreateNewDocumentGroup(doc, System.Windows.Forms.Orientation.Vertical);
                }
            }

            // Command, Monitoring Access가 불가능한 모델이므로 enable할 기능이 없고
            // Motion Test는 의미가 없다. 유일하게 Motor DB 정도가 특정 모델별  설정/확인 유틸리티로 의미가 있다.
        }

        /// <summary>
        /// Returns a manual path only if the file exists, or an empty string if neither file
        /// exists. The relative paths resolve against the current working directory.
        /// </summary>
        string GetCurrentCultureManualFile()
        {
            string strPath = "";

            // For example, a culture name of "ko-KR" tries the Korean manual first; "en-US" or a
            // missing Korean file falls through to the English one.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("ko", StringComparison.CurrentCultureIgnoreCase))
            {
                strPath = "..\\Doc\\manual\\kr\\index.html";
                if (File.Exists(strPath))
                {
                    return strPath;
                }
            }

            strPath = "..\\Doc\\manual\\en\\index.html";
            if (File.Exists(strPath))
            {
                return strPath;
            }
            return "";
        }



        /// <summary>
        /// Builds the log folder by nesting two fixed folder names under the roaming
        /// ApplicationData folder; it does not create the folder.
        /// </summary>
        private string GetLogPath()
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELRELIX"), "NetworkSetting");
        }

        /// <summary>
        /// This is the standard designer dispose: it releases the components container only on an
        /// explicit dispose, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
