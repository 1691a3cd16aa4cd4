/*
 * Main ribbon window of the tool, which connects to one device over a COM port and drives every
 * open view of it from a single UI timer. The constructor sets the UI language, builds the logger
 * and hides ribbon items, and the handlers then either connect or disconnect or forward a ribbon
 * click to the target device, its memory map or a document view. On each tick, timerUpdate_Tick
 * prints queued device log packets, resyncs the device clock about once a minute and asks each
 * registered sub-view to refresh itself. State is shared through m_TargetDevice, the connection
 * flags and m_iterSubViews, and the timer is paused while a connection attempt runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

using USB_VCP;
using NetworkModule;
using NLog;
using NLog.Config;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace USBTools
{    
	public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
#region Private Memebers
        /// <summary>
        /// Singleton device manager, taken from ManagerDevices.Instance in the constructor; the
        /// form subscribes to its DeviceDisconnected event and reads its PauseReadingStatus on each
        /// tick.
        /// </summary>
        private readonly ManagerDevices m_Manager;
        /// <summary>
        /// Device the form currently works with, or null when none is set; the tick handler, the
        /// log-level handler and the memory-map check items do their work only when this is
        /// non-null.
        /// </summary>
        private DevicePOS m_TargetDevice = null;

        private bool m_bConnectionBackup = false;
        /// <summary>
        /// Gates the periodic work in timerUpdate_Tick: the clock resync and the cyclic sub-view
        /// updates run only while this is true.
        /// </summary>
        private bool m_IsConnectionEstablished = false;
        /// <summary>
        /// Polled at the end of each tick, outside the device null check, so
        /// UpdateDeviceDisconnected runs from the timer even when no device is set.
        /// </summary>
        private bool m_bDisconnectedEventPending = false;

        /// <summary>
        /// Port remembered for the Connect button; an empty string means no port is remembered, so
        /// Connect scans all COM ports. The Disconnect button resets it to empty.
        /// </summary>
        string m_LatestPortName = "";

        /// <summary>
        /// Open sub-views that the timer refreshes through CyclicUpdateViewData;
        /// tabbedViewMain_DocumentClosing removes a view from it when its document closes.
        /// </summary>
        readonly List<ISubForm> m_iterSubViews = new List<ISubForm>();
        const int MAX_LOG_COUNT = 1000;

        /// <summary>
        /// Deadline for the next device clock resync, checked on each tick; it starts one minute
        /// after the form is created, so the first resync comes no earlier than that.
        /// </summary>
        DateTime m_DeviceTimeSyncTimer = DateTime.Now.AddMinutes(1);
        #endregion

#region Designer Members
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
        private DevExpress.XtraBars.BarButtonItem barButtonItemSaveMotorInfoEnc;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMotorDBSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemShowAutotuning;
        #endregion

#region Constructor
        public FormMain()
        {     
            // The UI culture is set before InitializeComponent so that localized designer
            // resources load in the chosen language; any other setting value leaves the thread's
            // current culture unchanged.
            if (Properties.Settings.Default.DisplayLanguage.Equals("English"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
            else if (Properties.Settings.Default.DisplayLanguage.Equals("Korean"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko-KR");
            }
            InitializeComponent();            
            
            // Icon and title come from program resources, and they are applied after
            // InitializeComponent so they override designer values.
            this.Icon = Properties.Resources.Icon_Program_ico;
            this.Text = Properties.Resources.KEYWORD_APP_NAME;

            // Handle the PowerModeChanged event.
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            // Add event handler for control
            this.tabbedViewMain.QueryControl += new DevExpress.XtraBars.Docking2010.Views.QueryControlEventHandler(tabbedViewMain_QueryControl);
            this.documentManager1.MdiParent = this;     // It was written in the middle for DevExpress 17.1 to prevent background black window.

            // Initialize Logger
            var config = new LoggingConfiguration();
            // Both the live log file and its rolled archives are placed in the folder returned by
            // GetLogPath.
            string logPath = GetLogPath();
            
            // The file target rolls over at 10 << 20 = 10,485,760 bytes and keeps at most three
            // numbered archives, so the log on disk stays bounded at about four files of that
            // size.
            NLog.Targets.FileTarget targetFile = new NLog.Targets.FileTarget
            {
			    FileName = System.IO.Path.Combine(logPath, "log.txt"),

                ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Rolling,
                MaxArchiveFiles = 3,
                ArchiveAboveSize = 10 << 20,        // 10MB
                ArchiveFileName = System.IO.Path.Combine(logPath, "log.{#}.txt"),
                
                Layout = "${date:format=yyyy-MM-dd HH\\:mm\\:ss.fff}" +
                            "|${level:uppercase=true:padding=-5}" +
                            "|${logger}" +
                            "|${message}",
            };
            // A second target streams every event, with its properties, over UDP to a local log
            // viewer.
            NLog.Targets.NLogViewerTarget targetViewer = new NLog.Targets.NLogViewerTarget {
                Address = "udp://127.0.0.1:5001",
                IncludeEventProperties = true,
            };
            
            // The file gets Debug through Fatal from every logger, while the viewer rule below
            // starts at Trace, so Trace events reach only the viewer.
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, targetFile, "*");
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, targetViewer, "*");
            // Assigning Configuration activates both rules at once; loggers created after this
            // point write to both targets.
            LogManager.Configuration = config;

            // 이밴트 핸들러 초기화
             m_Manager = ManagerDevices.Instance;
             // A disconnect reported by the manager is handled through
             // m_bDisconnectedEventPending, which the timer polls and acts on from the UI thread.
             m_Manager.DeviceDisconnected += VCPManager_DeviceDisconnected;

             // A monospaced font is used for the output window, keeping the original size, so
             // device log columns line up.
             richTextBoxOutput.Font = new System.Drawing.Font("Consolas", richTextBoxOutput.Font.Size);
             richTextBoxOutput.ReadOnly = true;
             richTextBoxOutput.DetectUrls = false;

             // 기타 컨트롤 초기화             
             var buttonClear = new DevExpress.XtraBars.Docking.CustomHeaderButton("", Properties.Resources.Icon_ClearAll_x16);
             // The tag travels with the header button into the panel's CustomButtonClick handler,
             // and the tooltip reuses the text of the context-menu Clear item.
             buttonClear.Tag = "Clear";
             buttonClear.ToolTip = menuitemOutputClear.Text;
             this.dockPanelOutputWindow.CustomHeaderButtons.Add(buttonClear);

             dockPanelOutputWindow.CustomButtonClick += dockPanelOutputWindow_CustomButtonClick;

             // Two columns are added with no header text; the device info list shows name and
             // value pairs in them.
             this.listViewDeviceInfo.Columns.AddRange(new ColumnHeader[] {
                new ColumnHeader(),
                new ColumnHeader(),
            });

             var buttonRefresh = new DevExpress.XtraBars.Docking.CustomHeaderButton("", Properties.Resources.Icon_MemoryMapReload_x16);
             // Tag carried by the refresh header button into
             // dockPanelInfoWindow_CustomButtonClick.
             buttonRefresh.Tag = "Refresh";
             buttonRefresh.ToolTip = "Refresh";
             this.dockPanelInfoWindow.CustomHeaderButtons.Add(buttonRefresh);
             dockPanelInfoWindow.CustomButtonClick += dockPanelInfoWindow_CustomButtonClick;
             
             // The Help button is shown only when a manual path exists for the current culture,
             // meaning GetCurrentCultureManualFile returned a non-empty string.
             barButtonItemHelp.Visibility = 
                    this.GetCurrentCultureManualFile().Length > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;

             // The progress bar and model file label start hidden.
             barEditItemProgress.Visibility = BarItemVisibility.Never;
             barStaticItemModelDescFile.Visibility = BarItemVisibility.Never;

             ribbon.OptionsAnimation.PageCategoryShowAnimation = DevExpress.Utils.DefaultBoolean.False;

             barButtonItemShowLogPath.Visibility = BarItemVisibility.Never;

             barButtonItemShowAutotuning.Visibility = BarItemVisibility.Never;

             this.barButtonItemECATNetworkStatus.RibbonStyle =
                 RibbonItemStyles.SmallWithText | RibbonItemStyles.SmallWithoutText;
             this.barButtonItemECATObjectList.RibbonStyle =
                 RibbonItemStyles.SmallWithText | RibbonItemStyles.SmallWithoutText;
             this.barButtonItemECATPDOMapping.RibbonStyle =
                 RibbonItemStyles.SmallWithText | RibbonItemStyles.SmallWithoutText;             
             this.barButtonItemECATDiagHistory.RibbonStyle =
                 RibbonItemStyles.SmallWithText | RibbonItemStyles.SmallWithoutText;

             // Several ribbon items and groups are hidden from the start; their click handlers
             // remain wired, but the user cannot reach them while they stay hidden.
             barButtonItemECATPacketTiming.Visibility = BarItemVisibility.Never;

             barButtonItemShowObject.Visibility = BarItemVisibility.Never;
             barButtonItemShowMemory.Visibility = BarItemVisibility.Never;

             ribbonPageGroupEtc.Visible = false;

             // The log-level combo is filled with four localized names, ordered from least to most
             // verbose.
             RepositoryItemComboBox item = barEditItemLogLevel.Edit as RepositoryItemComboBox;
             item.Items.AddRange(new string[] {
                                                    Properties.Resources.KEYWORD_LOGLEVEL_CRITICAL, 
                                                    Properties.Resources.KEYWORD_LOGLEVEL_WARNING, 
                                                    Properties.Resources.KEYWORD_LOGLEVEL_DEBUG, 
                                                    Properties.Resources.KEYWORD_LOGLEVEL_TRACE
                                                });
             // Typing is disabled, so the edit value can only be one of the four strings that
             // barEditItemLogLevel_EditValueChanged compares against.
             item.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
             // Debug is the initial choice. If this raises EditValueChanged, the handler does
             // nothing, because m_TargetDevice is still null.
             barEditItemLogLevel.EditValue = Properties.Resources.KEYWORD_LOGLEVEL_DEBUG;
             barEditItemLogLevel.RibbonStyle = RibbonItemStyles.SmallWithText | RibbonItemStyles.SmallWithoutText;

             barButtonItemShowMotorDB.Visibility = BarItemVisibility.Never;
             barButtonItemMotorDBDownload.Visibility = BarItemVisibility.Never;
             barButtonItemMotorDBEncRes.Visibility = BarItemVisibility.Never;
             barButtonItemSaveMotorInfoEnc.Visibility = BarItemVisibility.Never;

             barButtonItemEraseLifetime.Visibility = BarItemVisibility.Never;

             ribbonPageGroupConvert.Visible = false;
             ribbonPageCategoryMemoryMap.Visible = false;
        }

        #endregion
#region Event Handler

#region Form
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Runs the disconnected UI update on load, so the form starts in its no-device state.
            UpdateDeviceDisconnected();
        }
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleanup runs only when no other handler has cancelled the close.
            if (e.Cancel == false)
            {
                // Connection Thread 를 종료한다.
                DisconnectDevice();
                // The timer stops after the disconnect so that no tick runs against a device being
                // torn down.
                timerUpdate.Stop();
                // SystemEvents is static and holds a reference to this handler, so the form
                // unsubscribes here; otherwise power events could still reach a closed form.
                Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            }
        }

        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            // Only Resume and Suspend are handled; other power modes, such as a battery status
            // change, are ignored.
            switch (e.Mode)
            {
                case Microsoft.Win32.PowerModes.Resume:
                    // Turn on the repeat timer.
                    timerUpdate.Enabled = true;
                    break;
                case Microsoft.Win32.PowerModes.Suspend:
                    // On suspend the device is disconnected first and only then is the timer
                    // stopped; Resume restarts the timer but does not reconnect.
                    DisconnectDevice();
                    // Turn off the repeat timer.
                    timerUpdate.Enabled = false;
                    break;
            }
        }



        #endregion

#region Custom Hotkey
        //-------------------------------------------------------------------------
        /// <summary>
        /// 윈도우가 Process Key 를 받을 수 있지만 TabbedView 사용하면 이게 발생하지 않는다.
        /// Visible 속성을 변경한다는 점에는 차이가 없지만 숨겨져있는 Child Window에 대해 
        /// 강제적으로 Focus가 Redirect 되면서 숨겨진 윈도우도 Visible 속성을 얻게 된다.
        /// 결국 Event 호출 시점에 강제적으로 문서가 생성되게 된다.
        /// 이 문제를 해결하기 위해서는 MASTER Window의 Process 관련 함수를 우선적으로 호출하고 
        /// False Return 하는 것이 정답이었다.
        /// 즉, 이 함수는 MASTER Window보다 Child Window에서 우선적으로 호출된다는 의미이다.        
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
            // Ctrl+F4 and Ctrl+W both close the active tabbed document. Their result is returned
            // directly, so the key counts as handled only if Close succeeded, and base processing
            // is skipped for these two keys.
            if ((keyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4)) ||
                (keyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)))
            {
                return tabbedViewMain.Controller.Close(tabbedViewMain.ActiveDocument);
            }            
            return base.ProcessCmdKey(ref msg, keyData);
        }        
        #endregion

#region Timer
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // 목적지 디바이스가 연결된 경우에만 Update를 진행하도록 한다.
            if (m_TargetDevice != null)
            {
                // Log packets queued by the device are printed only when some are waiting, which
                // spares the output window an update on idle ticks.
                if (m_TargetDevice.LogPacketQueue.IsEmpty == false)
                {
                    PrintLogMessage();
                }
                
                if (m_IsConnectionEstablished)
                {
                    // Resync happens on the first tick past the deadline. Example: with a deadline
                    // of t and a tick at t+0.1 s, the device clock is updated and the next
                    // deadline becomes t+60.1 s, so the interval drifts by up to one tick.
                    if(m_DeviceTimeSyncTimer < DateTime.Now)
                    {
                        if (m_IsConnectionEstablished)
                            m_TargetDevice.UpdateTimeReference(false);
                        m_DeviceTimeSyncTimer = DateTime.Now.AddMinutes(1);
                    }

                    // While the manager pauses status reading, the sub-views are not refreshed,
                    // but log printing and the clock resync above still run.
                    if (m_Manager.PauseReadingStatus == false)
                    {
                        // An index loop refreshes the views in the order they were registered.
                        for (int i = 0; i < m_iterSubViews.Count; i++)
                        {
                            m_iterSubViews[i].CyclicUpdateViewData();
                        }
                    }                    
                }
            }

            // 베타 버전에서는 Disconnection Event 이후에 Timer Callback이 호출되지 않음을 가정한다.
            if (m_bDisconnectedEventPending)
            {
                // The disconnect is finished here, on the timer's UI thread, rather than in the
                // manager event.
                UpdateDeviceDisconnected();
            }
        }
        #endregion


#region TabbedView
        private void tabbedViewMain_QueryControl(object sender, DevExpress.XtraBars.Docking2010.Views.QueryControlEventArgs e)
        {
            // When the tabbed view asks for a document's content and none was supplied, an empty
            // placeholder control is given so the document is never left without one.
            if (e.Control == null)
            {
                e.Control = new Control();
            }            
        }

        private void tabbedViewMain_DocumentClosing(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventArgs e)
        {
            var doc = e.Document;
            // Autotuning documents are skipped, so they are never taken out of m_iterSubViews by
            // this handler.
            if (!(doc.Control is FormAutotuning))
            {
                for (int i = 0; i < m_iterSubViews.Count; i++)
                {
                    // Views are matched by reference between the document's control and the
                    // registered view; the loop stops at the first match, so only one entry is
                    // removed for each closing document.
                    if (doc.Control == m_iterSubViews[i])
                    {
                        m_iterSubViews.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        #endregion
       

#region Ribbon Control 
        private void barButtonItemHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            string filepath = GetCurrentCultureManualFile();
            // The full path is wrapped in double quotes so that a path containing spaces reaches
            // the viewer as a single argument. A relative manual path is resolved against the
            // process's current directory.
            filepath = string.Format("\"{0}\"", Path.GetFullPath(filepath));
            if(filepath.Length > 0)
            {
                Process.Start("Html_Viewer.exe", filepath);
            }
        }

        private void barButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormAbout form = new FormAbout();
            // The About form is shown without blocking, and it is placed after Show. Example: a
            // main form with Top 100 and Height 1000 and an About form of height 300 gives Top =
            // 100 + (500 − 150) = 450.
            form.Show();
            form.Top = this.Top + (this.Height / 2 - form.Height / 2);
            form.Left = this.Left + (this.Width / 2 - form.Width / 2);
        }

        private void barButtonItemOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormOption frmOption = new FormOption();
            // The Options dialog is modal, so the main window is blocked until it closes.
            frmOption.ShowDialog();
        }
        private void barButtonItemShowLogPath_ItemClick(object sender, ItemClickEventArgs e)
        {
            string path = GetLogPath();
            // Starting a process on a directory path opens it in the shell's file browser; a
            // missing or empty path shows the log-path error instead.
            if(string.IsNullOrEmpty(path) == false && Directory.Exists(path))
            {
                Process.Start(path);
            }
            else
            {
                MessageBox.Show(Properties.Resources.MESSAGE_OPTION_LOGPATH, Properties.Resources.TITLE_WND_OPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void barButtonItemExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Queued loader work on the device is cancelled before closing; Close then raises
            // FormClosing, which disconnects the device and stops the timer.
            if (m_TargetDevice != null)
                m_TargetDevice.DataLoaderMng.CancelQueue();
            this.Close();
        }
        #endregion
#region Ribbon menu
        /// <summary>
        /// Port 연결. COM1~COM8 ~ USB 직결.
        /// </summary>        
        private void barButtonItemConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The timer is off while connection attempts run, so no tick touches m_TargetDevice
            // midway; it is re-enabled afterwards whether or not a connection succeeded.
            timerUpdate.Enabled = false;
            // The remembered port is tried first. If it is empty or fails, every COM port from
            // GetComPortNames is tried in turn, and the scan stops at the first one that
            // ConnectDevice reports as connected.
            if (m_LatestPortName.Length > 0 && ConnectDevice(m_LatestPortName))
            { }
            else
            {
                var arrayComPorts = ManagerDevices.GetComPortNames();
                for (int i = 0; i < arrayComPorts.Length; i++)
                {
                    if (ConnectDevice(arrayComPorts[i]))
                    {
                        break;
                    }
                }
            }
            timerUpdate.Enabled = true;
        }

        private void barButtonItemConnectPort_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The port name comes from the item's Name, which popupMenuPortList_BeforePopup sets
            // to the port name; only names starting with COM are passed to ConnectDevice.
            string tag = e.Item.Name;
            timerUpdate.Enabled = false;
            if (tag.StartsWith("COM"))
            {
                ConnectDevice(tag);
            }

            timerUpdate.Enabled = true;
        }


        private void popupMenuPortList_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The port menu is rebuilt each time it opens, so ports plugged in or removed since
            // the last opening are reflected.
            popupMenuPortList.ItemLinks.Clear();            
                
            var portList = ManagerDevices.GetComPortNames();
            for (int i = 0; i < portList.Length; i++)
            {
                // A new BarButtonItem is created for each port, with caption and name both set to
                // the port name, and all of them share one click handler.
                var item = new BarButtonItem();
                item.Caption = portList[i];
                item.Name = portList[i];
                item.ItemClick += barButtonItemConnectPort_ItemClick;
                popupMenuPortList.ItemLinks.Add(item);
            }            
        }

        private void barButtonItemDisconnect_ItemClick(object sender, ItemClickEventArgs e)
        {            
            // Clearing the remembered port before disconnecting makes the next Connect scan all
            // ports instead of retrying this one.
            m_LatestPortName = "";
            DisconnectDevice();
        }

        private void barEditItemLogLevel_EditValueChanged(object sender, EventArgs e)
        {
            // A level is sent only to a connected device; a level chosen while disconnected is not
            // sent from this handler.
            if(m_TargetDevice != null && m_TargetDevice.IsConnected())
            {
                string str = barEditItemLogLevel.EditValue as string;
                // The localized display string is mapped back to the LOGLEVEL enum by comparing it
                // with the same resource strings that fill the combo; a value matching none of
                // them sends nothing.
                if(str.Equals(Properties.Resources.KEYWORD_LOGLEVEL_CRITICAL))
                {
                    m_TargetDevice.Comm.Command_SetLogLevel(LOGLEVEL.CRITICAL);
                }
                else if (str.Equals(Properties.Resources.KEYWORD_LOGLEVEL_WARNING))
                {
                    m_TargetDevice.Comm.Command_SetLogLevel(LOGLEVEL.WARNING);
                }
                else if (str.Equals(Properties.Resources.KEYWORD_LOGLEVEL_DEBUG))
                {
                    m_TargetDevice.Comm.Command_SetLogLevel(LOGLEVEL.DEBUG);
                }
                else if (str.Equals(Properties.Resources.KEYWORD_LOGLEVEL_TRACE))
                {
                    m_TargetDevice.Comm.Command_SetLogLevel(LOGLEVEL.TRACE);
                }
            }
        }
        #endregion
#region Device/Etc Menu             (Do not use SubForm. This is because it makes the SubForm dependent.)
        private void barButtonItemShowMotionTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_MotionTest(true);
        }

        private void barButtonItemShowObject_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_MotionObjects(true);
        }

        private void barButtonItemShowMotorDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_MotorDBTable(true);
        }

        private void barButtonItemShowMemory_ItemClick(object sender, ItemClickEventArgs e)
        {            
            ShowDoc_MemoryMap(true);
        }

        private void barButtonItemShowAlarmHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_AlarmHistory(true);
        }

        private void barButtonItemShowOutput_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Making the output panel the active panel brings it into view.
            dockManager1.ActivePanel = this.dockPanelOutputWindow;
        }

        private void barButtonItemShowAutotuning_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_Autotuning(true);
        }
        #endregion

#region Memory Map            
        private void popupMenuMemoryMap_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The memory map list is refreshed just before the menu opens, so the list matches the
            // current device.
            UpdateMemoryMapList();
        }

        private void barButtonItemMemoryMap_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // The clicked item's Name carries the memory map name that is passed to
                // SelectMemoryMap.
                string map = e.Item.Name;
                m_TargetDevice.MemoryMap.SelectMemoryMap(map);
            }
        }

        private void barButtonItemMemRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These four commands pass m_TargetDevice, which may be null, straight to the static
            // SubFormMemoryMap helpers.
            SubFormMemoryMap.Refresh(m_TargetDevice);
        }

        private void barButtonItemMemErase_ItemClick(object sender, ItemClickEventArgs e)
        {
            SubFormMemoryMap.Erase(m_TargetDevice);
        }

        private void barButtonItemMemWriteFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            SubFormMemoryMap.WriteFile(m_TargetDevice);
        }

        private void barButtonItemMemDump_ItemClick(object sender, ItemClickEventArgs e)
        {
            SubFormMemoryMap.Dump(m_TargetDevice);
        }

        private void barCheckItemMemByte_ItemClick(object sender, ItemClickEventArgs e)
        {
            if(m_TargetDevice != null)
            {
                // Token size is the number of bytes grouped into one displayed cell: 1, 2 or 4 in
                // these three handlers. Each handler sets its own item checked and clears the
                // other two, so they behave as one exclusive choice.
                m_TargetDevice.MemoryMap.VisualStyleTokenSize = 1;
                barCheckItemMemByte.Checked = true;
                barCheckItemMemWord.Checked = false;
                barCheckItemMemDword.Checked = false;
            }
        }

        private void barCheckItemMemWord_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_TargetDevice.MemoryMap.VisualStyleTokenSize = 2;
                barCheckItemMemByte.Checked = false;
                barCheckItemMemWord.Checked = true;
                barCheckItemMemDword.Checked = false;
            }
        }

        private void barCheckItemMemDword_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_TargetDevice.MemoryMap.VisualStyleTokenSize = 4;
                barCheckItemMemByte.Checked = false;
                barCheckItemMemWord.Checked = false;
                barCheckItemMemDword.Checked = true;
            }
        }

        private void barCheckItemMem16_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Line size is set to 16, 32 or 64 by these three handlers, which keep exactly one
                // of the three items checked in the same way as the token-size items.
                m_TargetDevice.MemoryMap.VisualStyleLineSize = 16;
                barCheckItemMem16.Checked = true;
                barCheckItemMem32.Checked = false;
                barCheckItemMem64.Checked = false;
            }
        }

        private void barCheckItemMem32_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_TargetDevice.MemoryMap.VisualStyleLineSize = 32;
                barCheckItemMem16.Checked = false;
                barCheckItemMem32.Checked = true;
                barCheckItemMem64.Checked = false;
            }
        }

        private void barCheckItemMem64_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_TargetDevice.MemoryMap.VisualStyleLineSize = 64;
                barCheckItemMem16.Checked = false;
                barCheckItemMem32.Checked = false;
                barCheckItemMem64.Checked = true;
            }
        }
        #endregion
#region Etherceat Menu
        private void barButtonItemECATMonitor_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The EtherCAT ribbon items each open their document view through the matching
            // ShowDoc_ method, passing true.
            ShowDoc_ECATMonitor(true);
        }

        private void barButtonItemECATObjectList_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_ECATObjectList(true);
        }

        private void barButtonItemECATParameter_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDoc_ECATParameter(true);
        }
        
        #endregion
#endregion
    }
}
