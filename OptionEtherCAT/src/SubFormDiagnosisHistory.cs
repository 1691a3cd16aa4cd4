/*
 * Shows the connected device's diagnosis history in a list view, newest entry first, with a
 * context menu that refreshes the list and filters it by info, warning and error. The form's Load
 * handler starts loading through StartInitialLoading, which queues LoadDiagHistory behind the
 * EtherCAT object loading when connected and calls it directly otherwise. LoadDiagHistory reads
 * the history into m_DiagMap only while connected, then UpdateDiagTable rebuilds the rows from
 * that map. The three show flags are shared state: the menu items toggle them, the Opening handler
 * copies them into the check marks, and each toggle redraws from the map already loaded without
 * reading the device again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using USB_VCP_V1;

namespace OptionEtherCAT
{
    public partial class SubFormDiagnosisHistory : Form, ISubForm
    {
        /// <summary>
        /// Values index the item's SubItems, with COL_TYPE being subitem 0 (the item's own Text);
        /// MAX_COLS is the column count, so adding MAX_COLS - 1 = 2 empty subitems to a new item
        /// gives it 3 cells.
        /// </summary>
        private enum DIAGNOSISVIEW_COLUMNS
        {
            COL_TYPE,
            COL_TIME,
            COL_MSG,
            MAX_COLS
        }

        private readonly VCPComm_Manager m_Manager;
        /// <summary>
        /// Explicit cast, so construction throws InvalidCastException if the manager's network is
        /// another type.
        /// </summary>
        private readonly VCPComm_EtherCAT m_EtherCAT;

        /// <summary>
        /// Stays null until a load happens while connected, and is not cleared when the connection
        /// drops.
        /// </summary>
        private DiagHistoryMapAnalyzer m_DiagMap = null;

        /// <summary>
        /// All three message types are shown until the user toggles them.
        /// </summary>
        private bool m_bShowDiagInfo = true;
        private bool m_bShowDiagWarning = true;
        private bool m_bShowDiagError = true;

        public SubFormDiagnosisHistory()
        {
            InitializeComponent();

            m_Manager = VCPComm_Manager.Instance;
            m_EtherCAT = (VCPComm_EtherCAT)m_Manager.Network;

            // DoubleBuffered is protected on ListView, so it is set through reflection to cut
            // flicker when the rows are rebuilt.
            listViewDiagnosis.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(listViewDiagnosis, true, null);
            listViewDiagnosis.View = View.Details;
            listViewDiagnosis.FullRowSelect = true;
            listViewDiagnosis.MultiSelect = false;
            listViewDiagnosis.SmallImageList = new ImageList();
            // Image order must match msg.Type, which UpdateDiagTable uses directly as ImageIndex:
            // 0 info, 1 warning, 2 error.
            listViewDiagnosis.SmallImageList.Images.AddRange(new Image[] { Properties.Resources.icon_info, Properties.Resources.icon_warning, Properties.Resources.icon_error });
        }

        private void SubFormDiagnosisHistory_Load(object sender, EventArgs e)
        {
            // Column order here must match DIAGNOSISVIEW_COLUMNS.
            listViewDiagnosis.Columns.Clear();
            listViewDiagnosis.Columns.AddRange(new ColumnHeader[] {
                new ColumnHeader { Text = Properties.Resources.KEYWORD_ECATDIAG_TYPE },
                new ColumnHeader { Text = Properties.Resources.KEYWORD_ECATDIAG_TIME },
                new ColumnHeader { Text = Properties.Resources.KEYWORD_ECATDIAG_MSG },
            });

            StartInitialLoading();
        }

        private void contextMenuStripDiagHistory_Opening(object sender, CancelEventArgs e)
        {
            // The Click handlers flip the flags rather than the check marks, so the marks are
            // refreshed from the flags each time the menu opens.
            menuitemDiagHistoryShowInfo.Checked = m_bShowDiagInfo;
            menuitemDiagHistoryShowWarning.Checked = m_bShowDiagWarning;
            menuitemDiagHistoryShowError.Checked = m_bShowDiagError;
        }

        private void menuitemDiagHistoryRefresh_Click(object sender, EventArgs e)
        {
            // Cleared first because UpdateDiagTable does nothing while disconnected, which leaves
            // the list empty instead of showing stale rows.
            listViewDiagnosis.Items.Clear();
            this.LoadDiagHistory();
        }

        private void menuitemDiagHistoryShowInfo_Click(object sender, EventArgs e)
        {
            m_bShowDiagInfo = !m_bShowDiagInfo;
            this.UpdateDiagTable();
        }

        private void menuitemDiagHistoryShowWarning_Click(object sender, EventArgs e)
        {
            m_bShowDiagWarning = !m_bShowDiagWarning;
            this.UpdateDiagTable();
        }

        private void menuitemDiagHistoryShowError_Click(object sender, EventArgs e)
        {
            m_bShowDiagError = !m_bShowDiagError;
            this.UpdateDiagTable();
        }

        #region ISubForm
        public void StartInitialLoading()
        {
            if (m_Manager.IsConnected())
            {
                // Passed as a callback so the history is read once the pending object loading has
                // run.
                m_EtherCAT.ECATObjects.AddLoadingQueueObjectList(this.LoadDiagHistory);
            }
            else
            {
                this.LoadDiagHistory();
            }
        }

        public void CyclicUpdateViewData()
        {
            // Not used
        }
        #endregion // ISubForm

        private void LoadDiagHistory()
        {
            // When disconnected, m_DiagMap keeps whatever the last connected load produced.
            if (m_Manager.IsConnected())
            {
                m_DiagMap = DiagHistoryMapAnalyzer.LoadDiagHistory(m_Manager);
            }
            this.UpdateDiagTable();
        }

        private void UpdateDiagTable()
        {
            // With no connection, no map or no messages, the table is left exactly as it is.
            if (m_Manager.IsConnected() && m_DiagMap != null && m_DiagMap.DiagMessages.Count > 0)
            {
                List<DiagHistoryMapAnalyzer.DiagMessage> messages = m_DiagMap.DiagMessages;
                Dictionary<ushort, string> diagnosisMessages = m_EtherCAT.ECATObjects.DiagnosisMessages;

                listViewDiagnosis.BeginUpdate();
                listViewDiagnosis.Items.Clear();
                List<ListViewItem> items = new List<ListViewItem>();
                for (int i = 0; i < messages.Count; i++)
                {
                    // Walks the map backwards: with 3 messages, i = 0 reads index 2, so the last
                    // stored entry appears at the top.
                    DiagHistoryMapAnalyzer.DiagMessage msg = messages[messages.Count - 1 - i];
                    if (msg == null)
                    {
                        // Not used. Skip adding this item.
                        continue;
                    }
                    
                    if (msg.Type == 0 && !m_bShowDiagInfo)
                    {
                        // Ignore info message.
                        continue;
                    }
                    if (msg.Type == 1 && !m_bShowDiagWarning)
                    {
                        // Ignore warning message.
                        continue;
                    }
                    // Any type of 2 or above counts as an error, both here and for the label
                    // below.
                    if (msg.Type >= 2 && !m_bShowDiagError)
                    {
                        // Ignore error message.
                        continue;
                    }

                    ListViewItem item = new ListViewItem();
                    item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int)DIAGNOSISVIEW_COLUMNS.MAX_COLS - 1).ToArray());
                    item.ImageIndex = (int)msg.Type;

                    if (msg.Type == 0)
                    {
                        item.Text = Properties.Resources.KEYWORD_ECATDIAG_INFO;
                    }
                    else if (msg.Type == 1)
                    {
                        item.Text = Properties.Resources.KEYWORD_ECATDIAG_WARNING;
                    }
                    else
                    {
                        item.Text = Properties.Resources.KEYWORD_ECATDIAG_ERROR;
                    }

                    string strTime;
                    if (msg.Time != 0)
                    {
                        uint seconds = (uint)(msg.Time / (1000 * 1000 * 1000)); // Convert to seconds.
                        // The threshold is 3650 days, or 315,360,000 seconds; larger values are
                        // read as seconds since 2000-01-01, and smaller ones as time since
                        // power-on.
                        if (seconds > TimeSpan.FromDays(365 * 10).TotalSeconds) // 10 Years in seconds.
                        {
                            // Assume time has been synced.
                            DateTime dt = new DateTime(2000, 1, 1).AddSeconds(seconds);
                            strTime = dt.ToLocalTime().ToString("G", System.Globalization.CultureInfo.CurrentUICulture);
                        }
                        else
                        {
                            // Assume time has not been synced.
                            strTime = string.Format(Properties.Resources.MESSAGE_HISTORY_POR_TIMEFORMAT, TimeSpan.FromSeconds(seconds).ToString("c")); // Show as '[DAY.]hh:mm:ss'
                        }
                    }
                    else
                    {
                        // A time of zero is shown as "-".
                        strTime = "-";
                    }
                    item.SubItems[(int)DIAGNOSISVIEW_COLUMNS.COL_TIME].Text = strTime;

                    string strMessage = "";
                    // Codes missing from the text table, or mapped to an empty string, show only
                    // the hex code, for example "(0x01A2)".
                    if (diagnosisMessages.ContainsKey(msg.Msg))
                    {
                        strMessage = diagnosisMessages[msg.Msg];
                    }
                    item.SubItems[(int)DIAGNOSISVIEW_COLUMNS.COL_MSG].Text = ((strMessage.Length > 0) ? string.Format("(0x{0:X4}) {1}", msg.Msg, strMessage) : string.Format("(0x{0:X4})", msg.Msg));

                    items.Add(item);
                }
                listViewDiagnosis.Items.AddRange(items.ToArray());
                foreach (ColumnHeader col in listViewDiagnosis.Columns)
                {
                    col.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    // Content sizing followed by header sizing keeps the header text from being
                    // cut off.
                    col.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
                if (listViewDiagnosis.Columns.Count > 0)
                {
                    // HeaderSize on the last column stretches it to fill the remaining width, so
                    // it is sized to its content again.
                    listViewDiagnosis.Columns[listViewDiagnosis.Columns.Count - 1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                }
                listViewDiagnosis.EndUpdate();
            }
        }
    }
}
