/*
 * Samples EtherCAT packet timing from the device on a worker thread and plots it as a rotated
 * scatter chart, with min/max and event marker lines and status-bar counters. StartThread checks
 * the slave and reads its sync mode and cycle time, sets up the axes, then starts
 * thrReadPacketTiming. The thread appends DATA_POINT records to m_lstDataPoints and, about once a
 * second, copies statistics objects into the counter fields. On the UI thread, timerUpdate_Tick
 * drains the list through UpdateTimingGraphDCSync or UpdateTimingGraphSMEvent and refreshes only
 * the labels whose values changed. The list is shared and guarded by locking on itself; the
 * counter fields and the m_bRunningThread flag are read and written from both threads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using USB_VCP_V1;
using DevExpress.XtraCharts;

namespace OptionEtherCAT
{
    public partial class FormPacketTiming : Form
    {
        /// <summary>
        /// Singleton manager; the timer reads its connection state to close the form on disconnect.
        /// </summary>
        readonly VCPComm_Manager m_Manager;
        /// <summary>
        /// The manager's network cast to the EtherCAT type; all device reads and writes go through
        /// its Comm object.
        /// </summary>
        readonly VCPComm_EtherCAT m_EtherCAT;

        /// <summary>
        /// Cycle time in microseconds, since axis labels use the "{V}us" pattern. The 1000 default
        /// sets the axis range on Load; StartThread replaces it with the device value.
        /// </summary>
        private uint m_nCycleTime = 1000;
        /// <summary>
        /// Seconds of history kept on the chart; together with the cycle time it sets
        /// m_nMaxPointCount.
        /// </summary>
        private uint m_nDisplayTime = 1;
        private bool m_bDCSyncMode;
        private bool m_bShowMinMax = true;
        private ConstantLine m_lineMin;
        private ConstantLine m_lineMax;
        /// <summary>
        /// Ring size for chart points, e.g. 1 s * 1000000 / 1000 us cycle = 1000 points.
        /// </summary>
        private uint m_nMaxPointCount;
        /// <summary>
        /// Ring write position in series1.Points. It is pre-incremented before use and wraps to 0
        /// at m_nMaxPointCount, so once the series is full, old points are overwritten in place
        /// rather than added.
        /// </summary>
        private int m_seriesPntIndex;
        private ConstantLine m_lineEventPrev;
        private ConstantLine m_lineEventCurr;
        private ConstantLine m_lineEventNext;
        private bool m_bShowTwoCycle;
        /// <summary>
        /// Each "Backup" field holds the last value shown in its label. Starting at uint.MaxValue
        /// guarantees the first comparison differs, because the values come from 16-bit reads and
        /// can never reach it.
        /// </summary>
        private uint m_nPacketMissCountBackup = uint.MaxValue;
        private uint m_nPacketMissCountValue;
        private uint m_nPacketOverlappedCountBackup = uint.MaxValue;
        private uint m_nPacketOverlappedCountValue;
        private uint m_nPacketTimingDiffAvgBackup = uint.MaxValue;
        private uint m_nPacketTimingDiffAvg;
        private uint m_nPacketTimingDiffMinBackup = uint.MaxValue;
        private uint m_nPacketTimingDiffMin;
        private uint m_nPacketTimingDiffMaxBackup = uint.MaxValue;
        private uint m_nPacketTimingDiffMax;
        private bool m_bRunningThread;
        private Thread threadMonitoring;
        /// <summary>
        /// Producer/consumer queue between the worker thread and the timer; every Add, Clear,
        /// indexer read and RemoveRange locks on the list itself.
        /// </summary>
        private List<DATA_POINT> m_lstDataPoints = new List<DATA_POINT>();
        /// <summary>
        /// Countdown set to 10 by a DC-miss record; while it is non-zero, the next single DC points
        /// are drawn shifted and red, and it goes down by one for each.
        /// </summary>
        private uint m_nPacketDelayMark;

        /// <summary>
        /// One decoded timing sample: x is a position from 99 down to 0 that spreads points across
        /// the argument axis, and count tells how many of y1/y2 are valid. A count of 0 marks a
        /// missed DC packet.
        /// </summary>
        private struct DATA_POINT
        {
            public int x;
            public int y1;
            public int y2;
            public int count;

            /// <summary>
            /// Single-value sample, count 1.
            /// </summary>
            public DATA_POINT(int x, int y)
            {
                this.x = x;
                y1 = y;
                y2 = 0;
                count = 1;
            }

            /// <summary>
            /// Two-value sample, count 2. DC mode stores the sync difference and sync plus event
            /// difference; SM mode stores the total and the event difference.
            /// </summary>
            public DATA_POINT(int x, int y1, int y2)
            {
                this.x = x;
                this.y1 = y1;
                this.y2 = y2;
                count = 2;
            }
        }

        /// <summary>
        /// The cast below requires the manager's current network to be the EtherCAT type, otherwise
        /// construction throws.
        /// </summary>
        public FormPacketTiming()
        {
            InitializeComponent();
            m_Manager = VCPComm_Manager.Instance;
            m_EtherCAT = (VCPComm_EtherCAT)m_Manager.Network;
            m_bRunningThread = false;
            threadMonitoring = null;
        }

        /// <summary>
        /// Replaces the axis constant lines with five owned lines, all hidden until a run starts,
        /// and fixes both axis ranges so the chart does not rescale as points arrive.
        /// </summary>
        private void FormPacketTiming_Load(object sender, EventArgs e)
        {
            XYDiagram xyDiagram = (XYDiagram)chartControlTiming.Diagram;
            xyDiagram.AxisY.ConstantLines.Clear();
            m_lineMin = new ConstantLine();
            m_lineMin.Title.Alignment = ConstantLineTitleAlignment.Near;
            m_lineMin.Title.ShowBelowLine = true;
            m_lineMin.Visible = false;
            m_lineMax = new ConstantLine();
            m_lineMax.Title.Alignment = ConstantLineTitleAlignment.Far;
            m_lineMax.Title.ShowBelowLine = false;
            m_lineMax.Visible = false;
            m_lineEventPrev = new ConstantLine();
            m_lineEventPrev.Title.Text = Properties.Resources.KEYWORD_ECATPACKET_PREVDC;
            m_lineEventPrev.Title.Alignment = ConstantLineTitleAlignment.Far;
            m_lineEventPrev.Title.ShowBelowLine = true;
            m_lineEventPrev.Color = Color.Black;
            m_lineEventPrev.LineStyle.Thickness = 3;
            m_lineEventPrev.Visible = false;
            m_lineEventCurr = new ConstantLine();
            m_lineEventCurr.Title.Text = Properties.Resources.KEYWORD_ECATPACKET_CURRDC;
            m_lineEventCurr.Title.Alignment = ConstantLineTitleAlignment.Far;
            m_lineEventCurr.Color = Color.Black;
            m_lineEventCurr.LineStyle.Thickness = 3;
            m_lineEventCurr.Visible = false;
            m_lineEventNext = new ConstantLine();
            m_lineEventNext.Title.Text = Properties.Resources.KEYWORD_ECATPACKET_NEXTDC;
            m_lineEventNext.Title.Alignment = ConstantLineTitleAlignment.Near;
            m_lineEventNext.Color = Color.Black;
            m_lineEventNext.LineStyle.Thickness = 3;
            m_lineEventNext.Visible = false;
            // Rotation swaps the axes, so time values run horizontally and the 0..99 sample
            // positions run vertically.
            xyDiagram.Rotated = true;
            xyDiagram.AxisY.ConstantLines.Add(m_lineMin);
            xyDiagram.AxisY.ConstantLines.Add(m_lineMax);
            xyDiagram.AxisY.ConstantLines.Add(m_lineEventPrev);
            xyDiagram.AxisY.ConstantLines.Add(m_lineEventCurr);
            xyDiagram.AxisY.ConstantLines.Add(m_lineEventNext);
            // Reversed, so in DC mode the current DC event at 0 sits on the right and earlier
            // times extend to the left.
            xyDiagram.AxisY.Reverse = true;
            xyDiagram.AxisY.VisualRange.SetMinMaxValues(0, m_nCycleTime);
            xyDiagram.AxisY.VisualRange.SideMarginsValue = 0.0;
            xyDiagram.AxisY.VisualRange.Auto = false;
            xyDiagram.AxisY.WholeRange.SetMinMaxValues(0, m_nCycleTime);
            xyDiagram.AxisY.WholeRange.Auto = false;
            xyDiagram.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            // Margins of 15 around the 0..99 positions that the worker thread generates.
            xyDiagram.AxisX.VisualRange.SetMinMaxValues(-15, 115);
            xyDiagram.AxisX.VisualRange.Auto = false;
            xyDiagram.AxisX.WholeRange.AutoSideMargins = false;
            xyDiagram.AxisX.WholeRange.SideMarginsValue = 2;
            xyDiagram.AxisX.WholeRange.SetMinMaxValues(-15, 115);
            xyDiagram.AxisX.WholeRange.Auto = false;
            xyDiagram.AxisY.Label.TextPattern = "{V}us";

            Series series1 = chartControlTiming.Series[0];
            series1.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.True;
            ((PointSeriesView)series1.View).PointMarkerOptions.Size = 4;

            // Min/max display starts on to match m_bShowMinMax.
            toolStripButtonShowMinMax.Checked = true;

            // Without packet timing support, both run buttons stay disabled and the timer is never
            // started, so no polling or disconnect check happens for this form.
            if (!m_EtherCAT.isCMD_Available_EtherCATPacketTiming)
            {
                toolStripButtonStart.Enabled = false;
                toolStripButtonStop.Enabled = false;
                MessageBox.Show(Properties.Resources.MESSAGE_PACKETTIMING_NOT_SUPPORT, Properties.Resources.TITLE_ECAT_PACKET_TIMING, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else timerUpdate.Start();
        }

        /// <summary>
        /// Stops the worker before the form goes away so it no longer touches the shared list or
        /// chart state.
        /// </summary>
        private void FormPacketTiming_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopThread();
        }

        #region UI-SpecificEvent
        /// <summary>
        /// Runs every 150 ms on the UI thread. It closes the form on disconnect, otherwise drains
        /// queued samples into the chart and refreshes the status labels.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            if (!m_Manager.IsConnected())
            {
                Close();
                return;
            }

            // The change checks keep label text from being rewritten on every tick when the
            // counters have not moved.
            if (m_bRunningThread && m_lstDataPoints.Count > 0)
            {
                if (m_bDCSyncMode)
                {
                    UpdateTimingGraphDCSync();
                    if (m_nPacketMissCountBackup != m_nPacketMissCountValue)
                    {
                        m_nPacketMissCountBackup = m_nPacketMissCountValue;
                        toolStripStatusLabelPacketMissValue.Text = m_nPacketMissCountValue.ToString();
                    }
                    if (m_nPacketOverlappedCountBackup != m_nPacketOverlappedCountValue)
                    {
                        m_nPacketOverlappedCountBackup = m_nPacketOverlappedCountValue;
                        toolStripStatusLabelPacketDoubleValue.Text = m_nPacketOverlappedCountValue.ToString();
                    }
                }
                else
                {
                    UpdateTimingGraphSMEvent();
                }
                
                if (m_nPacketTimingDiffAvgBackup != m_nPacketTimingDiffAvg)
                {
                    m_nPacketTimingDiffAvgBackup = m_nPacketTimingDiffAvg;
                    toolStripStatusLabelAvgValue.Text = m_nPacketTimingDiffAvg.ToString();
                }
                if (m_nPacketTimingDiffMinBackup != m_nPacketTimingDiffMin)
                {
                    m_nPacketTimingDiffMinBackup = m_nPacketTimingDiffMin;
                    toolStripStatusLabelMinValue.Text = m_nPacketTimingDiffMin.ToString();
                }
                if (m_nPacketTimingDiffMaxBackup != m_nPacketTimingDiffMax)
                {
                    m_nPacketTimingDiffMaxBackup = m_nPacketTimingDiffMax;
                    toolStripStatusLabelMaxValue.Text = m_nPacketTimingDiffMax.ToString();
                }
            }

            // Detects that the worker ended on its own, after ten empty reads in a row or a stop,
            // and restores the buttons locked by StartThread.
            if (!m_bRunningThread && !toolStripButtonStart.Enabled)
            {
                toolStripButtonStart.Enabled = true;
                toolStripButtonStop.Enabled = false;
                toolStripButtonDualSide.Enabled = true;
            }
        }

        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            StartThread();
        }

        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            StopThread();
        }

        /// <summary>
        /// Asks the device to reset its timing statistics, then clears the chart and the local
        /// counters. Min/max lines go back to the int.MaxValue/int.MinValue sentinels so the next
        /// batch sets them.
        /// </summary>
        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            ushort nErrorCode = 0;
            byte[] nValue = { 0x63, 0x6C, 0x72, 0x00 };
            // The write result and error code are not checked; the local reset below runs in any
            // case.
            m_EtherCAT.Comm.Command_ECAT_WriteObjectBuffer(0x2023, 0x1, ref nErrorCode, nValue, 50);

            chartControlTiming.Series[0].Points.Clear();
            // m_seriesPntIndex is not reset here. With the series empty, points are appended until
            // the index wraps, then reuse starts from slot 0, so the series still stays within
            // m_nMaxPointCount.
            m_lineMin.AxisValue = int.MaxValue;
            m_lineMax.AxisValue = int.MinValue;
            m_lineMin.Visible = m_lineMax.Visible = true;
            toolStripStatusLabelMinValue.Text = "";
            toolStripStatusLabelMaxValue.Text = "";
            m_nPacketDelayMark = 0;
            m_nPacketMissCountValue = 0;
            m_nPacketMissCountBackup = uint.MaxValue;
            toolStripStatusLabelPacketMissValue.Text = "";
            m_nPacketOverlappedCountValue = 0;
            m_nPacketOverlappedCountBackup = uint.MaxValue;
            toolStripStatusLabelPacketDoubleValue.Text = "";
        }

        /// <summary>
        /// Only toggles the check state. StartThread reads it into m_bShowTwoCycle, and the button
        /// is disabled while a run is active.
        /// </summary>
        private void toolStripButtonDualSide_Click(object sender, EventArgs e)
        {
            toolStripButtonDualSide.Checked = !toolStripButtonDualSide.Checked;
        }

        /// <summary>
        /// Shows or hides the min/max lines and labels; the lines reappear right away only during a
        /// run.
        /// </summary>
        private void toolStripButtonShowMinMax_Click(object sender, EventArgs e)
        {
            toolStripButtonShowMinMax.Checked = !toolStripButtonShowMinMax.Checked;
            if (toolStripButtonShowMinMax.Checked)
            {
                m_bShowMinMax = true;
                // When idle, the lines stay hidden; StartThread sets their visibility from
                // m_bShowMinMax.
                if(m_bRunningThread)
                    m_lineMin.Visible = m_lineMax.Visible = true;
                toolStripStatusLabelMinName.Visible = toolStripStatusLabelMinValue.Visible = true;
                toolStripStatusLabelMaxName.Visible = toolStripStatusLabelMaxValue.Visible = true;
            }
            else
            {
                m_bShowMinMax = false;
                m_lineMin.Visible = m_lineMax.Visible = false;
                toolStripStatusLabelMinName.Visible = toolStripStatusLabelMinValue.Visible = false;
                toolStripStatusLabelMaxName.Visible = toolStripStatusLabelMaxValue.Visible = false;
            }
        }
        #endregion

        #region UTIL-Method
        /// <summary>
        /// Returns false after showing an error unless the slave status is 8, the sync type reads
        /// back, and a cycle time in the 250..16000 us range reads back. bDCSyncType is true only
        /// for a sync-type value of 2. nCycletime is meaningful only when the method returns true.
        /// </summary>
        private bool CheckMonitoringAvailable(out bool bDCSyncType, out uint nCycletime)
        {
            byte[] nValue;
            bDCSyncType = false;        //SM-Event-Base
            nCycletime = 0;
            ushort nErrCode = 0;

            //1. Check ESM-OP
            if (m_EtherCAT.Status_ESM != 8)
            {
                // Any ESM status other than 8 stops monitoring here.
                MessageBox.Show(Properties.Resources.MESSAGE_PACKETTIMING_NOT_OP, Properties.Resources.TITLE_ECAT_PACKET_TIMING, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //2. Check SyncType
            if (!m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x1C32, 0x1, ref nErrCode, out nValue)
                || nErrCode != 0)
            {
                MessageBox.Show(Properties.Resources.MESSAGE_PACKETTIMING_SYNCTYPE1, Properties.Resources.TITLE_ECAT_PACKET_TIMING, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else bDCSyncType = (BitConverter.ToUInt16(nValue, 0) == 2);

            //3. Read Cycletime
            if (bDCSyncType)            //DC-Sync
            {
                // DC sync reads subindex 0xA and SM-event reads subindex 2. Both fill nValue for
                // the shared range check below, which needs at least four bytes.
                if (!m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x1C32, 0xA, ref nErrCode, out nValue)
                    || nErrCode != 0)
                {
                    MessageBox.Show(Properties.Resources.MESSAGE_PACKETTIMING_CYCLETIME, Properties.Resources.TITLE_ECAT_PACKET_TIMING, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else                        //SM-Event-Base
            {
                if (!m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x1C32, 0x2, ref nErrCode, out nValue)
                    || nErrCode != 0)
                {
                    MessageBox.Show(Properties.Resources.MESSAGE_PACKETTIMING_CYCLETIME, Properties.Resources.TITLE_ECAT_PACKET_TIMING, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
                
            //4.Check CycleRange
            nCycletime = BitConverter.ToUInt32(nValue, 0) / 1000;
            // The raw value is divided by 1000 before this check, e.g. 2000000 becomes 2000 us and
            // passes, while 100000 becomes 100 and fails.
            if (nCycletime < 250 || nCycletime > 16000)
            {
                MessageBox.Show(Properties.Resources.MESSAGE_PACKETTIMING_CYCLETIME, Properties.Resources.TITLE_ECAT_PACKET_TIMING, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing if a run is active. The order matters: mode, cycle time, ring size and
        /// sentinels are all set before the thread starts, because the thread reads them from its
        /// first iteration.
        /// </summary>
        private void StartThread()
        {
            if (!m_bRunningThread)
            {
                // A failed check leaves buttons and chart untouched.
                if (!CheckMonitoringAvailable(out bool bDCSync, out uint nCycle))
                    return;

                XYDiagram xyDiagram = (XYDiagram)chartControlTiming.Diagram;

                toolStripButtonStart.Enabled = false;
                toolStripButtonStop.Enabled = true;
                toolStripButtonDualSide.Enabled = false;
                m_bDCSyncMode = bDCSync;
                m_nCycleTime = nCycle;
                // Integer division, e.g. 1000000 / 250 = 4000 points at the fastest allowed cycle,
                // 1000000 / 16000 = 62 at the slowest.
                m_nMaxPointCount = (m_nDisplayTime * 1000000) / m_nCycleTime;
                m_bShowTwoCycle = toolStripButtonDualSide.Checked;
                chartControlTiming.Series[0].Points.Clear();
                // DC layout: previous event at cycle-1, current at 0, next at -(cycle-1). E.g.
                // cycle 1000 puts them at 999, 0 and -999; the next line only falls inside the
                // axis when the dual-side range -cycle..cycle is used.
                if (m_bDCSyncMode)
                {
                    xyDiagram.AxisY.Reverse = true;
                    if (m_bShowTwoCycle)
                    {
                        // Cast to long before negating, because negating a uint would wrap instead
                        // of going below zero.
                        xyDiagram.AxisY.VisualRange.SetMinMaxValues(-(long)m_nCycleTime, m_nCycleTime);
                        xyDiagram.AxisY.WholeRange.SetMinMaxValues(-(long)m_nCycleTime, m_nCycleTime);
                    }
                    else
                    {
                        xyDiagram.AxisY.VisualRange.SetMinMaxValues(0, m_nCycleTime);
                        xyDiagram.AxisY.WholeRange.SetMinMaxValues(0, m_nCycleTime);
                    }
                    m_lineEventPrev.Title.Text = Properties.Resources.KEYWORD_ECATPACKET_PREVDC;
                    m_lineEventPrev.AxisValue = m_nCycleTime - 1;
                    m_lineEventPrev.Visible = true;
                    m_lineEventCurr.Title.Text = Properties.Resources.KEYWORD_ECATPACKET_CURRDC;
                    m_lineEventCurr.AxisValue = 0;
                    m_lineEventCurr.Visible = true;
                    m_lineEventNext.Title.Text = Properties.Resources.KEYWORD_ECATPACKET_NEXTDC;
                    m_lineEventNext.AxisValue = -m_nCycleTime + 1;
                    m_lineEventNext.Visible = true;
                    toolStripButtonDualSide.Visible = true;
                    toolStripStatusLabelPacketMissName.Visible = true;
                    toolStripStatusLabelPacketMissValue.Visible = true;
                    toolStripStatusLabelPacketDoubleName.Visible = true;
                    toolStripStatusLabelPacketDoubleValue.Visible = true;
                }
                else //SM-Event
                {
                    // SM-event layout: a normal axis from 0 to twice the cycle, an untitled line
                    // at 0 and the current event line starting at one cycle.
                    // UpdateTimingGraphSMEvent later moves it to the last reported event
                    // difference.
                    xyDiagram.AxisY.Reverse = false;
                    xyDiagram.AxisY.VisualRange.SetMinMaxValues(0, m_nCycleTime * 2);
                    xyDiagram.AxisY.WholeRange.SetMinMaxValues(0, m_nCycleTime * 2);
                    m_lineEventPrev.Title.Text = "";
                    m_lineEventPrev.AxisValue = 0;
                    m_lineEventPrev.Visible = true;
                    m_lineEventCurr.Title.Text = Properties.Resources.KEYWORD_ECATPACKET_CURRSMEVENT;
                    // Miss and overlap counters exist only in DC mode, so their labels and the
                    // dual-side button are hidden here.
                    m_lineEventCurr.AxisValue = m_nCycleTime;
                    m_lineEventCurr.Visible = true;
                    m_lineEventNext.Visible = false;
                    toolStripButtonDualSide.Visible = false;
                    toolStripStatusLabelPacketMissName.Visible = false;
                    toolStripStatusLabelPacketMissValue.Visible = false;
                    toolStripStatusLabelPacketDoubleName.Visible = false;
                    toolStripStatusLabelPacketDoubleValue.Visible = false;
                }

                // Sentinels guarantee the first non-empty batch moves both min and max lines.
                m_seriesPntIndex = 0;
                m_lineMin.AxisValue = int.MaxValue;
                m_lineMax.AxisValue = int.MinValue;
                m_lineMin.Visible = m_lineMax.Visible = m_bShowMinMax;
                m_nPacketDelayMark = 0;
                m_nPacketMissCountBackup = uint.MaxValue;
                m_nPacketOverlappedCountBackup = uint.MaxValue;
                toolStripStatusLabelPacketMissValue.Text = "";
                toolStripStatusLabelPacketDoubleValue.Text = "";
                m_nPacketTimingDiffAvgBackup = uint.MaxValue;
                m_nPacketTimingDiffMinBackup = uint.MaxValue;
                m_nPacketTimingDiffMaxBackup = uint.MaxValue;
                toolStripStatusLabelAvgValue.Text = "";
                toolStripStatusLabelMinValue.Text = "";
                toolStripStatusLabelMaxValue.Text = "";

                // Set before Start so the worker's loop condition is already true when it begins.
                m_bRunningThread = true;
                threadMonitoring = new Thread(thrReadPacketTiming);
                threadMonitoring.Name = "threadMonitoring";
                threadMonitoring.Start();
            }
        }

        /// <summary>
        /// Clears the flag the worker loop polls, then waits up to one second for it to exit. It
        /// runs on every form close and is a no-op when no thread exists.
        /// </summary>
        private void StopThread()
        {
            m_bRunningThread = false;
            if (threadMonitoring != null)
            {
                // Abort is only reached when the worker does not exit within the second.
                if (!threadMonitoring.Join(1000))
                {
                    threadMonitoring.Abort();
                }
                threadMonitoring = null;
            }
        }

        /// <summary>
        /// Worker body. It discards about 20 cycles of stale device data, then polls packet timing
        /// every 5 ms, appends decoded samples to the shared list and refreshes the statistics
        /// about once a second. It exits on a stop request or after ten empty reads in a row, and
        /// clears m_bRunningThread itself so the timer can re-enable the buttons.
        /// </summary>
        private void thrReadPacketTiming()
        {
            ECATPacketTimingData TimeData = new ECATPacketTimingData();
            DateTime dateTime_10sec;
            int nEmptyPacketCount = 0;
            int nRemoveStartPoint = 0;
            // Samples left from an earlier run are dropped before new ones are queued.
            lock (m_lstDataPoints)
                m_lstDataPoints.Clear();

            //1.Clear previous EtherCAT Packet Buffer(Just For seconds)
            dateTime_10sec = DateTime.Now.AddMilliseconds((m_nCycleTime * 20) / 1000);
            // The wait is cycle*20/1000 ms, e.g. 20 ms at a 1000 us cycle and 5 ms at 250 us;
            // results are thrown away.
            while (DateTime.Now < dateTime_10sec)                               //About 20cycles
                m_EtherCAT.Comm.Command_ECAT_GetPacketTiming(ref TimeData);

            //2.Read Packet Timing data
            dateTime_10sec = DateTime.Now.AddSeconds(1);
            // The first statistics read happens one second after draining ends.
            while (m_bRunningThread)
            {
                Thread.Sleep(5);
                // DC mode reads miss, overlap, average, min and max from subindices 8 to 12; SM
                // mode reads average, min and max from 15 to 17. A failed read keeps the previous
                // value.
                if (dateTime_10sec < DateTime.Now)
                {
                    byte[] val;
                    ushort nErrorCode = 0;
                    if (m_bDCSyncMode)
                    {
                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 8, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketMissCountValue = BitConverter.ToUInt16(val, 0);

                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 9, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketOverlappedCountValue = BitConverter.ToUInt16(val, 0);

                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 10, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketTimingDiffAvg = BitConverter.ToUInt16(val, 0);


                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 11, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketTimingDiffMin = BitConverter.ToUInt16(val, 0);


                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 12, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketTimingDiffMax = BitConverter.ToUInt16(val, 0);
                    }
                    else
                    {
                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 15, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketTimingDiffAvg = BitConverter.ToUInt16(val, 0);

                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 16, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketTimingDiffMin = BitConverter.ToUInt16(val, 0);

                        if (m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(0x2023, 17, ref nErrorCode, out val) && nErrorCode == 0)
                            m_nPacketTimingDiffMax = BitConverter.ToUInt16(val, 0);
                    }
                    dateTime_10sec = DateTime.Now.AddSeconds(1);
                }

                // Data is fetched even when the list is full, so the device buffer keeps draining
                // and excess samples are dropped.
                m_EtherCAT.Comm.Command_ECAT_GetPacketTiming(ref TimeData);
                if (TimeData.nTimingDataCount == 0)
                {
                    // Ten empty reads at 5 ms sleeps, at least 50 ms of silence, end the run; any
                    // non-empty read resets the count.
                    if (++nEmptyPacketCount >= 10)
                        break;
                    continue;
                }

                if (nEmptyPacketCount != 0)
                    nEmptyPacketCount = 0;
                // Caps the backlog at twice the ring size, e.g. 2000 records at a 1000 us cycle,
                // if the UI falls behind.
                if (m_lstDataPoints.Count <= m_nMaxPointCount * 2)
                {
                    if (m_bDCSyncMode)
                    {
                        for (uint index = 0; index < TimeData.nTimingDataCount; index++)
                        {
                            ECATPacketTimingData.TIMING_DATA currData = TimeData.TimingData[(int)index];
                            if (currData.IsEmpty)
                                break;

                            // Counts down 99..0 and wraps, so the first sample gets x = 99. It
                            // advances for every record, including miss markers.
                            if (--nRemoveStartPoint < 0)
                                nRemoveStartPoint = 99;
                            if (currData.nType == 0)            //DC-Sync
                            {
                                lock (m_lstDataPoints)
                                    m_lstDataPoints.Add(new DATA_POINT(nRemoveStartPoint, (int)currData.nSyncDiff));
                            }
                            else if (currData.nType == 1)       //DC-Miss
                            {
                                // Miss marker: count 0 with zero x and y; only its count is used
                                // by the DC update.
                                lock (m_lstDataPoints)
                                    m_lstDataPoints.Add(new DATA_POINT() { count = 0,});
                            }
                            else if (currData.nType == 2)       //DC-Miss(Prev to Curr)
                            {
                                // A type 2 sample carries both the sync difference and that
                                // difference plus the event difference.
                                lock (m_lstDataPoints)
                                    m_lstDataPoints.Add(new DATA_POINT(nRemoveStartPoint, (int)currData.nSyncDiff, (int)(currData.nSyncDiff + currData.uEventDiff)));
                            }
                        }
                    }
                    else
                    {
                        for (uint index = 0; index < TimeData.nTimingDataCount; index++)
                        {
                            ECATPacketTimingData.TIMING_DATA currData = TimeData.TimingData[(int)index];
                            // The first non-SM-event entry ends the batch, and later entries in
                            // the same batch are skipped.
                            if (currData.IsEmpty || currData.nType != 3)   //SM-Event
                                break;

                            if (--nRemoveStartPoint < 0)
                                nRemoveStartPoint = 99;
                            // y1 is the total delay plotted, and y2 is the event difference used
                            // to place the current event line.
                            lock (m_lstDataPoints)
                                m_lstDataPoints.Add(new DATA_POINT(nRemoveStartPoint, (int)(currData.nSyncDiff + currData.uEventDiff), (int)currData.uEventDiff));
                        }
                    }
                }
            }
            // Reached on stop or empty timeout; the timer sees this and resets the buttons.
            m_bRunningThread = false;
        }

        /// <summary>
        /// Consumes the records queued when the call starts, writes them into the ring of chart
        /// points, and then removes exactly that many from the front of the list. Records added
        /// meanwhile wait for the next tick. Min/max use the unshifted values, and the lines only
        /// widen: min moves down, max moves up.
        /// </summary>
        private void UpdateTimingGraphDCSync()
        {
            Series series1 = chartControlTiming.Series[0];
            int min = int.MaxValue;
            int max = int.MinValue;
            SeriesPoint targetPoint;
            SeriesPoint targetPoint1;
            // The shift applied to points drawn in the previous-cycle half; it is zero without
            // dual-side, so shifted points share the 0..cycle range.
            uint nCycle = m_bShowTwoCycle ? m_nCycleTime : 0;
            int nListAddedCount = m_lstDataPoints.Count;

            chartControlTiming.Series.BeginUpdate();
            for (int index = 0; index < nListAddedCount; index++)
            {
                // Stops early if the list shrank since the count was taken, so RemoveRange only
                // removes what was drawn.
                if(index >= m_lstDataPoints.Count)
                {
                    nListAddedCount = index;
                    break;
                }

                DATA_POINT point;
                lock (m_lstDataPoints)
                    point = m_lstDataPoints[index];

                switch (point.count)
                {
                    // Only arms the delay countdown; no point is drawn.
                    case 0:                    //MISS Packet
                        m_nPacketDelayMark = 10;
                        break;
                    case 1:                    //DC Event
                        // Pre-increment and wrap. A slot past the current point count gets a new
                        // SeriesPoint that is added below; otherwise the existing point is
                        // overwritten.
                        if (++m_seriesPntIndex >= m_nMaxPointCount)
                            m_seriesPntIndex = 0;
                        targetPoint = (m_seriesPntIndex >= series1.Points.Count) ? new SeriesPoint(0, 0) : series1.Points[m_seriesPntIndex];
                        if (m_nPacketDelayMark == 0)
                        {
                            targetPoint.NumericalArgument = point.x;
                            targetPoint.Values[0] = point.y1;
                            targetPoint.Color = Color.LightGray;
                        }
                        else
                        {
                            targetPoint.NumericalArgument = point.x;
                            // E.g. with dual-side at 1000 us, a y1 of 300 is plotted at -700;
                            // without it, at 300.
                            targetPoint.Values[0] = point.y1 - nCycle;
                            targetPoint.Color = Color.OrangeRed;
                            m_nPacketDelayMark--;
                        }
                        if (m_seriesPntIndex >= series1.Points.Count)
                            series1.Points.Add(targetPoint);

                        if (min > point.y1)
                            min = point.y1;
                        if (max < point.y1)
                            max = point.y1;
                        break;
                    // Draws two points, which takes two ring slots. The first is red and shifted
                    // when no miss is pending, or blue and unshifted right after a miss. The
                    // second, y2, is always purple and shifted.
                    case 2:                    //DC-Event(Prev) & DC-Event(Curr)
                        if (++m_seriesPntIndex >= m_nMaxPointCount)
                            m_seriesPntIndex = 0;
                        targetPoint = (m_seriesPntIndex >= series1.Points.Count)? new SeriesPoint(0, 0) : series1.Points[m_seriesPntIndex];
                        if (m_nPacketDelayMark == 0)
                        {
                            targetPoint.NumericalArgument = point.x;
                            targetPoint.Values[0] = point.y1 - nCycle;
                            targetPoint.Color = Color.OrangeRed;
                        }
                        else
                        {
                            targetPoint.NumericalArgument = point.x;
                            targetPoint.Values[0] = point.y1;
                            targetPoint.Color = Color.DodgerBlue;
                        }
                        if (m_seriesPntIndex >= series1.Points.Count)
                            series1.Points.Add(targetPoint);

                        // Second slot advance, so each type 2 record moves the ring position by
                        // two.
                        if (++m_seriesPntIndex >= m_nMaxPointCount)
                            m_seriesPntIndex = 0;
                        targetPoint1 = (m_seriesPntIndex >= series1.Points.Count) ? new SeriesPoint(0, 0) : series1.Points[m_seriesPntIndex];
                        targetPoint1.NumericalArgument = point.x;
                        targetPoint1.Values[0] = point.y2 - nCycle;
                        targetPoint1.Color = Color.Purple;
                        if (m_seriesPntIndex >= series1.Points.Count)
                            series1.Points.Add(targetPoint1);

                        // A two-value record ends any pending delay countdown.
                        m_nPacketDelayMark = 0;
                        
                        if (min > point.y1)
                            min = point.y1;
                        if (max < point.y2)
                            max = point.y2;
                        break;
                }
            }
            chartControlTiming.Series.EndUpdate();

            // Removes only the records drawn in this pass, leaving any added since then for the
            // next tick.
            lock (m_lstDataPoints)
                m_lstDataPoints.RemoveRange(0, nListAddedCount);
            // AxisValue is held as an object, so it is unboxed as double before the int
            // comparison. The int.MaxValue/int.MinValue sentinels lose when a batch has points and
            // win when it has none, e.g. one with only miss markers.
            if ((int)(double)m_lineMin.AxisValue > min)
            {
                m_lineMin.AxisValue = min;
                m_lineMin.Title.Text = toolStripStatusLabelMinValue.Text = string.Format("{0}us", min);
            }
            if ((int)(double)m_lineMax.AxisValue < max)
            {
                m_lineMax.AxisValue = max;
                m_lineMax.Title.Text = max.ToString();
                m_lineMax.Title.Text = toolStripStatusLabelMaxValue.Text = string.Format("{0}us", max);
            }
        }
        
        /// <summary>
        /// SM-event counterpart of UpdateTimingGraphDCSync, using the same drain, ring write and
        /// min/max widening steps. Every point is gray and unshifted, and the current event line
        /// follows the event difference of the last record drawn.
        /// </summary>
        private void UpdateTimingGraphSMEvent()
        {
            Series series1 = chartControlTiming.Series[0];
            int min = int.MaxValue;
            int max = int.MinValue;
            uint nCurrentCycle = m_nCycleTime;
            SeriesPoint newPoint;
            int nListAddedCount = m_lstDataPoints.Count;

            chartControlTiming.Series.BeginUpdate();
            for (int index = 0; index < nListAddedCount; index++)
            {
                if (index >= m_lstDataPoints.Count)
                {
                    nListAddedCount = index;
                    break;
                }

                DATA_POINT point;
                lock (m_lstDataPoints)
                    point = m_lstDataPoints[index];

                if (++m_seriesPntIndex >= m_nMaxPointCount)
                    m_seriesPntIndex = 0;

                newPoint = m_seriesPntIndex >= series1.Points.Count ? new SeriesPoint(0, 0) : series1.Points[m_seriesPntIndex];
                newPoint.NumericalArgument = point.x;
                newPoint.Values[0] = point.y1;
                newPoint.Color = Color.LightGray;
                if (m_seriesPntIndex >= series1.Points.Count)
                    series1.Points.Add(newPoint);
                if (min > point.y1)
                    min = point.y1;
                if (max < point.y1)
                    max = point.y1;

                // y2 holds the event difference; if the batch turns out empty, the line stays at
                // the cycle time.
                nCurrentCycle = (uint)point.y2;
            }
            chartControlTiming.Series.EndUpdate();

            lock (m_lstDataPoints)
                m_lstDataPoints.RemoveRange(0, nListAddedCount);
            if ((int)(double)m_lineMin.AxisValue > min)
            {
                m_lineMin.AxisValue = min;
                m_lineMin.Title.Text = toolStripStatusLabelMinValue.Text = string.Format("{0}us", min);
            }
            if ((int)(double)m_lineMax.AxisValue < max)
            {
                m_lineMax.AxisValue = max;
                m_lineMax.Title.Text = max.ToString();
                m_lineMax.Title.Text = toolStripStatusLabelMaxValue.Text = string.Format("{0}us", max);
            }
            // The line moves once per batch, not once per point.
            m_lineEventCurr.AxisValue = nCurrentCycle;
        }
        #endregion
    }
}
