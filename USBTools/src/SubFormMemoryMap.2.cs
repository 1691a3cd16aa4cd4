/*
 * Shows one selected memory region of a device as a hex dump with a details pane, and highlights a
 * decoded parameter's bytes in that dump. The form subscribes to the shared manager's memory-map
 * Selected and Updated events, and each event rebuilds both the details lists and the dump text on
 * the UI thread. Picking a row in the parameter list maps that parameter's offset and size to
 * character positions in the dump. It uses the same line layout that UpdateViewData writes, so the
 * two methods must change together. Static helpers reload, erase, save or write the selected
 * memory through the same manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using USB_VCP_V1;

namespace USBTools
{
    public partial class SubFormMemoryMap: Form, ISubForm
    {
        //====================================
        // Global Variables
        //====================================
        private readonly VCPComm_Manager m_Manager;
        /// <summary>
        /// Offset of the currently highlighted range within the dump; UInt32.MaxValue means nothing
        /// is highlighted, so HighlightMemoryValue knows whether an earlier range must be cleared
        /// first.
        /// </summary>
        private UInt32  m_LatestHighlightAddress = UInt32.MaxValue;
        /// <summary>
        /// Byte count of that range, kept so the same span can be uncoloured later.
        /// </summary>
        private UInt32  m_LatestHighlightSize = 0;

        //====================================
        // SubForm function
        //====================================
        public SubFormMemoryMap()
        {
            InitializeComponent();

            // The manager is a shared instance, so the handlers attached here are detached in
            // FormClosing; otherwise the closed form would keep receiving its events.
            m_Manager = VCPComm_Manager.Instance;
            m_Manager.MemoryMap.Selected += MemoryMap_Selected;
            m_Manager.MemoryMap.Updated += MemoryMap_Updated;

            // A fixed-width font keeps the token columns aligned, and turning WordWrap off keeps
            // each dump line one line on screen.
            richTextBoxMemoryMap.Font = new Font("Consolas", richTextBoxMemoryMap.Font.Size);
            richTextBoxMemoryMap.ReadOnly = true;
            richTextBoxMemoryMap.WordWrap = false;
            richTextBoxMemoryMap.DetectUrls = false;
            // With HideSelection off, the selection stays drawn when focus moves to the parameter
            // list.
            richTextBoxMemoryMap.HideSelection = false;

            listViewMemContents.View = View.Details;
            listViewMemContents.FullRowSelect = true;
            // Column order matters: ShowDetails fills ID as the item text, then Value and Address
            // as sub-items.
            listViewMemContents.Columns.AddRange(new ColumnHeader[] {
                new ColumnHeader { Text = "ID" },
                new ColumnHeader { Text = "Value"}, 
                new ColumnHeader { Text = "Address" }
            });
            
            listViewMemoryInfo.View = View.Details;
            listViewMemoryInfo.HideSelection = true;
            listViewMemoryInfo.HeaderStyle = ColumnHeaderStyle.None;
            // Two untitled columns hold the key/value rows built in ShowDetails.
            listViewMemoryInfo.Columns.AddRange(new ColumnHeader[] {
                    new ColumnHeader(),
                    new ColumnHeader()
            });

            // Fixed panels keep their size when the form is resized, and the other panel absorbs
            // the change.
            splitContainerFirst.FixedPanel = FixedPanel.Panel2; 
            splitContainerSecond.FixedPanel = FixedPanel.Panel1;
        }
        
        private void SubFormMemoryMap_Load(object sender, EventArgs e)
        {
            // The details panel starts collapsed; ShowDetails opens it once a memory is selected.
            splitContainerFirst.Panel2Collapsed = true;
            splitContainerFirst.Panel2.Hide();

            StartInitialLoading();
        }

        private void SubFormMemoryMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching mirrors the subscriptions made in the constructor.
            if (m_Manager.MemoryMap != null)
            {
                m_Manager.MemoryMap.Selected -= MemoryMap_Selected;
                m_Manager.MemoryMap.Updated -= MemoryMap_Updated;
            }
        }

        /// <summary>
        /// node.Address is an offset from the region start, since ShowDetails adds
        /// selectedMemory.Address only for display. That offset is the base the dump's line
        /// arithmetic uses.
        /// </summary>
        private void listViewMemContents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Manager.MemoryMap.SelectedMemory != null)
            {
                if (listViewMemContents.SelectedItems.Count > 0)
                {
                    ListViewItem select = listViewMemContents.SelectedItems[0];
                    if (select.Tag != null)
                    {
                        // The as-cast yields null for any other kind of tag, so only parameter
                        // rows trigger a highlight.
                        MemoryContentAnalyzer.PARAM_NODE node = select.Tag as MemoryContentAnalyzer.PARAM_NODE;
                        if (node != null)
                        {
                            HighlightMemoryValue(node.Address, node.Size, bHighlight: true);
                        }
                    }
                }
            }
        }

        private void MemoryMap_Selected(object sender, EventArgs e)
        {
            // Events may arrive on a non-UI thread. Invoke runs the refresh on the UI thread and
            // blocks the caller until it finishes, because controls may only be touched from their
            // own thread.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new Action(delegate {
                    UpdateViewData();
                }));
            }
            else
            {
                UpdateViewData();
            }
        }

        private void MemoryMap_Updated(object sender, EventArgs e)
        {
            // Same marshalling as MemoryMap_Selected; both events lead to a full rebuild.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new Action(delegate {
                    UpdateViewData();
                }));
            }
            else
            {
                UpdateViewData();
            }
        }

        //====================================
        // Private function
        //====================================
        public void StartInitialLoading()
        {
            // On failure an error box is shown and the form keeps its empty view.
            if (m_Manager.MemoryMap.ReadMemoryMapInfo() == false)
            {
                MessageBox.Show(Properties.Resources.MESSAGE_MEMMAP_INFO_FAIL,
                        Properties.Resources.TITLE_WND_MEMORY_MAP, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        public void CyclicUpdateViewData()
        {

        }

        /// <summary>
        /// Rebuilds the details lists, then the hex dump. Each dump line is the 8-digit address and
        /// two spaces, then DisplayLineSize bytes as tokens of 1, 2 or (for any other style value)
        /// 4 bytes, each preceded by one space. With line size 16 and style 4, a line is 10 prefix
        /// characters plus four 9-character tokens, 46 in all.
        /// </summary>
        private void UpdateViewData()
        {
            MemoryMapInfo selectedMemory = m_Manager.MemoryMap.SelectedMemory;
            ShowDetails();

            // update control
            if (selectedMemory != null && selectedMemory.Loaded == true)
            {
                StringBuilder sb = new StringBuilder();
                 
                UInt32 index;
                String text;
                
                UInt32 DisplayAddress   = selectedMemory.Address;
                byte DisplayStyle       = m_Manager.MemoryMap.VisualStyleTokenSize;
                byte DisplayLineSize    = m_Manager.MemoryMap.VisualStyleLineSize;

                // index steps by whole lines, and the printed address is the region base plus this
                // offset.
                for (index=0; index < selectedMemory.Buffer.Count(); index+=DisplayLineSize)
                {
                    // add address
                    text = string.Format("{0:X8}  ", DisplayAddress + index);
                    
                    // add byte string
                    switch (DisplayStyle)
                    {
                        case 1:
                            for (int loop=0; loop < DisplayLineSize; loop+=1)
                            {
                                // Only complete tokens are printed, so a partial token at the
                                // buffer end is dropped. With 2-byte tokens and 5 bytes left, two
                                // tokens appear and the last byte does not.
                                if (index+loop < selectedMemory.Buffer.Count())
                                {
                                    text+= string.Format(" {0:X2}", selectedMemory.Buffer[index+loop]);
                                }
                            }
                            break;
                        case 2:
                            for (int loop=0; loop < DisplayLineSize; loop+=2)
                            {
                                if (index+loop+1 < selectedMemory.Buffer.Count())
                                {                                       
                                    // BitConverter reads in the machine's byte order, so on a
                                    // little-endian host the bytes 34 12 print as 1234.
                                    text+= string.Format(" {0:X4}", BitConverter.ToUInt16(selectedMemory.Buffer, (int)(index+loop)));
                                }
                            }
                            break;
                        default:
                            for (int loop=0; loop < DisplayLineSize; loop+=4)
                            {
                                if (index+loop+3 < selectedMemory.Buffer.Count())
                                {                                       
                                    text+= string.Format(" {0:X8}", BitConverter.ToUInt32(selectedMemory.Buffer, (int)(index+loop)));
                                }
                            }
                            break;
                    }

                    // append to final string
                    sb.AppendLine(text);
                }

                richTextBoxMemoryMap.Text = sb.ToString();
            }
            else
            {
                // With no selection or no loaded data the dump is emptied, while ShowDetails above
                // still reflects the selection.
                richTextBoxMemoryMap.Text = "";
            }
        }

        /// <summary>
        /// Colours or uncolours datasize bytes starting at offset address in the dump. With
        /// bHighlight true, a recursive call with false first clears the previous range, which also
        /// resets the sentinel.
        /// </summary>
        private void HighlightMemoryValue(UInt32 address, UInt32 datasize, bool bHighlight=true)
        {
            if (bHighlight == true)
            {
                if (m_LatestHighlightAddress != UInt32.MaxValue)
                {
                    HighlightMemoryValue(m_LatestHighlightAddress, m_LatestHighlightSize, false);
                }
            }
            
            // 11 covers the 10-character address prefix plus one character per line break, because
            // the rich text box keeps each line break as a single character.
            Int32   gap         = 11;
            byte    DisplayStyle    = m_Manager.MemoryMap.VisualStyleTokenSize;
            byte    DisplayLineSize = m_Manager.MemoryMap.VisualStyleLineSize;
            int     lineSize;

            lineSize = gap + ((DisplayStyle*2) + 1)*(DisplayLineSize/DisplayStyle);

            // A size below one token gives a limit of 0, so nothing is coloured.
            UInt32 limit = datasize / DisplayStyle;
            for (UInt32 loop=0; loop < limit; loop++)
            {
                 UInt32 offsetLine   = (((address + loop*DisplayStyle) % DisplayLineSize));
                 UInt32 line         = (((address + loop*DisplayStyle) / DisplayLineSize));
                 UInt32 col          = (UInt32)(8 + 3 + ((offsetLine/DisplayStyle)*((DisplayStyle*2) + 1)));

                 UInt32 point        = (UInt32)((lineSize*line) + col);
                 // Every token but the last also covers the following space, so adjacent tokens
                 // form one coloured band.
                 int length          = (loop == (limit-1)) ? (DisplayStyle*2) : ((DisplayStyle*2)+1);

                richTextBoxMemoryMap.Select((int)point, length);
                richTextBoxMemoryMap.SelectionBackColor = (bHighlight == true ? Color.Tomato : SystemColors.Control);
                // Collapsing the selection lets the background colour show instead of selection
                // drawing, and leaves the caret at that token's start.
                richTextBoxMemoryMap.Select((int)point, 0);
            }

            if (bHighlight == true)
            {
                m_LatestHighlightAddress = address;
                m_LatestHighlightSize = datasize;

                int charIndex   =Int32.MinValue;
                int lineNoCurrentTextTop    = Int32.MinValue;
                int lineNoCurrentTextBottom = Int32.MinValue;

                // Updated line number on Current Text Area
                charIndex               = richTextBoxMemoryMap.GetCharIndexFromPosition(new Point(1 ,1));
                // The character at the top-left corner gives the first visible line; the last
                // visible line is estimated from the control height divided by the font height.
                lineNoCurrentTextTop    = richTextBoxMemoryMap.GetLineFromCharIndex(charIndex);
                lineNoCurrentTextBottom = (int)(lineNoCurrentTextTop + (richTextBoxMemoryMap.Height/richTextBoxMemoryMap.Font.Height));

                // Compare highlight line number with current text area
                int lineNoHighlightFirst    = richTextBoxMemoryMap.GetLineFromCharIndex(richTextBoxMemoryMap.SelectionStart);

                // SelectionStart is the caret the loop left at the start of the last coloured
                // token. The view scrolls only when that line falls outside the estimated visible
                // range.
                if ((lineNoHighlightFirst < lineNoCurrentTextTop) || (lineNoHighlightFirst > lineNoCurrentTextBottom))
                {
                    richTextBoxMemoryMap.ScrollToCaret();
                }
            }
            else
            {
                // Only the sentinel is reset; the old size is ignored until a new address is
                // stored.
                m_LatestHighlightAddress = UInt32.MaxValue;
            }
        }

        /// <summary>
        /// Fills the info list with name, location type, address and size, then any key/value rows
        /// from the analyzer that MemoryContentManager.Find returns for this map type and buffer.
        /// The parameter list and its panel appear only when that analyzer supplies Parameters. The
        /// whole details panel is hidden when nothing is selected.
        /// </summary>
        private void ShowDetails()
        {
            MemoryMapInfo selectedMemory = m_Manager.MemoryMap.SelectedMemory;

            if (selectedMemory != null)
            {
                MemoryContentAnalyzer analyzed = MemoryContentManager.Find(selectedMemory.Maptype, selectedMemory.Buffer);


                // BeginUpdate and EndUpdate batch the clear and refill into a single redraw.
                listViewMemoryInfo.BeginUpdate();
                listViewMemoryInfo.Items.Clear();

                List<ListViewItem> items = new List<ListViewItem>();
                ListViewItem item;
                
                item = new ListViewItem (new[] { Properties.Resources.KEYWORD_MEM_INFO_NAME, selectedMemory.Name } );
                items.Add(item);

                item = new ListViewItem (Properties.Resources.KEYWORD_MEM_INFO_TYPE);
                switch (selectedMemory.Location)
                {
                    // Locations 0 and 1 have their own labels, and every other value shares the
                    // third label.
                    case 0x00:
                        item.SubItems.Add(Properties.Resources.KEYWORD_MEM_INFO_HW0);
                        break;
                    case 0x01:
                        item.SubItems.Add(Properties.Resources.KEYWORD_MEM_INFO_HW1);
                        break;
                    default:
                        item.SubItems.Add(Properties.Resources.KEYWORD_MEM_INFO_HW9);
                        break;
                }
                items.Add(item);

                item = new ListViewItem (new[] { Properties.Resources.KEYWORD_MEM_INFO_ADDR,   string.Format("0x{0:X8}", selectedMemory.Address)  } );
                items.Add(item);

                item = new ListViewItem (new[] { Properties.Resources.KEYWORD_MEM_INFO_SIZE,   string.Format("0x{0:X8}", selectedMemory.Length)  } );
                items.Add(item);
                
                if ((analyzed != null) && (analyzed.Info!=null))
                {
                    foreach (var parsed in analyzed.Info)
                    {
                        item = new ListViewItem(new[] { parsed.Key , parsed.Value});

                        items.Add(item);
                    }
                }

                listViewMemoryInfo.Items.AddRange(items.ToArray());

                // Each column is fitted to its content and then to its header; the header-size
                // call runs last, so its width is the one kept.
                foreach (ColumnHeader column in listViewMemoryInfo.Columns)
                {
                    column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }

                listViewMemoryInfo.EndUpdate();


                if ((analyzed != null) && (analyzed.Parameters != null))
                {
                    List<ListViewItem>  list = new List<ListViewItem>();

                    listViewMemContents.BeginUpdate();
                    listViewMemContents.Items.Clear();
                    foreach (MemoryContentAnalyzer.PARAM_NODE node in analyzed.Parameters)
                    {
                        ListViewItem newItem    = new ListViewItem();
                        newItem.Text            = string.Format("0x{0:X8}", node.ID);
                        newItem.SubItems.Add(node.Value.ToString());
                        // The Address column shows the absolute address. The Tag keeps the node
                        // with its region-relative offset for highlighting.
                        newItem.SubItems.Add(string.Format("0x{0:X8}", selectedMemory.Address + node.Address));
                        newItem.Tag             = node;
                        
                        list.Add(newItem);
                    }
                    listViewMemContents.Items.AddRange(list.ToArray());

                    foreach (ColumnHeader column in listViewMemContents.Columns)
                    {
                        column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                    }

                    listViewMemContents.EndUpdate();

                    // The collapsed state and the visibility are set together, here and in each
                    // branch below.
                    splitContainerSecond.Panel2Collapsed = false;
                    splitContainerSecond.Panel2.Show();
                }
                else
                {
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
    
        //====================================
        // Public function
        //====================================
        public static void Refresh(VCPComm_Manager manager)
        {
            // Asks the manager to re-read the selected memory; the helper itself does not touch
            // any form.
            manager.MemoryMap.ReloadSelectedMemory();
        }

        public static void Erase(VCPComm_Manager manager)
        {
            // The confirmation appears only when erasing reports success; a failure shows nothing
            // here.
            if (manager.MemoryMap.EraseSelectedMemory() == true)
                MessageBox.Show(Properties.Resources.MESSAGE_MEM_ERASE_FINISH);
        }

        public static  void Dump(VCPComm_Manager manager)
        {
            if (manager.MemoryMap.SelectedMemory != null)
            {
                MemoryMapInfo selectedMemory = manager.MemoryMap.SelectedMemory;
            
                // Nothing is saved until the region is loaded, and then the whole buffer is
                // written as raw bytes.
                if (selectedMemory.Loaded == true)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    saveFileDialog.Filter       = Properties.Resources.KEYWORD_BINARY_FILE;
                    saveFileDialog.DefaultExt   = Properties.Resources.KEYWORD_BINARY_FILE_EXT;
                    // The dialog opens in the folder that holds the running executable.
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        // Cancelling the dialog writes nothing.
                        return;
                    }

                    File.WriteAllBytes(saveFileDialog.FileName, selectedMemory.Buffer);
                    MessageBox.Show(Properties.Resources.MESSAGE_MEM_SAVE_FILE_DONE);
                }
            }
        }

        public static void WriteFile(VCPComm_Manager manager)
        {
            if (manager.MemoryMap.SelectedMemory != null)
            {
                OpenFileDialog openfileDialog = new OpenFileDialog();                
                
                openfileDialog.Filter  = Properties.Resources.KEYWORD_BINARY_FILE;
                if (openfileDialog.ShowDialog () != DialogResult.OK)
                {
                    return;
                }

                // The chosen path goes to the manager before queueing. A write of the selected
                // memory and then a read of it are queued in that order, so the region is read
                // back after the write.
                manager.MemoryMap.DownloadTargetFileName = openfileDialog.FileName;
                manager.MemoryMap.AddLoadingQueueWriteSelected(null);
                manager.MemoryMap.AddLoadingQueueReadSelected(null);
            }
        }
    }
}
