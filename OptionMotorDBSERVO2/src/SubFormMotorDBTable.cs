/*
 * Shows a connected device's motor parameter list in a read-only tree and lets the user edit
 * single entries through a dialog. The tree is rebuilt from the cached list each time that list
 * raises Updated. Load only queues a request to read the list, and the rows appear when the
 * Updated event fires. Edits are read back from the device, shown in the tree and then saved by
 * category. Static helpers let other code download a parameter file, open the encoder resolution
 * dialog or start calibration without an instance of this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using USB_VCP_V1;
using OptionMotorDBSERVO2.Properties;

namespace OptionMotorDBSERVO2
{
    public partial class SubFormMotorDBTable : Form, ISubForm
    {
        #region Enumerations

        /// <summary>
        /// The order of these values matches the order of cell values that UpdateViewData passes to
        /// AppendNode: address, name, unit, value, comment.
        /// </summary>
        private enum VIEW_COLUMNS { VIEWCOL_ADDR = 0, VIEWCOL_NAME, VIEWCOL_UNIT, VIEWCOL_VALUE, VIEWCOL_COMMENT, MAX_VIEWCOL }

        #endregion

        #region Fields

        /// <summary>
        /// Shared manager singleton, used here only to check whether a device is connected.
        /// </summary>
        private readonly VCPComm_Manager m_Manager;
        /// <summary>
        /// Owns the cached parameter list and the command channel that the editor and read-back
        /// use.
        /// </summary>
        private readonly VCPComm_MotorDB m_MotorDBManager;

        /// <summary>
        /// Filter flag for entries and nested fields marked reserved. It is toggled from the
        /// context menu, read by UpdateViewData on every rebuild, and starts false so reserved
        /// items are hidden.
        /// </summary>
        private bool m_bShowReserved = false;

        #endregion

        #region Constructor/Dispose

        /// <summary>
        /// Subscribes to Updated before Load queues the first read, so that the first result
        /// reaches the view.
        /// </summary>
        public SubFormMotorDBTable()
        {
            InitializeComponent();

            // get VCP_Manager instance
            m_Manager = VCPComm_Manager.Instance;
            // This explicit cast throws InvalidCastException if MotorDB is another type, whereas
            // the static helpers below use "as" and return quietly instead.
            m_MotorDBManager = (VCPComm_MotorDB)m_Manager.MotorDB;

            // Removed again in FormClosing. The event may be raised on another thread, which
            // MotorDBList_Updated handles.
            m_MotorDBManager.MotorDB.Updated += new EventHandler(MotorDBList_Updated);

            treeListMotorDB.BeginUpdate();
            treeListMotorDB.Columns.AddRange(new TreeListColumn[] {
                new TreeListColumn()
                {
                    // Each field name is the resource keyword itself. SetValue later addresses the
                    // unit and value cells with the literals "Unit" and "Value", so those keywords
                    // must match the literals.
                    Name = Resources.KEYWORD_DBTABLE_ADDR,
                    FieldName = Resources.KEYWORD_DBTABLE_ADDR,
                    Caption = Resources.KEYWORD_DBTABLE_ADDR,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_ADDR
                },
                new TreeListColumn()
                {
                    Name = Resources.KEYWORD_DBTABLE_NAME,
                    FieldName = Resources.KEYWORD_DBTABLE_NAME,
                    Caption = Resources.KEYWORD_DBTABLE_NAME,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_NAME
                },
                new TreeListColumn()
                {
                    Name = Resources.KEYWORD_DBTABLE_UNIT,
                    FieldName = Resources.KEYWORD_DBTABLE_UNIT,
                    Caption = Resources.KEYWORD_DBTABLE_UNIT,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_UNIT
                },
                new TreeListColumn()
                {
                    Name = Resources.KEYWORD_DBTABLE_VALUE,
                    FieldName = Resources.KEYWORD_DBTABLE_VALUE,
                    Caption = Resources.KEYWORD_DBTABLE_VALUE,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_VALUE
                },
                new TreeListColumn()
                {
                    Name = Resources.KEYWORD_DBTABLE_COMMENT,
                    FieldName = Resources.KEYWORD_DBTABLE_COMMENT,
                    Caption = Resources.KEYWORD_DBTABLE_COMMENT,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_COMMENT
                }
            });
            treeListMotorDB.EndUpdate();
            // Cells are never edited in place; any change goes through the FormEditor dialog.
            treeListMotorDB.OptionsBehavior.Editable = false;
            treeListMotorDB.OptionsBehavior.ReadOnly = true;
            treeListMotorDB.OptionsBehavior.AllowExpandAnimation = DevExpress.Utils.DefaultBoolean.False;
            treeListMotorDB.OptionsCustomization.AllowFilter = false;
            treeListMotorDB.OptionsCustomization.AllowSort = false;
            treeListMotorDB.OptionsMenu.EnableColumnMenu = false;
            treeListMotorDB.OptionsSelection.EnableAppearanceFocusedCell = false;
            // AutoWidth is off so that the BestFit loop at the end of UpdateViewData can size each
            // column to its content.
            treeListMotorDB.OptionsView.AutoWidth = false;
            treeListMotorDB.OptionsView.ShowIndicator = false;
            treeListMotorDB.OptionsView.ShowHorzLines = false;
            treeListMotorDB.OptionsView.ShowVertLines = false;
        }
        #endregion

        #region Event Handlers

        private void SubFormMotorDBTable_Load(object sender, EventArgs e)
        {
            // Only queues the read; rows are added later, when the list raises Updated.
            StartInitialLoading();
        }

        private void SubFormMotorDBTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing a new delegate instance works because delegates compare by target and
            // method.
            m_MotorDBManager.MotorDB.Updated -= new EventHandler(MotorDBList_Updated);
        }

        private void treeListMotorDB_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter edits the first selected node; with an empty selection nothing happens.
            if (e.KeyCode == Keys.Return)
            {
                if (treeListMotorDB.Selection.Count > 0)
                {
                    EditMotorDBParameter(treeListMotorDB.Selection[0]);
                }
            }
        }

        private void contextMenuStripMotorDBTable_Opening(object sender, CancelEventArgs e)
        {
            // Syncs the check mark with the flag each time the menu opens, because the flag is the
            // only record of the filter state.
            menuitemMotorDBShowReserved.Checked = m_bShowReserved;
        }

        private void menuitemMotorDBEdit_Click(object sender, EventArgs e)
        {
            if (treeListMotorDB.Selection.Count > 0)
            {
                EditMotorDBParameter(treeListMotorDB.Selection[0]);
            }
        }

        private void menuitemMotorDBRefresh_Click(object sender, EventArgs e)
        {
            // Only asks the list to reload; the view refreshes through the Updated handler, not
            // here.
            m_MotorDBManager.MotorDB.Reload();
        }

        private void menuitemMotorDBShowReserved_Click(object sender, EventArgs e)
        {
            // Rebuilds straight away from the cached list without talking to the device.
            m_bShowReserved = !m_bShowReserved;

            UpdateViewData();
        }

        #endregion

        #region Event Hander (Called by others)

        private void MotorDBList_Updated(object sender, EventArgs e)
        {
            // Invoke runs the rebuild on the UI thread, and the thread that raised Updated waits
            // until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => {
                    UpdateViewData();
                }));
            }
            else
            {
                UpdateViewData();
            }
        }

        #endregion

        #region ISubForm member

        public void StartInitialLoading()
        {
            // When the device is disconnected, an error is shown and the existing rows stay as
            // they are.
            if (m_Manager.IsConnected() == true)
            {
                // request loading MotorDB from Slave
                m_MotorDBManager.MotorDB.AddLoadingQueueMotorDBList(null);
            }
            else
            {
                MessageBox.Show(Resources.MESSAGE_DRVPARAM_LOAD_FAIL, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empty on purpose, because the view is driven by the Updated event rather than by
        /// polling.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            // no needs updating (use updated event handler)
        }

        public void UpdateViewData()
        {
            // The whole tree is cleared and rebuilt on each call, so any earlier selection is
            // lost.
            treeListMotorDB.BeginUnboundLoad();
            treeListMotorDB.Nodes.Clear();

            foreach (MotorDBInfo dbInfo in m_MotorDBManager.MotorDB.MotorDBList)
            {
                if (m_bShowReserved == true || dbInfo.Reserved == false)
                {
                    // Unit and comment start empty; the unit is filled in below depending on
                    // whether the entry has nested fields.
                    TreeListNode node = treeListMotorDB.AppendNode(new object[]
                    {
                        dbInfo.Address,
                        dbInfo.Name,
                        "",                 // Unit
                        dbInfo.ToString(),  // Value
                        "" },               // Comment
                        null
                    );
                    // Tag keeps the entry so that editing and UpdateMotorDBItem can reach it; the
                    // Tag type depends on the node level.
                    node.Tag = dbInfo;

                    // An entry with nested fields shows "[...]" as its unit and gets one child row
                    // for each field that is shown.
                    if (dbInfo.Nested.Count > 0)
                    {
                        node.SetValue("Unit", "[...]");
                        foreach (NestMotorDBInfo nestedInfo in dbInfo.Nested)
                        {
                            // This filter is separate from the parent's, so a shown parent can end
                            // up with no visible children if all its fields are reserved.
                            if (m_bShowReserved == true || nestedInfo.reserved == false)
                            {
                                // The child's address joins the parent address and the field
                                // offset; for example, address 12 and offset 4 give "12.4".
                                TreeListNode nestedNode = treeListMotorDB.AppendNode(new object[]
                                {
                                    string.Format("{0}.{1}", dbInfo.Address, nestedInfo.Offset),
                                    nestedInfo.Name,
                                    nestedInfo.unit,
                                    nestedInfo.ToString(),
                                    nestedInfo.comment
                                }, node);
                                nestedNode.Tag = nestedInfo;
                            }
                        }
                    }
                    else
                    {
                        // Only entries without nested fields show their own unit.
                        node.SetValue("Unit", dbInfo.Unit);
                    }
                }
            }

            treeListMotorDB.EndUnboundLoad();

            // Adjust width for each column
            foreach (TreeListColumn col in treeListMotorDB.Columns)
            {
                // Runs after EndUnboundLoad so that the widths reflect the new rows.
                col.BestFit();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns silently if the device is disconnected or if MotorDB is not a VCPComm_MotorDB.
        /// </summary>
        public static void MotorDBDownload(VCPComm_Manager manager)
        {
            if (manager.IsConnected() == false)
                return;

            VCPComm_MotorDB MotorDB = manager.MotorDB as VCPComm_MotorDB;
            if (MotorDB == null)
            {
                return;
            }

            // show file opening dialog
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Resources.KEYWORD_MOTORDBFILE;

            // Cancelling the dialog ends the download with no message.
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Each result is shown as its own message; only RESULT_OK changes local state.
            DOWNLOAD_RESULT result = MotorDBSERVO2.DownloadFromFile(MotorDB.Comm, ofd.FileName);

            switch (result)
            {
                case DOWNLOAD_RESULT.RESULT_OK:
                    // Reloading raises Updated, so any open table form redraws with the downloaded
                    // values.
                    MotorDB.MotorDB.Reload();
                    MessageBox.Show(Resources.MESSAGE_MOTORDB_DOWNLOAD_DONE, Resources.MSGTITLE_MOTORDB_DOWNLOAD);
                    break;
                case DOWNLOAD_RESULT.RESULT_FILEOPEN:
                    MessageBox.Show(Resources.MESSAGE_MOTORDB_OPEN_FAIL, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case DOWNLOAD_RESULT.RESULT_WRONGFILE:
                    MessageBox.Show(Resources.MESSAGE_MOTORDB_WRONGFILE, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case DOWNLOAD_RESULT.RESULT_CMDFAILED:
                    MessageBox.Show(Resources.MESSAGE_MOTORDB_CMDFAIL, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case DOWNLOAD_RESULT.RESULT_NOTLOADED:
                    MessageBox.Show(Resources.MESSAGE_MOTORDB_NOTLOADED, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                // Any other result value falls back to a general failure message.
                default:
                    MessageBox.Show(Resources.MESSAGE_MOTORDB_DOWNLOAD_FAIL, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Does nothing, with no message, when the device is disconnected or MotorDB has another
        /// type.
        /// </summary>
        public static void MotorDBEncRes(VCPComm_Manager manager)
        {
            if(manager.IsConnected() == true)
            {
                VCPComm_MotorDB MotorDB = manager.MotorDB as VCPComm_MotorDB;
                if(MotorDB != null)
                {
                    FormSERVO2EncRes frmEncRes = new FormSERVO2EncRes(MotorDB.Comm);
                    frmEncRes.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Only the connection is checked; the wizard is given no communication object.
        /// </summary>
        public static void EncCalibration(VCPComm_Manager manager)
        {
            if (manager.IsConnected() == true)
            {
                FormCalibrationWizard frmCalb = new FormCalibrationWizard();
                frmCalb.ShowDialog();
            }
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Refreshes only the Value cell from the object stored in Tag. bNested must match the Tag
        /// type, or the cast throws.
        /// </summary>
        private void UpdateMotorDBItem(TreeListNode node, bool bNested)
        {
            if (bNested == false)
            {
                MotorDBInfo dbInfo = (MotorDBInfo)node.Tag;
                node.SetValue("Value", dbInfo.ToString());
            }
            else
            {
                NestMotorDBInfo nestedInfo = (NestMotorDBInfo)node.Tag;
                node.SetValue("Value", nestedInfo.ToString());
            }
        }

        /// <summary>
        /// Opens the editor for a selected row, then reads the value back and saves it on the
        /// device.
        /// </summary>
        private void EditMotorDBParameter(TreeListNode nodeSelected)
        {
            if (nodeSelected != null)
            {
                TreeListNode nodeParent = null;
                MotorDBInfo dbInfo = null;
                NestMotorDBInfo nestedInfo = null;

                // Level 0 is an entry and level 1 is one of its nested fields; any deeper level
                // leaves dbInfo null and returns.
                if (nodeSelected.Level == 0)
                {
                    dbInfo = (MotorDBInfo)nodeSelected.Tag;
                }
                else if (nodeSelected.Level == 1)
                {
                    nodeParent = nodeSelected.ParentNode;
                    dbInfo = (MotorDBInfo)nodeParent.Tag;
                    nestedInfo = (NestMotorDBInfo)nodeSelected.Tag;
                }

                if (dbInfo == null)
                {
                    return;
                }

                int readParam;
                // nestedInfo stays null for a top-level row, and the editor receives both objects.
                FormEditor frmEditor = new FormEditor(m_MotorDBManager.Comm, dbInfo, nestedInfo);
                if (frmEditor.ShowDialog() == DialogResult.OK)
                {
                    // Read from Slave
                    if (m_MotorDBManager.Comm.CmdEx_MotorDBReadParam(dbInfo.Address, out readParam) == true)
                    {
                        // Update view data
                        dbInfo.Value = readParam;
                        // The value read back is stored on the parent entry, so for a nested row
                        // both the child and its parent cells are refreshed. If the read fails,
                        // nothing is refreshed or saved and no message is shown.
                        if (nodeParent == null)
                        {
                            UpdateMotorDBItem(nodeSelected, false);
                        }
                        else
                        {
                            UpdateMotorDBItem(nodeSelected, true);
                            UpdateMotorDBItem(nodeParent, false);
                        }

                        // Save Drive/Motor Parameter
                        if (dbInfo.Category.Equals("Drive", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Entries are saved only when their category is "Drive" or "Motor",
                            // compared case-insensitively; other categories are not saved. Both
                            // save failures show the same message.
                            if (m_MotorDBManager.Comm.CmdEx_MotorDBSaveDriveParam() == false)
                            {
                                MessageBox.Show(Resources.MESSAGE_DRVPARAM_SAVE_FAIL, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else if (dbInfo.Category.Equals("Motor", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (m_MotorDBManager.Comm.CmdEx_MotorDBSaveMotorParam() == false)
                            {
                                MessageBox.Show(Resources.MESSAGE_DRVPARAM_SAVE_FAIL, Resources.MSGTITLE_MOTORDB_DOWNLOAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
