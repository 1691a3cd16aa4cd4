#define SHOW_MORE_FUNC

using System;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using USB_VCP_V1;
using NLog;
using NLog.Targets;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using OptionEtherCAT;
using OptionMotorDBSERVO2;

namespace USBTools {
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm {
        #region Common Declaration

        private readonly VCPComm_Manager m_Manager;
        private bool m_bConnectionBackup = false;
        private bool m_IsConnectionEstablished = false;
        private bool m_bDisconnectedEventPending = false;
        private string m_LatestPortName = "";

        private readonly List<ISubForm> m_iterSubViews = new List<ISubForm>();
        private const int MAX_LOG_COUNT = 1000;

        // HB2-Firmware Memory PI Data 의 시간 정보(Time Tick: 1msec) 를 PC 시간(TickCount)과 일치시키기 위한 타이머
        private DateTime m_DeviceTimeSyncTimer = DateTime.Now.AddMinutes(1);

        #endregion

        #region Components

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupConnection;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConnect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDisconnect;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelOutputWindow;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedViewMain;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowObject;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowMotorDB;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowMemory;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowOutput;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupView;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageMemoryMap;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMemArea;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageTools;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategoryMemoryMap;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMotorDBDownload;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMotorDBEncRes;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMotorDBView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMemCommand;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMemView;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReadMemory;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMemRefresh;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMemErase;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMemDump;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMemWriteFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategoryEtherCAT;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageEtherCAT;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATObjectList;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATParameter;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATPDOMapping;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATMonitor;
        private System.Windows.Forms.Timer timerUpdate;
        private DevExpress.XtraBars.PopupMenu popupMenuPortList;
        private DevExpress.XtraBars.BarEditItem barEditItemProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarEditItem barEditItemLogLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxLogLevel;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupEtc;
        private DevExpress.XtraBars.PopupMenu popupMenuMemoryMap;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupEtherCAT;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATDefault;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATExport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupECATParam;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATImport;
        private System.Windows.Forms.RichTextBox richTextBoxOutput;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowMotionTest;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOutput;
        private System.Windows.Forms.ToolStripMenuItem menuitemOutputClear;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowAlarmHistory;
        private DevExpress.XtraBars.Alerter.AlertControl alertControlMain;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelInfoWindow;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemFWUpdate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFirmware;
        private DevExpress.XtraBars.PopupMenu popupMenuFirmware;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEraseLifetime;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupLifetime;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAbout;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenuMain;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExit;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOption;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEncCalibration;
        private System.Windows.Forms.ListView listViewDeviceInfo;
        private DevExpress.XtraBars.BarStaticItem barStaticItemConnection;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowLogPath;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATNetworkStatus;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATDiagHistory;
        private DevExpress.XtraBars.BarButtonItem barButtonItemClearLifetime2;
        private DevExpress.XtraBars.BarStaticItem barStaticItemModelDescFile;
        private DevExpress.XtraBars.BarButtonItem barButtonItemECATPacketTiming;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMemByte;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMemWord;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMemDword;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMem16;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMem32;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMem64;
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConvertFirmware;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupConvert;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConvertMotorDB;

        #endregion

        #region Constructors

        public FormMain() {
            #region Initialize Components

            if (Properties.Settings.Default.DisplayLanguage.Equals("English")) {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            } else if(Properties.Settings.Default.DisplayLanguage.Equals("Korean")) {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko-KR");
            }

			InitializeComponent();
            Icon = Properties.Resources.ico_touch;
            Text = Properties.Resources.KEYWORD_APP_NAME;

			Microsoft.Win32.SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            tabbedViewMain.QueryControl += tabbedViewMain_QueryControl;
            documentManager1.MdiParent = this;

            #endregion

            #region 로그 파일 회전 설정

            // Step 1. Create configuration object 
            var config = new NLog.Config.LoggingConfiguration();
            string logPath = GetLogPath();
            // Step 2. Create targets and add them to the configuration 
            var fileTarget = new FileTarget() {
                FileName = Path.Combine(logPath, "log.txt"),
                Layout = "${date:format=yyyy-MM-dd HH\\:mm\\:ss.fff}|${level:uppercase=true:padding=-5}|${logger}|${message}",
                MaxArchiveFiles = 3,
                ArchiveNumbering = ArchiveNumberingMode.Rolling,
                ArchiveAboveSize = 10 * 1048576,
                ArchiveFileName = Path.Combine(logPath, "log.{#}.txt"),
            };
            var nlogViewerTarget = new NLogViewerTarget() {
                Address = "udp://127.0.0.1:5001",
                IncludeEventProperties = true
            };
            // Step 3. Define rules
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, fileTarget, "*");
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, nlogViewerTarget, "*");
            // Step 4. Activate the configuration
            NLog.LogManager.Configuration = config;

            #endregion

            #region Communication Manager Initialize

            m_Manager = VCPComm_Manager.Instance;
            m_Manager.DeviceDisconnected += VCPManager_DeviceDisconnected;
            m_Manager.DataLoaderMng.ProgressChanged += this.bgworker_ProgressChanged;
            m_Manager.DataLoaderMng.WorkerCompleted += this.bgworker_RunWorkerCompleted;
            #endregion

            #region Output UI Configuration

            richTextBoxOutput.Font = new Font("Consolas", richTextBoxOutput.Font.Size);
            richTextBoxOutput.ReadOnly = true;
            richTextBoxOutput.DetectUrls = false;

            dockPanelOutputWindow.CustomHeaderButtons.Add(new DevExpress.XtraBars.Docking.CustomHeaderButton("", Properties.Resources.trash_16x16) {
                Tag = "Clear",
                ToolTip = menuitemOutputClear.Text,
            });
            dockPanelOutputWindow.CustomButtonClick += dockPanelOutputWindow_CustomButtonClick;

            #endregion

            #region Device Information UI Configuration

            listViewDeviceInfo.Columns.AddRange(
                new ColumnHeader[] { new ColumnHeader(), new ColumnHeader(), });

            dockPanelInfoWindow.CustomHeaderButtons.Add(new DevExpress.XtraBars.Docking.CustomHeaderButton("", Properties.Resources.refresh_16x16) {
                Tag = "Refresh",
                ToolTip = "Refresh",
            });
            dockPanelInfoWindow.CustomButtonClick += dockPanelInfoWindow_CustomButtonClick;

            #endregion

            #region Ribbon Button

            barButtonItemHelp.Visibility =
                (GetCurrentCultureManualFile().Length > 0) ?
                BarItemVisibility.Always : BarItemVisibility.Never;
            barEditItemProgress.Visibility = BarItemVisibility.Never;

            barStaticItemModelDescFile.Visibility = BarItemVisibility.Never;
            barButtonItemShowLogPath.Visibility = BarItemVisibility.Never;

#if SHOW_MORE_FUNC
            ribbon.OptionsAnimation.PageCategoryShowAnimation = DefaultBoolean.False;
#endif

            barButtonItemECATNetworkStatus.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            barButtonItemECATObjectList.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            barButtonItemECATPDOMapping.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            barButtonItemECATDiagHistory.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            barButtonItemECATPacketTiming.Visibility = BarItemVisibility.Never;

            barButtonItemShowObject.Visibility = BarItemVisibility.Never;
            barButtonItemShowMemory.Visibility = BarItemVisibility.Never;
            ribbonPageGroupEtc.Visible = false;

            #region Log Level

            (barEditItemLogLevel.Edit as RepositoryItemComboBox).Items.AddRange(
                new string[] {
                    Properties.Resources.KEYWORD_LOGLEVEL_CRITICAL,
                    Properties.Resources.KEYWORD_LOGLEVEL_WARNING, 
                    Properties.Resources.KEYWORD_LOGLEVEL_DEBUG,
                    Properties.Resources.KEYWORD_LOGLEVEL_TRACE,
                });
            (barEditItemLogLevel.Edit as RepositoryItemComboBox).TextEditStyle = TextEditStyles.HideTextEditor;
            barEditItemLogLevel.EditValue = Properties.Resources.KEYWORD_LOGLEVEL_DEBUG;
            barEditItemLogLevel.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;

            #endregion

            barButtonItemShowMotorDB.Visibility = BarItemVisibility.Never;
            barButtonItemMotorDBDownload.Visibility = BarItemVisibility.Never;
            barButtonItemMotorDBEncRes.Visibility = BarItemVisibility.Never;
            barButtonItemEraseLifetime.Visibility = BarItemVisibility.Never;

            ribbonPageGroupConvert.Visible = false;

            ribbonPageCategoryMemoryMap.Visible = false;

            #endregion
        }

        #endregion

        #region Event Handlers

        private void FormMain_Load(object sender, System.EventArgs e) {
            UpdateDeviceDisconnected();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            DisconnectDevice();
            m_Manager.StopLogCollector();

            timerUpdate.Stop();
            Microsoft.Win32.SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
        }

        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e) {
            switch (e.Mode) {
                case Microsoft.Win32.PowerModes.Suspend:
                    DisconnectDevice();
                    timerUpdate.Enabled = false;
                    break;
                case Microsoft.Win32.PowerModes.Resume:
                    timerUpdate.Enabled = true;
                    break;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (keyData == (Keys.F4 | Keys.Control) || keyData == (Keys.W | Keys.Control)) {
                return (tabbedViewMain.Controller as IBaseViewController).Close(tabbedViewMain.ActiveDocument);
            } else {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void timerUpdate_Tick(object sender, EventArgs e) {
            if (!m_Manager.LogPacketQueue.IsEmpty) {
                PrintLogMessage();
            }

            if (m_bDisconnectedEventPending) {
                m_bDisconnectedEventPending = false;
                m_Manager.StopReadStatus();

                UpdateDeviceDisconnected();
            } else if (m_IsConnectionEstablished) {
                if (m_DeviceTimeSyncTimer < DateTime.Now) {
                    if (m_IsConnectionEstablished) {
                        m_Manager.UpdateTimeReference(false);
                    }
                    m_DeviceTimeSyncTimer = DateTime.Now.AddMinutes(1);
                }

                if (!m_Manager.PauseReadingStatus) {
                    for (int i = 0; i < m_iterSubViews.Count; i++) {
                        m_iterSubViews[i].CyclicUpdateViewData();
                    }
                }
            }
        }

        private void tabbedViewMain_QueryControl(object sender, QueryControlEventArgs e) {
            if (e.Control == null) {
                e.Control = new Control();
            }
        }

        private void tabbedViewMain_DocumentClosing(object sender, DocumentCancelEventArgs e) {
            var doc = e.Document;
            for (int i = 0; i < m_iterSubViews.Count; i++) {
                if ((object)doc.Control == (object)m_iterSubViews[i]) {
                    m_iterSubViews.RemoveAt(i);
                    break;
                }
            }
        }

		// Sub Forms
        private void barButtonItemHelp_ItemClick(object sender, ItemClickEventArgs e) {
            string pdfPath = GetCurrentCultureManualFile();
            if (pdfPath.Length > 0 && File.Exists(pdfPath)) {
                Process.Start(pdfPath);
            }
        }

        private void barButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e) {
            FormAbout dlg = new FormAbout();
            dlg.Show();
            dlg.Top = this.Top + this.Height / 2 - dlg.Height / 2;
            dlg.Left = this.Left + this.Width / 2 - dlg.Width / 2;
        }

        private void barButtonItemOption_ItemClick(object sender, ItemClickEventArgs e) {
            FormOption pageOption = new FormOption();
            pageOption.ShowDialog();
        }

        private void barButtonItemShowLogPath_ItemClick(object sender, ItemClickEventArgs e) {
            string path = GetLogPath();
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path)) {
                MessageBox.Show(Properties.Resources.MESSAGE_OPTION_LOGPATH,
                    Properties.Resources.TITLE_WND_OPTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Process.Start(path);
        }

        // Main Menu
        private void barButtonItemExit_ItemClick(object sender, ItemClickEventArgs e) {
            m_Manager.DataLoaderMng.CancelQueue();
            this.Close();
        }

        private void barButtonItemConnect_ItemClick(object sender, ItemClickEventArgs e) {
            bool bConnected = false;

            timerUpdate.Enabled = false;
            if (m_LatestPortName.Length > 0) {
                bConnected = ConnectDevice(m_LatestPortName);
            }
            if (!bConnected) {
                foreach (var port in GetComPortNames("0483", "5740")) {
                    if (bConnected = ConnectDevice(port)) {
                        break;
                    }
                }
            }
            if (!bConnected) {
                MessageBox.Show(Properties.Resources.MESSAGE_CONNECT_FAIL,
                    Properties.Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            timerUpdate.Enabled = true;
        }

        private void barButtonItemConnectPort_ItemClick(object sender, ItemClickEventArgs e) {
            string itemName = e.Item.Name;
            bool bConnected = false;

            timerUpdate.Enabled = false;
            if (itemName.StartsWith("COM")) {
                bConnected = ConnectDevice(itemName);
            }
            if (!bConnected) {
                MessageBox.Show(Properties.Resources.MESSAGE_CONNECT_FAIL,
                    Properties.Resources.TITLE_CONNECTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            timerUpdate.Enabled = true;
        }

        private void popupMenuPortList_BeforePopup(object sender, CancelEventArgs e) {
            popupMenuPortList.ItemLinks.Clear();
            var ports = GetComPortNames("0483", "5740");
            foreach (var port in ports) {
                var btn = new BarButtonItem() {
                    Caption = port,
                    Name = port,
                };
                btn.ItemClick += barButtonItemConnectPort_ItemClick;
                popupMenuPortList.ItemLinks.Add(btn);
            }
        }

        private void barButtonItemDisconnect_ItemClick(object sender, ItemClickEventArgs e) {
            m_LatestPortName = "";
            DisconnectDevice();
        }

        private void barEditItemLogLevel_EditValueChanged(object sender, EventArgs e) {
            if (m_Manager.IsConnected()) {
                string levelName = barEditItemLogLevel.EditValue as string;
                if(levelName.Equals(Properties.Resources.KEYWORD_LOGLEVEL_CRITICAL)) {
                    m_Manager.Comm.Command_SetLogLevel(PACKET_V1_LOG.LOGLEVEL.Critical);
                } else if (levelName.Equals(Properties.Resources.KEYWORD_LOGLEVEL_WARNING)) {
                    m_Manager.Comm.Command_SetLogLevel(PACKET_V1_LOG.LOGLEVEL.Warning);
                } else if (levelName.Equals(Properties.Resources.KEYWORD_LOGLEVEL_DEBUG)) {
                    m_Manager.Comm.Command_SetLogLevel(PACKET_V1_LOG.LOGLEVEL.Debug);
                } else if (levelName.Equals(Properties.Resources.KEYWORD_LOGLEVEL_TRACE)) {
                    m_Manager.Comm.Command_SetLogLevel(PACKET_V1_LOG.LOGLEVEL.Trace);
                }
            }
        }

		// Motion Menu
        private void barButtonItemShowMotionTest_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_MotionTest(bActivate: true);
        }

		private void barButtonItemShowObject_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_MotionObjects(bActivate: true);
        }

        private void barButtonItemShowMotorDB_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_MotorDBTable(bActivate: true);
        }

        private void barButtonItemShowMemory_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_MemoryMap(bActivate: true);
        }

        private void barButtonItemShowAlarmHistory_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_AlarmHistory(bActivate: true);
        }

        // View Menu
        private void barButtonItemShowOutput_ItemClick(object sender, ItemClickEventArgs e) {
            dockManager1.ActivePanel = dockPanelOutputWindow;
        }

        private void popupMenuMemoryMap_BeforePopup(object sender, CancelEventArgs e) {
            UpdateMemoryMapList();
        }

        private void barButtonItemMemoryMap_ItemClick(object sender, ItemClickEventArgs e) {
            string tag = e.Item.Name;
            m_Manager.MemoryMap.SelectMemoryMap(tag);
        }

        // Memory Map Menu
        private void barButtonItemMemRefresh_ItemClick(object sender, ItemClickEventArgs e) {
            SubFormMemoryMap.Refresh(m_Manager);
        }

        private void barButtonItemMemErase_ItemClick(object sender, ItemClickEventArgs e) {
            SubFormMemoryMap.Erase(m_Manager);
        }

        private void barButtonItemMemWriteFile_ItemClick(object sender, ItemClickEventArgs e) {
            SubFormMemoryMap.WriteFile(m_Manager);
        }

        private void barButtonItemMemDump_ItemClick(object sender, ItemClickEventArgs e) {
            SubFormMemoryMap.Dump(m_Manager);
        }

        private void barCheckItemMemByte_ItemClick(object sender, ItemClickEventArgs e) {
            m_Manager.MemoryMap.VisualStyleTokenSize = 1;
            barCheckItemMemByte.Checked = true;
            barCheckItemMemWord.Checked = false;
            barCheckItemMemDword.Checked = false;
        }

        private void barCheckItemMemWord_ItemClick(object sender, ItemClickEventArgs e) {
            m_Manager.MemoryMap.VisualStyleTokenSize = 2;
            barCheckItemMemByte.Checked = false;
            barCheckItemMemWord.Checked = true;
            barCheckItemMemDword.Checked = false;
        }

        private void barCheckItemMemDword_ItemClick(object sender, ItemClickEventArgs e) {
            m_Manager.MemoryMap.VisualStyleTokenSize = 4;
            barCheckItemMemByte.Checked = false;
            barCheckItemMemWord.Checked = false;
            barCheckItemMemDword.Checked = true;
        }

        private void barCheckItemMem16_ItemClick(object sender, ItemClickEventArgs e) {
            m_Manager.MemoryMap.VisualStyleLineSize = 16;
            barCheckItemMem16.Checked = true;
            barCheckItemMem32.Checked = false;
            barCheckItemMem64.Checked = false;
        }

        private void barCheckItemMem32_ItemClick(object sender, ItemClickEventArgs e) {
            m_Manager.MemoryMap.VisualStyleLineSize = 32;
            barCheckItemMem16.Checked = false;
            barCheckItemMem32.Checked = true;
            barCheckItemMem64.Checked = false;
        }

        private void barCheckItemMem64_ItemClick(object sender, ItemClickEventArgs e) {
            m_Manager.MemoryMap.VisualStyleLineSize = 64;
            barCheckItemMem16.Checked = false;
            barCheckItemMem32.Checked = false;
            barCheckItemMem64.Checked = true;
        }

		// EtherCAT Menu
        private void barButtonItemECATMonitor_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_ECATMonitor(true);
        }

        private void barButtonItemECATObjectList_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_ECATObjectList(true);
        }

        private void barButtonItemECATParameter_ItemClick(object sender, ItemClickEventArgs e) {
            ShowDoc_ECATParameter(true);
        }

        private void barButtonItemECATPDOMapping_ItemClick(object sender, ItemClickEventArgs e) {
            if(m_Manager.IsConnected() && m_Manager.Network != null) {
                using (OptionEtherCAT.FormECATPDOMapping dlg = new OptionEtherCAT.FormECATPDOMapping()) {
                    dlg.ShowDialog(owner: this);
                }
            }
        }
        #endregion
    }
}
