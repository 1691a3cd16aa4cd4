/*
 * Shows a connected device's error or alarm history in a details list view, with a context menu to
 * refresh or erase it. On load and on refresh, UpdateViewData asks the device's communication
 * object for history entries one index at a time. It stops when a query fails or an entry with
 * code zero comes back, builds the rows off-screen and adds them in one batch. The first entry's
 * code type picks the column layout for all rows. Every device call first checks IsConnected.
 */
using NetworkModule;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using USB_VCP;
using USBTools.Properties;

namespace USBTools
{
	/// <summary>
	/// Data is reloaded only on load, on the refresh item and after a successful erase, because
	/// CyclicUpdateViewData is empty.
	/// </summary>
	public class SubFormAlarmHistory : Form, ISubForm
	{
		//*****InnerEnum
		#region InnerEnum
		private enum ALARMHISTORYVIEW_COLUMNS
		{
			/// <summary>
			/// These values are subitem indexes; index 0 is the item's own text cell, and MAX_COLS
			/// (8) sets how many cells an error-history row gets.
			/// </summary>
			COL_INDEX = 0,
			COL_CURRTIME,
			COL_CODE,
			COL_DETAIL,
			COL_DATA1,
			COL_DATA2,
			COL_DATA4,
			COL_DATA5,
			MAX_COLS
		};
		#endregion


		//*****Private Member Variables
		#region Private Member Variables
		private readonly DevicePOS m_TargetDevice;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		//*****Constructor
		#region Constructor
		public SubFormAlarmHistory(DevicePOS device)
		{
			InitializeComponent();

			m_TargetDevice = device;

			// DoubleBuffered is a protected Control property, so reflection is used to set it and
			// cut flicker while the list is rebuilt.
			listViewErrorHistory.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(listViewErrorHistory, true, null);
			listViewErrorHistory.View = View.Details;
			listViewErrorHistory.FullRowSelect = true;
			listViewErrorHistory.MultiSelect = false;
		}
		#endregion


		//*****Form Override Function
		#region Form Override Function
		private void SubFormAlarmHistory_Load(object sender, EventArgs e)
		{
			// These placeholder headers stay visible only when the device is disconnected, since
			// UpdateViewData clears and replaces them otherwise.
			listViewErrorHistory.Columns.Clear();
			listViewErrorHistory.Columns.AddRange(new ColumnHeader[] {
				new ColumnHeader() { Text = "Index" },
				new ColumnHeader(),
				new ColumnHeader() { Text = "Code" },
				new ColumnHeader() { Text = "Detail" },
				new ColumnHeader(),
				new ColumnHeader(),
				new ColumnHeader(),
				new ColumnHeader() });

			StartInitialLoading();
		}
		#endregion

		/// <summary>
		/// ContextMenu Strip
		/// </summary>
		#region ContextMenu Strip
		private void menuitemAlarmHistoryRefresh_Click(object sender, EventArgs e)
		{
			// If the device is disconnected, UpdateViewData does nothing, so the list is left
			// empty under its existing headers.
			listViewErrorHistory.Items.Clear();
			UpdateViewData();
		}

		private void menuitemAlarmHistoryErase_Click(object sender, EventArgs e)
		{
			if (m_TargetDevice.IsConnected()) {
				if (MessageBox.Show(Resources.MESSAGE_ERASE_ALARM_HISTORY, Resources.TITLE_WND_ERROR_HISTORY, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					// TYPE_ALL erases every history type; on success the view is reloaded before
					// the confirmation message appears.
					if (((IVCPComm_HISTORY)m_TargetDevice.Comm).Command_ClearErrorCodeHistory((byte)HISTORY_TYPE.TYPE_ALL)) {
						UpdateViewData();
						MessageBox.Show(Resources.MESSAGE_ERASE_ALARM_HISTORY_DONE, Resources.TITLE_WND_ERROR_HISTORY);
					}
					else {
						MessageBox.Show(Resources.MESSAGE_HISTORY_ERASE_FAIL, Resources.TITLE_WND_ERROR_HISTORY, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else {
				MessageBox.Show(Resources.MESSAGE_DISCONNECTED, Resources.TITLE_WND_ERROR_HISTORY, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		//*****Interface Implement Function
		#region Interface Implement Function
		public void StartInitialLoading()
		{
			UpdateViewData();
		}

		public void CyclicUpdateViewData() { }
		#endregion

		//*****Local Function
		#region Local Function
		private void UpdateViewData()
		{
			if (m_TargetDevice.IsConnected()) {
				listViewErrorHistory.BeginUpdate();
				// Clear removes columns as well as items, so columns are re-added below; if the
				// first query fails the list is left with no columns.
				listViewErrorHistory.Clear();

				byte itemno = 0;
				HISTORY_ITEM item = new HISTORY_ITEM();

				// item is filled through ref and reused for every entry, and the first entry alone
				// decides the column set.
				if (((IVCPComm_HISTORY)m_TargetDevice.Comm).Command_GetErrorCodeHistory((byte)HISTORY_TYPE.TYPE_ALL, itemno, ref item)) {
					if (item.CodeType == (byte)HISTORY_CODE_TYPE.TYPE_ERRORHISTORY) {
						listViewErrorHistory.Columns.AddRange(new ColumnHeader[] {
							new ColumnHeader() { Text = "Lifetime" },
							new ColumnHeader() { Text = "Time" },
							new ColumnHeader() { Text = "Code" },
							new ColumnHeader() { Text = "Description" },
							new ColumnHeader() { Text = "CMDPOS" },
							new ColumnHeader() { Text = "ACTPOS" },
							new ColumnHeader() { Text = "Current" },
							new ColumnHeader() { Text = "Load" } });
					}
					else {
						listViewErrorHistory.Columns.AddRange(new ColumnHeader[] {
							new ColumnHeader() { Text = "Index" },
							new ColumnHeader(),
							new ColumnHeader() { Text = "Code" },
							new ColumnHeader() { Text = "Description" },
							new ColumnHeader(),
							new ColumnHeader(),
							new ColumnHeader(),
							new ColumnHeader() });
					}


					List<ListViewItem> lvi_list = new List<ListViewItem>();
					// Because itemno is a byte, it wraps from 255 back to 0 if the device keeps
					// answering.
					do {
						ListViewItem new_item = new ListViewItem();

						if (item.Code == 0) {
							break;
						}

						string mesgstr;
						// Code 500 gets a fixed prefix; other codes are ORed with 0xFF00, so code
						// 0x21 is shown as "(0xFF21)".
						if (item.Code == 500) {
							mesgstr = $"(0x7500) {m_TargetDevice.LogTranslator.TranslateErrorCodeMessage(500)}";
						}
						else { 
							mesgstr = $"(0x{(item.Code | 0xFF00):X4}) {m_TargetDevice.LogTranslator.TranslateErrorCodeMessage(item.Code)}";
						}

						if (item.CodeType == (byte)HISTORY_CODE_TYPE.TYPE_ERRORHISTORY) {
							string strTime;

							// Values over 3650 days are read as seconds since 2000-01-01, and
							// ToLocalTime treats that unspecified-kind date as UTC. Shorter values
							// are shown as an elapsed span such as "1.02:03:04" inside a resource
							// format string.
							if (item.Time1 > TimeSpan.FromDays(365 * 10)) {
								var date = new DateTime(2000, 1, 1).AddSeconds((double)item.Time1.TotalSeconds);
								strTime = date.ToLocalTime().ToString("G", System.Globalization.CultureInfo.CurrentUICulture);
							}
							else {
								strTime = string.Format(Resources.MESSAGE_HISTORY_POR_TIMEFORMAT, item.Time1.ToString("c"));
							}

							// Seven empty subitems plus the item text make eight cells, so every
							// enum index below is valid; COL_INDEX holds Time2 under the
							// "Lifetime" header.
							new_item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int)ALARMHISTORYVIEW_COLUMNS.MAX_COLS - 1).ToArray());

							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_INDEX].Text = item.Time2.ToString("c");
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_CODE].Text = item.Code.ToString();
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DETAIL].Text = mesgstr;
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_CURRTIME].Text = strTime;
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA1].Text = item.Data[0].ToString();
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA2].Text = item.Data[1].ToString();
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA4].Text = item.Data[3].ToString();
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA5].Text = item.Data[4].ToString();

						}
						else {
							// Three extra cells plus the item text cover indexes 0 to 3 (index,
							// time, code, detail); the time cell stays empty.
							new_item.SubItems.AddRange(new string[] { "", "", "" });
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_INDEX].Text = itemno.ToString();
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_CODE].Text = item.Code.ToString();
							new_item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DETAIL].Text = mesgstr;
						}

						lvi_list.Add(new_item);
						itemno++;
					} while (((IVCPComm_HISTORY)m_TargetDevice.Comm).Command_GetErrorCodeHistory((byte)HISTORY_TYPE.TYPE_ALL, itemno, ref item));

					// Adding all rows at once inside BeginUpdate/EndUpdate avoids a repaint per
					// row.
					listViewErrorHistory.Items.AddRange(lvi_list.ToArray());

					// The HeaderSize call runs last, so it sets each column's width.
					foreach (ColumnHeader t in listViewErrorHistory.Columns) {
						t.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
						t.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
					}
					// HeaderSize stretches the last column to fill the remaining width, so it is
					// resized to its content again.
					if (listViewErrorHistory.Columns.Count > 0) {
						listViewErrorHistory.Columns[listViewErrorHistory.Columns.Count - 1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
					}
				}

				// Runs whether or not the first query succeeded, matching BeginUpdate above.
				listViewErrorHistory.EndUpdate();
			}
		}
		#endregion

		//***** Windows Form Designer generated code
		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components and is disposed only on an explicit
			// Dispose, not from a finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormAlarmHistory));
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.listViewErrorHistory = new System.Windows.Forms.ListView();
			this.contextMenuStripAlarmHistory = new System.Windows.Forms.ContextMenuStrip();
			this.menuitemAlarmHistoryRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemAlarmHistoryErase = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripAlarmHistory.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// listViewErrorHistory
			// 
			this.listViewErrorHistory.ContextMenuStrip = this.contextMenuStripAlarmHistory;
			resources.ApplyResources(this.listViewErrorHistory, "listViewErrorHistory");
			this.listViewErrorHistory.HideSelection = false;
			this.listViewErrorHistory.Name = "listViewErrorHistory";
			this.listViewErrorHistory.UseCompatibleStateImageBehavior = false;
			// 
			// contextMenuStripAlarmHistory
			// 
			this.contextMenuStripAlarmHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemAlarmHistoryRefresh,
            this.toolStripMenuItem1,
            this.menuitemAlarmHistoryErase});
			this.contextMenuStripAlarmHistory.Name = "contextMenuStripErrorHistory";
			resources.ApplyResources(this.contextMenuStripAlarmHistory, "contextMenuStripAlarmHistory");
			// 
			// menuitemAlarmHistoryRefresh
			// 
			this.menuitemAlarmHistoryRefresh.Name = "menuitemAlarmHistoryRefresh";
			resources.ApplyResources(this.menuitemAlarmHistoryRefresh, "menuitemAlarmHistoryRefresh");
			this.menuitemAlarmHistoryRefresh.Click += new System.EventHandler(this.menuitemAlarmHistoryRefresh_Click);
			// 
			// menuitemAlarmHistoryErase
			// 
			this.menuitemAlarmHistoryErase.Name = "menuitemAlarmHistoryErase";
			resources.ApplyResources(this.menuitemAlarmHistoryErase, "menuitemAlarmHistoryErase");
			this.menuitemAlarmHistoryErase.Click += new System.EventHandler(this.menuitemAlarmHistoryErase_Click);
			// 
			// SubFormAlarmHistory
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.listViewErrorHistory);
			this.MinimizeBox = false;
			this.Name = "SubFormAlarmHistory";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.SubFormAlarmHistory_Load);
			this.contextMenuStripAlarmHistory.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		private ToolStripSeparator toolStripMenuItem1;
		/// <summary>
		/// Its context menu holds the refresh and erase items, wired up in InitializeComponent.
		/// </summary>
		private ListView listViewErrorHistory;
		private ContextMenuStrip contextMenuStripAlarmHistory;
		private ToolStripMenuItem menuitemAlarmHistoryRefresh;
		private ToolStripMenuItem menuitemAlarmHistoryErase;
	}
}
