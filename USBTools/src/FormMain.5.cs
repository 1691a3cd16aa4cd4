/*
 * Builds the main ribbon window, its menus, dock panels and document tabs, and wires their events
 * to handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace USBTools
{
	public partial class FormMain : RibbonForm
	{
		/// <summary>
		/// Setup runs between BeginInit/SuspendLayout and EndInit/ResumeLayout so that all settings
		/// apply together.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(global::USBTools.FormMain));
			this.ribbon = new global::DevExpress.XtraBars.Ribbon.RibbonControl();
			this.applicationMenuMain = new global::DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
			this.barButtonItemConnect = new global::DevExpress.XtraBars.BarButtonItem();
			this.popupMenuPortList = new global::DevExpress.XtraBars.PopupMenu(this.components);
			this.barButtonItemDisconnect = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemOption = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemHelp = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemAbout = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowLogPath = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemExit = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowObject = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowMotorDB = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowMemory = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowOutput = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMotorDBDownload = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMotorDBEncRes = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemReadMemory = new global::DevExpress.XtraBars.BarButtonItem();
			this.popupMenuMemoryMap = new global::DevExpress.XtraBars.PopupMenu(this.components);
			this.barButtonItemMemRefresh = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMemErase = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMemDump = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMemWriteFile = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATObjectList = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATParameter = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATPDOMapping = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATMonitor = new global::DevExpress.XtraBars.BarButtonItem();
			this.barEditItemProgress = new global::DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar1 = new global::DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barEditItemLogLevel = new global::DevExpress.XtraBars.BarEditItem();
			this.repositoryItemComboBoxLogLevel = new global::DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.barButtonItemECATDefault = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATSave = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATExport = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATImport = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowMotionTest = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowAlarmHistory = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemFWUpdate = new global::DevExpress.XtraBars.BarButtonItem();
			this.popupMenuFirmware = new global::DevExpress.XtraBars.PopupMenu(this.components);
			this.barButtonItemEraseLifetime = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemEncCalibration = new global::DevExpress.XtraBars.BarButtonItem();
			this.barStaticItemConnection = new global::DevExpress.XtraBars.BarStaticItem();
			this.barButtonItemECATNetworkStatus = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemECATDiagHistory = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemClearLifetime2 = new global::DevExpress.XtraBars.BarButtonItem();
			this.barStaticItemModelDescFile = new global::DevExpress.XtraBars.BarStaticItem();
			this.barButtonItemECATPacketTiming = new global::DevExpress.XtraBars.BarButtonItem();
			this.barCheckItemMemByte = new global::DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemMemWord = new global::DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemMemDword = new global::DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemMem16 = new global::DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemMem32 = new global::DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemMem64 = new global::DevExpress.XtraBars.BarCheckItem();
			this.barButtonItemConvertFirmware = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemConvertMotorDB = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemSaveMotorInfoEnc = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMotorDBSave = new global::DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemShowAutotuning = new global::DevExpress.XtraBars.BarButtonItem();
			this.ribbonPageCategoryMemoryMap = new global::DevExpress.XtraBars.Ribbon.RibbonPageCategory();
			this.ribbonPageMemoryMap = new global::DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupMemArea = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupMemCommand = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupMemView = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageCategoryEtherCAT = new global::DevExpress.XtraBars.Ribbon.RibbonPageCategory();
			this.ribbonPageEtherCAT = new global::DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupEtherCAT = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupECATParam = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageHome = new global::DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupConnection = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupView = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupEtc = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageTools = new global::DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupFirmware = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupMotorDBView = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupLifetime = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupConvert = new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonStatusBar = new global::DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.dockManager1 = new global::DevExpress.XtraBars.Docking.DockManager(this.components);
			this.hideContainerRight = new global::DevExpress.XtraBars.Docking.AutoHideContainer();
			this.dockPanelInfoWindow = new global::DevExpress.XtraBars.Docking.DockPanel();
			this.controlContainer1 = new global::DevExpress.XtraBars.Docking.ControlContainer();
			this.listViewDeviceInfo = new global::System.Windows.Forms.ListView();
			this.dockPanelOutputWindow = new global::DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new global::DevExpress.XtraBars.Docking.ControlContainer();
			this.richTextBoxOutput = new global::System.Windows.Forms.RichTextBox();
			this.contextMenuStripOutput = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuitemOutputClear = new global::System.Windows.Forms.ToolStripMenuItem();
			this.documentManager1 = new global::DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
			this.tabbedViewMain = new global::DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
			this.timerUpdate = new global::System.Windows.Forms.Timer(this.components);
			this.alertControlMain = new global::DevExpress.XtraBars.Alerter.AlertControl(this.components);
			((global::System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.applicationMenuMain)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.popupMenuPortList)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.popupMenuMemoryMap)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLogLevel)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.popupMenuFirmware)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.hideContainerRight.SuspendLayout();
			this.dockPanelInfoWindow.SuspendLayout();
			this.controlContainer1.SuspendLayout();
			this.dockPanelOutputWindow.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			this.contextMenuStripOutput.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.tabbedViewMain)).BeginInit();
			base.SuspendLayout();
			this.ribbon.ApplicationButtonDropDownControl = this.applicationMenuMain;
			this.ribbon.ExpandCollapseItem.Id = 0;
			this.ribbon.ExpandCollapseItem.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbon.ExpandCollapseItem.ImageOptions.ImageIndex");
			this.ribbon.ExpandCollapseItem.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("ribbon.ExpandCollapseItem.ImageOptions.LargeImageIndex");
			this.ribbon.Items.AddRange(new global::DevExpress.XtraBars.BarItem[]
			{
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
				this.barButtonItemConvertMotorDB,
				this.barButtonItemSaveMotorInfoEnc,
				this.barButtonItemMotorDBSave,
				this.barButtonItemShowAutotuning
			});
			componentResourceManager.ApplyResources(this.ribbon, "ribbon");
			this.ribbon.MaxItemId = 17;
			this.ribbon.Name = "ribbon";
			this.ribbon.PageCategories.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPageCategory[]
			{
				this.ribbonPageCategoryMemoryMap,
				this.ribbonPageCategoryEtherCAT
			});
			this.ribbon.PageHeaderItemLinks.Add(this.barButtonItemHelp);
			this.ribbon.PageHeaderItemLinks.Add(this.barButtonItemAbout);
			this.ribbon.Pages.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPage[]
			{
				this.ribbonPageHome,
				this.ribbonPageTools
			});
			this.ribbon.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				this.repositoryItemProgressBar1,
				this.repositoryItemComboBoxLogLevel
			});
			this.ribbon.StatusBar = this.ribbonStatusBar;
			this.applicationMenuMain.ItemLinks.Add(this.barButtonItemConnect, "CO");
			this.applicationMenuMain.ItemLinks.Add(this.barButtonItemDisconnect, "D");
			this.applicationMenuMain.ItemLinks.Add(this.barButtonItemOption, true, "O");
			this.applicationMenuMain.ItemLinks.Add(this.barButtonItemHelp, "H");
			this.applicationMenuMain.ItemLinks.Add(this.barButtonItemAbout, "A");
			this.applicationMenuMain.ItemLinks.Add(this.barButtonItemShowLogPath, "L");
			this.applicationMenuMain.ItemLinks.Add(this.barButtonItemExit, true, "X");
			this.applicationMenuMain.Name = "applicationMenuMain";
			this.applicationMenuMain.Ribbon = this.ribbon;
			this.barButtonItemConnect.ButtonStyle = global::DevExpress.XtraBars.BarButtonStyle.DropDown;
			componentResourceManager.ApplyResources(this.barButtonItemConnect, "barButtonItemConnect");
			this.barButtonItemConnect.DropDownControl = this.popupMenuPortList;
			this.barButtonItemConnect.Id = 1;
			this.barButtonItemConnect.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_Connect_x16;
			this.barButtonItemConnect.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemConnect.ImageOptions.ImageIndex");
			this.barButtonItemConnect.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_Connect;
			this.barButtonItemConnect.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemConnect.ImageOptions.LargeImageIndex");
			this.barButtonItemConnect.Name = "barButtonItemConnect";
			this.barButtonItemConnect.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConnect_ItemClick);
			this.popupMenuPortList.Name = "popupMenuPortList";
			this.popupMenuPortList.Ribbon = this.ribbon;
			this.popupMenuPortList.BeforePopup += new global::System.ComponentModel.CancelEventHandler(this.popupMenuPortList_BeforePopup);
			componentResourceManager.ApplyResources(this.barButtonItemDisconnect, "barButtonItemDisconnect");
			this.barButtonItemDisconnect.Id = 2;
			this.barButtonItemDisconnect.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_Disconnect_x16;
			this.barButtonItemDisconnect.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemDisconnect.ImageOptions.ImageIndex");
			this.barButtonItemDisconnect.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_Disconnect;
			this.barButtonItemDisconnect.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemDisconnect.ImageOptions.LargeImageIndex");
			this.barButtonItemDisconnect.Name = "barButtonItemDisconnect";
			this.barButtonItemDisconnect.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisconnect_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemOption, "barButtonItemOption");
			this.barButtonItemOption.Id = 6;
			this.barButtonItemOption.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_Option_x16;
			this.barButtonItemOption.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemOption.ImageOptions.ImageIndex");
			this.barButtonItemOption.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_Option;
			this.barButtonItemOption.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemOption.ImageOptions.LargeImageIndex");
			this.barButtonItemOption.Name = "barButtonItemOption";
			this.barButtonItemOption.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOption_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemHelp, "barButtonItemHelp");
			this.barButtonItemHelp.Id = 3;
			this.barButtonItemHelp.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_Help_x16;
			this.barButtonItemHelp.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemHelp.ImageOptions.ImageIndex");
			this.barButtonItemHelp.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_Help;
			this.barButtonItemHelp.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemHelp.ImageOptions.LargeImageIndex");
			this.barButtonItemHelp.Name = "barButtonItemHelp";
			this.barButtonItemHelp.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHelp_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemAbout, "barButtonItemAbout");
			this.barButtonItemAbout.Id = 2;
			this.barButtonItemAbout.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_About_x16;
			this.barButtonItemAbout.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemAbout.ImageOptions.ImageIndex");
			this.barButtonItemAbout.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_About;
			this.barButtonItemAbout.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemAbout.ImageOptions.LargeImageIndex");
			this.barButtonItemAbout.Name = "barButtonItemAbout";
			this.barButtonItemAbout.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowLogPath, "barButtonItemShowLogPath");
			this.barButtonItemShowLogPath.Id = 3;
			this.barButtonItemShowLogPath.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowLogPath.ImageOptions.ImageIndex");
			this.barButtonItemShowLogPath.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowLogPath.ImageOptions.LargeImageIndex");
			this.barButtonItemShowLogPath.Name = "barButtonItemShowLogPath";
			this.barButtonItemShowLogPath.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowLogPath_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemExit, "barButtonItemExit");
			this.barButtonItemExit.Id = 4;
			this.barButtonItemExit.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemExit.ImageOptions.ImageIndex");
			this.barButtonItemExit.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemExit.ImageOptions.LargeImageIndex");
			this.barButtonItemExit.Name = "barButtonItemExit";
			this.barButtonItemExit.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExit_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowObject, "barButtonItemShowObject");
			this.barButtonItemShowObject.Id = 1;
			this.barButtonItemShowObject.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MotionObject_x16;
			this.barButtonItemShowObject.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowObject.ImageOptions.ImageIndex");
			this.barButtonItemShowObject.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MotionObject;
			this.barButtonItemShowObject.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowObject.ImageOptions.LargeImageIndex");
			this.barButtonItemShowObject.Name = "barButtonItemShowObject";
			this.barButtonItemShowObject.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowObject_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowMotorDB, "barButtonItemShowMotorDB");
			this.barButtonItemShowMotorDB.Id = 2;
			this.barButtonItemShowMotorDB.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MotorDBShow_x16;
			this.barButtonItemShowMotorDB.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowMotorDB.ImageOptions.ImageIndex");
			this.barButtonItemShowMotorDB.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MotorDBShow;
			this.barButtonItemShowMotorDB.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowMotorDB.ImageOptions.LargeImageIndex");
			this.barButtonItemShowMotorDB.Name = "barButtonItemShowMotorDB";
			this.barButtonItemShowMotorDB.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowMotorDB_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowMemory, "barButtonItemShowMemory");
			this.barButtonItemShowMemory.Id = 3;
			this.barButtonItemShowMemory.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MemoryMap_x16;
			this.barButtonItemShowMemory.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowMemory.ImageOptions.ImageIndex");
			this.barButtonItemShowMemory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MemoryMap;
			this.barButtonItemShowMemory.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowMemory.ImageOptions.LargeImageIndex");
			this.barButtonItemShowMemory.Name = "barButtonItemShowMemory";
			this.barButtonItemShowMemory.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowMemory_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowOutput, "barButtonItemShowOutput");
			this.barButtonItemShowOutput.Id = 4;
			this.barButtonItemShowOutput.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_OutputWindow_x16;
			this.barButtonItemShowOutput.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowOutput.ImageOptions.ImageIndex");
			this.barButtonItemShowOutput.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_OutputWindow;
			this.barButtonItemShowOutput.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowOutput.ImageOptions.LargeImageIndex");
			this.barButtonItemShowOutput.Name = "barButtonItemShowOutput";
			this.barButtonItemShowOutput.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowOutput_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemMotorDBDownload, "barButtonItemMotorDBDownload");
			this.barButtonItemMotorDBDownload.Id = 1;
			this.barButtonItemMotorDBDownload.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MotorDBDownload_x16;
			this.barButtonItemMotorDBDownload.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemMotorDBDownload.ImageOptions.ImageIndex");
			this.barButtonItemMotorDBDownload.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MotorDBDownload;
			this.barButtonItemMotorDBDownload.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemMotorDBDownload.ImageOptions.LargeImageIndex");
			this.barButtonItemMotorDBDownload.Name = "barButtonItemMotorDBDownload";
			this.barButtonItemMotorDBDownload.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMotorDBDownload_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemMotorDBEncRes, "barButtonItemMotorDBEncRes");
			this.barButtonItemMotorDBEncRes.Id = 2;
			this.barButtonItemMotorDBEncRes.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_EncoderResolution_x16;
			this.barButtonItemMotorDBEncRes.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemMotorDBEncRes.ImageOptions.ImageIndex");
			this.barButtonItemMotorDBEncRes.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_EncoderResolution;
			this.barButtonItemMotorDBEncRes.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemMotorDBEncRes.ImageOptions.LargeImageIndex");
			this.barButtonItemMotorDBEncRes.Name = "barButtonItemMotorDBEncRes";
			this.barButtonItemMotorDBEncRes.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMotorDBEncRes_ItemClick);
			this.barButtonItemReadMemory.ActAsDropDown = true;
			this.barButtonItemReadMemory.ButtonStyle = global::DevExpress.XtraBars.BarButtonStyle.DropDown;
			componentResourceManager.ApplyResources(this.barButtonItemReadMemory, "barButtonItemReadMemory");
			this.barButtonItemReadMemory.DropDownControl = this.popupMenuMemoryMap;
			this.barButtonItemReadMemory.Id = 5;
			this.barButtonItemReadMemory.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MemoryMapSelect_x16;
			this.barButtonItemReadMemory.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemReadMemory.ImageOptions.ImageIndex");
			this.barButtonItemReadMemory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MemoryMapSelect;
			this.barButtonItemReadMemory.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemReadMemory.ImageOptions.LargeImageIndex");
			this.barButtonItemReadMemory.Name = "barButtonItemReadMemory";
			this.popupMenuMemoryMap.Name = "popupMenuMemoryMap";
			this.popupMenuMemoryMap.Ribbon = this.ribbon;
			this.popupMenuMemoryMap.BeforePopup += new global::System.ComponentModel.CancelEventHandler(this.popupMenuMemoryMap_BeforePopup);
			componentResourceManager.ApplyResources(this.barButtonItemMemRefresh, "barButtonItemMemRefresh");
			this.barButtonItemMemRefresh.Id = 6;
			this.barButtonItemMemRefresh.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MemoryMapReload_x16;
			this.barButtonItemMemRefresh.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemRefresh.ImageOptions.ImageIndex");
			this.barButtonItemMemRefresh.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MemoryMapReload;
			this.barButtonItemMemRefresh.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemRefresh.ImageOptions.LargeImageIndex");
			this.barButtonItemMemRefresh.Name = "barButtonItemMemRefresh";
			this.barButtonItemMemRefresh.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemRefresh_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemMemErase, "barButtonItemMemErase");
			this.barButtonItemMemErase.Id = 7;
			this.barButtonItemMemErase.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParamReset_x16;
			this.barButtonItemMemErase.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemErase.ImageOptions.ImageIndex");
			this.barButtonItemMemErase.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParamReset;
			this.barButtonItemMemErase.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemErase.ImageOptions.LargeImageIndex");
			this.barButtonItemMemErase.Name = "barButtonItemMemErase";
			this.barButtonItemMemErase.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemErase_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemMemDump, "barButtonItemMemDump");
			this.barButtonItemMemDump.Id = 14;
			this.barButtonItemMemDump.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParamSaveFile_x16;
			this.barButtonItemMemDump.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemDump.ImageOptions.ImageIndex");
			this.barButtonItemMemDump.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParamSaveFile;
			this.barButtonItemMemDump.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemDump.ImageOptions.LargeImageIndex");
			this.barButtonItemMemDump.Name = "barButtonItemMemDump";
			this.barButtonItemMemDump.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemDump_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemMemWriteFile, "barButtonItemMemWriteFile");
			this.barButtonItemMemWriteFile.Id = 15;
			this.barButtonItemMemWriteFile.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MotorDBDownload_x16;
			this.barButtonItemMemWriteFile.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemWriteFile.ImageOptions.ImageIndex");
			this.barButtonItemMemWriteFile.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MotorDBDownload;
			this.barButtonItemMemWriteFile.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemMemWriteFile.ImageOptions.LargeImageIndex");
			this.barButtonItemMemWriteFile.Name = "barButtonItemMemWriteFile";
			this.barButtonItemMemWriteFile.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMemWriteFile_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATObjectList, "barButtonItemECATObjectList");
			this.barButtonItemECATObjectList.Id = 16;
			this.barButtonItemECATObjectList.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ObjectDictionary_x16;
			this.barButtonItemECATObjectList.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATObjectList.ImageOptions.ImageIndex");
			this.barButtonItemECATObjectList.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ObjectDictionary;
			this.barButtonItemECATObjectList.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATObjectList.ImageOptions.LargeImageIndex");
			this.barButtonItemECATObjectList.Name = "barButtonItemECATObjectList";
			this.barButtonItemECATObjectList.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATObjectList_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATParameter, "barButtonItemECATParameter");
			this.barButtonItemECATParameter.Id = 17;
			this.barButtonItemECATParameter.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParameterList_x16;
			this.barButtonItemECATParameter.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATParameter.ImageOptions.ImageIndex");
			this.barButtonItemECATParameter.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParameterList;
			this.barButtonItemECATParameter.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATParameter.ImageOptions.LargeImageIndex");
			this.barButtonItemECATParameter.Name = "barButtonItemECATParameter";
			this.barButtonItemECATParameter.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATParameter_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATPDOMapping, "barButtonItemECATPDOMapping");
			this.barButtonItemECATPDOMapping.Id = 18;
			this.barButtonItemECATPDOMapping.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_PDOMapping_x16;
			this.barButtonItemECATPDOMapping.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATPDOMapping.ImageOptions.ImageIndex");
			this.barButtonItemECATPDOMapping.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_PDOMapping;
			this.barButtonItemECATPDOMapping.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATPDOMapping.ImageOptions.LargeImageIndex");
			this.barButtonItemECATPDOMapping.Name = "barButtonItemECATPDOMapping";
			this.barButtonItemECATPDOMapping.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATPDOMapping_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATMonitor, "barButtonItemECATMonitor");
			this.barButtonItemECATMonitor.Id = 19;
			this.barButtonItemECATMonitor.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ECATMonitor_x16;
			this.barButtonItemECATMonitor.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATMonitor.ImageOptions.ImageIndex");
			this.barButtonItemECATMonitor.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ECATMonitor;
			this.barButtonItemECATMonitor.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATMonitor.ImageOptions.LargeImageIndex");
			this.barButtonItemECATMonitor.Name = "barButtonItemECATMonitor";
			this.barButtonItemECATMonitor.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATMonitor_ItemClick);
			componentResourceManager.ApplyResources(this.barEditItemProgress, "barEditItemProgress");
			this.barEditItemProgress.CaptionAlignment = global::DevExpress.Utils.HorzAlignment.Far;
			this.barEditItemProgress.Edit = this.repositoryItemProgressBar1;
			this.barEditItemProgress.Id = 6;
			this.barEditItemProgress.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barEditItemProgress.ImageOptions.ImageIndex");
			this.barEditItemProgress.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barEditItemProgress.ImageOptions.LargeImageIndex");
			this.barEditItemProgress.Name = "barEditItemProgress";
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			componentResourceManager.ApplyResources(this.barEditItemLogLevel, "barEditItemLogLevel");
			this.barEditItemLogLevel.Edit = this.repositoryItemComboBoxLogLevel;
			this.barEditItemLogLevel.Id = 10;
			this.barEditItemLogLevel.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barEditItemLogLevel.ImageOptions.ImageIndex");
			this.barEditItemLogLevel.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barEditItemLogLevel.ImageOptions.LargeImageIndex");
			this.barEditItemLogLevel.Name = "barEditItemLogLevel";
			this.barEditItemLogLevel.EditValueChanged += new global::System.EventHandler(this.barEditItemLogLevel_EditValueChanged);
			componentResourceManager.ApplyResources(this.repositoryItemComboBoxLogLevel, "repositoryItemComboBoxLogLevel");
			this.repositoryItemComboBoxLogLevel.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton((global::DevExpress.XtraEditors.Controls.ButtonPredefines)componentResourceManager.GetObject("repositoryItemComboBoxLogLevel.Buttons"))
			});
			this.repositoryItemComboBoxLogLevel.Name = "repositoryItemComboBoxLogLevel";
			componentResourceManager.ApplyResources(this.barButtonItemECATDefault, "barButtonItemECATDefault");
			this.barButtonItemECATDefault.Id = 1;
			this.barButtonItemECATDefault.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParamReset_x16;
			this.barButtonItemECATDefault.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATDefault.ImageOptions.ImageIndex");
			this.barButtonItemECATDefault.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParamReset;
			this.barButtonItemECATDefault.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATDefault.ImageOptions.LargeImageIndex");
			this.barButtonItemECATDefault.Name = "barButtonItemECATDefault";
			this.barButtonItemECATDefault.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATDefault_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATSave, "barButtonItemECATSave");
			this.barButtonItemECATSave.Id = 2;
			this.barButtonItemECATSave.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParamReset;
			this.barButtonItemECATSave.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATSave.ImageOptions.ImageIndex");
			this.barButtonItemECATSave.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParamSaveROM;
			this.barButtonItemECATSave.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATSave.ImageOptions.LargeImageIndex");
			this.barButtonItemECATSave.Name = "barButtonItemECATSave";
			this.barButtonItemECATSave.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATSave_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATExport, "barButtonItemECATExport");
			this.barButtonItemECATExport.Id = 3;
			this.barButtonItemECATExport.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParamSaveFile_x16;
			this.barButtonItemECATExport.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATExport.ImageOptions.ImageIndex");
			this.barButtonItemECATExport.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParamSaveFile;
			this.barButtonItemECATExport.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATExport.ImageOptions.LargeImageIndex");
			this.barButtonItemECATExport.Name = "barButtonItemECATExport";
			this.barButtonItemECATExport.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATExport_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATImport, "barButtonItemECATImport");
			this.barButtonItemECATImport.Id = 4;
			this.barButtonItemECATImport.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParamLoadFile_x16;
			this.barButtonItemECATImport.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATImport.ImageOptions.ImageIndex");
			this.barButtonItemECATImport.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParamLoadFile;
			this.barButtonItemECATImport.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATImport.ImageOptions.LargeImageIndex");
			this.barButtonItemECATImport.Name = "barButtonItemECATImport";
			this.barButtonItemECATImport.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATImport_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowMotionTest, "barButtonItemShowMotionTest");
			this.barButtonItemShowMotionTest.Id = 5;
			this.barButtonItemShowMotionTest.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MotionTest_x16;
			this.barButtonItemShowMotionTest.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowMotionTest.ImageOptions.ImageIndex");
			this.barButtonItemShowMotionTest.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MotionTest;
			this.barButtonItemShowMotionTest.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowMotionTest.ImageOptions.LargeImageIndex");
			this.barButtonItemShowMotionTest.Name = "barButtonItemShowMotionTest";
			this.barButtonItemShowMotionTest.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowMotionTest_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowAlarmHistory, "barButtonItemShowAlarmHistory");
			this.barButtonItemShowAlarmHistory.Id = 6;
			this.barButtonItemShowAlarmHistory.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_AlarmHistory_x16;
			this.barButtonItemShowAlarmHistory.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowAlarmHistory.ImageOptions.ImageIndex");
			this.barButtonItemShowAlarmHistory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_AlarmHistory;
			this.barButtonItemShowAlarmHistory.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemShowAlarmHistory.ImageOptions.LargeImageIndex");
			this.barButtonItemShowAlarmHistory.Name = "barButtonItemShowAlarmHistory";
			this.barButtonItemShowAlarmHistory.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowAlarmHistory_ItemClick);
			this.barButtonItemFWUpdate.ButtonStyle = global::DevExpress.XtraBars.BarButtonStyle.DropDown;
			componentResourceManager.ApplyResources(this.barButtonItemFWUpdate, "barButtonItemFWUpdate");
			this.barButtonItemFWUpdate.DropDownControl = this.popupMenuFirmware;
			this.barButtonItemFWUpdate.Id = 2;
			this.barButtonItemFWUpdate.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemFWUpdate.ImageOptions.ImageIndex");
			this.barButtonItemFWUpdate.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_FirmwareUpdate;
			this.barButtonItemFWUpdate.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemFWUpdate.ImageOptions.LargeImageIndex");
			this.barButtonItemFWUpdate.Name = "barButtonItemFWUpdate";
			this.barButtonItemFWUpdate.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemFWUpdate_ItemClick);
			this.popupMenuFirmware.Name = "popupMenuFirmware";
			this.popupMenuFirmware.Ribbon = this.ribbon;
			componentResourceManager.ApplyResources(this.barButtonItemEraseLifetime, "barButtonItemEraseLifetime");
			this.barButtonItemEraseLifetime.Id = 1;
			this.barButtonItemEraseLifetime.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_LifetimeReset_x16;
			this.barButtonItemEraseLifetime.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemEraseLifetime.ImageOptions.ImageIndex");
			this.barButtonItemEraseLifetime.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_LifetimeReset;
			this.barButtonItemEraseLifetime.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemEraseLifetime.ImageOptions.LargeImageIndex");
			this.barButtonItemEraseLifetime.Name = "barButtonItemEraseLifetime";
			this.barButtonItemEraseLifetime.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEraseLifetime_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemEncCalibration, "barButtonItemEncCalibration");
			this.barButtonItemEncCalibration.Id = 1;
			this.barButtonItemEncCalibration.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_LinearEncoderCalib_x16;
			this.barButtonItemEncCalibration.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemEncCalibration.ImageOptions.ImageIndex");
			this.barButtonItemEncCalibration.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_LinearEncoderCalib;
			this.barButtonItemEncCalibration.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemEncCalibration.ImageOptions.LargeImageIndex");
			this.barButtonItemEncCalibration.Name = "barButtonItemEncCalibration";
			this.barButtonItemEncCalibration.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEncCalibration_ItemClick);
			this.barStaticItemConnection.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
			componentResourceManager.ApplyResources(this.barStaticItemConnection, "barStaticItemConnection");
			this.barStaticItemConnection.Id = 2;
			this.barStaticItemConnection.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barStaticItemConnection.ImageOptions.ImageIndex");
			this.barStaticItemConnection.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barStaticItemConnection.ImageOptions.LargeImageIndex");
			this.barStaticItemConnection.Name = "barStaticItemConnection";
			componentResourceManager.ApplyResources(this.barButtonItemECATNetworkStatus, "barButtonItemECATNetworkStatus");
			this.barButtonItemECATNetworkStatus.Id = 1;
			this.barButtonItemECATNetworkStatus.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_NetworkStatus_x16;
			this.barButtonItemECATNetworkStatus.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATNetworkStatus.ImageOptions.ImageIndex");
			this.barButtonItemECATNetworkStatus.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_NetworkStatus;
			this.barButtonItemECATNetworkStatus.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATNetworkStatus.ImageOptions.LargeImageIndex");
			this.barButtonItemECATNetworkStatus.Name = "barButtonItemECATNetworkStatus";
			this.barButtonItemECATNetworkStatus.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATNetworkStatus_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemECATDiagHistory, "barButtonItemECATDiagHistory");
			this.barButtonItemECATDiagHistory.Id = 2;
			this.barButtonItemECATDiagHistory.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_DiagnosisHistory_x16;
			this.barButtonItemECATDiagHistory.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATDiagHistory.ImageOptions.ImageIndex");
			this.barButtonItemECATDiagHistory.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_DiagnosisHistory;
			this.barButtonItemECATDiagHistory.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATDiagHistory.ImageOptions.LargeImageIndex");
			this.barButtonItemECATDiagHistory.Name = "barButtonItemECATDiagHistory";
			this.barButtonItemECATDiagHistory.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATDiagHistory_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemClearLifetime2, "barButtonItemClearLifetime2");
			this.barButtonItemClearLifetime2.Id = 3;
			this.barButtonItemClearLifetime2.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_Lifetime2Clear_x16;
			this.barButtonItemClearLifetime2.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemClearLifetime2.ImageOptions.ImageIndex");
			this.barButtonItemClearLifetime2.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_Lifetime2Clear;
			this.barButtonItemClearLifetime2.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemClearLifetime2.ImageOptions.LargeImageIndex");
			this.barButtonItemClearLifetime2.Name = "barButtonItemClearLifetime2";
			this.barButtonItemClearLifetime2.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemClearLifetime2_ItemClick);
			this.barStaticItemModelDescFile.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
			componentResourceManager.ApplyResources(this.barStaticItemModelDescFile, "barStaticItemModelDescFile");
			this.barStaticItemModelDescFile.Id = 4;
			this.barStaticItemModelDescFile.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barStaticItemModelDescFile.ImageOptions.ImageIndex");
			this.barStaticItemModelDescFile.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barStaticItemModelDescFile.ImageOptions.LargeImageIndex");
			this.barStaticItemModelDescFile.Name = "barStaticItemModelDescFile";
			componentResourceManager.ApplyResources(this.barButtonItemECATPacketTiming, "barButtonItemECATPacketTiming");
			this.barButtonItemECATPacketTiming.Id = 5;
			this.barButtonItemECATPacketTiming.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_PacketTiming_x16;
			this.barButtonItemECATPacketTiming.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATPacketTiming.ImageOptions.ImageIndex");
			this.barButtonItemECATPacketTiming.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_PacketTiming;
			this.barButtonItemECATPacketTiming.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemECATPacketTiming.ImageOptions.LargeImageIndex");
			this.barButtonItemECATPacketTiming.Name = "barButtonItemECATPacketTiming";
			this.barButtonItemECATPacketTiming.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemECATPacketTiming_ItemClick);
			this.barCheckItemMemByte.BindableChecked = true;
			componentResourceManager.ApplyResources(this.barCheckItemMemByte, "barCheckItemMemByte");
			this.barCheckItemMemByte.Checked = true;
			this.barCheckItemMemByte.Id = 6;
			this.barCheckItemMemByte.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barCheckItemMemByte.ImageOptions.ImageIndex");
			this.barCheckItemMemByte.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barCheckItemMemByte.ImageOptions.LargeImageIndex");
			this.barCheckItemMemByte.Name = "barCheckItemMemByte";
			this.barCheckItemMemByte.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMemByte_ItemClick);
			componentResourceManager.ApplyResources(this.barCheckItemMemWord, "barCheckItemMemWord");
			this.barCheckItemMemWord.Id = 7;
			this.barCheckItemMemWord.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barCheckItemMemWord.ImageOptions.ImageIndex");
			this.barCheckItemMemWord.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barCheckItemMemWord.ImageOptions.LargeImageIndex");
			this.barCheckItemMemWord.Name = "barCheckItemMemWord";
			this.barCheckItemMemWord.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMemWord_ItemClick);
			componentResourceManager.ApplyResources(this.barCheckItemMemDword, "barCheckItemMemDword");
			this.barCheckItemMemDword.Id = 8;
			this.barCheckItemMemDword.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barCheckItemMemDword.ImageOptions.ImageIndex");
			this.barCheckItemMemDword.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barCheckItemMemDword.ImageOptions.LargeImageIndex");
			this.barCheckItemMemDword.Name = "barCheckItemMemDword";
			this.barCheckItemMemDword.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMemDword_ItemClick);
			this.barCheckItemMem16.BindableChecked = true;
			componentResourceManager.ApplyResources(this.barCheckItemMem16, "barCheckItemMem16");
			this.barCheckItemMem16.Checked = true;
			this.barCheckItemMem16.Id = 9;
			this.barCheckItemMem16.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barCheckItemMem16.ImageOptions.ImageIndex");
			this.barCheckItemMem16.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barCheckItemMem16.ImageOptions.LargeImageIndex");
			this.barCheckItemMem16.Name = "barCheckItemMem16";
			this.barCheckItemMem16.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMem16_ItemClick);
			componentResourceManager.ApplyResources(this.barCheckItemMem32, "barCheckItemMem32");
			this.barCheckItemMem32.Id = 10;
			this.barCheckItemMem32.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barCheckItemMem32.ImageOptions.ImageIndex");
			this.barCheckItemMem32.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barCheckItemMem32.ImageOptions.LargeImageIndex");
			this.barCheckItemMem32.Name = "barCheckItemMem32";
			this.barCheckItemMem32.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMem32_ItemClick);
			componentResourceManager.ApplyResources(this.barCheckItemMem64, "barCheckItemMem64");
			this.barCheckItemMem64.Id = 11;
			this.barCheckItemMem64.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barCheckItemMem64.ImageOptions.ImageIndex");
			this.barCheckItemMem64.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barCheckItemMem64.ImageOptions.LargeImageIndex");
			this.barCheckItemMem64.Name = "barCheckItemMem64";
			this.barCheckItemMem64.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemMem64_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemConvertFirmware, "barButtonItemConvertFirmware");
			this.barButtonItemConvertFirmware.Id = 12;
			this.barButtonItemConvertFirmware.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ConvertFWFile_x16;
			this.barButtonItemConvertFirmware.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemConvertFirmware.ImageOptions.ImageIndex");
			this.barButtonItemConvertFirmware.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ConvertFWFile;
			this.barButtonItemConvertFirmware.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemConvertFirmware.ImageOptions.LargeImageIndex");
			this.barButtonItemConvertFirmware.Name = "barButtonItemConvertFirmware";
			this.barButtonItemConvertFirmware.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConvertEFW_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemConvertMotorDB, "barButtonItemConvertMotorDB");
			this.barButtonItemConvertMotorDB.Id = 13;
			this.barButtonItemConvertMotorDB.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ConvertMotorDBFile_x16;
			this.barButtonItemConvertMotorDB.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("barButtonItemConvertMotorDB.ImageOptions.ImageIndex");
			this.barButtonItemConvertMotorDB.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ConvertMotorDBFile;
			this.barButtonItemConvertMotorDB.ImageOptions.LargeImageIndex = (int)componentResourceManager.GetObject("barButtonItemConvertMotorDB.ImageOptions.LargeImageIndex");
			this.barButtonItemConvertMotorDB.Name = "barButtonItemConvertMotorDB";
			this.barButtonItemConvertMotorDB.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConvertMotorDB_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemSaveMotorInfoEnc, "barButtonItemSaveMotorInfoEnc");
			this.barButtonItemSaveMotorInfoEnc.Id = 14;
			this.barButtonItemSaveMotorInfoEnc.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_MotorDBDownload_x16;
			this.barButtonItemSaveMotorInfoEnc.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_MotorDBDownload;
			this.barButtonItemSaveMotorInfoEnc.Name = "barButtonItemSaveMotorInfoEnc";
			this.barButtonItemSaveMotorInfoEnc.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSaveMotorInfoEnc_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemMotorDBSave, "barButtonItemMotorDBSave");
			this.barButtonItemMotorDBSave.Id = 15;
			this.barButtonItemMotorDBSave.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_ParamReset_x16;
			this.barButtonItemMotorDBSave.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_ParamSaveROM;
			this.barButtonItemMotorDBSave.Name = "barButtonItemMotorDBSave";
			this.barButtonItemMotorDBSave.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMotorDBSave_ItemClick);
			componentResourceManager.ApplyResources(this.barButtonItemShowAutotuning, "barButtonItemShowAutotuning");
			this.barButtonItemShowAutotuning.Id = 16;
			this.barButtonItemShowAutotuning.ImageOptions.Image = global::USBTools.Properties.Resources.Icon_AutoTuning_x16;
			this.barButtonItemShowAutotuning.ImageOptions.LargeImage = global::USBTools.Properties.Resources.Icon_AutoTuning;
			this.barButtonItemShowAutotuning.Name = "barButtonItemShowAutotuning";
			this.barButtonItemShowAutotuning.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemShowAutotuning_ItemClick);
			this.ribbonPageCategoryMemoryMap.Name = "ribbonPageCategoryMemoryMap";
			this.ribbonPageCategoryMemoryMap.Pages.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPage[]
			{
				this.ribbonPageMemoryMap
			});
			componentResourceManager.ApplyResources(this.ribbonPageCategoryMemoryMap, "ribbonPageCategoryMemoryMap");
			this.ribbonPageMemoryMap.Groups.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
			{
				this.ribbonPageGroupMemArea,
				this.ribbonPageGroupMemCommand,
				this.ribbonPageGroupMemView
			});
			this.ribbonPageMemoryMap.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageMemoryMap.ImageOptions.ImageIndex");
			this.ribbonPageMemoryMap.KeyTip = "M";
			this.ribbonPageMemoryMap.Name = "ribbonPageMemoryMap";
			componentResourceManager.ApplyResources(this.ribbonPageMemoryMap, "ribbonPageMemoryMap");
			this.ribbonPageGroupMemArea.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupMemArea.ImageOptions.ImageIndex");
			this.ribbonPageGroupMemArea.ItemLinks.Add(this.barButtonItemReadMemory, "R");
			this.ribbonPageGroupMemArea.KeyTip = "M";
			this.ribbonPageGroupMemArea.Name = "ribbonPageGroupMemArea";
			componentResourceManager.ApplyResources(this.ribbonPageGroupMemArea, "ribbonPageGroupMemArea");
			this.ribbonPageGroupMemCommand.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupMemCommand.ImageOptions.ImageIndex");
			this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemRefresh, "F");
			this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemErase, "E");
			this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemWriteFile, "W");
			this.ribbonPageGroupMemCommand.ItemLinks.Add(this.barButtonItemMemDump, " D");
			this.ribbonPageGroupMemCommand.KeyTip = "C";
			this.ribbonPageGroupMemCommand.Name = "ribbonPageGroupMemCommand";
			componentResourceManager.ApplyResources(this.ribbonPageGroupMemCommand, "ribbonPageGroupMemCommand");
			this.ribbonPageGroupMemView.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupMemView.ImageOptions.ImageIndex");
			this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMemByte);
			this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMemWord);
			this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMemDword);
			this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMem16, true);
			this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMem32);
			this.ribbonPageGroupMemView.ItemLinks.Add(this.barCheckItemMem64);
			this.ribbonPageGroupMemView.KeyTip = "VI";
			this.ribbonPageGroupMemView.Name = "ribbonPageGroupMemView";
			componentResourceManager.ApplyResources(this.ribbonPageGroupMemView, "ribbonPageGroupMemView");
			this.ribbonPageCategoryEtherCAT.Name = "ribbonPageCategoryEtherCAT";
			this.ribbonPageCategoryEtherCAT.Pages.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPage[]
			{
				this.ribbonPageEtherCAT
			});
			componentResourceManager.ApplyResources(this.ribbonPageCategoryEtherCAT, "ribbonPageCategoryEtherCAT");
			this.ribbonPageEtherCAT.Groups.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
			{
				this.ribbonPageGroupEtherCAT,
				this.ribbonPageGroupECATParam
			});
			this.ribbonPageEtherCAT.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageEtherCAT.ImageOptions.ImageIndex");
			this.ribbonPageEtherCAT.KeyTip = "E";
			this.ribbonPageEtherCAT.Name = "ribbonPageEtherCAT";
			componentResourceManager.ApplyResources(this.ribbonPageEtherCAT, "ribbonPageEtherCAT");
			this.ribbonPageEtherCAT.Visible = false;
			this.ribbonPageGroupEtherCAT.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupEtherCAT.ImageOptions.ImageIndex");
			this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATMonitor, "ES");
			this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATParameter, "EM");
			this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATNetworkStatus);
			this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATObjectList);
			this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATPDOMapping);
			this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATDiagHistory);
			this.ribbonPageGroupEtherCAT.ItemLinks.Add(this.barButtonItemECATPacketTiming);
			this.ribbonPageGroupEtherCAT.KeyTip = "ET";
			this.ribbonPageGroupEtherCAT.Name = "ribbonPageGroupEtherCAT";
			componentResourceManager.ApplyResources(this.ribbonPageGroupEtherCAT, "ribbonPageGroupEtherCAT");
			this.ribbonPageGroupEtherCAT.Visible = false;
			this.ribbonPageGroupECATParam.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupECATParam.ImageOptions.ImageIndex");
			this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATSave, "S");
			this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATDefault, "R");
			this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATExport, true, "E");
			this.ribbonPageGroupECATParam.ItemLinks.Add(this.barButtonItemECATImport, "I");
			this.ribbonPageGroupECATParam.KeyTip = "T";
			this.ribbonPageGroupECATParam.Name = "ribbonPageGroupECATParam";
			componentResourceManager.ApplyResources(this.ribbonPageGroupECATParam, "ribbonPageGroupECATParam");
			this.ribbonPageHome.Groups.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
			{
				this.ribbonPageGroupConnection,
				this.ribbonPageGroupView,
				this.ribbonPageGroupEtc
			});
			this.ribbonPageHome.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageHome.ImageOptions.ImageIndex");
			this.ribbonPageHome.KeyTip = "H";
			this.ribbonPageHome.Name = "ribbonPageHome";
			componentResourceManager.ApplyResources(this.ribbonPageHome, "ribbonPageHome");
			this.ribbonPageGroupConnection.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupConnection.ImageOptions.ImageIndex");
			this.ribbonPageGroupConnection.ItemLinks.Add(this.barButtonItemConnect, "C");
			this.ribbonPageGroupConnection.ItemLinks.Add(this.barButtonItemDisconnect, "D");
			this.ribbonPageGroupConnection.KeyTip = "NN";
			this.ribbonPageGroupConnection.Name = "ribbonPageGroupConnection";
			componentResourceManager.ApplyResources(this.ribbonPageGroupConnection, "ribbonPageGroupConnection");
			this.ribbonPageGroupView.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupView.ImageOptions.ImageIndex");
			this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowMotionTest, "T");
			this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowObject, "M10");
			this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowAlarmHistory, "ER");
			this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowMemory, "M11");
			this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowOutput, true, "O");
			this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemShowAutotuning, true);
			this.ribbonPageGroupView.KeyTip = "V";
			this.ribbonPageGroupView.Name = "ribbonPageGroupView";
			componentResourceManager.ApplyResources(this.ribbonPageGroupView, "ribbonPageGroupView");
			this.ribbonPageGroupEtc.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupEtc.ImageOptions.ImageIndex");
			this.ribbonPageGroupEtc.ItemLinks.Add(this.barEditItemLogLevel, "L");
			this.ribbonPageGroupEtc.KeyTip = "MM";
			this.ribbonPageGroupEtc.Name = "ribbonPageGroupEtc";
			componentResourceManager.ApplyResources(this.ribbonPageGroupEtc, "ribbonPageGroupEtc");
			this.ribbonPageTools.Groups.AddRange(new global::DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
			{
				this.ribbonPageGroupFirmware,
				this.ribbonPageGroupMotorDBView,
				this.ribbonPageGroupLifetime,
				this.ribbonPageGroupConvert
			});
			this.ribbonPageTools.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageTools.ImageOptions.ImageIndex");
			this.ribbonPageTools.KeyTip = "T";
			this.ribbonPageTools.Name = "ribbonPageTools";
			componentResourceManager.ApplyResources(this.ribbonPageTools, "ribbonPageTools");
			this.ribbonPageGroupFirmware.AllowTextClipping = false;
			this.ribbonPageGroupFirmware.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupFirmware.ImageOptions.ImageIndex");
			this.ribbonPageGroupFirmware.ItemLinks.Add(this.barButtonItemFWUpdate, "F");
			this.ribbonPageGroupFirmware.KeyTip = "I";
			this.ribbonPageGroupFirmware.Name = "ribbonPageGroupFirmware";
			componentResourceManager.ApplyResources(this.ribbonPageGroupFirmware, "ribbonPageGroupFirmware");
			this.ribbonPageGroupMotorDBView.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupMotorDBView.ImageOptions.ImageIndex");
			this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemShowMotorDB, "MS");
			this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemMotorDBDownload, "MD");
			this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemMotorDBSave);
			this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemMotorDBEncRes, true, "ME");
			this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemEncCalibration);
			this.ribbonPageGroupMotorDBView.ItemLinks.Add(this.barButtonItemSaveMotorInfoEnc, true);
			this.ribbonPageGroupMotorDBView.KeyTip = "MO";
			this.ribbonPageGroupMotorDBView.Name = "ribbonPageGroupMotorDBView";
			componentResourceManager.ApplyResources(this.ribbonPageGroupMotorDBView, "ribbonPageGroupMotorDBView");
			this.ribbonPageGroupLifetime.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupLifetime.ImageOptions.ImageIndex");
			this.ribbonPageGroupLifetime.ItemLinks.Add(this.barButtonItemEraseLifetime, "L");
			this.ribbonPageGroupLifetime.ItemLinks.Add(this.barButtonItemClearLifetime2);
			this.ribbonPageGroupLifetime.KeyTip = "E";
			this.ribbonPageGroupLifetime.Name = "ribbonPageGroupLifetime";
			componentResourceManager.ApplyResources(this.ribbonPageGroupLifetime, "ribbonPageGroupLifetime");
			this.ribbonPageGroupConvert.ImageOptions.ImageIndex = (int)componentResourceManager.GetObject("ribbonPageGroupConvert.ImageOptions.ImageIndex");
			this.ribbonPageGroupConvert.ItemLinks.Add(this.barButtonItemConvertFirmware);
			this.ribbonPageGroupConvert.ItemLinks.Add(this.barButtonItemConvertMotorDB);
			this.ribbonPageGroupConvert.Name = "ribbonPageGroupConvert";
			componentResourceManager.ApplyResources(this.ribbonPageGroupConvert, "ribbonPageGroupConvert");
			this.ribbonStatusBar.ItemLinks.Add(this.barEditItemProgress);
			this.ribbonStatusBar.ItemLinks.Add(this.barStaticItemConnection, true);
			this.ribbonStatusBar.ItemLinks.Add(this.barStaticItemModelDescFile, true);
			componentResourceManager.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
			this.ribbonStatusBar.Name = "ribbonStatusBar";
			this.ribbonStatusBar.Ribbon = this.ribbon;
			this.dockManager1.AutoHideContainers.AddRange(new global::DevExpress.XtraBars.Docking.AutoHideContainer[]
			{
				this.hideContainerRight
			});
			this.dockManager1.Form = this;
			this.dockManager1.RootPanels.AddRange(new global::DevExpress.XtraBars.Docking.DockPanel[]
			{
				this.dockPanelOutputWindow
			});
			this.dockManager1.TopZIndexControls.AddRange(new string[]
			{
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
				"DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl"
			});
			this.hideContainerRight.BackColor = global::System.Drawing.Color.FromArgb(240, 240, 240);
			this.hideContainerRight.Controls.Add(this.dockPanelInfoWindow);
			componentResourceManager.ApplyResources(this.hideContainerRight, "hideContainerRight");
			this.hideContainerRight.Name = "hideContainerRight";
			this.dockPanelInfoWindow.Controls.Add(this.controlContainer1);
			this.dockPanelInfoWindow.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.dockPanelInfoWindow.ID = new global::System.Guid("bfe95082-3747-4c07-86c4-bc2058d64a40");
			componentResourceManager.ApplyResources(this.dockPanelInfoWindow, "dockPanelInfoWindow");
			this.dockPanelInfoWindow.Name = "dockPanelInfoWindow";
			this.dockPanelInfoWindow.OriginalSize = new global::System.Drawing.Size(350, 200);
			this.dockPanelInfoWindow.SavedDock = global::DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.dockPanelInfoWindow.SavedIndex = 1;
			this.dockPanelInfoWindow.Visibility = global::DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
			this.controlContainer1.Controls.Add(this.listViewDeviceInfo);
			componentResourceManager.ApplyResources(this.controlContainer1, "controlContainer1");
			this.controlContainer1.Name = "controlContainer1";
			componentResourceManager.ApplyResources(this.listViewDeviceInfo, "listViewDeviceInfo");
			this.listViewDeviceInfo.FullRowSelect = true;
			this.listViewDeviceInfo.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewDeviceInfo.HideSelection = false;
			this.listViewDeviceInfo.MultiSelect = false;
			this.listViewDeviceInfo.Name = "listViewDeviceInfo";
			this.listViewDeviceInfo.ShowGroups = false;
			this.listViewDeviceInfo.UseCompatibleStateImageBehavior = false;
			this.listViewDeviceInfo.View = global::System.Windows.Forms.View.Details;
			this.dockPanelOutputWindow.Controls.Add(this.dockPanel1_Container);
			this.dockPanelOutputWindow.Dock = global::DevExpress.XtraBars.Docking.DockingStyle.Bottom;
			this.dockPanelOutputWindow.ID = new global::System.Guid("9454879d-ed42-49a3-8a01-85a543b2c3c8");
			componentResourceManager.ApplyResources(this.dockPanelOutputWindow, "dockPanelOutputWindow");
			this.dockPanelOutputWindow.Name = "dockPanelOutputWindow";
			this.dockPanelOutputWindow.OriginalSize = new global::System.Drawing.Size(200, 161);
			this.dockPanel1_Container.Controls.Add(this.richTextBoxOutput);
			componentResourceManager.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.richTextBoxOutput.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			this.richTextBoxOutput.ContextMenuStrip = this.contextMenuStripOutput;
			componentResourceManager.ApplyResources(this.richTextBoxOutput, "richTextBoxOutput");
			this.richTextBoxOutput.Name = "richTextBoxOutput";
			this.contextMenuStripOutput.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
			{
				this.menuitemOutputClear
			});
			this.contextMenuStripOutput.Name = "contextMenuStripOutput";
			componentResourceManager.ApplyResources(this.contextMenuStripOutput, "contextMenuStripOutput");
			this.menuitemOutputClear.Name = "menuitemOutputClear";
			componentResourceManager.ApplyResources(this.menuitemOutputClear, "menuitemOutputClear");
			this.menuitemOutputClear.Click += new global::System.EventHandler(this.menuitemOutputClear_Click);
			this.documentManager1.ContainerControl = this;
			this.documentManager1.MenuManager = this.ribbon;
			this.documentManager1.View = this.tabbedViewMain;
			this.documentManager1.ViewCollection.AddRange(new global::DevExpress.XtraBars.Docking2010.Views.BaseView[]
			{
				this.tabbedViewMain
			});
			this.documentManager1.DocumentActivate += new global::DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.documentManager1_DocumentActivate);
			this.tabbedViewMain.EnableFreeLayoutMode = global::DevExpress.Utils.DefaultBoolean.True;
			this.tabbedViewMain.DocumentClosing += new global::DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler(this.tabbedViewMain_DocumentClosing);
			this.timerUpdate.Enabled = true;
			this.timerUpdate.Tick += new global::System.EventHandler(this.timerUpdate_Tick);
			this.alertControlMain.AllowHotTrack = false;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			base.Controls.Add(this.dockPanelOutputWindow);
			base.Controls.Add(this.hideContainerRight);
			base.Controls.Add(this.ribbonStatusBar);
			base.Controls.Add(this.ribbon);
			base.Name = "FormMain";
			base.Ribbon = this.ribbon;
			base.StatusBar = this.ribbonStatusBar;
			base.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			base.Load += new global::System.EventHandler(this.FormMain_Load);
			((global::System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.applicationMenuMain)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.popupMenuPortList)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.popupMenuMemoryMap)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxLogLevel)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.popupMenuFirmware)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.hideContainerRight.ResumeLayout(false);
			this.dockPanelInfoWindow.ResumeLayout(false);
			this.controlContainer1.ResumeLayout(false);
			this.dockPanelOutputWindow.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			this.contextMenuStripOutput.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.tabbedViewMain)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
