/*
 * Shows the connected device's alarm history in a details-mode ListView. On load, and again on
 * Refresh or after a successful Erase, UpdateViewData reads entries one index at a time with
 * Command_GetErrorCodeHistory until a read returns false. The subversion from the first entry
 * picks the column layout. The rows are built in a list and added in one batch. Erase writes the
 * value 49 to the command object and then reloads the list. All device access goes through the
 * shared VCPComm_Manager instance taken in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using USB_VCP_V1;

namespace USBTools
{
    public partial class SubFormAlarmHistory : Form, ISubForm
    {
        /// <summary>
        /// Singleton manager used for the connection check, the comm commands, the command object
        /// id and error-text translation.
        /// </summary>
        readonly VCPComm_Manager m_Manager;
        /// <summary>
        /// Each value is a subitem position, so COL_INDEX (0) is the item's own text and MAX_COLS
        /// (8) is the column count used to pad rows; there is no slot for errData[2].
        /// </summary>
        enum ALARMHISTORYVIEW_COLUMNS
        {
            COL_INDEX,
            COL_CURRTIME,
            COL_CODE,
            COL_DETAIL,
            COL_DATA1,
            COL_DATA2,
            COL_DATA4,
            COL_DATA5,
            MAX_COLS
        }
        public SubFormAlarmHistory()
        {
            InitializeComponent();
            m_Manager = VCPComm_Manager.Instance;

            // DoubleBuffered is not public on ListView, so it is set through reflection to cut
            // flicker while the list is rebuilt.
            listViewErrorHistory.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(listViewErrorHistory, true, null);
            listViewErrorHistory.View = View.Details;
            listViewErrorHistory.FullRowSelect = true;
            listViewErrorHistory.MultiSelect = false;
        }

        private void SubFormAlarmHistory_Load(object sender, EventArgs e)
        {
            listViewErrorHistory.Columns.Clear();
            // These columns only stay visible when UpdateViewData does nothing (disconnected),
            // because its ListView.Clear removes columns as well as items.
            listViewErrorHistory.Columns.AddRange(new ColumnHeader[] {
                new ColumnHeader() { Text="Index"}, new ColumnHeader(), new ColumnHeader() { Text="Code"}, new ColumnHeader() { Text="Detail"},
                new ColumnHeader(), new ColumnHeader() , new ColumnHeader(), new ColumnHeader()
            }); ;

            StartInitialLoading();
        }

        private void menuitemAlarmHistoryRefresh_Click(object sender, EventArgs e)
        {
            // When disconnected, UpdateViewData returns at once, so the list stays empty under its
            // current columns.
            listViewErrorHistory.Items.Clear();
            UpdateViewData();
        }

        private void menuitemAlarmHistoryErase_Click(object sender, EventArgs e)
        {
            if (m_Manager.IsConnected())
            {
                if (MessageBox.Show(Properties.Resources.MESSAGE_ERASE_ALARM_HISTORY, Properties.Resources.TITLE_WND_ERROR_HISTORY, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    byte abortCode;
                    // On failure, abortCode receives the device's reason, which is used below to
                    // build the error text.
                    if (m_Manager.Comm.Command_WriteObject(m_Manager.Objects.OBJ_COMMAND.ID, 49, out abortCode))
                    {
                        // If the first history read then fails, UpdateViewData leaves a cleared
                        // view with no columns at all.
                        UpdateViewData();
                        MessageBox.Show(Properties.Resources.MESSAGE_ERASE_ALARM_HISTORY_DONE, Properties.Resources.TITLE_WND_ERROR_HISTORY);
                    }
                    else
                    {
                        string addErrMessage = FormMain.GetObjectWriteErrorMessage(abortCode);
                        // An empty detail string means only the generic erase-failure text is
                        // shown; otherwise both are merged through the format resource.
                        if (addErrMessage.Length > 0)
                        {
                            addErrMessage = string.Format(Properties.Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Properties.Resources.MESSAGE_HISTORY_ERASE_FAIL, addErrMessage);
                        }
                        else
                        {
                            addErrMessage = Properties.Resources.MESSAGE_HISTORY_ERASE_FAIL;
                        }
                        MessageBox.Show(addErrMessage, Properties.Resources.TITLE_WND_ERROR_HISTORY, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.MESSAGE_DISCONNECTED, Properties.Resources.TITLE_WND_ERROR_HISTORY, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void StartInitialLoading()
        {
            UpdateViewData();
        }

        public void CyclicUpdateViewData()
        {
           
        }

        void UpdateViewData()
        {
            // When not connected, nothing is touched and the view keeps its previous content.
            if (m_Manager.IsConnected())
            {
                listViewErrorHistory.BeginUpdate();
                listViewErrorHistory.Clear();

                // Passed by ref to each read; its value after the call is what legacy rows show
                // and what gets incremented for the next read.
                byte index = 0;
                byte subver;
                ushort errCode;
                TimeSpan errCurrTime;
                uint errPORTime;
                uint[] errData;

                // If this first read fails, no columns or rows are added, so the view ends up
                // blank.
                if (m_Manager.Comm.Command_GetErrorCodeHistory(ref index, out subver, out errCode, out errCurrTime, out errPORTime, out errData) )
                {
                    // Only the first entry's subversion picks the headers, but each row's layout
                    // below follows the subversion of its own read.
                    if (subver == 1)
                    {
                        listViewErrorHistory.Columns.AddRange(new ColumnHeader[] {
                            new ColumnHeader() { Text="Lifetime"}, new ColumnHeader() { Text="Time"}, new ColumnHeader() { Text="Code"}, new ColumnHeader() { Text="Description"},
                            new ColumnHeader() { Text="CMDPOS"}, new ColumnHeader() { Text="ACTPOS" }, new ColumnHeader() { Text="Current"}, new ColumnHeader() { Text="Load"}
                        });
                    }
                    else
                    {
                        listViewErrorHistory.Columns.AddRange(new ColumnHeader[] {
                            new ColumnHeader() { Text="Index"}, new ColumnHeader(), new ColumnHeader() { Text="Code"}, new ColumnHeader() { Text="Description"},
                            new ColumnHeader(), new ColumnHeader() , new ColumnHeader(), new ColumnHeader()
                        });
                    }
                    List<ListViewItem> outlist = new List<ListViewItem>();
                    do
                    {
                        ListViewItem item = new ListViewItem();
                        string errDetail;

                        // Code 0x1F4 (500) is labelled "(0x7500)"; any other code is OR'ed with
                        // 0xFF00, so 0x0012 shows as "(0xFF12)" and 0x1234 as "(0xFF34)".
                        if (errCode == 0x1f4)
                        {
                            //error code level 2 (0x75xx)
                            errDetail = string.Format("(0x7500) {0}", m_Manager.LogTranslator.TranslateErrorCodeMessage(0x1f4));
                        }
                        else
                        {
                            //error code level 3 (others)
                            errDetail = string.Format("(0x{0:X4}) {1}", errCode | 0xFF00, m_Manager.LogTranslator.TranslateErrorCodeMessage(errCode));
                        }

                        if (subver == 1)
                        {
                            string porTimeStr;
                            // The limit is 3650 days, i.e. 315,360,000 seconds. Larger values are
                            // taken as seconds since 2000-01-01; ToLocalTime treats that
                            // unspecified-kind value as UTC. Smaller values are shown as a
                            // duration, e.g. 3661 gives "01:01:01".
                            if (errPORTime > TimeSpan.FromDays(10 * 365).TotalSeconds)
                            {
                                DateTime porDateTime = new DateTime(2000, 1, 1).AddSeconds(errPORTime);
                                porTimeStr = porDateTime.ToLocalTime().ToString("G", CultureInfo.CurrentUICulture);
                            }
                            else
                            {
                                porTimeStr = string.Format(Properties.Resources.MESSAGE_HISTORY_POR_TIMEFORMAT, TimeSpan.FromSeconds(errPORTime).ToString("c"));
                            }
                            // A new ListViewItem already has one subitem, so 7 empty ones are
                            // added to reach all 8 columns.
                            item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int)ALARMHISTORYVIEW_COLUMNS.MAX_COLS - item.SubItems.Count).ToArray());
                            // Under the subversion-1 headers, position 0 is "Lifetime" and gets
                            // errCurrTime, e.g. "1.02:03:04"; position 1 ("Time") gets the
                            // power-on string.
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_INDEX].Text = errCurrTime.ToString("c");
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_CODE].Text = errCode.ToString();
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DETAIL].Text = errDetail;
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_CURRTIME].Text = porTimeStr;
                            // The casts to int show values as signed, so 0xFFFFFFFF appears as -1;
                            // errData must hold at least five elements.
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA1].Text = ((int)errData[0]).ToString();
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA2].Text = ((int)errData[1]).ToString();
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA4].Text = ((int)errData[3]).ToString();
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DATA5].Text = ((int)errData[4]).ToString();
                        }
                        else
                        {
                            // One plus three subitems covers positions 0, 2 and 3, the only ones
                            // filled for legacy rows.
                            item.SubItems.AddRange(new string[] { "", "", "" });
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_INDEX].Text = index.ToString();
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_CODE].Text = errCode.ToString();
                            item.SubItems[(int)ALARMHISTORYVIEW_COLUMNS.COL_DETAIL].Text = errDetail;
                        }
                        outlist.Add(item);

                        // This is a byte, so after 255 it wraps back to 0.
                        index++;
                        
                    } while (m_Manager.Comm.Command_GetErrorCodeHistory(ref index, out subver, out errCode, out errCurrTime, out errPORTime, out errData));
                    // Adding all rows in one call inside BeginUpdate avoids a redraw per row.
                    listViewErrorHistory.Items.AddRange(outlist.ToArray());

                    //In case of AutoResize for all content, the calculated column width may be too small.
                    foreach (var item in listViewErrorHistory.Columns)
                    {
                        ((ColumnHeader)item).AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        ((ColumnHeader)item).AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                    }
                    // HeaderSize on the last column stretches it to fill the rest of the view, so
                    // it is sized to its content once more.
                    if (listViewErrorHistory.Columns.Count > 0)
                    {
                        listViewErrorHistory.Columns[listViewErrorHistory.Columns.Count - 1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }

                // Pairs with BeginUpdate above; both run only in the connected branch.
                listViewErrorHistory.EndUpdate();
            }
        }
    }
}
