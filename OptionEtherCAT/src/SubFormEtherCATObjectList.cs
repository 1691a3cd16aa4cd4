/*
 * Shows the EtherCAT device's objects and their sub-objects in a read-only DevExpress tree list
 * with index, name, value and hex columns. On load, when connected, it hands CreateObjectListTable
 * and then UpdateObjectValue to the object collection's loading queue; when offline it builds the
 * table at once from whatever list is already loaded. Values are refreshed when the collection
 * raises ObjectValueLoaded, and per row when Enter is pressed, which reads that one object from
 * the device. Each node's Tag holds the info object its row shows, and every refresh path relies
 * on that link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;

using DevExpress.XtraCharts;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    public class SubFormEtherCATObjectList : Form, ISubForm
    {
        /// <summary>
        /// Display order of the columns; the values feed VisibleIndex, and the cell arrays passed
        /// to AppendNode use the same order.
        /// </summary>
        private enum VIEW_COLUMNS
        {
            VIEWCOL_ID = 0,
            VIEWCOL_NAME,
            VIEWCOL_VALUE,
            VIEWCOL_HEXVALUE,

            MAX_VIEWCOL
        };

        private readonly VCPComm_Manager m_Manager;
        /// <summary>
        /// The cast throws InvalidCastException if the manager's network is not a VCPComm_EtherCAT,
        /// so the form cannot be built for another network type.
        /// </summary>
        private readonly VCPComm_EtherCAT m_EtherCAT;

        private IContainer components = null;
        private TreeList treeListEtherCATObjects;
        private ContextMenuStrip contextMenuStripECATObjectList;
        private ToolStripMenuItem menuitemECATObjectListRefresh;

        #region Constructor & Event Handler
        public SubFormEtherCATObjectList()
        {
            InitializeComponent();

            this.m_Manager = VCPComm_Manager.Instance;
            this.m_EtherCAT = (VCPComm_EtherCAT)this.m_Manager.Network;
            // The collection holds this handler, and through it the form, until FormClosing
            // removes it.
            this.m_EtherCAT.ECATObjects.ObjectValueLoaded += this.ECATObjects_ObjectValueLoaded;

            this.treeListEtherCATObjects.BeginUpdate();
            this.treeListEtherCATObjects.Columns.Clear();
            // Column field names are the resource keywords, and the SetValue calls address cells by
            // those same keywords.
            this.treeListEtherCATObjects.Columns.AddRange(new TreeListColumn[]
            {
                new TreeListColumn() { Name = Properties.Resources.KEYWORD_ECATOBJ_INDEX, FieldName = Properties.Resources.KEYWORD_ECATOBJ_INDEX, Caption = Properties.Resources.KEYWORD_ECATOBJ_INDEX, VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_ID },
                new TreeListColumn() { Name = Properties.Resources.KEYWORD_ECATOBJ_NAME, FieldName = Properties.Resources.KEYWORD_ECATOBJ_NAME, Caption = Properties.Resources.KEYWORD_ECATOBJ_NAME, VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_NAME },
                new TreeListColumn() { Name = Properties.Resources.KEYWORD_ECATOBJ_VALUE, FieldName = Properties.Resources.KEYWORD_ECATOBJ_VALUE, Caption = Properties.Resources.KEYWORD_ECATOBJ_VALUE, VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_VALUE },
                new TreeListColumn() { Name = Properties.Resources.KEYWORD_ECATOBJ_HEXVALUE, FieldName = Properties.Resources.KEYWORD_ECATOBJ_HEXVALUE, Caption = Properties.Resources.KEYWORD_ECATOBJ_HEXVALUE, VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_HEXVALUE },
            });
            this.treeListEtherCATObjects.EndUpdate();
            // The grid is display-only, and with sorting and filtering off the rows stay in the
            // order they were appended.
            this.treeListEtherCATObjects.OptionsBehavior.Editable = false;
            this.treeListEtherCATObjects.OptionsBehavior.ReadOnly = true;
            this.treeListEtherCATObjects.OptionsBehavior.AllowExpandAnimation = DefaultBoolean.False;
            this.treeListEtherCATObjects.OptionsCustomization.AllowFilter = false;
            this.treeListEtherCATObjects.OptionsCustomization.AllowSort = false;
            this.treeListEtherCATObjects.OptionsMenu.EnableColumnMenu = false;
            this.treeListEtherCATObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListEtherCATObjects.OptionsView.AutoWidth = false;
            this.treeListEtherCATObjects.OptionsView.ShowIndicator = false;
            this.treeListEtherCATObjects.OptionsView.ShowHorzLines = false;
            this.treeListEtherCATObjects.OptionsView.ShowVertLines = false;
        }

        private void SubFormEtherCATObjectList_Load(object sender, EventArgs e)
        {
            this.StartInitialLoading();
        }

        private void SubFormEtherCATObjectList_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.m_EtherCAT.ECATObjects.ObjectValueLoaded -= this.ECATObjects_ObjectValueLoaded;
        }

        private void contextMenuStripECATObjectList_Opening(object sender, CancelEventArgs e)
        {
            // Checked each time the menu opens, so Refresh is greyed out whenever the link is down
            // at that moment.
            this.menuitemECATObjectListRefresh.Enabled = this.m_Manager.IsConnected();
        }

        private void menuitemECATObjectListRefresh_Click(object sender, EventArgs e)
        {
            // This handler does not touch the tree itself; rows change only when UpdateObjectValue
            // runs.
            this.m_EtherCAT.ECATObjects.ReloadObjectValue();    // 값 업데이트 요청
        }

        private void treeListEtherCATObjects_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return share the value 13, so either test alone would match the
            // same key.
            if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return))
            {
                if (this.treeListEtherCATObjects.Selection.Count > 0)
                {
                    if (this.m_EtherCAT.ECATObjects.ListLoaded)
                    {
                        // Only the first selected row is read, even if several are selected.
                        TreeListNode viewNode = this.treeListEtherCATObjects.Selection[0];
                        // The Tag is an EtherCATObjectInfo for top-level rows or an
                        // EtherCATSubObjectInfo for child rows; both are handled through the
                        // shared base type.
                        EtherCATObjectBase objectValue = (EtherCATObjectBase)viewNode.Tag;
                        if (objectValue != null)
                        {
                            // When offline the device read is skipped, but the row is still
                            // redrawn from the cached value.
                            if (this.m_Manager.IsConnected())
                            {
                                UInt16 readSize = 0;
                                byte[] readData;
                                // The buffer is replaced only when the command reports success; on
                                // failure the old buffer stays and is shown again.
                                if (this.m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(objectValue.ID, objectValue.SubIndex, ref readSize, out readData))
                                {
                                    objectValue.buffer = readData;
                                }
                            }

                            viewNode.SetValue(Properties.Resources.KEYWORD_ECATOBJ_VALUE, objectValue.ToString());
                            // Rows with child rows keep their hex cell blank, matching how
                            // CreateObjectListTable filled them.
                            if (!viewNode.HasChildren)
                            {
                                viewNode.SetValue(Properties.Resources.KEYWORD_ECATOBJ_HEXVALUE, objectValue.ToHexString());
                            }
                        }
                    }
                }
            }
        }

        private void ECATObjects_ObjectValueLoaded(object sender, EventArgs e)
        {
            // The event can be raised off the UI thread; Invoke runs the update on the form's
            // thread and blocks the raiser until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.UpdateObjectValue();
                }));
            }
            else
            {
                this.UpdateObjectValue();
            }
        }
        #endregion

        #region ISubForm Interface
        public void StartInitialLoading()
        {
            // The same connection test decides whether table building waits for the device or runs
            // at once.
            if (this.m_Manager.IsConnected())
            {
                // 로딩 큐에 테이블 목록 구성 및 오브젝트 값 로딩 작업 추가
                this.m_EtherCAT.ECATObjects.AddLoadingQueueObjectList(CreateObjectListTable);
                this.m_EtherCAT.ECATObjects.AddLoadingQueueObjectValue(UpdateObjectValue);
            }
            else
            {
                // 연결되지 않은 경우 테이블 목록만 바로 구성
                this.CreateObjectListTable();
            }
        }

        /// <summary>
        /// Nothing is polled; values change only through the event, the Refresh item or the Enter
        /// key.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            // do nothing
        }
        #endregion

        #region Custom Functions
        private void CreateObjectListTable()
        {
            // Without a loaded list there is nothing to show, and any existing rows are kept.
            if (!this.m_EtherCAT.ECATObjects.ListLoaded)
            {
                return;
            }

            this.treeListEtherCATObjects.BeginUnboundLoad();
            // Clearing first keeps a rebuild from adding the objects a second time.
            this.treeListEtherCATObjects.Nodes.Clear();

            foreach (EtherCATObjectInfo objectInfo in this.m_EtherCAT.ECATObjects.ObjectsInfo)
            {
                // The index is written as four uppercase hex digits, so ID 4096 shows as "0x1000";
                // objects with sub-objects get an empty hex cell.
                TreeListNode node = this.treeListEtherCATObjects.AppendNode(new object[]
                {
                    $"0x{objectInfo.ID:X4}",
                    objectInfo.Name,
                    objectInfo.ToString(),
                    (objectInfo.HasSubObjects ? "" : objectInfo.ToHexString())
                }, null);
                node.Tag = objectInfo;

                if (objectInfo.HasSubObjects)
                {
                    foreach (EtherCATSubObjectInfo subObjectInfo in objectInfo.SubObjects)
                    {
                        // Sub-objects whose access failed or whose length is zero get no row, so a
                        // parent can show fewer children than its SubObjects list holds.
                        if (subObjectInfo.Access != EtherCATSubObjectInfo.ACCESSRESULT.FAIL
                            && subObjectInfo.Length > 0)
                        {
                            // The four leading spaces indent the sub-object name under its
                            // parent's name.
                            TreeListNode node2 = this.treeListEtherCATObjects.AppendNode(new object[]
                            {
                                $"Subindex {subObjectInfo.SubIndex}",
                                "    " + subObjectInfo.Name,
                                subObjectInfo.ToString(),
                                subObjectInfo.ToHexString()
                            }, node);
                            node2.Tag = subObjectInfo;
                        }
                    }
                }
            }

            this.treeListEtherCATObjects.EndUnboundLoad();
            // Widths are refitted after the load, since the cell text has only now been set.
            this.treeListEtherCATObjects.BestFitColumns();
        }

        private void UpdateObjectValue()
        {
            if (!this.m_EtherCAT.ECATObjects.ListLoaded)
            {
                return;
            }

            // Returns when the table has not been built yet, for example when the value load
            // finishes before any rows exist.
            if (this.treeListEtherCATObjects.Nodes.Count <= 0)
            {
                return;
            }

            // Only top-level rows and their direct children are visited, which is the full depth
            // CreateObjectListTable builds.
            foreach (TreeListNode node in this.treeListEtherCATObjects.Nodes)
            {
                // The "as" cast yields null for any other Tag, and such a row's own cells are
                // skipped.
                EtherCATObjectInfo objectValue = (node.Tag as EtherCATObjectInfo);
                if (objectValue != null)
                {
                    node.SetValue(Properties.Resources.KEYWORD_ECATOBJ_VALUE, objectValue.ToString());
                    if (!objectValue.HasSubObjects)
                    {
                        node.SetValue(Properties.Resources.KEYWORD_ECATOBJ_HEXVALUE, objectValue.ToHexString());
                    }
                }

                if (node.HasChildren)
                {
                    foreach (TreeListNode node2 in node.Nodes)
                    {
                        EtherCATSubObjectInfo subObjectValue = (node2.Tag as EtherCATSubObjectInfo);
                        if (subObjectValue != null)
                        {
                            node2.SetValue(Properties.Resources.KEYWORD_ECATOBJ_VALUE, subObjectValue.ToString());
                            node2.SetValue(Properties.Resources.KEYWORD_ECATOBJ_HEXVALUE, subObjectValue.ToHexString());
                        }
                    }
                }
            }

            this.treeListEtherCATObjects.BestFitColumns();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases designer-created components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resource file; this also wires the Load,
        /// FormClosing, KeyDown, menu Opening and Refresh Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormEtherCATObjectList));
            this.treeListEtherCATObjects = new DevExpress.XtraTreeList.TreeList();
            this.contextMenuStripECATObjectList = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemECATObjectListRefresh = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeListEtherCATObjects)).BeginInit();
            this.contextMenuStripECATObjectList.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListEtherCATObjects
            // 
            this.treeListEtherCATObjects.ContextMenuStrip = this.contextMenuStripECATObjectList;
            resources.ApplyResources(this.treeListEtherCATObjects, "treeListEtherCATObjects");
            this.treeListEtherCATObjects.Name = "treeListEtherCATObjects";
            this.treeListEtherCATObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListEtherCATObjects.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeListEtherCATObjects.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeListEtherCATObjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListEtherCATObjects_KeyDown);
            // 
            // contextMenuStripECATObjectList
            // 
            this.contextMenuStripECATObjectList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemECATObjectListRefresh});
            this.contextMenuStripECATObjectList.Name = "contextMenuStripECATObjectList";
            resources.ApplyResources(this.contextMenuStripECATObjectList, "contextMenuStripECATObjectList");
            this.contextMenuStripECATObjectList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripECATObjectList_Opening);
            // 
            // menuitemECATObjectListRefresh
            // 
            this.menuitemECATObjectListRefresh.Name = "menuitemECATObjectListRefresh";
            resources.ApplyResources(this.menuitemECATObjectListRefresh, "menuitemECATObjectListRefresh");
            this.menuitemECATObjectListRefresh.Click += new System.EventHandler(this.menuitemECATObjectListRefresh_Click);
            // 
            // SubFormEtherCATObjectList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeListEtherCATObjects);
            this.MinimizeBox = false;
            this.Name = "SubFormEtherCATObjectList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormEtherCATObjectList_FormClosing);
            this.Load += new System.EventHandler(this.SubFormEtherCATObjectList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeListEtherCATObjects)).EndInit();
            this.contextMenuStripECATObjectList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
