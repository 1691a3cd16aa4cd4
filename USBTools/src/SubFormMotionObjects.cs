/*
 * Shows a device's objects in a list grouped by category, with a watch list of chosen objects
 * above it and a bit-by-bit detail pane beside it. On load the form collects the category names,
 * builds the empty object and watch lists, and then fills in values, either right away or through
 * a callback queued on the device's object loader. Rows picked for watching are kept in
 * m_lstWatchObjItem, and that list is mirrored into the device's watch list under a lock.
 * CyclicUpdateViewData then re-renders the watched rows and the detail pane. Switching column
 * layouts rebuilds both lists in a fixed order and empties the watch list.
 */
using NetworkModule;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using USB_VCP;

namespace USBTools
{
    /// <summary>
    /// Sub Form Window.
    /// </summary>
    public partial class SubFormMotionObjects : Form, ISubForm
    {
        /// <summary>
        /// Device whose object table, comm channel, watch list and watch flag this form reads and
        /// drives; set once in the constructor.
        /// </summary>
        private readonly DevicePOS m_TargetDevice;
        /// <summary>
        /// Categories in the order they first appear in the object table, each with a Show flag
        /// that ObjectListInitialize uses to decide whether that category's objects get rows.
        /// </summary>
        private List<ObjCategory> m_ObjectCategory;
        /// <summary>
        /// ID and last rendered value of the object shown in the detail pane, set by
        /// ObjectDetailSelectItem. CyclicUpdateViewData uses the ID to find the detail object among
        /// the watched ones, and ObjectDetailUpdateValue uses the value to skip redraws when
        /// nothing changed.
        /// </summary>
        private ushort m_latestdetail_objid = 0x0;
        private int m_latestdetail_objvalue = 0;
        
        // Listview Columns Definition.
        private enum OBJECTLISTVIEW_COLUMNS_ALL : int { COL_ID = 0, COL_NAME, COL_ATTR, COL_RANGE, COL_VALUE, COL_COMMENT, COL_DESC, MAX_OBJ_COLS };
        /// <summary>
        /// Column indexes for the two-column layout; MAX_OBJ_COLS (2) is the subitem count each row
        /// gets in that layout, as the seven-column layout's MAX_OBJ_COLS (7) is for the full one.
        /// </summary>
        private enum OBJECTLISTVIEW_COLUMNS_SIMPLE : int { COL_NAME = 0, COL_VALUE, MAX_OBJ_COLS };
        /// <summary>
        /// Holds an OBJECTLISTVIEW_ColumnType value as an int and picks which column enum indexes
        /// subitems in every list method, so it must not change between building rows and updating
        /// them without rebuilding. Starts in the simple layout.
        /// </summary>
        private int m_ObjectListView_ColumnType = (int)OBJECTLISTVIEW_ColumnType.SIMPLE;
        /// <summary>
        /// Watched rows, held as the ListViewItem objects of listViewObjects itself, not the watch
        /// list's copies. Each entry's Tag is a distinct ObjectInfo, and entries stay in the same
        /// order as the rows of listViewWatch.
        /// </summary>
        private List<ListViewItem> m_lstWatchObjItem = new List<ListViewItem>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public SubFormMotionObjects(DevicePOS device)
        {
            // Controls must exist before the lines below set view modes and columns on them.
            this.InitializeComponent();

            this.m_TargetDevice = device;

            this.listViewObjects.View = View.Details;
            this.listViewObjects.FullRowSelect = true;
            this.listViewObjects.HideSelection = false;
            // MultiSelect lets read and watch act on several objects at once; edit still demands
            // exactly one selected row.
            this.listViewObjects.MultiSelect = true;

            this.listViewWatch.View = View.Details;
            this.listViewWatch.FullRowSelect = true;
            this.listViewWatch.HideSelection = false;
            this.listViewWatch.MultiSelect = true;

            this.listViewDetail.View = View.Details;
            // The detail list gets two unnamed columns: the bit name and the bit's rendered value,
            // which ObjectDetailUpdateValue writes at subitem index 1.
            this.listViewDetail.Columns.AddRange(new ColumnHeader[]
            {
                new ColumnHeader(), new ColumnHeader(),
            });

            // DoubleBuffered is protected on ListView, so reflection is used to switch it on for
            // each of the three lists to cut flicker during the frequent value refreshes.
            this.listViewObjects.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).SetValue(this.listViewObjects, true, null);

            this.listViewWatch.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).SetValue(this.listViewWatch, true, null);

            this.listViewDetail.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).SetValue(this.listViewDetail, true, null);
        }

        /// <summary>
        /// Event handler for Form Load.
        /// </summary>
        private void SubFormMotionObjects_Load(object sender, EventArgs e)
        {
            // Adds a category each time the name differs from the previous object's. This yields
            // one entry per category only when the object table lists objects of a category next
            // to each other; a category that recurs later gets a second entry.
            m_ObjectCategory = new List<ObjCategory>();
            string l_latest_category = null;
            foreach (ObjectInfo objinfo in m_TargetDevice.Objects.ObjectsInfo)
            {
                if (l_latest_category == null || !l_latest_category.Equals(objinfo.Category))
                {
                    // Every category is created visible here, so ObjectListInitialize shows all
                    // objects unless a Show flag is changed elsewhere.
                    m_ObjectCategory.Add(new ObjCategory(objinfo.Category, true));
                    l_latest_category = objinfo.Category;
                }
            }

            // The detail pane starts hidden and is only shown when a single bit-defined object is
            // selected.
            this.splitContainerDetail.Panel2Collapsed = true;
            this.splitContainerDetail.Panel2.Hide();
            this.listViewDetail.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            // The watch pane starts collapsed; WatchListUpdateList opens it once the watch list
            // has entries.
            this.splitContainerWatch.Panel1Collapsed = true;
            this.splitContainerWatch.Panel1.Hide();

            // The order matters: WatchListInitialize copies column widths from listViewObjects by
            // index, so the object list's columns must be built first. StartInitialLoading then
            // fills in values.
            this.ObjectListInitialize();
            this.WatchListInitialize();
            this.StartInitialLoading();
        }

        /// <summary>
        /// Event handler for Form Closing.
        /// </summary>
        private void SubFormMotionObjects_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the device flag that ObjectListUpdateList raises, so the device stops
            // treating this form's watch list as live once it closes.
            m_TargetDevice.bUpdateMotionObjectsWatch = false;
        }
        /// <summary>
        /// Event handler for Double Click to ObjectListView.
        /// </summary>
        private void listViewObjects_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click opens the editor; the editor does its own single-selection
            // and editability checks.
            if (MouseButtons.Left == e.Button)
            {
                this.menuitemEditValue_Click(this, null);
            }
        }

        /// <summary>
        /// Event handler for listView Index Changed.
        /// </summary>
        private void listViewObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool show_detail = false;
            // The detail pane applies only to a single selection whose object has per-bit or
            // bit-field comments; any other selection hides the pane.
            if (listViewObjects.SelectedItems.Count == 1)
            {
                ObjectInfo objinfo = listViewObjects.SelectedItems[0].Tag as ObjectInfo;
                if (objinfo != null && (objinfo.CommentType == COMMENT_TYPE.BITDEFINITION ||
                                        objinfo.CommentType == COMMENT_TYPE.BITFIELDDEFINITION))
                {
                    show_detail = true;
                    this.ObjectDetailSelectItem(objinfo);
                }
            }

            if (show_detail)
            {
                this.splitContainerDetail.Panel2Collapsed = false;
                this.splitContainerDetail.Panel2.Show();
            }
            else
            {
                this.splitContainerDetail.Panel2Collapsed = true;
                this.splitContainerDetail.Panel2.Hide();
            }
        }

        /// <summary>
        /// Event handler for KeyDown for Objects List.
        /// </summary>
        private void listViewObjects_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                // Enter on the object list runs the same edit path as a left double-click.
                this.menuitemEditValue_Click(this, null);
            }
        }

        /// <summary>
        /// Event handler for ReadValue Menu opening.
        /// </summary>
        private void popupmenuObject_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool connected = m_TargetDevice.IsConnected();
            int sel_num = this.listViewObjects.SelectedItems.Count;
            // Read and Watch need a connection and at least one selected row. Edit needs exactly
            // one, matching the check inside menuitemEditValue_Click.
            this.menuitemReadValue.Enabled = connected && (sel_num > 0);
            this.menuitemEditValue.Enabled = connected && (sel_num == 1);
            this.menuitemWatchValue.Enabled = connected && (sel_num > 0);
            // The two layout items act as a radio pair: exactly one is checked, based on the
            // current column type.
            this.menuitemShowAll.Checked = (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnType.DETAIL);
            this.menuitemSimpleView.Checked = (m_ObjectListView_ColumnType != (int)OBJECTLISTVIEW_ColumnType.DETAIL);
        }

        /// <summary>
        /// Event handler for Read value.
        /// </summary>
        private void menuitemReadValue_Click(object sender, EventArgs e)
        {
            // Each selected object is read from the device in turn. Command_ReadObject fills
            // objinfo.value through the ref argument, and the row is re-rendered only when that
            // read succeeds, so a failed read leaves the old text showing.
            if (m_TargetDevice.IsConnected() && this.listViewObjects.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.listViewObjects.SelectedItems)
                {
                    ObjectInfo objinfo = (ObjectInfo)item.Tag;
                    if (objinfo != null)
                    {
                        CommBase commbase = (CommBase)m_TargetDevice.Comm;
                        if (commbase.Command_ReadObject(objinfo.ID, ref objinfo.value))
                        {
                            this.ObjectListUpdateValue(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for Edit value.
        /// </summary>
        private void menuitemEditValue_Click(object sender, EventArgs e)
        {
            // Requires exactly one selection and a loaded object table, not a live connection. The
            // Tag is cast without a null check.
            if (this.listViewObjects.SelectedItems.Count == 1 &&
                 m_TargetDevice.Objects.Loaded)
            {
                ObjectInfo objinfo = (ObjectInfo)this.listViewObjects.SelectedItems[0].Tag;
                if (objinfo.IsEditable)
                {
                    FormEditValue frm = new FormEditValue(m_TargetDevice, objinfo);
                    // After the dialog returns OK, the value is read back from the device, so the
                    // row shows what the device now holds rather than what was typed.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        CommBase commbase = (CommBase)m_TargetDevice.Comm;
                        if (commbase.Command_ReadObject(objinfo.ID, ref objinfo.value))
                        {
                            this.ObjectListUpdateValue(this.listViewObjects.SelectedItems[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for Watch value.
        /// </summary>
        private void menuitemWatchValue_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice.IsConnected())
            {
                if (this.listViewObjects.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem item in this.listViewObjects.SelectedItems)
                    {
                        ObjectInfo objinfo = (ObjectInfo)item.Tag;
                        // Duplicates are blocked by comparing Tags by reference, so selecting an
                        // object that is already watched adds nothing.
                        if ((objinfo != null) && (m_lstWatchObjItem.Find(lvi => lvi.Tag == objinfo) == null))
                        {
                            m_lstWatchObjItem.Add(item);
                        }
                    }
                }
                // Runs even when nothing new was added, which re-syncs the device watch list and
                // the pane's visibility.
                this.WatchListUpdateList();
            }
        }

        /// <summary>
        /// Event handler for Show all detail.
        /// </summary>
        private void menuitemShowAll_Click(object sender, EventArgs e)
        {
            // Switching layout rebuilds the object list columns and rows, refills values, then
            // resets the watch list. WatchListInitialize empties m_lstWatchObjItem, whose items
            // belonged to the object list that was just cleared.
            m_ObjectListView_ColumnType = (int)OBJECTLISTVIEW_ColumnType.DETAIL;
            this.ObjectListInitialize();
            this.ObjectListUpdateList();
            
            this.WatchListInitialize();
            this.WatchListUpdateList();
        }

        /// <summary>
        /// Event handler for Simple view.
        /// </summary>
        private void menuitemSimpleView_Click(object sender, EventArgs e)
        {
            // Same rebuild sequence as menuitemShowAll_Click, for the two-column layout; the watch
            // list is emptied here as well.
            m_ObjectListView_ColumnType = (int)OBJECTLISTVIEW_ColumnType.SIMPLE;
            this.ObjectListInitialize();
            this.ObjectListUpdateList();
            
            this.WatchListInitialize();
            this.WatchListUpdateList();
        }

        /// <summary>
        /// Event handler for listView Index Changed.
        /// </summary>
        private void listViewWatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool show_detail = false;
            // Same detail-pane rule as the object list: it is shown only for one selected object
            // with bit or bit-field comments.
            if (listViewWatch.SelectedItems.Count == 1)
            {
                ObjectInfo objinfo = listViewWatch.SelectedItems[0].Tag as ObjectInfo;
                if (objinfo != null && (objinfo.CommentType == COMMENT_TYPE.BITDEFINITION ||
                                        objinfo.CommentType == COMMENT_TYPE.BITFIELDDEFINITION))
                {
                    show_detail = true;
                    this.ObjectDetailSelectItem(objinfo);
                }
            }

            if (show_detail)
            {
                this.splitContainerDetail.Panel2Collapsed = false;
                this.splitContainerDetail.Panel2.Show();
            }
            else
            {
                this.splitContainerDetail.Panel2Collapsed = true;
                this.splitContainerDetail.Panel2.Hide();
            }
        }

        /// <summary>
        /// Event handler for Clear Object.
        /// </summary>
        private void menuitemClearObject_Click(object sender, EventArgs e)
        {
            if (this.listViewWatch.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in this.listViewWatch.SelectedItems)
                {
                    // Watch rows are copies, so each one is matched back to its entry in
                    // m_lstWatchObjItem through Equals on the shared Tag, then removed.
                    ListViewItem watch_lvi = m_lstWatchObjItem.Find(lvi => lvi.Tag.Equals(item.Tag));
                    if (watch_lvi != null)
                    {
                        m_lstWatchObjItem.Remove(watch_lvi);
                    }
                }
            }
            // Rebuilds the watch list and the device's watch list, collapsing the pane if nothing
            // is left.
            this.WatchListUpdateList();
        }

        /// <summary>
        /// Event handler for Clear All.
        /// </summary>
        private void menuitemClearAll_Click(object sender, EventArgs e)
        {
            // Empties the local list; WatchListUpdateList then clears the device watch list and
            // collapses the pane.
            m_lstWatchObjItem.Clear();
            this.WatchListUpdateList();
        }

        /// <summary>
        /// Start initial loading.
        /// </summary>
        public void StartInitialLoading()
        {
            // When connected, ObjectListUpdateList is handed to the device's object loading queue
            // as a callback instead of being called here. When offline, the list is filled at once
            // from the object info already held.
            if (m_TargetDevice.IsConnected())
            {
                m_TargetDevice.Objects.AddLoadingQueueObjectInfo(this.ObjectListUpdateList);
            }
            else
            {
                this.ObjectListUpdateList();
            }
        }

        /// <summary>
        /// UsbMonitoringによるWatch定周期更新.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            // Re-renders from the ObjectInfo values already held and issues no device read itself.
            // Each original object-list row is refreshed, the detail pane is refreshed when its
            // object is among the watched ones, and then the watch list copies are refreshed.
            if (m_TargetDevice.IsConnected() && m_lstWatchObjItem.Count > 0)
            {
                for (int index = 0; index < m_lstWatchObjItem.Count; ++index)
                {
                    ListViewItem tmp_lvi = m_lstWatchObjItem[index];
                    ObjectInfo objinfo = (ObjectInfo)tmp_lvi.Tag;
                    ObjectListUpdateValue(tmp_lvi);
                    if (objinfo.ID == m_latestdetail_objid)
                    {
                        ObjectDetailUpdateValue(objinfo);
                    }
                }
                this.WatchListUpdateValue();
            }
        }

        /// <summary>
        /// Object リスト初期化処理.
        /// </summary>
        private void ObjectListInitialize()
        {
            // Clear removes columns, items and groups together, so the rows, groups and columns
            // below are rebuilt from scratch in the current layout.
            this.listViewObjects.BeginUpdate();
            this.listViewObjects.Clear();
            if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnType.DETAIL)
            {
                this.listViewObjects.Columns.AddRange(new ColumnHeader[]
                {
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_ID },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_ATTR },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_RANGE },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_COMMENT },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_DESC },
                });
            }
            else
            {
                this.listViewObjects.Columns.AddRange(new ColumnHeader[]
                {
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right }
                });
            }

            // The groups, the current category's Show flag and the last matched category carry
            // across loop passes, so consecutive objects of one category reuse the earlier
            // lookups.
            ListViewGroup category = null;
            bool bdisp = false;
            string latest_category = null;
            List<ListViewItem> lstitem = new List<ListViewItem>();
            foreach (ObjectInfo objinfo in m_TargetDevice.Objects.ObjectsInfo)
            {
                // Show is looked up only when the category changes. If a category has no
                // ObjCategory entry, latest_category is not updated and bdisp keeps the previous
                // category's value.
                if (latest_category == null || !(objinfo.Category.Equals(latest_category)))
                {
                    foreach (ObjCategory objCategory in m_ObjectCategory)
                    {
                        if (objCategory.Name.Equals(objinfo.Category))
                        {
                            latest_category = objinfo.Category;
                            bdisp = objCategory.Show;
                        }
                    }
                }
                if (bdisp)
                {
                    // A ListViewItem starts with one subitem. Adding MAX_OBJ_COLS - 1 empty ones
                    // gives exactly one per column: 1 + 6 = 7 in the full layout and 1 + 1 = 2 in
                    // the simple one.
                    ListViewItem lvitem = new ListViewItem("");
                    lvitem.Tag = objinfo;
                    if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnType.DETAIL)
                    {
                        lvitem.SubItems.AddRange(Enumerable.Repeat(string.Empty, ((int)OBJECTLISTVIEW_COLUMNS_ALL.MAX_OBJ_COLS) - 1).ToArray());
                        // The ID is shown as four hex digits; for example, ID 26 becomes "0x001A".
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_ID].Text = string.Format("0x{0:X4}", objinfo.ID);
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_NAME].Text = objinfo.Name;
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_DESC].Text = objinfo.Desc;
                    }
                    else
                    {
                        lvitem.SubItems.AddRange(Enumerable.Repeat(string.Empty, ((int)OBJECTLISTVIEW_COLUMNS_SIMPLE.MAX_OBJ_COLS) - 1).ToArray());
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_SIMPLE.COL_NAME].Text = objinfo.Name;
                    }

                    // Groups are matched by name. The cached group is dropped when the category
                    // changes, then looked up among existing groups, and created only if absent,
                    // so each category name maps to one group.
                    if (category != null && !category.Name.Equals(objinfo.Category))
                    {
                        category = null;
                    }
                    if (category == null)
                    {
                        foreach (ListViewGroup group in this.listViewObjects.Groups)
                        {
                            if (group.Name.Equals(objinfo.Category))
                            {
                                category = group;
                                break;
                            }
                        }
                    }
                    if (category == null)
                    {
                        category = this.listViewObjects.Groups.Add(objinfo.Category, objinfo.Category);
                    }
                    lvitem.Group = category;

                    lstitem.Add(lvitem);
                }
            }
            // Items are collected first and added in one call so the control takes them in a
            // single batch inside BeginUpdate/EndUpdate.
            this.listViewObjects.Items.AddRange(lstitem.ToArray());
            foreach (ColumnHeader head in this.listViewObjects.Columns)
            {
                // Each column is sized to its content and then to its header. The last column is
                // then sized to its content once more.
                head.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                head.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            if (this.listViewObjects.Columns.Count > 0)
            {
                this.listViewObjects.Columns[this.listViewObjects.Columns.Count-1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }            

            this.listViewObjects.EndUpdate();
        }

        /// <summary>
        /// Object リスト表示アップデート.
        /// </summary>
        private void ObjectListUpdateList()
        {
            this.listViewObjects.BeginUpdate();
            
            foreach (ListViewItem lvitem in this.listViewObjects.Items)
            {
                ObjectInfo objinfo = (ObjectInfo)lvitem.Tag;
                // Objects the device reports as absent are flagged by clearing their Tag, then
                // removed in the pass below. The next ObjectListInitialize recreates them from the
                // full table, and this method removes them again.
                if (objinfo.IsExist)
                {
                    if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnType.DETAIL)
                    {
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_ATTR].Text = string.Format("0x{0:X4}", objinfo.attribute);
                        // The range is left blank only when min and max are both zero. For
                        // example, min 0 and max 0 gives "", min 0 and max 100 gives "0 ~ 100",
                        // and min 5 and max 5 gives "5 ~ 5".
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_RANGE].Text = (objinfo.min != objinfo.max || objinfo.min != 0) ? string.Format("{0} ~ {1}", objinfo.min, objinfo.max) : "";
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_VALUE].Text = objinfo.ToString();
                        // The comment column is written only for objects with value-definition
                        // comments; other comment types keep this column empty.
                        if (objinfo.CommentType == COMMENT_TYPE.VALUEDEFINITION)
                        {
                            lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_COMMENT].Text = objinfo.GetValueComment();
                        }
                    }
                    else
                    {
                        lvitem.SubItems[(int)OBJECTLISTVIEW_COLUMNS_SIMPLE.COL_VALUE].Text = objinfo.ToString();
                    }
                    // Non-editable rows get a gray background and fixed ones gray text; both can
                    // apply to one row.
                    if (!objinfo.IsEditable)
                    {
                        lvitem.BackColor = Color.LightGray;
                    }
                    if (objinfo.IsFixed)
                    {
                        lvitem.ForeColor = Color.DimGray;
                    }
                }
                else
                {
                    lvitem.Tag = null;
                }
            }
            // Removes the flagged rows in a separate pass. The index advances only when nothing is
            // removed, because RemoveAt shifts the next row into the current index.
            for (int index = 0; index < this.listViewObjects.Items.Count;)
            {
                if (this.listViewObjects.Items[index].Tag == null)
                {
                    this.listViewObjects.Items.RemoveAt(index);
                }
                else
                {
                    ++index;
                }
            }
            foreach (ColumnHeader head in this.listViewObjects.Columns)
            {
                head.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                head.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            if (this.listViewObjects.Columns.Count > 0)
            {
                this.listViewObjects.Columns[this.listViewObjects.Columns.Count-1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            this.listViewObjects.EndUpdate();

            // Signals the device that the list is populated and its watch list may be updated;
            // SubFormMotionObjects_FormClosing clears the flag again.
            m_TargetDevice.bUpdateMotionObjectsWatch = true;
        }

        /// <summary>
        /// Object リストのValue欄アップデート.
        /// </summary>
        /// <param name="item">更新項目</param>
        private void ObjectListUpdateValue(ListViewItem item)
        {
            // Writes only the value column (and the comment for value-definition objects) using
            // the current layout's index. The item must have been built in that same layout, or
            // the index can fall outside its subitems.
            ObjectInfo objinfo = (ObjectInfo)item.Tag;
            if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnType.DETAIL)
            {
                item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_VALUE].Text = objinfo.ToString();
                if (objinfo.CommentType == COMMENT_TYPE.VALUEDEFINITION)
                {
                    item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_COMMENT].Text = objinfo.GetValueComment();
                }
            }
            else
            {
                item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_SIMPLE.COL_VALUE].Text = objinfo.ToString();
            }
        }

        /// <summary>
        /// Watch リスト初期化処理.
        /// </summary>
        private void WatchListInitialize()
        {
            // フォーム再描画時に監視オブジェクトを初期化する
            m_lstWatchObjItem.Clear();

            // Clear drops the watch list's columns and rows. Columns are rebuilt to match the
            // object list's layout, and each width is copied from the object list by index, which
            // relies on both lists having the same columns.
            this.listViewWatch.BeginUpdate();
            this.listViewWatch.Clear();
            if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnType.DETAIL)
            {
                this.listViewWatch.Columns.AddRange(new ColumnHeader[]
                {
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_ID },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_ATTR },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_RANGE },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_COMMENT },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_DESC },
                });
            }
            else
            {
                this.listViewWatch.Columns.AddRange(new ColumnHeader[]
                {
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Properties.Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right }
                });
            }
            for (int index = 0; index < this.listViewWatch.Columns.Count; ++index)
            {
                this.listViewWatch.Columns[index].Width = this.listViewObjects.Columns[index].Width;
            }
            this.listViewWatch.EndUpdate();
        }

        /// <summary>
        /// Watch リスト表示アップデート.
        /// </summary>
        private void WatchListUpdateList()
        {
            // The device watch list is rebuilt while holding the device's MotionObjectsWatchLock,
            // so any other code using that lock never sees it half-filled. Each watched object is
            // registered with SetID in the same order as the rows.
            lock (m_TargetDevice.MotionObjectsWatchLock)
            {
                m_TargetDevice.MotionObjectsWatchList.Clear();
                this.listViewWatch.BeginUpdate();
                this.listViewWatch.Items.Clear();

                for (int index = 0; index < m_lstWatchObjItem.Count; ++index)
                {
                    ListViewItem tmp_lvi = m_lstWatchObjItem[index];
                    ObjectInfo objinfo = (ObjectInfo)tmp_lvi.Tag;
                    m_TargetDevice.MotionObjectsWatchList.SetID(objinfo);

                    // A copy is shown because a ListViewItem can belong to only one ListView at a
                    // time, and the original stays in listViewObjects.
                    ListViewItem lvi = (ListViewItem)tmp_lvi.Clone();
                    this.listViewWatch.Items.Add(lvi);
                }
                this.listViewWatch.EndUpdate();
            }
            if (m_lstWatchObjItem.Count > 0)
            {
                // Widths are copied from the object list only when the pane is about to open from
                // collapsed, so widths the user sets while it is open are kept.
                if (this.splitContainerWatch.Panel1Collapsed)
                {
                    for (int index = 0; index < Math.Min(this.listViewWatch.Columns.Count, this.listViewObjects.Columns.Count); ++index)
                    {
                        this.listViewWatch.Columns[index].Width = this.listViewObjects.Columns[index].Width;
                    }
                }
                this.splitContainerWatch.Panel1Collapsed = false;
                this.splitContainerWatch.Panel1.Show();
            }
            else
            {
                this.splitContainerWatch.Panel1Collapsed = true;
                this.splitContainerWatch.Panel1.Hide();
            }
        }

        /// <summary>
        /// Watch リストのValue欄アップデート.
        /// </summary>
        private void WatchListUpdateValue()
        {
            // Indexes listViewWatch by position in m_lstWatchObjItem, which relies on
            // WatchListUpdateList having added exactly one watch row per entry in the same order.
            for (int i = 0; i < m_lstWatchObjItem.Count; ++i)
            {
                ListViewItem item = this.listViewWatch.Items[i];
                ObjectInfo objinfo = (ObjectInfo)item.Tag;
                if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnType.DETAIL)
                {
                    item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_VALUE].Text = objinfo.ToString();
                    if (objinfo.CommentType == COMMENT_TYPE.VALUEDEFINITION)
                    {
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_COMMENT].Text = objinfo.GetValueComment();
                    }
                }
                else
                {
                    item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_SIMPLE.COL_VALUE].Text = objinfo.ToString();
                }
            }
        }

        #region ObjectDetail View制御

        /// <summary>
        /// ObjectDetail View選択アイテム初期化・コメント表示処理.
        /// </summary>
        /// <param name="objinfo">対象オブジェクト情報</param>
        private void ObjectDetailSelectItem(ObjectInfo objinfo)
        {
            // Remembers which object and value the pane is showing, then rebuilds one row per bit
            // comment. Each COMMENT_BIT first gets the parent value through ParentValue so its
            // ToString renders that bit's state.
            if (objinfo != null && (objinfo.CommentType == COMMENT_TYPE.BITDEFINITION ||
                                    objinfo.CommentType == COMMENT_TYPE.BITFIELDDEFINITION))
            {
                m_latestdetail_objid = objinfo.ID;
                m_latestdetail_objvalue = objinfo.value;

                this.listViewDetail.BeginUpdate();
                this.listViewDetail.Items.Clear();

                List<COMMENT_BIT> comment = objinfo.BitsComment;
                List<ListViewItem> itemslist = new List<ListViewItem>();

                // With no bit comments the pane is left empty but still visible, since the
                // selection handlers decide visibility only by comment type.
                if (comment.Count > 0)
                {
                    for (int i = 0; i < comment.Count; ++i)
                    {
                        COMMENT_BIT bits = comment[i];
                        bits.ParentValue = objinfo.value;

                        ListViewItem lvi = new ListViewItem(bits.Name);
                        lvi.SubItems.Add(bits.ToString());

                        itemslist.Add(lvi);
                    }

                    this.listViewDetail.Items.AddRange(itemslist.ToArray());
                    foreach (ColumnHeader head in this.listViewDetail.Columns)
                    {
                        head.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        head.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                    }
                }

                this.listViewDetail.EndUpdate();
            }
        }

        /// <summary>
        /// ObjectDetail View値更新処理.
        /// </summary>
        /// <param name="objinfo">対象オブジェクト情報</param>
        private void ObjectDetailUpdateValue(ObjectInfo objinfo = null)
        {
            // Skips the work while the pane is hidden or the value equals the one last rendered.
            // Otherwise it rewrites only the value cell of each row, by index, which assumes the
            // rows were built from this object's BitsComment list in the same order by
            // ObjectDetailSelectItem.
            if (!this.splitContainerDetail.Panel2Collapsed && objinfo.value != m_latestdetail_objvalue)
            {
                m_latestdetail_objvalue = objinfo.value;

                List<COMMENT_BIT> comment = objinfo.BitsComment;
                if (comment.Count > 0)
                {
                    for (int i = 0; i < comment.Count; ++i)
                    {
                        COMMENT_BIT bits = comment[i];
                        bits.ParentValue = objinfo.value;
                        this.listViewDetail.Items[i].SubItems[1].Text = bits.ToString();
                    }
                }
            }
        }
        #endregion

        #region ObjCategory クラス

        /// <summary>
        /// Object Category.
        /// </summary>
        private class ObjCategory {
            /// <summary>
            /// Category name as given by ObjectInfo.Category; ObjectListInitialize matches it with
            /// Equals against each object's category.
            /// </summary>
            public string Name;
            /// <summary>
            /// When false, ObjectListInitialize creates no rows for this category's objects.
            /// </summary>
            public bool Show;
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="_name">カテゴリ名</param>
            /// <param name="_show">カテゴリ表示ON/OFF</param>
            public ObjCategory(string _name, bool _show) {
                this.Name = _name;
                this.Show = _show;
            }
        };
        #endregion
    }
}
