/*
 * Shows one device's memory map. The left pane is a read-only hex dump of the selected memory, and
 * the right pane holds a key/value summary above a list of decoded parameters. The constructor
 * subscribes to the memory map's Selected and Updated events, and FormClosing removes those
 * subscriptions. Each event re-runs UpdateViewData on the UI thread: it rebuilds the side lists
 * through ShowDetails, then rewrites the dump text. Picking a parameter row highlights its bytes
 * in the dump, using character offsets worked out from the same line layout UpdateViewData writes,
 * so the two methods must change together. The static methods reload, erase, save or write the
 * selected memory of a given device without a form instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using NetworkModule;
using USBTools.Properties;

namespace USBTools
{
    public partial class SubFormMemoryMap : Form, ISubForm
    {
        readonly DevicePOS m_TargetDevice;

        /// <summary>
        /// The node whose bytes are currently coloured, or null. HighlightMemoryValue clears this
        /// node's colouring before it paints the next one.
        /// </summary>
        MemoryContentAnalyzer.PARAM_NODE m_LatestHighlightParameter = null;



        #region Constructors

        public SubFormMemoryMap(DevicePOS device)
        {
            // Must run first, because every control used below is created there.
            InitializeComponent();

            m_TargetDevice = device;
            // These handlers stay attached until FormClosing removes them, so the device's memory
            // map holds a reference to this form until then.
            m_TargetDevice.MemoryMap.Selected += MemoryMap_Selected;
            m_TargetDevice.MemoryMap.Updated += MemoryMap_Updated;


            // A monospaced font keeps the fixed-width hex columns of the dump aligned under each
            // other. HideSelection is off so the highlighted range stays visible when the list has
            // focus.
            richTextBoxMemoryMap.Font = new Font("Consolas", richTextBoxMemoryMap.Font.Size);
            richTextBoxMemoryMap.ReadOnly = true;
            richTextBoxMemoryMap.WordWrap = false;
            richTextBoxMemoryMap.DetectUrls = false;
            richTextBoxMemoryMap.HideSelection = false;

            listViewMemContents.View = View.Details;
            listViewMemContents.FullRowSelect = true;
            // The column order ID, Value, Address matches the order ShowDetails fills the
            // sub-items in.
            listViewMemContents.Columns.AddRange(new[] { new ColumnHeader() { Text = "ID" }, new ColumnHeader() { Text = "Value" }, new ColumnHeader() { Text = "Address"} });

            listViewMemoryInfo.View = View.Details;
            listViewMemoryInfo.HideSelection = true;
            listViewMemoryInfo.HeaderStyle = ColumnHeaderStyle.None;
            // Two unnamed columns, key and value, with the header row hidden.
            listViewMemoryInfo.Columns.AddRange(new[] { new ColumnHeader(), new ColumnHeader() });

            // When the form is resized, the dump pane takes the extra width and the summary list
            // keeps its height.
            splitContainerFirst.FixedPanel = FixedPanel.Panel2;
            splitContainerSecond.FixedPanel = FixedPanel.Panel1;
        }

        #endregion



        #region Event handlers

        void SubFormMemoryMap_Load(object sender, EventArgs e)
        {
            // The right pane stays hidden until ShowDetails finds a selected memory and expands
            // it.
            splitContainerFirst.Panel2Collapsed = true;
            splitContainerFirst.Panel2.Hide();
            StartInitialLoading();
        }

        void SubFormMemoryMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribing here stops later device events from calling UpdateViewData on a form
            // that is closing.
            if (m_TargetDevice.MemoryMap != null)
            {
                m_TargetDevice.MemoryMap.Selected -= MemoryMap_Selected;
                m_TargetDevice.MemoryMap.Updated -= MemoryMap_Updated;
            }
        }

        void listViewMemContents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_TargetDevice.MemoryMap.SelectedMemory != null)
            {
                // Only the first selected row is used. Its Tag is the parameter node stored by
                // ShowDetails, and rows without such a node are ignored.
                if (listViewMemContents.SelectedItems.Count > 0)
                {
                    ListViewItem selItem = listViewMemContents.SelectedItems[0];

                    if (selItem.Tag != null)
                    {
                        MemoryContentAnalyzer.PARAM_NODE p = selItem.Tag as MemoryContentAnalyzer.PARAM_NODE;
                        if (p != null)
                        {
                            HighlightMemoryValue(p);
                        }
                    }
                }
            }
        }

        void MemoryMap_Selected(object sender, EventArgs e)
        {
            // The event may be raised off the UI thread. Invoke runs the update synchronously on
            // the form's thread before the event source continues.
            if (InvokeRequired) Invoke(new Action(() => { UpdateViewData(); } ));
            else UpdateViewData();
        }

        void MemoryMap_Updated(object sender, EventArgs e)
        {
            if (InvokeRequired) Invoke(new Action(() => { UpdateViewData(); } ));
            else UpdateViewData();
        }

        #endregion



        #region Update view data

        /// <summary>
        /// Asks the device to read the memory map information. Failure is reported in a dialog, and
        /// nothing else in the form changes.
        /// </summary>
        public void StartInitialLoading()
        {
            if (!m_TargetDevice.MemoryMap.ReadMemoryMapInfo())
            {
                MessageBox.Show(Resources.MESSAGE_MEMMAP_INFO_FAIL, Resources.TITLE_WND_MEMORY_MAP, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empty body; this form redraws only when the memory map raises Selected or Updated.
        /// </summary>
        public void CyclicUpdateViewData()
        {
        }

        /// <summary>
        /// Rebuilds the dump text from the selected memory's buffer. Each line is an 8-digit hex
        /// address, two spaces, then lineSize bytes as tokens, each a space plus 2, 4 or 8 hex
        /// digits.
        /// </summary>
        void UpdateViewData()
        {
            var memInfo = m_TargetDevice.MemoryMap.SelectedMemory;

            // Runs even when the buffer is not loaded, so the summary can still show name, address
            // and size.
            ShowDetails();
            if (memInfo != null && memInfo.Loaded)
            {
                StringBuilder sb = new StringBuilder();

                uint bufAddr = memInfo.Address;
                byte tokenSize = m_TargetDevice.MemoryMap.VisualStyleTokenSize;
                byte lineSize = m_TargetDevice.MemoryMap.VisualStyleLineSize;
                // Addresses are the region base plus the buffer offset. For example, with base
                // 0x1000 and lineSize 16 the second line starts "00001010". Lines are still cut at
                // offsets that are multiples of lineSize from the buffer start.
                for (uint i = 0; i < memInfo.Buffer.Length; i+=lineSize)
                {
                    string line = String.Format("{0:X8}  ", (bufAddr + i));

                    // Any tokenSize other than 1 or 2 falls to the 4-byte layout. Multi-byte
                    // tokens are read with BitConverter in the machine's byte order.
                    switch (tokenSize)
                    {
                        case 1: // byte visual
                            for (int c = 0; c < lineSize; c++)
                            {
                                if ((i + c) < memInfo.Buffer.Length)
                                {
                                    line += String.Format(" {0:X2}", memInfo.Buffer[i + c]);
                                }
                            }
                            break;

                        case 2: // ushort visual
                            for (int c = 0; c < lineSize; c+=2)
                            {
                                // A token is written only when all its bytes exist, so trailing
                                // bytes that do not fill a whole token are not shown. For example,
                                // a 5-byte buffer with tokenSize 2 shows bytes 0 to 3 only.
                                if ((i + c + 1) < memInfo.Buffer.Length)
                                {
                                    line += String.Format(" {0:X4}", BitConverter.ToUInt16(memInfo.Buffer, (int)(i+c)));
                                }
                            }
                            break;

                        default: // uint visual
                            for (int c = 0; c < lineSize; c += 4)
                            {
                                if ((i + c + 3) < memInfo.Buffer.Length)
                                {
                                    line += String.Format(" {0:X8}", BitConverter.ToUInt32(memInfo.Buffer, (int)(i+c)));
                                }
                            }
                            break;
                    }

                    sb.AppendLine(line);
                }

                // Replacing the text also drops any existing colouring, but
                // m_LatestHighlightParameter is left as it was.
                richTextBoxMemoryMap.Text = sb.ToString();
            }
            else
            {
                richTextBoxMemoryMap.Text = "";
            }
        }

        /// <summary>
        /// Colours the tokens of a parameter and of every node in its Previous list. Character
        /// positions are computed from the layout UpdateViewData writes. With bHighlight false, the
        /// same ranges are reset to the control colour instead.
        /// </summary>
        void HighlightMemoryValue(MemoryContentAnalyzer.PARAM_NODE param, bool bHighlight = true)
        {
            // The recursive call with false clears the previous node and its Previous list, and
            // also sets m_LatestHighlightParameter back to null.
            if (bHighlight && m_LatestHighlightParameter != null)
            {
                HighlightMemoryValue(m_LatestHighlightParameter, false);
            }

            byte tokenSize = m_TargetDevice.MemoryMap.VisualStyleTokenSize;
            byte lineSize = m_TargetDevice.MemoryMap.VisualStyleLineSize;

            // address[8] + gap[2] + tokens + newline[1]
            int charCountOnSingleLine = 11 + ((tokenSize * 2) + 1) * (lineSize / tokenSize);

            // Nodes in Previous are painted Bisque and the parameter itself Tomato, so the
            // parameter's own bytes stand out.
            if (param.Previous.Count > 0)
            {
                foreach (var current in param.Previous)
                {
                    // param Address is an offset from the start of the buffer, so the line index
                    // is offset / lineSize. A size smaller than tokenSize gives zero passes, and
                    // nothing is coloured.
                    for (uint i = 0; i < current.Size / tokenSize; i++)
                    {
                        uint startCol = (current.Address + (i * tokenSize)) % lineSize;
                        uint startLine = (current.Address + (i * tokenSize)) / lineSize;
                        uint startPos = (uint)(charCountOnSingleLine * startLine + 8 + 3 + ((startCol / tokenSize) * ((tokenSize*2) + 1)));
                        // Inner tokens also take the following space, so neighbouring tokens join
                        // into one band. The last token takes only its hex digits.
                        int wordLength = i == ((current.Size / tokenSize)-1) ? (tokenSize * 2) : ((tokenSize * 2) + 1);
                        richTextBoxMemoryMap.Select((int)startPos, wordLength);
                        richTextBoxMemoryMap.SelectionBackColor = bHighlight ? Color.Bisque : SystemColors.Control;
                        // Collapses the selection so it is not drawn over the colour. The caret is
                        // left at this token, and the auto-scroll below uses it.
                        richTextBoxMemoryMap.Select((int)startPos, 0);
                    }
                }
            }

            // After this loop the caret sits on the parameter's last token, which decides where
            // the auto-scroll goes.
            for (uint i = 0; i < param.Size / tokenSize; i++)
            {
                uint startCol = (param.Address + (i * tokenSize)) % lineSize;
                uint startLine = (param.Address + (i * tokenSize)) / lineSize;
                uint startPos = (uint)(charCountOnSingleLine * startLine + 8 + 3 + ((startCol / tokenSize) * ((tokenSize*2) + 1)));
                int wordLength = i == ((param.Size / tokenSize)-1) ? (tokenSize * 2) : ((tokenSize * 2) + 1);
                richTextBoxMemoryMap.Select((int)startPos, wordLength);
                richTextBoxMemoryMap.SelectionBackColor = bHighlight ? Color.Tomato : SystemColors.Control;
                richTextBoxMemoryMap.Select((int)startPos, 0);
            }

            if (bHighlight)
            {
                m_LatestHighlightParameter = param;

                // Auto scroll;
                int firstCharIndex = richTextBoxMemoryMap.GetCharIndexFromPosition(new Point(1, 1));
                int firstLineIndex = richTextBoxMemoryMap.GetLineFromCharIndex(firstCharIndex);
                int visibleLines = richTextBoxMemoryMap.Height / richTextBoxMemoryMap.Font.Height;
                int lastLineIndex = firstLineIndex + visibleLines;
                int currLine = richTextBoxMemoryMap.GetLineFromCharIndex(richTextBoxMemoryMap.SelectionStart);

                // The view scrolls only when the caret line is outside this estimated window, so
                // highlights already in view do not move the text.
                if (currLine < firstLineIndex || currLine > lastLineIndex)
                {
                    richTextBoxMemoryMap.ScrollToCaret();
                }
            }
            else
            {
                m_LatestHighlightParameter = null;
            }
        }

        /// <summary>
        /// Fills both side lists for the selected memory, and shows or hides panes to match. The
        /// analyzer found for the map type and buffer supplies extra info rows and the parameter
        /// list. Without an analyzer, only the four fixed rows are shown.
        /// </summary>
        void ShowDetails()
        {
            var memInfo = m_TargetDevice.MemoryMap.SelectedMemory;
            if (memInfo != null)
            {
                var memAnalyzer = MemoryContentManager.Find(memInfo.Maptype, memInfo.Buffer);

                listViewMemoryInfo.BeginUpdate();
                listViewMemoryInfo.Items.Clear();

                var listItems = new List<ListViewItem>();
                {
                    var lvi = new ListViewItem(new[] { Resources.KEYWORD_MEM_INFO_NAME, memInfo.Name, });
                    listItems.Add(lvi);
                }
                {
                    var lvi = new ListViewItem(Resources.KEYWORD_MEM_INFO_TYPE);
                    // Location 1 and 0 have their own labels. Every other value shares a third
                    // label.
                    switch (memInfo.Location)
                    {
                        case 1:
                            lvi.SubItems.Add(Resources.KEYWORD_MEM_INFO_HW1);
                            break;

                        case 0:
                            lvi.SubItems.Add(Resources.KEYWORD_MEM_INFO_HW0);
                            break;

                        default:
                            lvi.SubItems.Add(Resources.KEYWORD_MEM_INFO_HW9);
                            break;
                    }

                    listItems.Add(lvi);
                }
                {
                    var lvi = new ListViewItem(new[] { Resources.KEYWORD_MEM_INFO_ADDR, String.Format("0x{0:X8}", memInfo.Address) });
                    listItems.Add(lvi);
                }
                {
                    // Both address and size are shown as 0x-prefixed 8-digit hex.
                    var lvi = new ListViewItem(new[] { Resources.KEYWORD_MEM_INFO_SIZE, String.Format("0x{0:X8}", memInfo.Length) });
                    listItems.Add(lvi);
                }

                if (memAnalyzer != null && memAnalyzer.Info != null)
                {
                    foreach (var item in memAnalyzer.Info)
                    {
                        var lvi = new ListViewItem(new[] { item.Key, item.Value });
                        listItems.Add(lvi);
                    }
                }


                listViewMemoryInfo.Items.AddRange(listItems.ToArray());
                foreach (ColumnHeader header in listViewMemoryInfo.Columns)
                {
                    // Each column is sized first to its content and then to its header.
                    header.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    header.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
                listViewMemoryInfo.EndUpdate();



                if (memAnalyzer != null && memAnalyzer.Parameters != null)
                {
                    var pars = new List<ListViewItem>();

                    listViewMemContents.BeginUpdate();
                    listViewMemContents.Items.Clear();

                    foreach (var parItem in memAnalyzer.Parameters)
                    {
                        var lvi = new ListViewItem();
                        lvi.Text = String.Format("0x{0:X8}", parItem.ID);
                        lvi.SubItems.Add(parItem.Value.ToString());
                        // The address shown is absolute: the region base plus the parameter's
                        // offset. HighlightMemoryValue uses the offset alone.
                        lvi.SubItems.Add(String.Format("0x{0:X8}", memInfo.Address + parItem.Address));

                        // The Tag carries the node to listViewMemContents_SelectedIndexChanged.
                        lvi.Tag = parItem;
                        pars.Add(lvi);
                    }

                    listViewMemContents.Items.AddRange(pars.ToArray());
                    foreach (ColumnHeader header in listViewMemContents.Columns)
                    {
                        header.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        header.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                    }
                    listViewMemContents.EndUpdate();
                    
                    splitContainerSecond.Panel2Collapsed = false;
                    splitContainerSecond.Panel2.Show();
                }
                else
                {
                    // Without parameters, the contents pane is collapsed. Its earlier rows are not
                    // cleared, only hidden.
                    splitContainerSecond.Panel2Collapsed = true;
                    splitContainerSecond.Panel2.Hide();
                }

                splitContainerFirst.Panel2Collapsed = false;
                splitContainerFirst.Panel2.Show();
            }
            else
            {
                splitContainerFirst.Panel2Collapsed = true;
                splitContainerFirst.Panel2.Hide();
            }
        }
        #endregion



        #region Routine methods

        /// <summary>
        /// Asks the memory map to reload the selected memory. Any view change comes from the memory
        /// map's events, not from this call.
        /// </summary>
        public static void Refresh(DevicePOS device)
        {
            device.MemoryMap.ReloadSelectedMemory();
        }

        public static void Erase(DevicePOS device)
        {
            // The confirmation appears only when the erase call reports success. Failure shows
            // nothing.
            if (device.MemoryMap.EraseSelectedMemory())
            {
                MessageBox.Show(Resources.MESSAGE_MEM_ERASE_FINISH);
            }
        }

        /// <summary>
        /// Saves the raw buffer of the selected memory to a file. Nothing happens when no memory is
        /// selected, its buffer is not loaded, or the dialog is cancelled.
        /// </summary>
        public static void Dump(DevicePOS device)
        {
            if (device.MemoryMap.SelectedMemory != null)
            {
                var memInfo = device.MemoryMap.SelectedMemory;

                if (memInfo.Loaded)
                {
                    var sfd = new SaveFileDialog();
                        sfd.Filter = Resources.KEYWORD_BINARY_FILE;
                        sfd.DefaultExt = Resources.KEYWORD_BINARY_FILE_EXT;
                        // The dialog opens in the folder that holds the running executable.
                        sfd.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                    if (sfd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    File.WriteAllBytes(sfd.FileName, memInfo.Buffer);
                    MessageBox.Show(Resources.MESSAGE_MEM_SAVE_FILE_DONE);
                }
            }
        }

        /// <summary>
        /// Sends a chosen binary file to the selected memory. Cancelling the dialog returns before
        /// anything is queued.
        /// </summary>
        public static void WriteFile(DevicePOS device)
        {
            if (device.MemoryMap.SelectedMemory != null)
            {
                var ofd = new OpenFileDialog();
                    ofd.Filter = Resources.KEYWORD_BINARY_FILE;

                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The file name is stored on the memory map before the write is queued. A read of
                // the same selection is queued right after the write.
                device.MemoryMap.DownloadTargetFileName = ofd.FileName;
                device.MemoryMap.AddLoadingQueueWriteSelected(null);
                device.MemoryMap.AddLoadingQueueReadSelected(null);
            }
        }
        #endregion
    }
}
