/*
 * A Windows Forms sub-form that lists the device objects known to the shared VCPComm_Manager,
 * grouped by category. It lets the user read, edit and watch their values, and shows a per-bit
 * breakdown for bit-type or string-type objects. On Load it builds the category list, then the
 * object and watch columns, then StartInitialLoading fills the rows. Watched rows are kept as
 * references to object-list rows. Their clones are shown in the watch list, and their IDs go into
 * the manager's MotionObjectsWatchList under MotionObjectsWatchLock. CyclicUpdateViewData redraws
 * watched values and the detail pane from the ObjectInfo fields. The manager flag
 * bUpdateMotionObjectsWatch is set after the object list is filled and cleared when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using USB_VCP_V1;

using NLog;

using USBTools.Properties;

namespace USBTools
{
    /// <summary>
    /// A tool sub-form built from three nested views: the object list, a watch list above it and a
    /// detail pane beside them. The two public methods in the interface region are its entry points
    /// for initial loading and periodic redraw.
    /// </summary>
    public class SubFormMotionObjects : Form, ISubForm
    {
        /// <summary>
        /// Selects the column layout used by both the object and the watch list views; it is held
        /// as an int in m_ObjectListView_ColumnType.
        /// </summary>
        private enum OBJECTLISTVIEW_ColumnsType : int
        {
            all, simple
        }
        /// <summary>
        /// Sub-item indices for the full layout; MAX_OBJ_COLS equals 7, the total number of cells
        /// per row.
        /// </summary>
        private enum OBJECTLISTVIEW_COLUMNS_ALL : int
        {
            COL_ID, COL_NAME, COL_ATTR, COL_RANGE, COL_VALUE, COL_COMMENT, COL_DESC,
            MAX_OBJ_COLS
        }
        /// <summary>
        /// Sub-item indices for the simple layout; MAX_OBJ_COLS equals 2, so a row is name plus
        /// value.
        /// </summary>
        private enum OBJECTLISTVIEW_COLUMNS_SIMPLE : int
        {
            COL_NAME, COL_VALUE,
            MAX_OBJ_COLS
        }

        /// <summary>
        /// A category name plus a visibility flag; ObjectListInitialize creates rows only for
        /// objects whose category entry has Show set. Load sets every flag to true and nothing in
        /// this form changes it.
        /// </summary>
        class ObjCategory
        {
            public string Name;
            public bool Show;

            public ObjCategory(string _name, bool _show)
            {
                Name = _name;
                Show = _show;
            }
        }

        #region Private Variables

        /// <summary>
        /// Shared singleton manager that supplies the connection, the object table, the device
        /// commands and the watch list with its lock.
        /// </summary>
        private readonly VCPComm_Manager m_Manager = null;

        // current display content (Defines included ObjectInfo for dialog-display)
        private int m_ObjectListView_ColumnType = (int)OBJECTLISTVIEW_ColumnsType.simple;

        /// <summary>
        /// Built in Load by adding an entry each time an object's category differs from the
        /// previous object's, so categories A, A, B, A yield three entries A, B, A rather than two.
        /// </summary>
        private List<ObjCategory> m_ObjectCategory = null;
        /// <summary>
        /// Watched rows, holding references to rows of listViewObjects and not to the clones in
        /// listViewWatch. After WatchListUpdateList, index i here matches listViewWatch.Items[i].
        /// Entries are unique by their ObjectInfo Tag.
        /// </summary>
        private List<ListViewItem> m_lstWatchObjItem = new List<ListViewItem>();

        /// <summary>
        /// ID and value of the object last drawn in the detail pane. CyclicUpdateViewData matches
        /// on the ID, and ObjectDetailUpdateValue skips a redraw while the value is unchanged.
        /// </summary>
        private UInt16 m_latestdetail_objid = 0;
        private Int32 m_latestdetail_objvalue = 0;

        #endregion

        #region Private Methods

        /// <summary>
        /// Configures the three list views, with multi-select on the object and watch lists so menu
        /// commands can act on several rows at once. The detail list gets two unnamed columns: the
        /// bit name and the bit text written by ObjectDetailSelectItem.
        /// </summary>
        public SubFormMotionObjects()
        {
            InitializeComponent();

            m_Manager = VCPComm_Manager.Instance;

            listViewObjects.View = View.Details;
            listViewObjects.FullRowSelect = true;
            listViewObjects.HideSelection = false;
            listViewObjects.MultiSelect = true;

            listViewWatch.View = View.Details;
            listViewWatch.FullRowSelect = true;
            listViewWatch.HideSelection = false;
            listViewWatch.MultiSelect = true;

            listViewDetail.View = View.Details;

            listViewDetail.Columns.AddRange(new ColumnHeader[]{
                new ColumnHeader(),
                new ColumnHeader()
            });
            // DoubleBuffered is a protected Control property, so it is set through reflection;
            // this reduces flicker when rows are rewritten on every cyclic update.
            listViewObjects.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(listViewObjects, true, null);
            listViewWatch.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(listViewWatch, true, null);
            listViewDetail.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(listViewDetail, true, null);
        }

        /// <summary>
        /// Order matters here: ObjectListInitialize reads the Show flags in m_ObjectCategory, and
        /// WatchListInitialize copies column widths from listViewObjects, so both must follow the
        /// category build and column creation respectively.
        /// </summary>
        private void SubFormMotionObjects_Load(object sender, EventArgs e)
        {
            // make object category list
            m_ObjectCategory = new List<ObjCategory>();
            string lastcategory = null;
            foreach (ObjectInfo objinfo in m_Manager.Objects.ObjectsInfo)
            {
                // A null lastcategory marks the first object, which always starts a new category
                // entry.
                if (lastcategory == null || !lastcategory.Equals(objinfo.Category))
                {
                    m_ObjectCategory.Add(new ObjCategory(objinfo.Category, true));
                    lastcategory = objinfo.Category;
                }
            }

            // object detail-panel initialize
            splitContainerDetail.Panel2Collapsed = true;
            // Both Panel2Collapsed and Hide are used for the detail pane, and the same pair is
            // used wherever the pane is shown or hidden.
            splitContainerDetail.Panel2.Hide();
            listViewDetail.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            // watch-panel initialize
            splitContainerWatch.Panel1Collapsed = true;
            splitContainerWatch.Panel1.Hide();

            ObjectListInitialize();
            WatchListInitialize();

            // Fills values, attributes and colours into the rows that ObjectListInitialize created
            // with empty cells.
            StartInitialLoading();
        }

        private void SubFormMotionObjects_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing this flag stops the manager's watch updates for this form;
            // ObjectListUpdateList sets it back to true.
            m_Manager.bUpdateMotionObjectsWatch = false;
        }

        #region ObjectList Handler

        /// <summary>
        /// The detail pane appears only when exactly one row is selected and that object's comment
        /// type is bit or string; any other selection, including several rows, hides it.
        /// </summary>
        private void listViewObjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bExistDetail = false;
            if (listViewObjects.SelectedItems.Count == 1)
            {
                ObjectInfo objinfo = (ObjectInfo)listViewObjects.SelectedItems[0].Tag;
                if (objinfo != null)
                {
                    if (objinfo.CommentType == COMMENT_TYPE.ctBIT || objinfo.CommentType == COMMENT_TYPE.ctSTR)
                    {
                        bExistDetail = true;
                        ObjectDetailSelectItem(objinfo);
                    }
                }
            }

            if (bExistDetail)
            {
                splitContainerDetail.Panel2Collapsed = false;
                splitContainerDetail.Panel2.Show();
            }
            else
            {
                splitContainerDetail.Panel2Collapsed = true;
                splitContainerDetail.Panel2.Hide();
            }
        }

        /// <summary>
        /// Enter opens the same edit dialog as a left double-click; the handler ignores its
        /// arguments, so null EventArgs is passed.
        /// </summary>
        private void listViewObjects_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                menuitemEditValue_Click(this, null);
            }
        }

        private void listViewObjects_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                menuitemEditValue_Click(this, null);
            }
        }

        /// <summary>
        /// Menu state is recomputed each time the menu opens. Read and Watch need a connection and
        /// at least one selected row, and Edit needs exactly one. The two layout items act as a
        /// radio pair driven by the current column type.
        /// </summary>
        private void popupmenuObject_Opening(object sender, CancelEventArgs e)
        {
            bool bOpen = m_Manager.IsConnected();
            int nSelectedCount = listViewObjects.SelectedItems.Count;
            menuitemReadValue.Enabled = bOpen && (nSelectedCount > 0);
            menuitemEditValue.Enabled = bOpen && (nSelectedCount == 1);
            menuitemWatchValue.Enabled = bOpen && (nSelectedCount > 0);

            menuitemShowAll.Checked = (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnsType.all);
            menuitemSimpleView.Checked = !menuitemShowAll.Checked;
        }

        /// <summary>
        /// Command_ReadObject writes into objinfo.value by ref, and the row is redrawn only when
        /// the call reports success; on failure the row keeps its old text.
        /// </summary>
        private void menuitemReadValue_Click(object sender, EventArgs e)
        {
            if (m_Manager.IsConnected() && listViewObjects.SelectedItems.Count > 0)
            {
                ObjectInfo objinfo;
                foreach (ListViewItem item in listViewObjects.SelectedItems)
                {
                    objinfo = (ObjectInfo)item.Tag;
                    if (objinfo != null && m_Manager.Comm.Command_ReadObject(objinfo.ID, ref objinfo.value))
                    {
                        ObjectListUpdateValue(item);
                    }
                }
            }
        }

        /// <summary>
        /// After the edit dialog returns OK, the value is read back from the device, so the row
        /// shows what the device holds rather than what was typed. If that read fails, the row is
        /// left unchanged.
        /// </summary>
        private void menuitemEditValue_Click(object sender, EventArgs e)
        {
            if (listViewObjects.SelectedItems.Count == 1 && m_Manager.Objects.Loaded)
            {
                // Selected object list have only 1 object
                ObjectInfo objinfo = (ObjectInfo)listViewObjects.SelectedItems[0].Tag;

                if (objinfo.IsEditable)
                {
                    if (new FormEditValue(objinfo).ShowDialog() == DialogResult.OK)
                    {
                        if (m_Manager.Comm.Command_ReadObject(objinfo.ID, ref objinfo.value))
                            ObjectListUpdateValue(listViewObjects.SelectedItems[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each selected object not already watched, then rebuilds the watch list; the rebuild
        /// runs even when nothing was selected.
        /// </summary>
        private void menuitemWatchValue_Click(object sender, EventArgs e)
        {
            if (m_Manager.IsConnected())
            {
                if (listViewObjects.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem item in listViewObjects.SelectedItems)
                    {
                        ObjectInfo objinfo = (ObjectInfo)item.Tag;
                        if (objinfo != null)
                        {
                            // Duplicates are detected by reference equality of the ObjectInfo Tag,
                            // so selecting an already-watched row twice adds nothing.
                            if (m_lstWatchObjItem.Find(lvi => lvi.Tag == objinfo) == null)
                            {
                                m_lstWatchObjItem.Add(item);
                            }
                        }
                    }
                }
                WatchListUpdateList();
            }
        }

        /// <summary>
        /// Switching layout rebuilds both views. WatchListInitialize empties m_lstWatchObjItem, so
        /// all watched objects are dropped and WatchListUpdateList then collapses the watch panel.
        /// </summary>
        private void menuitemShowAll_Click(object sender, EventArgs e)
        {
            m_ObjectListView_ColumnType = (int)OBJECTLISTVIEW_ColumnsType.all;

            // ObjectListInitialize recreates rows with empty value cells, so ObjectListUpdateList
            // must follow to fill them.
            ObjectListInitialize();
            ObjectListUpdateList();

            WatchListInitialize();
            WatchListUpdateList();
        }

        private void menuitemSimpleView_Click(object sender, EventArgs e)
        {
            m_ObjectListView_ColumnType = (int)OBJECTLISTVIEW_ColumnsType.simple;

            ObjectListInitialize();
            ObjectListUpdateList();

            WatchListInitialize();
            WatchListUpdateList();
        }

        #endregion

        #region ObjectWatchList Handler

        /// <summary>
        /// Mirrors the object-list selection handler. Watch rows are clones that share the
        /// original's ObjectInfo Tag, so the same detail logic applies.
        /// </summary>
        private void listViewWatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bExistDetail = false;
            if (listViewWatch.SelectedItems.Count == 1)
            {
                ObjectInfo objinfo = (ObjectInfo)listViewWatch.SelectedItems[0].Tag;
                if (objinfo != null)
                {
                    if (objinfo.CommentType == COMMENT_TYPE.ctBIT || objinfo.CommentType == COMMENT_TYPE.ctSTR)
                    {
                        bExistDetail = true;
                        ObjectDetailSelectItem(objinfo);
                    }
                }
            }

            if (bExistDetail)
            {
                splitContainerDetail.Panel2Collapsed = false;
                splitContainerDetail.Panel2.Show();
            }
            else
            {
                splitContainerDetail.Panel2Collapsed = true;
                splitContainerDetail.Panel2.Hide();
            }
        }

        /// <summary>
        /// Watch rows are clones, so the matching original in m_lstWatchObjItem is found by its
        /// shared Tag rather than by the item itself.
        /// </summary>
        private void menuitemClearObject_Click(object sender, EventArgs e)
        {
            if (listViewWatch.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listViewWatch.SelectedItems)
                {
                    ListViewItem deleteitem = m_lstWatchObjItem.Find(lvi => lvi.Tag.Equals(item.Tag));
                    if (deleteitem != null)
                    {
                        m_lstWatchObjItem.Remove(deleteitem);
                    }
                }
            }
            WatchListUpdateList();
        }

        /// <summary>
        /// Emptying the list and rebuilding also clears the manager's watch list and collapses the
        /// watch panel.
        /// </summary>
        private void menuitemClearAll_Click(object sender, EventArgs e)
        {
            m_lstWatchObjItem.Clear();
            WatchListUpdateList();
        }

        #endregion

        #endregion

        #region [Interface] VCPForm_Interface

        /// <summary>
        /// When connected, ObjectListUpdateList is queued as a callback on the manager's
        /// object-info loading. Otherwise rows are updated at once with whatever ObjectInfo already
        /// holds.
        /// </summary>
        public void StartInitialLoading()
        {
            if (m_Manager.IsConnected())
            {
                m_Manager.Objects.AddLoadingQueueObjectInfo(new Action(ObjectListUpdateList));
            }
            else
            {
                ObjectListUpdateList();
            }
        }

        /// <summary>
        /// Re-renders watched values from their ObjectInfo fields without issuing a device read. It
        /// first refreshes each watched row in the object list and the detail pane when its object
        /// is the one shown there. It then refreshes the clones in the watch list.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            if (m_Manager.IsConnected())
            {
                if (m_lstWatchObjItem.Count > 0)
                {
                    {
                        ListViewItem item;
                        ObjectInfo objinfo;
                        for (int i = 0; i < m_lstWatchObjItem.Count; i++)
                        {
                            item = m_lstWatchObjItem[i];
                            objinfo = (ObjectInfo)item.Tag;
                            ObjectListUpdateValue(item);
                            // Before any detail has been shown the stored ID is 0, so a watched
                            // object with ID 0 also matches. ObjectDetailUpdateValue then returns
                            // at once because the pane is collapsed.
                            if (objinfo.ID == m_latestdetail_objid)
                            {
                                ObjectDetailUpdateValue(objinfo);
                            }
                        }
                    }
                    WatchListUpdateValue();
                }
            }
        }

        #endregion

        #region {Draw} ObjectList View

        /// <summary>
        /// ListView.Clear removes items and columns but not groups, so groups from an earlier call
        /// stay and are looked up by name before any new one is added. Rows are collected first and
        /// added in one AddRange call.
        /// </summary>
        private void ObjectListInitialize()
        {
            listViewObjects.BeginUpdate();

            // clear
            listViewObjects.Clear();

            // Add columns
            if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnsType.all)
            {
                listViewObjects.Columns.AddRange(new ColumnHeader[]{
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_ID },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_ATTR },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_RANGE },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_COMMENT },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_DESC }
                });
            }
            else
            {
                listViewObjects.Columns.AddRange(new ColumnHeader[]{
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right }
                });
            }

            // Add Category groups & items
            ListViewGroup curGroup = null;
            // Carries the Show flag of the last resolved category forward to each following object
            // of that category.
            bool bGroupShow = false;
            string lastcategory = null;
            List<ListViewItem> lviReady = new List<ListViewItem>();
            foreach (ObjectInfo objinfo in m_Manager.Objects.ObjectsInfo)
            {
                // Category
                if (lastcategory == null || !objinfo.Category.Equals(lastcategory))
                {
                    // The loop does not stop at the first match, so with repeated category names
                    // the last matching entry's flag wins.
                    foreach (ObjCategory objcategory in m_ObjectCategory)
                    {
                        if (objcategory.Name.Equals(objinfo.Category))
                        {
                            lastcategory = objinfo.Category;
                            bGroupShow = objcategory.Show;
                        }
                    }
                }

                // Create Items
                if (bGroupShow)
                {
                    // A new item already has one cell, so MAX_OBJ_COLS - 1 empty cells are
                    // appended. The full layout gets 1 + 6 = 7 cells and the simple layout 1 + 1 =
                    // 2, matching the column enums.
                    ListViewItem item = new ListViewItem("");
                    item.Tag = objinfo;

                    if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnsType.all)
                    {
                        // OBJECTLISTVIEW_COLUMNS_ALL.MAX_OBJ_COLS
                        item.SubItems.AddRange(Enumerable.Repeat(String.Empty, (int)OBJECTLISTVIEW_COLUMNS_ALL.MAX_OBJ_COLS - 1).ToArray());

                        // The ID is shown as four upper-case hex digits, so ID 4660 becomes
                        // "0x1234".
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_ID].Text = String.Format("0x{0:X4}", objinfo.ID);
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_NAME].Text = objinfo.Name;
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_DESC].Text = objinfo.Desc;
                    }
                    else
                    {
                        item.SubItems.AddRange(Enumerable.Repeat(String.Empty, (int)OBJECTLISTVIEW_COLUMNS_SIMPLE.MAX_OBJ_COLS - 1).ToArray());

                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_SIMPLE.COL_NAME].Text = objinfo.Name;
                    }

                    // The cached group is kept while consecutive objects share a category. On a
                    // change, the existing groups are searched first and a new group keyed and
                    // titled by the category name is created only if none matches.
                    if (curGroup != null && !curGroup.Name.Equals(objinfo.Category)) curGroup = null;
                    if (curGroup == null)
                    {
                        foreach (ListViewGroup _lvg in listViewObjects.Groups)
                        {
                            if (_lvg.Name.Equals(objinfo.Category))
                            {
                                curGroup = _lvg;
                                break;
                            }
                        }
                    }
                    if (curGroup == null)
                    {
                        curGroup = listViewObjects.Groups.Add(objinfo.Category, objinfo.Category);
                    }

                    item.Group = curGroup;

                    lviReady.Add(item);
                }
            }

            // draw - (all refresh ui)
            listViewObjects.Items.AddRange(lviReady.ToArray());

            // resize
            foreach (ColumnHeader col in listViewObjects.Columns)
            {
                // Each column is sized to its content and then by header. A header-size call on
                // the last column stretches it to fill the remaining width, so the last column is
                // sized back to its content afterwards.
                col.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                col.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            if (listViewObjects.Columns.Count > 0)
            {
                listViewObjects.Columns[listViewObjects.Columns.Count - 1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }

            listViewObjects.EndUpdate();
        }

        /// <summary>
        /// Fills the attribute, range, value and comment cells and the colours for rows whose
        /// object exists on the device. Rows whose object does not exist are removed, and the
        /// manager flag that enables watch updates is then set.
        /// </summary>
        private void ObjectListUpdateList()
        {
            listViewObjects.BeginUpdate();

            ObjectInfo objinfo;
            foreach (ListViewItem item in listViewObjects.Items)
            {
                objinfo = (ObjectInfo)item.Tag;
                if (objinfo.IsExist)
                {
                    if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnsType.all)
                    {
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_ATTR].Text = String.Format("0x{0:X4}", objinfo.attribute);
                        // The range is blank only when min and max are both 0. For example, 0/0
                        // gives "", -10/10 gives "-10 ~ 10", and 5/5 gives "5 ~ 5".
                        if (objinfo.min != objinfo.max || objinfo.min != 0)
                        {
                            item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_RANGE].Text = String.Format("{0} ~ {1}", objinfo.min, objinfo.max);
                        }
                        else
                        {
                            item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_RANGE].Text = "";
                        }
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_VALUE].Text = objinfo.ToString();
                        // The comment cell is written only for value-type comments; bit and string
                        // types are shown in the detail pane instead.
                        if (objinfo.CommentType == COMMENT_TYPE.ctVALUE)
                        {
                            item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_COMMENT].Text = objinfo.GetValueComment();
                        }
                    }
                    else
                    {
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_SIMPLE.COL_VALUE].Text = objinfo.ToString();
                    }

                    // Colours are only ever set here, never reset; a fresh default appearance
                    // comes only from rows recreated by ObjectListInitialize.
                    if (!objinfo.IsEditable)
                        item.BackColor = Color.LightGray;

                    if (objinfo.IsFixed)
                        item.ForeColor = Color.DimGray;
                }
                else
                {
                    // A null Tag marks the row for removal, so the foreach over Items is not
                    // disturbed by removing rows during the enumeration.
                    item.Tag = null;
                }
            }

            // The index advances only when a row is kept. For rows [a, x, x, b], with x marked:
            // keep a (i=1), remove x, remove the next x at the same index, keep b. The list ends
            // as [a, b].
            for (int i = 0; i < listViewObjects.Items.Count; )
            {
                if (listViewObjects.Items[i].Tag == null)
                {
                    listViewObjects.Items.RemoveAt(i);
                }
                else i++;
            }

            // resize
            foreach (ColumnHeader col in listViewObjects.Columns)
            {
                col.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                col.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            if (listViewObjects.Columns.Count > 0)
            {
                listViewObjects.Columns[listViewObjects.Columns.Count - 1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }

            listViewObjects.EndUpdate();

            // update watch thread
            m_Manager.bUpdateMotionObjectsWatch = true;
        }

        /// <summary>
        /// Rewrites only the value cell, plus the comment cell in the full layout, from the
        /// ObjectInfo in the row's Tag; the row must still carry a Tag.
        /// </summary>
        private void ObjectListUpdateValue(ListViewItem item)
        {
            ObjectInfo objinfo = (ObjectInfo)item.Tag;

            if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnsType.all)
            {
                item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_VALUE].Text = objinfo.ToString();
                if (objinfo.CommentType == COMMENT_TYPE.ctVALUE)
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
        /// Drops every watched object, then gives the watch list the same columns as the object
        /// list. Widths are copied index by index, which relies on ObjectListInitialize having
        /// already built the same number of columns for the same layout.
        /// </summary>
        private void WatchListInitialize()
        {
            m_lstWatchObjItem.Clear();

            listViewWatch.BeginUpdate();

            // clear
            listViewWatch.Clear();

            // columns
            if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnsType.all)
            {
                listViewWatch.Columns.AddRange(new ColumnHeader[]{
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_ID },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_ATTR },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_RANGE },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_COMMENT },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_DESC }
                });
            }
            else
            {
                listViewWatch.Columns.AddRange(new ColumnHeader[]{
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_NAME },
                    new ColumnHeader() { Text = Resources.KEYWORD_OBJMON_VALUE, TextAlign = HorizontalAlignment.Right }
                });
            }

            // first columnes width
            for (int i = 0; i < listViewWatch.Columns.Count; i++)
            {
                listViewWatch.Columns[i].Width = listViewObjects.Columns[i].Width;
            }

            listViewWatch.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the manager's watch ID list and the visible watch rows from m_lstWatchObjItem.
        /// Clones are added because a ListViewItem can belong to only one ListView. Each clone
        /// shares its Tag with the original row.
        /// </summary>
        private void WatchListUpdateList()
        {
            // The manager's watch list is cleared and refilled under its lock, so other users of
            // that lock see it either before or after the rebuild.
            lock (m_Manager.MotionObjectsWatchLock)
            {
                // clear lists
                m_Manager.MotionObjectsWatchList.Clear();

                listViewWatch.BeginUpdate();
                listViewWatch.Items.Clear();
                {
                    ListViewItem item; ObjectInfo objinfo;
                    for (int i = 0; i < m_lstWatchObjItem.Count; i++)
                    {
                        item = m_lstWatchObjItem[i];

                        objinfo = (ObjectInfo)item.Tag;

                        // add object watch list
                        m_Manager.MotionObjectsWatchList.SetID(objinfo);

                        // clone item
                        ListViewItem itemclone = (ListViewItem)item.Clone();
                        listViewWatch.Items.Add(itemclone);
                    }
                }
                listViewWatch.EndUpdate();
            }

            if (m_lstWatchObjItem.Count > 0)
            {
                // Widths are copied from the object list only when the panel is about to appear;
                // while it stays visible, widths the user set are kept.
                if (splitContainerWatch.Panel1Collapsed)
                {
                    for (int i = 0; i < Math.Min(listViewWatch.Columns.Count, listViewObjects.Columns.Count); i++)
                    {
                        listViewWatch.Columns[i].Width = listViewObjects.Columns[i].Width;
                    }
                }
                splitContainerWatch.Panel1Collapsed = false;
                splitContainerWatch.Panel1.Show();
            }
            else
            {
                splitContainerWatch.Panel1Collapsed = true;
                splitContainerWatch.Panel1.Hide();
            }
        }

        /// <summary>
        /// Relies on listViewWatch.Items[i] being the clone of m_lstWatchObjItem[i], which
        /// WatchListUpdateList ensures by adding clones in list order. The shared Tag means each
        /// clone shows the same ObjectInfo as its original.
        /// </summary>
        private void WatchListUpdateValue()
        {
            if (m_ObjectListView_ColumnType == (int)OBJECTLISTVIEW_ColumnsType.all)
            {
                for (int i = 0; i < m_lstWatchObjItem.Count; i++)
                {
                    ListViewItem item = listViewWatch.Items[i];
                    ObjectInfo objinfo = (ObjectInfo)item.Tag;

                    item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_VALUE].Text = objinfo.ToString();
                    if (objinfo.CommentType == COMMENT_TYPE.ctVALUE)
                    {
                        item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_ALL.COL_COMMENT].Text = objinfo.GetValueComment();
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_lstWatchObjItem.Count; i++)
                {
                    ListViewItem item = listViewWatch.Items[i];
                    ObjectInfo objinfo = (ObjectInfo)item.Tag;

                    item.SubItems[(int)OBJECTLISTVIEW_COLUMNS_SIMPLE.COL_VALUE].Text = objinfo.ToString();
                }
            }
        }

        #endregion

        #region {Draw} ObjectDetail List View

        /// <summary>
        /// Records the object's ID and value, then rebuilds the detail list with one row per
        /// COMMENT_BIT, holding its name and text. An object with no bits leaves the list empty.
        /// Row order equals bit order, which ObjectDetailUpdateValue relies on when writing by
        /// index.
        /// </summary>
        private void ObjectDetailSelectItem(ObjectInfo objinfo)
        {
            if (objinfo != null)
            {
                if (objinfo.CommentType == COMMENT_TYPE.ctBIT || objinfo.CommentType == COMMENT_TYPE.ctSTR)
                {
                    // latest information
                    m_latestdetail_objid = objinfo.ID;
                    m_latestdetail_objvalue = objinfo.value;

                    listViewDetail.BeginUpdate();

                    // clear
                    listViewDetail.Items.Clear();

                    // add bitlist
                    List<COMMENT_BIT> bits = objinfo.BitsComment;
                    List<ListViewItem> lviReady = new List<ListViewItem>();
                    if (bits.Count > 0)
                    {
                        for (int b = 0; b < bits.Count; b++)
                        {
                            COMMENT_BIT bit = bits[b];
                            // ParentValue is set before ToString, so each bit's text reflects the
                            // object's current value.
                            bit.ParentValue = objinfo.value;

                            ListViewItem item = new ListViewItem(bit.Name);

                            item.SubItems.Add(bit.ToString());

                            lviReady.Add(item);
                        }
                        // draw
                        listViewDetail.Items.AddRange(lviReady.ToArray());

                        // resize
                        foreach (ColumnHeader col in listViewDetail.Columns)
                        {
                            col.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                            col.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                        }
                    }
                    listViewDetail.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Runs only while the detail pane is visible and the value differs from the one last
        /// drawn. It then rewrites the second column of each existing row in place rather than
        /// rebuilding the list.
        /// </summary>
        private void ObjectDetailUpdateValue(ObjectInfo objinfo = null)
        {
            if (!splitContainerDetail.Panel2Collapsed)
            {
                if (objinfo.value != m_latestdetail_objvalue)
                {
                    // latest information
                    m_latestdetail_objvalue = objinfo.value;

                    // update bits
                    List<COMMENT_BIT> bits = objinfo.BitsComment;
                    if (bits.Count > 0)
                    {
                        for (int b = 0; b < bits.Count; b++)
                        {
                            COMMENT_BIT bit = bits[b];
                            bit.ParentValue = objinfo.value;
                            // Index b addresses the row created for the same bit by
                            // ObjectDetailSelectItem, since the caller has already matched the
                            // object ID.
                            listViewDetail.Items[b].SubItems[1].Text = bit.ToString();
                        }
                    }
                }
            }
        }
        #endregion

        #region visual designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initialize designed UI elements

        /// <summary>
        /// Lays out the form. splitContainerDetail holds splitContainerWatch on one side and the
        /// detail list on the other, and splitContainerWatch stacks the watch list over the object
        /// list. FixedPanel keeps the watch and detail panes at a fixed size when the form resizes.
        /// Texts and sizes come from the form's resource file. Because ShowGroups is false on the
        /// lists, the category groups assigned in ObjectListInitialize do not appear as headers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormMotionObjects));
            this.splitContainerWatch = new System.Windows.Forms.SplitContainer();
            this.listViewWatch = new System.Windows.Forms.ListView();
            this.popupmenuWatch = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemClearObject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewObjects = new System.Windows.Forms.ListView();
            this.popupmenuObject = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemReadValue = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemEditValue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemWatchValue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSimpleView = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerDetail = new System.Windows.Forms.SplitContainer();
            this.listViewDetail = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWatch)).BeginInit();
            this.splitContainerWatch.Panel1.SuspendLayout();
            this.splitContainerWatch.Panel2.SuspendLayout();
            this.splitContainerWatch.SuspendLayout();
            this.popupmenuWatch.SuspendLayout();
            this.popupmenuObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).BeginInit();
            this.splitContainerDetail.Panel1.SuspendLayout();
            this.splitContainerDetail.Panel2.SuspendLayout();
            this.splitContainerDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerWatch
            // 
            resources.ApplyResources(this.splitContainerWatch, "splitContainerWatch");
            this.splitContainerWatch.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerWatch.Name = "splitContainerWatch";
            // 
            // splitContainerWatch.Panel1
            // 
            this.splitContainerWatch.Panel1.Controls.Add(this.listViewWatch);
            // 
            // splitContainerWatch.Panel2
            // 
            this.splitContainerWatch.Panel2.Controls.Add(this.listViewObjects);
            // 
            // listViewWatch
            // 
            this.listViewWatch.ContextMenuStrip = this.popupmenuWatch;
            resources.ApplyResources(this.listViewWatch, "listViewWatch");
            this.listViewWatch.HideSelection = false;
            this.listViewWatch.Name = "listViewWatch";
            this.listViewWatch.ShowGroups = false;
            this.listViewWatch.UseCompatibleStateImageBehavior = false;
            this.listViewWatch.SelectedIndexChanged += new System.EventHandler(this.listViewWatch_SelectedIndexChanged);
            // 
            // popupmenuWatch
            // 
            this.popupmenuWatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemClearObject,
            this.menuitemClearAll});
            this.popupmenuWatch.Name = "popupmenuWatch";
            resources.ApplyResources(this.popupmenuWatch, "popupmenuWatch");
            // 
            // menuitemClearObject
            // 
            this.menuitemClearObject.Name = "menuitemClearObject";
            resources.ApplyResources(this.menuitemClearObject, "menuitemClearObject");
            this.menuitemClearObject.Click += new System.EventHandler(this.menuitemClearObject_Click);
            // 
            // menuitemClearAll
            // 
            this.menuitemClearAll.Name = "menuitemClearAll";
            resources.ApplyResources(this.menuitemClearAll, "menuitemClearAll");
            this.menuitemClearAll.Click += new System.EventHandler(this.menuitemClearAll_Click);
            // 
            // listViewObjects
            // 
            this.listViewObjects.ContextMenuStrip = this.popupmenuObject;
            resources.ApplyResources(this.listViewObjects, "listViewObjects");
            this.listViewObjects.HideSelection = false;
            this.listViewObjects.Name = "listViewObjects";
            this.listViewObjects.ShowGroups = false;
            this.listViewObjects.UseCompatibleStateImageBehavior = false;
            this.listViewObjects.SelectedIndexChanged += new System.EventHandler(this.listViewObjects_SelectedIndexChanged);
            this.listViewObjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewObjects_KeyDown);
            this.listViewObjects.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewObjects_MouseDoubleClick);
            // 
            // popupmenuObject
            // 
            this.popupmenuObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemReadValue,
            this.menuitemEditValue,
            this.toolStripSeparator1,
            this.menuitemWatchValue,
            this.toolStripMenuItem1,
            this.menuitemColumns});
            this.popupmenuObject.Name = "popupmenuObject";
            resources.ApplyResources(this.popupmenuObject, "popupmenuObject");
            this.popupmenuObject.Opening += new System.ComponentModel.CancelEventHandler(this.popupmenuObject_Opening);
            // 
            // menuitemReadValue
            // 
            this.menuitemReadValue.Name = "menuitemReadValue";
            resources.ApplyResources(this.menuitemReadValue, "menuitemReadValue");
            this.menuitemReadValue.Click += new System.EventHandler(this.menuitemReadValue_Click);
            // 
            // menuitemEditValue
            // 
            this.menuitemEditValue.Name = "menuitemEditValue";
            resources.ApplyResources(this.menuitemEditValue, "menuitemEditValue");
            this.menuitemEditValue.Click += new System.EventHandler(this.menuitemEditValue_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuitemWatchValue
            // 
            this.menuitemWatchValue.Name = "menuitemWatchValue";
            resources.ApplyResources(this.menuitemWatchValue, "menuitemWatchValue");
            this.menuitemWatchValue.Click += new System.EventHandler(this.menuitemWatchValue_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemColumns
            // 
            this.menuitemColumns.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemShowAll,
            this.menuitemSimpleView});
            this.menuitemColumns.Name = "menuitemColumns";
            resources.ApplyResources(this.menuitemColumns, "menuitemColumns");
            // 
            // menuitemShowAll
            // 
            this.menuitemShowAll.Name = "menuitemShowAll";
            resources.ApplyResources(this.menuitemShowAll, "menuitemShowAll");
            this.menuitemShowAll.Click += new System.EventHandler(this.menuitemShowAll_Click);
            // 
            // menuitemSimpleView
            // 
            this.menuitemSimpleView.Name = "menuitemSimpleView";
            resources.ApplyResources(this.menuitemSimpleView, "menuitemSimpleView");
            this.menuitemSimpleView.Click += new System.EventHandler(this.menuitemSimpleView_Click);
            // 
            // splitContainerDetail
            // 
            resources.ApplyResources(this.splitContainerDetail, "splitContainerDetail");
            this.splitContainerDetail.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerDetail.Name = "splitContainerDetail";
            // 
            // splitContainerDetail.Panel1
            // 
            this.splitContainerDetail.Panel1.Controls.Add(this.splitContainerWatch);
            // 
            // splitContainerDetail.Panel2
            // 
            this.splitContainerDetail.Panel2.Controls.Add(this.listViewDetail);
            // 
            // listViewDetail
            // 
            resources.ApplyResources(this.listViewDetail, "listViewDetail");
            this.listViewDetail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDetail.HideSelection = false;
            this.listViewDetail.Name = "listViewDetail";
            this.listViewDetail.ShowGroups = false;
            this.listViewDetail.UseCompatibleStateImageBehavior = false;
            // 
            // SubFormMotionObjects
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerDetail);
            this.MinimizeBox = false;
            this.Name = "SubFormMotionObjects";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormMotionObjects_FormClosing);
            this.Load += new System.EventHandler(this.SubFormMotionObjects_Load);
            this.splitContainerWatch.Panel1.ResumeLayout(false);
            this.splitContainerWatch.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWatch)).EndInit();
            this.splitContainerWatch.ResumeLayout(false);
            this.popupmenuWatch.ResumeLayout(false);
            this.popupmenuObject.ResumeLayout(false);
            this.splitContainerDetail.Panel1.ResumeLayout(false);
            this.splitContainerDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).EndInit();
            this.splitContainerDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region members

        private IContainer components;

        private ToolStripSeparator toolStripMenuItem1;

        private SplitContainer splitContainerWatch;

        /// <summary>
        /// Shows clones of the watched object-list rows; row i corresponds to m_lstWatchObjItem[i].
        /// </summary>
        private ListView listViewWatch;

        private ContextMenuStrip popupmenuWatch;

        private ToolStripMenuItem menuitemClearObject;

        private ToolStripMenuItem menuitemClearAll;

        /// <summary>
        /// Holds the original rows that m_lstWatchObjItem references, each tagged with its
        /// ObjectInfo.
        /// </summary>
        private ListView listViewObjects;

        private ContextMenuStrip popupmenuObject;

        private ToolStripMenuItem menuitemReadValue;

        private ToolStripMenuItem menuitemEditValue;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem menuitemWatchValue;

        private ToolStripMenuItem menuitemColumns;

        private ToolStripMenuItem menuitemShowAll;

        private ToolStripMenuItem menuitemSimpleView;

        private SplitContainer splitContainerDetail;
        
        /// <summary>
        /// Headerless two-column list of bit names and bit texts for the selected bit-type or
        /// string-type object.
        /// </summary>
        private ListView listViewDetail;
        #endregion
    }
}
