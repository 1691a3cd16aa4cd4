using System;
using System.Runtime.InteropServices;
namespace USBTools
{
    public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemConnect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDisconnect = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowObject = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowMotorDB = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowMemory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowOutput = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMotorDBDownload = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMotorDBEncRes = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReadMemory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMemErase = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMemDump = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMemWriteFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATObjectList = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATParameter = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATPDOMapping = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATMonitor = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barEditItemLogLevel = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxLogLevel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItemECATDefault = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATExport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATImport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowMotionTest = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowAlarmHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemFWUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEraseLifetime = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEncCalibration = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemConnection = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemECATNetworkStatus = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemECATDiagHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemClearLifetime2 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemModelDescFile = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemECATPacketTiming = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemMemByte = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemMemWord = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemMemDword = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemMem16 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemMem32 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemMem64 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItemConvertFirmware = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemConvertMotorDB = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageCategoryMemoryMap = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPageMemoryMap = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupMemArea = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupMemCommand = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupMemView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageCategoryEtherCAT = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPageEtherCAT = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupEtherCAT = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupECATParam = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupConnection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupEtc = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupFirmware = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupMotorDBView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupLifetime = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupConvert = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.hideContainerRight = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.dockPanelInfoWindow = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.listViewDeviceInfo = new System.Windows.Forms.ListView();
            this.dockPanelOutputWindow = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.richTextBoxOutput = new System.Windows.Forms.RichTextBox();
            this.contextMenuStripOutput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemOutputClear = new System.Windows.Forms.ToolStripMenuItem();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedViewMain = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.applicationMenuMain = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.popupMenuPortList = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuMemoryMap = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemExit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemShowLogPath = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOption = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.alertControlMain = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.popupMenuFirmware = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenuMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPortList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMemoryMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLogLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFirmware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.hideContainerRight.SuspendLayout();
            this.dockPanelInfoWindow.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            this.dockPanelOutputWindow.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.contextMenuStripOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedViewMain)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenuMain;
            // 
            // 
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.ExpandCollapseItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbon.ExpandCollapseItem.ImageOptions.ImageIndex")));
            this.ribbon.ExpandCollapseItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("ribbon.ExpandCollapseItem.ImageOptions.LargeImageIndex")));
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.barButtonItemConnect,
            this.barButtonItemDisconnect,
            this.barButtonItemShowObject,
            this.barButtonItemShowMotorDB,
            this.barButtonItemShowMemory,
            this.barButtonItemShowOutput,
            this.barButtonItemMotorDBDownload,
            this.barButtonItemMotorDBEncRes,
            this.barButtonItemReadMemory,
            this.barButtonItemMemRefresh,
            this.barButtonItemMemErase,
            this.barButtonItemMemDump,
            this.barButtonItemMemWriteFile,
            this.barButtonItemECATObjectList,
            this.barButtonItemECATParameter,
            this.barButtonItemECATPDOMapping,
            this.barButtonItemECATMonitor,
            this.barEditItemProgress,
            this.barEditItemLogLevel,
            this.barButtonItemECATDefault,
            this.barButtonItemECATSave,
            this.barButtonItemECATExport,
            this.barButtonItemECATImport,
            this.barButtonItemShowMotionTest,
            this.barButtonItemShowAlarmHistory,
            this.barButtonItemHelp,
            this.barButtonItemFWUpdate,
            this.barButtonItemEraseLifetime,
            this.barButtonItemAbout,
            this.barButtonItemExit,
            this.barButtonItemOption,
            this.barButtonItemEncCalibration,
            this.barStaticItemConnection,
            this.barButtonItemShowLogPath,
            this.barButtonItemECATNetworkStatus,
            this.barButtonItemECATDiagHistory,
            this.barButtonItemClearLifetime2,
            this.barStaticItemModelDescFile,
            this.barButtonItemECATPacketTiming,
            this.barCheckItemMemByte,
            this.barCheckItemMemWord,
            this.barCheckItemMemDword,
            this.barCheckItemMem16,
            this.barCheckItemMem32,
            this.barCheckItemMem64,
            this.barButtonItemConvertFirmware,
            this.barButtonItemConvertMotorDB});
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 14;
            this.ribbon.Name = "ribbon";
            this.ribbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategoryMemoryMap,
            this.ribbonPageCategoryEtherCAT});
            this.ribbon.PageHeaderItemLinks.Add(this.barButtonItemHelp);
            this.ribbon.PageHeaderItemLinks.Add(this.barButtonItemAbout);
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageHome,
            this.ribbonPageTools});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemComboBoxLogLevel});
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // barButtonItemConnect
            // 
            this.barButtonItemConnect.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemConnect, "barButtonItemConnect");
            this.barButtonItemConnect.DropDownControl = this.popupMenuPortList;
            this.barButtonItemConnect.Id = 1;
            this.barButtonItemConnect.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_Connect16;
            this.barButtonItemConnect.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemConnect.ImageOptions.ImageIndex")));
            this.barButtonItemConnect.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_Connect;
            this.barButtonItemConnect.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemConnect.ImageOptions.LargeImageIndex")));
            this.barButtonItemConnect.Name = "barButtonItemConnect";
            this.barButtonItemConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConnect_ItemClick);
            // 
            // popupMenuPortList
            // 
            this.popupMenuPortList.Name = "popupMenuPortList";
            this.popupMenuPortList.Ribbon = this.ribbon;
            this.popupMenuPortList.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuPortList_BeforePopup);
            // 
            // barButtonItemDisconnect
            // 
            resources.ApplyResources(this.barButtonItemDisconnect, "barButtonItemDisconnect");
            this.barButtonItemDisconnect.Id = 2;
            this.barButtonItemDisconnect.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_Disconnect16;
            this.barButtonItemDisconnect.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemDisconnect.ImageOptions.ImageIndex")));
            this.barButtonItemDisconnect.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_Disconnect;
            this.barButtonItemDisconnect.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemDisconnect.ImageOptions.LargeImageIndex")));
            this.barButtonItemDisconnect.Name = "barButtonItemDisconnect";
            this.barButtonItemDisconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisconnect_ItemClick);
            // 
            // barButtonItemShowObject
            // 
            resources.ApplyResources(this.barButtonItemShowObject, "barButtonItemShowObject");
            this.barButtonItemShowObject.Id = 1;
            this.barButtonItemShowObject.ImageOptions.Image = global::USBTools.Properties.Resources.boemployee_16x16;
            this.barButtonItemShowObject.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemShowObject.ImageOptions.ImageIndex")));
            this.barButtonItemShowObject.ImageOptions.LargeImage = global::USBTools.Properties.Resources.boemployee_32x32;
            this.barButtonItemShowObject.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemShowObject.ImageOptions.LargeImageIndex")));
            this.barButtonItemShowObject.Name = "barButtonItemShowObject";
            this.barButtonItemShowObject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowObject_ItemClick);
            // 
            // barButtonItemShowMotorDB
            // 
            resources.ApplyResources(this.barButtonItemShowMotorDB, "barButtonItemShowMotorDB");
            this.barButtonItemShowMotorDB.Id = 2;
            this.barButtonItemShowMotorDB.ImageOptions.Image = global::USBTools.Properties.Resources.initialstate_16x16;
            this.barButtonItemShowMotorDB.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemShowMotorDB.ImageOptions.ImageIndex")));
            this.barButtonItemShowMotorDB.ImageOptions.LargeImage = global::USBTools.Properties.Resources.initialstate_32x32;
            this.barButtonItemShowMotorDB.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemShowMotorDB.ImageOptions.LargeImageIndex")));
            this.barButtonItemShowMotorDB.Name = "barButtonItemShowMotorDB";
            this.barButtonItemShowMotorDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowMotorDB_ItemClick);
            // 
            // barButtonItemShowMemory
            // 
            resources.ApplyResources(this.barButtonItemShowMemory, "barButtonItemShowMemory");
            this.barButtonItemShowMemory.Id = 3;
            this.barButtonItemShowMemory.ImageOptions.Image = global::USBTools.Properties.Resources.database_16x16;
            this.barButtonItemShowMemory.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemShowMemory.ImageOptions.ImageIndex")));
            this.barButtonItemShowMemory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.database_32x32;
            this.barButtonItemShowMemory.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemShowMemory.ImageOptions.LargeImageIndex")));
            this.barButtonItemShowMemory.Name = "barButtonItemShowMemory";
            this.barButtonItemShowMemory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowMemory_ItemClick);
            // 
            // barButtonItemShowOutput
            // 
            resources.ApplyResources(this.barButtonItemShowOutput, "barButtonItemShowOutput");
            this.barButtonItemShowOutput.Id = 4;
            this.barButtonItemShowOutput.ImageOptions.Image = global::USBTools.Properties.Resources.subreport_16x16;
            this.barButtonItemShowOutput.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemShowOutput.ImageOptions.ImageIndex")));
            this.barButtonItemShowOutput.ImageOptions.LargeImage = global::USBTools.Properties.Resources.subreport_32x32;
            this.barButtonItemShowOutput.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemShowOutput.ImageOptions.LargeImageIndex")));
            this.barButtonItemShowOutput.Name = "barButtonItemShowOutput";
            this.barButtonItemShowOutput.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowOutput_ItemClick);
            // 
            // barButtonItemMotorDBDownload
            // 
            resources.ApplyResources(this.barButtonItemMotorDBDownload, "barButtonItemMotorDBDownload");
            this.barButtonItemMotorDBDownload.Id = 1;
            this.barButtonItemMotorDBDownload.ImageOptions.Image = global::USBTools.Properties.Resources.download_16x16;
            this.barButtonItemMotorDBDownload.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemMotorDBDownload.ImageOptions.ImageIndex")));
            this.barButtonItemMotorDBDownload.ImageOptions.LargeImage = global::USBTools.Properties.Resources.download_32x32;
            this.barButtonItemMotorDBDownload.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemMotorDBDownload.ImageOptions.LargeImageIndex")));
            this.barButtonItemMotorDBDownload.Name = "barButtonItemMotorDBDownload";
            this.barButtonItemMotorDBDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMotorDBDownload_ItemClick);
            // 
            // barButtonItemMotorDBEncRes
            // 
            resources.ApplyResources(this.barButtonItemMotorDBEncRes, "barButtonItemMotorDBEncRes");
            this.barButtonItemMotorDBEncRes.Id = 2;
            this.barButtonItemMotorDBEncRes.ImageOptions.Image = global::USBTools.Properties.Resources.showall_16x16;
            this.barButtonItemMotorDBEncRes.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemMotorDBEncRes.ImageOptions.ImageIndex")));
            this.barButtonItemMotorDBEncRes.ImageOptions.LargeImage = global::USBTools.Properties.Resources.showall_32x32;
            this.barButtonItemMotorDBEncRes.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemMotorDBEncRes.ImageOptions.LargeImageIndex")));
            this.barButtonItemMotorDBEncRes.Name = "barButtonItemMotorDBEncRes";
            this.barButtonItemMotorDBEncRes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMotorDBEncRes_ItemClick);
            // 
            // barButtonItemReadMemory
            // 
            this.barButtonItemReadMemory.ActAsDropDown = true;
            this.barButtonItemReadMemory.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemReadMemory, "barButtonItemReadMemory");
            this.barButtonItemReadMemory.DropDownControl = this.popupMenuMemoryMap;
            this.barButtonItemReadMemory.Id = 5;
            this.barButtonItemReadMemory.ImageOptions.Image = global::USBTools.Properties.Resources.selectdatamember_16x16;
            this.barButtonItemReadMemory.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemReadMemory.ImageOptions.ImageIndex")));
            this.barButtonItemReadMemory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.selectdatamember_32x32;
            this.barButtonItemReadMemory.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemReadMemory.ImageOptions.LargeImageIndex")));
            this.barButtonItemReadMemory.Name = "barButtonItemReadMemory";
            // 
            // popupMenuMemoryMap
            // 
            this.popupMenuMemoryMap.Name = "popupMenuMemoryMap";
            this.popupMenuMemoryMap.Ribbon = this.ribbon;
            this.popupMenuMemoryMap.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuMemoryMap_BeforePopup);
            // 
            // barButtonItemMemRefresh
            // 
            resources.ApplyResources(this.barButtonItemMemRefresh, "barButtonItemMemRefresh");
            this.barButtonItemMemRefresh.Id = 6;
            this.barButtonItemMemRefresh.ImageOptions.Image = global::USBTools.Properties.Resources.refresh_16x16;
            this.barButtonItemMemRefresh.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemMemRefresh.ImageOptions.ImageIndex")));
            this.barButtonItemMemRefresh.ImageOptions.LargeImage = global::USBTools.Properties.Resources.refresh_32x32;
            this.barButtonItemMemRefresh.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemMemRefresh.ImageOptions.LargeImageIndex")));
            this.barButtonItemMemRefresh.Name = "barButtonItemMemRefresh";
            this.barButtonItemMemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemRefresh_ItemClick);
            // 
            // barButtonItemMemErase
            // 
            resources.ApplyResources(this.barButtonItemMemErase, "barButtonItemMemErase");
            this.barButtonItemMemErase.Id = 7;
            this.barButtonItemMemErase.ImageOptions.Image = global::USBTools.Properties.Resources.clear_16x16;
            this.barButtonItemMemErase.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemMemErase.ImageOptions.ImageIndex")));
            this.barButtonItemMemErase.ImageOptions.LargeImage = global::USBTools.Properties.Resources.clear_32x32;
            this.barButtonItemMemErase.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemMemErase.ImageOptions.LargeImageIndex")));
            this.barButtonItemMemErase.Name = "barButtonItemMemErase";
            this.barButtonItemMemErase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemErase_ItemClick);
            // 
            // barButtonItemMemDump
            // 
            resources.ApplyResources(this.barButtonItemMemDump, "barButtonItemMemDump");
            this.barButtonItemMemDump.Id = 14;
            this.barButtonItemMemDump.ImageOptions.Image = global::USBTools.Properties.Resources.save_16x16;
            this.barButtonItemMemDump.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemMemDump.ImageOptions.ImageIndex")));
            this.barButtonItemMemDump.ImageOptions.LargeImage = global::USBTools.Properties.Resources.save_32x32;
            this.barButtonItemMemDump.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemMemDump.ImageOptions.LargeImageIndex")));
            this.barButtonItemMemDump.Name = "barButtonItemMemDump";
            this.barButtonItemMemDump.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemDump_ItemClick);
            // 
            // barButtonItemMemWriteFile
            // 
            resources.ApplyResources(this.barButtonItemMemWriteFile, "barButtonItemMemWriteFile");
            this.barButtonItemMemWriteFile.Id = 15;
            this.barButtonItemMemWriteFile.ImageOptions.Image = global::USBTools.Properties.Resources.download_16x16;
            this.barButtonItemMemWriteFile.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemMemWriteFile.ImageOptions.ImageIndex")));
            this.barButtonItemMemWriteFile.ImageOptions.LargeImage = global::USBTools.Properties.Resources.download_32x32;
            this.barButtonItemMemWriteFile.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemMemWriteFile.ImageOptions.LargeImageIndex")));
            this.barButtonItemMemWriteFile.Name = "barButtonItemMemWriteFile";
            this.barButtonItemMemWriteFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemWriteFile_ItemClick);
            // 
            // barButtonItemECATObjectList
            // 
            resources.ApplyResources(this.barButtonItemECATObjectList, "barButtonItemECATObjectList");
            this.barButtonItemECATObjectList.Id = 16;
            this.barButtonItemECATObjectList.ImageOptions.Image = global::USBTools.Properties.Resources.functionslookupandreference_16x16;
            this.barButtonItemECATObjectList.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATObjectList.ImageOptions.ImageIndex")));
            this.barButtonItemECATObjectList.ImageOptions.LargeImage = global::USBTools.Properties.Resources.functionslookupandreference_32x32;
            this.barButtonItemECATObjectList.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATObjectList.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATObjectList.Name = "barButtonItemECATObjectList";
            this.barButtonItemECATObjectList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATObjectList_ItemClick);
            // 
            // barButtonItemECATParameter
            // 
            resources.ApplyResources(this.barButtonItemECATParameter, "barButtonItemECATParameter");
            this.barButtonItemECATParameter.Id = 17;
            this.barButtonItemECATParameter.ImageOptions.Image = global::USBTools.Properties.Resources.build_16x16;
            this.barButtonItemECATParameter.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATParameter.ImageOptions.ImageIndex")));
            this.barButtonItemECATParameter.ImageOptions.LargeImage = global::USBTools.Properties.Resources.build_32x32;
            this.barButtonItemECATParameter.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATParameter.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATParameter.Name = "barButtonItemECATParameter";
            this.barButtonItemECATParameter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATParameter_ItemClick);
            // 
            // barButtonItemECATPDOMapping
            // 
            resources.ApplyResources(this.barButtonItemECATPDOMapping, "barButtonItemECATPDOMapping");
            this.barButtonItemECATPDOMapping.Id = 18;
            this.barButtonItemECATPDOMapping.ImageOptions.Image = global::USBTools.Properties.Resources.sort_16x16;
            this.barButtonItemECATPDOMapping.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATPDOMapping.ImageOptions.ImageIndex")));
            this.barButtonItemECATPDOMapping.ImageOptions.LargeImage = global::USBTools.Properties.Resources.sort_32x32;
            this.barButtonItemECATPDOMapping.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATPDOMapping.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATPDOMapping.Name = "barButtonItemECATPDOMapping";
            this.barButtonItemECATPDOMapping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATPDOMapping_ItemClick);
            // 
            // barButtonItemECATMonitor
            // 
            resources.ApplyResources(this.barButtonItemECATMonitor, "barButtonItemECATMonitor");
            this.barButtonItemECATMonitor.Id = 19;
            this.barButtonItemECATMonitor.ImageOptions.Image = global::USBTools.Properties.Resources.find_16x16;
            this.barButtonItemECATMonitor.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATMonitor.ImageOptions.ImageIndex")));
            this.barButtonItemECATMonitor.ImageOptions.LargeImage = global::USBTools.Properties.Resources.find_32x32;
            this.barButtonItemECATMonitor.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATMonitor.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATMonitor.Name = "barButtonItemECATMonitor";
            this.barButtonItemECATMonitor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATMonitor_ItemClick);
            // 
            // barEditItemProgress
            // 
            resources.ApplyResources(this.barEditItemProgress, "barEditItemProgress");
            this.barEditItemProgress.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.barEditItemProgress.Edit = this.repositoryItemProgressBar1;
            this.barEditItemProgress.Id = 6;
            this.barEditItemProgress.ImageOptions.ImageIndex = ((int)(resources.GetObject("barEditItemProgress.ImageOptions.ImageIndex")));
            this.barEditItemProgress.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barEditItemProgress.ImageOptions.LargeImageIndex")));
            this.barEditItemProgress.Name = "barEditItemProgress";
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // barEditItemLogLevel
            // 
            resources.ApplyResources(this.barEditItemLogLevel, "barEditItemLogLevel");
            this.barEditItemLogLevel.Edit = this.repositoryItemComboBoxLogLevel;
            this.barEditItemLogLevel.Id = 10;
            this.barEditItemLogLevel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barEditItemLogLevel.ImageOptions.ImageIndex")));
            this.barEditItemLogLevel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barEditItemLogLevel.ImageOptions.LargeImageIndex")));
            this.barEditItemLogLevel.Name = "barEditItemLogLevel";
            this.barEditItemLogLevel.EditValueChanged += new System.EventHandler(this.barEditItemLogLevel_EditValueChanged);
            // 
            // repositoryItemComboBoxLogLevel
            // 
            resources.ApplyResources(this.repositoryItemComboBoxLogLevel, "repositoryItemComboBoxLogLevel");
            this.repositoryItemComboBoxLogLevel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxLogLevel.Buttons"))))});
            this.repositoryItemComboBoxLogLevel.Name = "repositoryItemComboBoxLogLevel";
            // 
            // barButtonItemECATDefault
            // 
            resources.ApplyResources(this.barButtonItemECATDefault, "barButtonItemECATDefault");
            this.barButtonItemECATDefault.Id = 1;
            this.barButtonItemECATDefault.ImageOptions.Image = global::USBTools.Properties.Resources.clear_16x16;
            this.barButtonItemECATDefault.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATDefault.ImageOptions.ImageIndex")));
            this.barButtonItemECATDefault.ImageOptions.LargeImage = global::USBTools.Properties.Resources.clear_32x32;
            this.barButtonItemECATDefault.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATDefault.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATDefault.Name = "barButtonItemECATDefault";
            this.barButtonItemECATDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATDefault_ItemClick);
            // 
            // barButtonItemECATSave
            // 
            resources.ApplyResources(this.barButtonItemECATSave, "barButtonItemECATSave");
            this.barButtonItemECATSave.Id = 2;
            this.barButtonItemECATSave.ImageOptions.Image = global::USBTools.Properties.Resources.floatingobjectoutlinecolor_16x16;
            this.barButtonItemECATSave.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATSave.ImageOptions.ImageIndex")));
            this.barButtonItemECATSave.ImageOptions.LargeImage = global::USBTools.Properties.Resources.floatingobjectoutlinecolor_32x32;
            this.barButtonItemECATSave.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATSave.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATSave.Name = "barButtonItemECATSave";
            this.barButtonItemECATSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATSave_ItemClick);
            // 
            // barButtonItemECATExport
            // 
            resources.ApplyResources(this.barButtonItemECATExport, "barButtonItemECATExport");
            this.barButtonItemECATExport.Id = 3;
            this.barButtonItemECATExport.ImageOptions.Image = global::USBTools.Properties.Resources.save_16x16;
            this.barButtonItemECATExport.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATExport.ImageOptions.ImageIndex")));
            this.barButtonItemECATExport.ImageOptions.LargeImage = global::USBTools.Properties.Resources.save_32x32;
            this.barButtonItemECATExport.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATExport.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATExport.Name = "barButtonItemECATExport";
            this.barButtonItemECATExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATExport_ItemClick);
            // 
            // barButtonItemECATImport
            // 
            resources.ApplyResources(this.barButtonItemECATImport, "barButtonItemECATImport");
            this.barButtonItemECATImport.Id = 4;
            this.barButtonItemECATImport.ImageOptions.Image = global::USBTools.Properties.Resources.loadfrom_16x16;
            this.barButtonItemECATImport.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATImport.ImageOptions.ImageIndex")));
            this.barButtonItemECATImport.ImageOptions.LargeImage = global::USBTools.Properties.Resources.loadfrom_32x32;
            this.barButtonItemECATImport.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATImport.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATImport.Name = "barButtonItemECATImport";
            this.barButtonItemECATImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATImport_ItemClick);
            // 
            // barButtonItemShowMotionTest
            // 
            resources.ApplyResources(this.barButtonItemShowMotionTest, "barButtonItemShowMotionTest");
            this.barButtonItemShowMotionTest.Id = 5;
            this.barButtonItemShowMotionTest.ImageOptions.Image = global::USBTools.Properties.Resources.walking_16x16;
            this.barButtonItemShowMotionTest.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemShowMotionTest.ImageOptions.ImageIndex")));
            this.barButtonItemShowMotionTest.ImageOptions.LargeImage = global::USBTools.Properties.Resources.walking_32x32;
            this.barButtonItemShowMotionTest.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemShowMotionTest.ImageOptions.LargeImageIndex")));
            this.barButtonItemShowMotionTest.Name = "barButtonItemShowMotionTest";
            this.barButtonItemShowMotionTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowMotionTest_ItemClick);
            // 
            // barButtonItemShowAlarmHistory
            // 
            resources.ApplyResources(this.barButtonItemShowAlarmHistory, "barButtonItemShowAlarmHistory");
            this.barButtonItemShowAlarmHistory.Id = 6;
            this.barButtonItemShowAlarmHistory.ImageOptions.Image = global::USBTools.Properties.Resources.datavalidation_16x16;
            this.barButtonItemShowAlarmHistory.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemShowAlarmHistory.ImageOptions.ImageIndex")));
            this.barButtonItemShowAlarmHistory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.datavalidation_32x32;
            this.barButtonItemShowAlarmHistory.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemShowAlarmHistory.ImageOptions.LargeImageIndex")));
            this.barButtonItemShowAlarmHistory.Name = "barButtonItemShowAlarmHistory";
            this.barButtonItemShowAlarmHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowAlarmHistory_ItemClick);
            // 
            // barButtonItemFWUpdate
            // 
            this.barButtonItemFWUpdate.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemFWUpdate, "barButtonItemFWUpdate");
            this.barButtonItemFWUpdate.DropDownControl = this.popupMenuFirmware;
            this.barButtonItemFWUpdate.Id = 2;
            this.barButtonItemFWUpdate.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemFWUpdate.ImageOptions.ImageIndex")));
            this.barButtonItemFWUpdate.ImageOptions.LargeImage = global::USBTools.Properties.Resources.ram_32;
            this.barButtonItemFWUpdate.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemFWUpdate.ImageOptions.LargeImageIndex")));
            this.barButtonItemFWUpdate.Name = "barButtonItemFWUpdate";
            this.barButtonItemFWUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFWUpdate_ItemClick);
            // 
            // barButtonItemEraseLifetime
            // 
            resources.ApplyResources(this.barButtonItemEraseLifetime, "barButtonItemEraseLifetime");
            this.barButtonItemEraseLifetime.Id = 1;
            this.barButtonItemEraseLifetime.ImageOptions.Image = global::USBTools.Properties.Resources.erasetime_16x16;
            this.barButtonItemEraseLifetime.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemEraseLifetime.ImageOptions.ImageIndex")));
            this.barButtonItemEraseLifetime.ImageOptions.LargeImage = global::USBTools.Properties.Resources.erasetime_32x32;
            this.barButtonItemEraseLifetime.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemEraseLifetime.ImageOptions.LargeImageIndex")));
            this.barButtonItemEraseLifetime.Name = "barButtonItemEraseLifetime";
            this.barButtonItemEraseLifetime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEraseLifetime_ItemClick);
            // 
            // barButtonItemEncCalibration
            // 
            resources.ApplyResources(this.barButtonItemEncCalibration, "barButtonItemEncCalibration");
            this.barButtonItemEncCalibration.Id = 1;
            this.barButtonItemEncCalibration.ImageOptions.Image = global::USBTools.Properties.Resources.rulerhorizontal_16x16;
            this.barButtonItemEncCalibration.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemEncCalibration.ImageOptions.ImageIndex")));
            this.barButtonItemEncCalibration.ImageOptions.LargeImage = global::USBTools.Properties.Resources.rulerhorizontal_32x32;
            this.barButtonItemEncCalibration.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemEncCalibration.ImageOptions.LargeImageIndex")));
            this.barButtonItemEncCalibration.Name = "barButtonItemEncCalibration";
            this.barButtonItemEncCalibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEncCalibration_ItemClick);
            // 
            // barStaticItemConnection
            // 
            this.barStaticItemConnection.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItemConnection, "barStaticItemConnection");
            this.barStaticItemConnection.Id = 2;
            this.barStaticItemConnection.ImageOptions.ImageIndex = ((int)(resources.GetObject("barStaticItemConnection.ImageOptions.ImageIndex")));
            this.barStaticItemConnection.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barStaticItemConnection.ImageOptions.LargeImageIndex")));
            this.barStaticItemConnection.Name = "barStaticItemConnection";
            // 
            // barButtonItemECATNetworkStatus
            // 
            resources.ApplyResources(this.barButtonItemECATNetworkStatus, "barButtonItemECATNetworkStatus");
            this.barButtonItemECATNetworkStatus.Id = 1;
            this.barButtonItemECATNetworkStatus.ImageOptions.Image = global::USBTools.Properties.Resources.viewmergeddata_16x16;
            this.barButtonItemECATNetworkStatus.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATNetworkStatus.ImageOptions.ImageIndex")));
            this.barButtonItemECATNetworkStatus.ImageOptions.LargeImage = global::USBTools.Properties.Resources.viewmergeddata_32x32;
            this.barButtonItemECATNetworkStatus.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATNetworkStatus.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATNetworkStatus.Name = "barButtonItemECATNetworkStatus";
            this.barButtonItemECATNetworkStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATNetworkStatus_ItemClick);
            // 
            // barButtonItemECATDiagHistory
            // 
            resources.ApplyResources(this.barButtonItemECATDiagHistory, "barButtonItemECATDiagHistory");
            this.barButtonItemECATDiagHistory.Id = 2;
            this.barButtonItemECATDiagHistory.ImageOptions.Image = global::USBTools.Properties.Resources.insertcomment_16x16;
            this.barButtonItemECATDiagHistory.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATDiagHistory.ImageOptions.ImageIndex")));
            this.barButtonItemECATDiagHistory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.insertcomment_32x32;
            this.barButtonItemECATDiagHistory.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATDiagHistory.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATDiagHistory.Name = "barButtonItemECATDiagHistory";
            this.barButtonItemECATDiagHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATDiagHistory_ItemClick);
            // 
            // barButtonItemClearLifetime2
            // 
            resources.ApplyResources(this.barButtonItemClearLifetime2, "barButtonItemClearLifetime2");
            this.barButtonItemClearLifetime2.Id = 3;
            this.barButtonItemClearLifetime2.ImageOptions.Image = global::USBTools.Properties.Resources.flagtime_16x16;
            this.barButtonItemClearLifetime2.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemClearLifetime2.ImageOptions.ImageIndex")));
            this.barButtonItemClearLifetime2.ImageOptions.LargeImage = global::USBTools.Properties.Resources.flagtime_32x32;
            this.barButtonItemClearLifetime2.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemClearLifetime2.ImageOptions.LargeImageIndex")));
            this.barButtonItemClearLifetime2.Name = "barButtonItemClearLifetime2";
            this.barButtonItemClearLifetime2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClearLifetime2_ItemClick);
            // 
            // barStaticItemModelDescFile
            // 
            this.barStaticItemModelDescFile.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barStaticItemModelDescFile, "barStaticItemModelDescFile");
            this.barStaticItemModelDescFile.Id = 4;
            this.barStaticItemModelDescFile.ImageOptions.ImageIndex = ((int)(resources.GetObject("barStaticItemModelDescFile.ImageOptions.ImageIndex")));
            this.barStaticItemModelDescFile.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barStaticItemModelDescFile.ImageOptions.LargeImageIndex")));
            this.barStaticItemModelDescFile.Name = "barStaticItemModelDescFile";
            // 
            // barButtonItemECATPacketTiming
            // 
            resources.ApplyResources(this.barButtonItemECATPacketTiming, "barButtonItemECATPacketTiming");
            this.barButtonItemECATPacketTiming.Id = 5;
            this.barButtonItemECATPacketTiming.ImageOptions.Image = global::USBTools.Properties.Resources.stretch_16x16;
            this.barButtonItemECATPacketTiming.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemECATPacketTiming.ImageOptions.ImageIndex")));
            this.barButtonItemECATPacketTiming.ImageOptions.LargeImage = global::USBTools.Properties.Resources.stretch_32x32;
            this.barButtonItemECATPacketTiming.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemECATPacketTiming.ImageOptions.LargeImageIndex")));
            this.barButtonItemECATPacketTiming.Name = "barButtonItemECATPacketTiming";
            this.barButtonItemECATPacketTiming.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATPacketTiming_ItemClick);
            // 
            // barCheckItemMemByte
            // 
            this.barCheckItemMemByte.BindableChecked = true;
            resources.ApplyResources(this.barCheckItemMemByte, "barCheckItemMemByte");
            this.barCheckItemMemByte.Checked = true;
            this.barCheckItemMemByte.Id = 6;
            this.barCheckItemMemByte.ImageOptions.ImageIndex = ((int)(resources.GetObject("barCheckItemMemByte.ImageOptions.ImageIndex")));
            this.barCheckItemMemByte.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barCheckItemMemByte.ImageOptions.LargeImageIndex")));
            this.barCheckItemMemByte.Name = "barCheckItemMemByte";
            this.barCheckItemMemByte.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMemByte_ItemClick);
            // 
            // barCheckItemMemWord
            // 
            resources.ApplyResources(this.barCheckItemMemWord, "barCheckItemMemWord");
            this.barCheckItemMemWord.Id = 7;
            this.barCheckItemMemWord.ImageOptions.ImageIndex = ((int)(resources.GetObject("barCheckItemMemWord.ImageOptions.ImageIndex")));
            this.barCheckItemMemWord.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barCheckItemMemWord.ImageOptions.LargeImageIndex")));
            this.barCheckItemMemWord.Name = "barCheckItemMemWord";
            this.barCheckItemMemWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMemWord_ItemClick);
            // 
            // barCheckItemMemDword
            // 
            resources.ApplyResources(this.barCheckItemMemDword, "barCheckItemMemDword");
            this.barCheckItemMemDword.Id = 8;
            this.barCheckItemMemDword.ImageOptions.ImageIndex = ((int)(resources.GetObject("barCheckItemMemDword.ImageOptions.ImageIndex")));
            this.barCheckItemMemDword.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barCheckItemMemDword.ImageOptions.LargeImageIndex")));
            this.barCheckItemMemDword.Name = "barCheckItemMemDword";
            this.barCheckItemMemDword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMemDword_ItemClick);
            // 
            // barCheckItemMem16
            // 
            this.barCheckItemMem16.BindableChecked = true;
            resources.ApplyResources(this.barCheckItemMem16, "barCheckItemMem16");
            this.barCheckItemMem16.Checked = true;
            this.barCheckItemMem16.Id = 9;
            this.barCheckItemMem16.ImageOptions.ImageIndex = ((int)(resources.GetObject("barCheckItemMem16.ImageOptions.ImageIndex")));
            this.barCheckItemMem16.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barCheckItemMem16.ImageOptions.LargeImageIndex")));
            this.barCheckItemMem16.Name = "barCheckItemMem16";
            this.barCheckItemMem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMem16_ItemClick);
            // 
            // barCheckItemMem32
            // 
            resources.ApplyResources(this.barCheckItemMem32, "barCheckItemMem32");
            this.barCheckItemMem32.Id = 10;
            this.barCheckItemMem32.ImageOptions.ImageIndex = ((int)(resources.GetObject("barCheckItemMem32.ImageOptions.ImageIndex")));
            this.barCheckItemMem32.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barCheckItemMem32.ImageOptions.LargeImageIndex")));
            this.barCheckItemMem32.Name = "barCheckItemMem32";
            this.barCheckItemMem32.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMem32_ItemClick);
            // 
            // barCheckItemMem64
            // 
            resources.ApplyResources(this.barCheckItemMem64, "barCheckItemMem64");
            this.barCheckItemMem64.Id = 11;
            this.barCheckItemMem64.ImageOptions.ImageIndex = ((int)(resources.GetObject("barCheckItemMem64.ImageOptions.ImageIndex")));
            this.barCheckItemMem64.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barCheckItemMem64.ImageOptions.LargeImageIndex")));
            this.barCheckItemMem64.Name = "barCheckItemMem64";
            this.barCheckItemMem64.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMem64_ItemClick);
            // 
            // barButtonItemConvertFirmware
            // 
            resources.ApplyResources(this.barButtonItemConvertFirmware, "barButtonItemConvertFirmware");
            this.barButtonItemConvertFirmware.Id = 12;
            this.barButtonItemConvertFirmware.ImageOptions.Image = global::USBTools.Properties.Resources.EfwFirmware_16x16;
            this.barButtonItemConvertFirmware.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemConvertFirmware.ImageOptions.ImageIndex")));
            this.barButtonItemConvertFirmware.ImageOptions.LargeImage = global::USBTools.Properties.Resources.EfwFirmware_32x32;
            this.barButtonItemConvertFirmware.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemConvertFirmware.ImageOptions.LargeImageIndex")));
            this.barButtonItemConvertFirmware.Name = "barButtonItemConvertFirmware";
            this.barButtonItemConvertFirmware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConvertEFW_ItemClick);
            // 
            // barButtonItemConvertMotorDB
            // 
            resources.ApplyResources(this.barButtonItemConvertMotorDB, "barButtonItemConvertMotorDB");
            this.barButtonItemConvertMotorDB.Id = 13;
            this.barButtonItemConvertMotorDB.ImageOptions.Image = global::USBTools.Properties.Resources.EfwMotor_16x16;
            this.barButtonItemConvertMotorDB.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemConvertMotorDB.ImageOptions.ImageIndex")));
            this.barButtonItemConvertMotorDB.ImageOptions.LargeImage = global::USBTools.Properties.Resources.EfwMotor_32x32;
            this.barButtonItemConvertMotorDB.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemConvertMotorDB.ImageOptions.LargeImageIndex")));
            this.barButtonItemConvertMotorDB.Name = "barButtonItemConvertMotorDB";
            this.barButtonItemConvertMotorDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConvertMotorDB_ItemClick);
            // 
            // ribbonPageCategoryMemoryMap
            // 
            this.ribbonPageCategoryMemoryMap.Name = "ribbonPageCategoryMemoryMap";
            this.ribbonPageCategoryMemoryMap.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageMemoryMap});
            resources.ApplyResources(this.ribbonPageCategoryMemoryMap, "ribbonPageCategoryMemoryMap");
            // 
            // ribbonPageMemoryMap
            // 
            this.ribbonPageMemoryMap.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupMemArea,
            this.ribbonPageGroupMemCommand,
            this.ribbonPageGroupMemView});
            this.ribbonPageMemoryMap.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageMemoryMap.ImageOptions.ImageIndex")));
            this.ribbonPageMemoryMap.KeyTip = "M";
            this.ribbonPageMemoryMap.Name = "ribbonPageMemoryMap";
            resources.ApplyResources(this.ribbonPageMemoryMap, "ribbonPageMemoryMap");
            // 
            // ribbonPageGroupMemArea
            // 
            this.ribbonPageGroupMemArea.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupMemArea.ImageOptions.ImageIndex")));
            this.ribbonPageGroupMemArea.ItemLinks.Add(this.barButtonItemReadMemory, "R");
            this.ribbonPageGroupMemArea.KeyTip = "M";
            this.ribbonPageGroupMemArea.Name = "ribbonPageGroupMemArea";
            resources.ApplyResources(this.ribbonPageGroupMemArea, "ribbonPageGroupMemArea");
            // 
            // ribbonPageGroupMemCommand
            // 
            this.ribbonPageGroupMemCommand.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupMemCommand.ImageOptions.ImageIndex")));
            this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemRefresh, "F");
            this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemErase, "E");
            this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemWriteFile, "W");
            this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemDump, " D");
            this.ribbonPageGroupMemCommand.KeyTip = "C";
            this.ribbonPageGroupMemCommand.Name = "ribbonPageGroupMemCommand";
            resources.ApplyResources(this.ribbonPageGroupMemCommand, "ribbonPageGroupMemCommand");
            // 
            // ribbonPageGroupMemView
            // 
            this.ribbonPageGroupMemView.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupMemView.ImageOptions.ImageIndex")));
            this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMemByte);
            this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMemWord);
            this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMemDword);
            this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMem16, true);
            this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMem32);
            this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMem64);
            this.ribbonPageGroupMemView.KeyTip = "VI";
            this.ribbonPageGroupMemView.Name = "ribbonPageGroupMemView";
            resources.ApplyResources(this.ribbonPageGroupMemView, "ribbonPageGroupMemView");
            // 
            // ribbonPageCategoryEtherCAT
            // 
            this.ribbonPageCategoryEtherCAT.Name = "ribbonPageCategoryEtherCAT";
            this.ribbonPageCategoryEtherCAT.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageEtherCAT});
            resources.ApplyResources(this.ribbonPageCategoryEtherCAT, "ribbonPageCategoryEtherCAT");
            // 
            // ribbonPageEtherCAT
            // 
            this.ribbonPageEtherCAT.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupEtherCAT,
            this.ribbonPageGroupECATParam});
            this.ribbonPageEtherCAT.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageEtherCAT.ImageOptions.ImageIndex")));
            this.ribbonPageEtherCAT.KeyTip = "E";
            this.ribbonPageEtherCAT.Name = "ribbonPageEtherCAT";
            resources.ApplyResources(this.ribbonPageEtherCAT, "ribbonPageEtherCAT");
            this.ribbonPageEtherCAT.Visible = false;
            // 
            // ribbonPageGroupEtherCAT
            // 
            this.ribbonPageGroupEtherCAT.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupEtherCAT.ImageOptions.ImageIndex")));
            this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATMonitor, "ES");
            this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATParameter, "EM");
            this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATNetworkStatus);
            this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATObjectList);
            this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATPDOMapping);
            this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATDiagHistory);
            this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATPacketTiming);
            this.ribbonPageGroupEtherCAT.KeyTip = "ET";
            this.ribbonPageGroupEtherCAT.Name = "ribbonPageGroupEtherCAT";
            resources.ApplyResources(this.ribbonPageGroupEtherCAT, "ribbonPageGroupEtherCAT");
            this.ribbonPageGroupEtherCAT.Visible = false;
            // 
            // ribbonPageGroupECATParam
            // 
            this.ribbonPageGroupECATParam.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupECATParam.ImageOptions.ImageIndex")));
            this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATSave, "S");
            this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATDefault, "R");
            this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATExport, true, "E");
            this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATImport, "I");
            this.ribbonPageGroupECATParam.KeyTip = "T";
            this.ribbonPageGroupECATParam.Name = "ribbonPageGroupECATParam";
            resources.ApplyResources(this.ribbonPageGroupECATParam, "ribbonPageGroupECATParam");
            // 
            // ribbonPageHome
            // 
            this.ribbonPageHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupConnection,
            this.ribbonPageGroupView,
            this.ribbonPageGroupEtc});
            this.ribbonPageHome.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageHome.ImageOptions.ImageIndex")));
            this.ribbonPageHome.KeyTip = "H";
            this.ribbonPageHome.Name = "ribbonPageHome";
            resources.ApplyResources(this.ribbonPageHome, "ribbonPageHome");
            // 
            // ribbonPageGroupConnection
            // 
            this.ribbonPageGroupConnection.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupConnection.ImageOptions.ImageIndex")));
            this.ribbonPageGroupConnection.ItemLinks.Add(this.barButtonItemConnect, "C");
            this.ribbonPageGroupConnection.ItemLinks.Add(this.barButtonItemDisconnect, "D");
            this.ribbonPageGroupConnection.KeyTip = "NN";
            this.ribbonPageGroupConnection.Name = "ribbonPageGroupConnection";
            resources.ApplyResources(this.ribbonPageGroupConnection, "ribbonPageGroupConnection");
            // 
            // ribbonPageGroupView
            // 
            this.ribbonPageGroupView.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupView.ImageOptions.ImageIndex")));
            this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowMotionTest, "T");
            this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowObject, "M10");
            this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowAlarmHistory, "ER");
            this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowMemory, "M11");
            this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowOutput, true, "O");
            this.ribbonPageGroupView.KeyTip = "V";
            this.ribbonPageGroupView.Name = "ribbonPageGroupView";
            resources.ApplyResources(this.ribbonPageGroupView, "ribbonPageGroupView");
            // 
            // ribbonPageGroupEtc
            // 
            this.ribbonPageGroupEtc.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupEtc.ImageOptions.ImageIndex")));
            this.ribbonPageGroupEtc.ItemLinks.Add(this.barEditItemLogLevel, "L");
            this.ribbonPageGroupEtc.KeyTip = "MM";
            this.ribbonPageGroupEtc.Name = "ribbonPageGroupEtc";
            resources.ApplyResources(this.ribbonPageGroupEtc, "ribbonPageGroupEtc");
            // 
            // ribbonPageTools
            // 
            this.ribbonPageTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupFirmware,
            this.ribbonPageGroupMotorDBView,
            this.ribbonPageGroupLifetime,
            this.ribbonPageGroupConvert});
            this.ribbonPageTools.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageTools.ImageOptions.ImageIndex")));
            this.ribbonPageTools.KeyTip = "T";
            this.ribbonPageTools.Name = "ribbonPageTools";
            resources.ApplyResources(this.ribbonPageTools, "ribbonPageTools");
            // 
            // ribbonPageGroupFirmware
            // 
            this.ribbonPageGroupFirmware.AllowTextClipping = false;
            this.ribbonPageGroupFirmware.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupFirmware.ImageOptions.ImageIndex")));
            this.ribbonPageGroupFirmware.ItemLinks.Add(this.barButtonItemFWUpdate, "F");
            this.ribbonPageGroupFirmware.KeyTip = "I";
            this.ribbonPageGroupFirmware.Name = "ribbonPageGroupFirmware";
            resources.ApplyResources(this.ribbonPageGroupFirmware, "ribbonPageGroupFirmware");
            // 
            // ribbonPageGroupMotorDBView
            // 
            this.ribbonPageGroupMotorDBView.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupMotorDBView.ImageOptions.ImageIndex")));
            this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemShowMotorDB, "MS");
            this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemMotorDBDownload, "MD");
            this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemMotorDBEncRes, true, "ME");
            this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemEncCalibration);
            this.ribbonPageGroupMotorDBView.KeyTip = "MO";
            this.ribbonPageGroupMotorDBView.Name = "ribbonPageGroupMotorDBView";
            resources.ApplyResources(this.ribbonPageGroupMotorDBView, "ribbonPageGroupMotorDBView");
            // 
            // ribbonPageGroupLifetime
            // 
            this.ribbonPageGroupLifetime.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupLifetime.ImageOptions.ImageIndex")));
            this.ribbonPageGroupLifetime.ItemLinks.Add(this.barButtonItemEraseLifetime, "L");
            this.ribbonPageGroupLifetime.ItemLinks.Add(this.barButtonItemClearLifetime2);
            this.ribbonPageGroupLifetime.KeyTip = "E";
            this.ribbonPageGroupLifetime.Name = "ribbonPageGroupLifetime";
            resources.ApplyResources(this.ribbonPageGroupLifetime, "ribbonPageGroupLifetime");
            // 
            // ribbonPageGroupConvert
            // 
            this.ribbonPageGroupConvert.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonPageGroupConvert.ImageOptions.ImageIndex")));
            this.ribbonPageGroupConvert.ItemLinks.Add(this.barButtonItemConvertFirmware);
            this.ribbonPageGroupConvert.ItemLinks.Add(this.barButtonItemConvertMotorDB);
            this.ribbonPageGroupConvert.Name = "ribbonPageGroupConvert";
            resources.ApplyResources(this.ribbonPageGroupConvert, "ribbonPageGroupConvert");
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barEditItemProgress);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItemConnection, true);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItemModelDescFile, true);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
            this.hideContainerRight});
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelOutputWindow});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl"});
            // 
            // hideContainerRight
            // 
            this.hideContainerRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.hideContainerRight.Controls.Add(this.dockPanelInfoWindow);
            resources.ApplyResources(this.hideContainerRight, "hideContainerRight");
            this.hideContainerRight.Name = "hideContainerRight";
            // 
            // dockPanelInfoWindow
            // 
            this.dockPanelInfoWindow.Controls.Add(this.controlContainer1);
            this.dockPanelInfoWindow.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanelInfoWindow.ID = new System.Guid("bfe95082-3747-4c07-86c4-bc2058d64a40");
            resources.ApplyResources(this.dockPanelInfoWindow, "dockPanelInfoWindow");
            this.dockPanelInfoWindow.Name = "dockPanelInfoWindow";
            this.dockPanelInfoWindow.OriginalSize = new System.Drawing.Size(350, 200);
            this.dockPanelInfoWindow.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanelInfoWindow.SavedIndex = 1;
            this.dockPanelInfoWindow.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.listViewDeviceInfo);
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // listViewDeviceInfo
            // 
            resources.ApplyResources(this.listViewDeviceInfo, "listViewDeviceInfo");
            this.listViewDeviceInfo.FullRowSelect = true;
            this.listViewDeviceInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDeviceInfo.HideSelection = false;
            this.listViewDeviceInfo.MultiSelect = false;
            this.listViewDeviceInfo.Name = "listViewDeviceInfo";
            this.listViewDeviceInfo.ShowGroups = false;
            this.listViewDeviceInfo.UseCompatibleStateImageBehavior = false;
            this.listViewDeviceInfo.View = System.Windows.Forms.View.Details;
            // 
            // dockPanelOutputWindow
            // 
            this.dockPanelOutputWindow.Controls.Add(this.dockPanel1_Container);
            this.dockPanelOutputWindow.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanelOutputWindow.ID = new System.Guid("9454879d-ed42-49a3-8a01-85a543b2c3c8");
            resources.ApplyResources(this.dockPanelOutputWindow, "dockPanelOutputWindow");
            this.dockPanelOutputWindow.Name = "dockPanelOutputWindow";
            this.dockPanelOutputWindow.OriginalSize = new System.Drawing.Size(200, 161);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.richTextBoxOutput);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // richTextBoxOutput
            // 
            this.richTextBoxOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxOutput.ContextMenuStrip = this.contextMenuStripOutput;
            resources.ApplyResources(this.richTextBoxOutput, "richTextBoxOutput");
            this.richTextBoxOutput.Name = "richTextBoxOutput";
            // 
            // contextMenuStripOutput
            // 
            this.contextMenuStripOutput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemOutputClear});
            this.contextMenuStripOutput.Name = "contextMenuStripOutput";
            resources.ApplyResources(this.contextMenuStripOutput, "contextMenuStripOutput");
            // 
            // menuitemOutputClear
            // 
            this.menuitemOutputClear.Name = "menuitemOutputClear";
            resources.ApplyResources(this.menuitemOutputClear, "menuitemOutputClear");
            this.menuitemOutputClear.Click += new System.EventHandler(this.menuitemOutputClear_Click);
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.MenuManager = this.ribbon;
            this.documentManager1.View = this.tabbedViewMain;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedViewMain});
            this.documentManager1.DocumentActivate += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.documentManager1_DocumentActivate);
            // 
            // tabbedViewMain
            // 
            this.tabbedViewMain.EnableFreeLayoutMode = DevExpress.Utils.DefaultBoolean.True;
            this.tabbedViewMain.DocumentClosing += new DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler(this.tabbedViewMain_DocumentClosing);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // applicationMenuMain
            // 
            this.applicationMenuMain.ItemLinks.Add(this.barButtonItemConnect, "CO");
            this.applicationMenuMain.ItemLinks.Add(this.barButtonItemDisconnect, "D");
            this.applicationMenuMain.ItemLinks.Add(this.barButtonItemOption, true, "O");
            this.applicationMenuMain.ItemLinks.Add(this.barButtonItemHelp, "H");
            this.applicationMenuMain.ItemLinks.Add(this.barButtonItemAbout, "A");
            this.applicationMenuMain.ItemLinks.Add(this.barButtonItemShowLogPath, "L");
            this.applicationMenuMain.ItemLinks.Add(this.barButtonItemExit, true, "X");
            this.applicationMenuMain.Name = "applicationMenuMain";
            this.applicationMenuMain.Ribbon = this.ribbon;
            // 
            // barButtonItemExit
            // 
            resources.ApplyResources(this.barButtonItemExit, "barButtonItemExit");
            this.barButtonItemExit.Id = 4;
            this.barButtonItemExit.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemExit.ImageOptions.ImageIndex")));
            this.barButtonItemExit.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemExit.ImageOptions.LargeImageIndex")));
            this.barButtonItemExit.Name = "barButtonItemExit";
            this.barButtonItemExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExit_ItemClick);
            // 
            // barButtonItemAbout
            // 
            resources.ApplyResources(this.barButtonItemAbout, "barButtonItemAbout");
            this.barButtonItemAbout.Id = 2;
            this.barButtonItemAbout.ImageOptions.Image = global::USBTools.Properties.Resources.info_16x16;
            this.barButtonItemAbout.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemAbout.ImageOptions.ImageIndex")));
            this.barButtonItemAbout.ImageOptions.LargeImage = global::USBTools.Properties.Resources.info_32x32;
            this.barButtonItemAbout.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemAbout.ImageOptions.LargeImageIndex")));
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barButtonItemShowLogPath
            // 
            resources.ApplyResources(this.barButtonItemShowLogPath, "barButtonItemShowLogPath");
            this.barButtonItemShowLogPath.Id = 3;
            this.barButtonItemShowLogPath.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemShowLogPath.ImageOptions.ImageIndex")));
            this.barButtonItemShowLogPath.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemShowLogPath.ImageOptions.LargeImageIndex")));
            this.barButtonItemShowLogPath.Name = "barButtonItemShowLogPath";
            this.barButtonItemShowLogPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowLogPath_ItemClick);
            // 
            // barButtonItemOption
            // 
            resources.ApplyResources(this.barButtonItemOption, "barButtonItemOption");
            this.barButtonItemOption.Id = 6;
            this.barButtonItemOption.ImageOptions.Image = global::USBTools.Properties.Resources.properties_16x16;
            this.barButtonItemOption.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemOption.ImageOptions.ImageIndex")));
            this.barButtonItemOption.ImageOptions.LargeImage = global::USBTools.Properties.Resources.properties_32x32;
            this.barButtonItemOption.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemOption.ImageOptions.LargeImageIndex")));
            this.barButtonItemOption.Name = "barButtonItemOption";
            this.barButtonItemOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOption_ItemClick);
            // 
            // barButtonItemHelp
            // 
            resources.ApplyResources(this.barButtonItemHelp, "barButtonItemHelp");
            this.barButtonItemHelp.Id = 3;
            this.barButtonItemHelp.ImageOptions.Image = global::USBTools.Properties.Resources.information_16x16;
            this.barButtonItemHelp.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItemHelp.ImageOptions.ImageIndex")));
            this.barButtonItemHelp.ImageOptions.LargeImage = global::USBTools.Properties.Resources.information_32x32;
            this.barButtonItemHelp.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItemHelp.ImageOptions.LargeImageIndex")));
            this.barButtonItemHelp.Name = "barButtonItemHelp";
            this.barButtonItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHelp_ItemClick);
            // 
            // alertControlMain
            // 
            this.alertControlMain.AllowHotTrack = false;
            // 
            // popupMenuFirmware
            // 
            this.popupMenuFirmware.Name = "popupMenuFirmware";
            this.popupMenuFirmware.Ribbon = this.ribbon;
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dockPanelOutputWindow);
            this.Controls.Add(this.hideContainerRight);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "FormMain";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenuMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPortList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMemoryMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLogLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuFirmware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.hideContainerRight.ResumeLayout(false);
            this.dockPanelInfoWindow.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            this.dockPanelOutputWindow.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.contextMenuStripOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedViewMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
