// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraTreeList: a tree list shown as a WinForms ListView in Details view; child nodes
// are listed under their parent, indented by level, and always expanded.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public bool ReadOnly { get; set; }

        public DefaultBoolean AllowExpandAnimation { get; set; } = DefaultBoolean.Default;
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;

        public bool AllowSort { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public bool AutoWidth { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowHorzLines { get; set; } = true;

        public bool ShowVertLines { get; set; } = true;

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
    }

    /// <summary>
    /// The tree list. Cell values are kept by column position (the order of Columns); the shown
    /// columns are those with a VisibleIndex of 0 or more, in VisibleIndex order. KeyDown and the
    /// ContextMenuStrip work while the inner list has the focus.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        private const int IndentSpaces = 4;

        private readonly ListView m_list;
        private List<TreeListColumn> m_shownColumns = new List<TreeListColumn>();
        private int m_updateCount;
        private bool m_columnsDirty;
        private bool m_rowsDirty;

        public TreeList()
        {
            Columns.Changed += delegate { m_columnsDirty = true; RefreshView(); };
            Nodes.Changed += delegate { OnNodesChanged(); };

            m_list = new ListView();
            m_list.Dock = DockStyle.Fill;
            // None of the Options objects are read here, so the rows show no indicator column,
            // grid lines, focus rectangle, column menu, filter or in-place editor whatever those
            // settings say, unlike DevExpress TreeList, which applies them.
            m_list.View = View.Details;
            m_list.FullRowSelect = true;
            m_list.HideSelection = false;
            m_list.MultiSelect = false;
            // Headers here cannot be clicked, so no sorting happens even with AllowSort on, unlike
            // DevExpress TreeList, where clicking a header sorts by that column.
            m_list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_list.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            Controls.Add(m_list);
            Dock = DockStyle.Fill;
        }

        public NotifyingCollection<TreeListColumn> Columns { get; } = new NotifyingCollection<TreeListColumn>();

        /// <summary>The top-level nodes.</summary>
        public NotifyingCollection<TreeListNode> Nodes { get; } = new NotifyingCollection<TreeListNode>();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>The selected nodes.</summary>
        public ReadOnlyCollection<TreeListNode> Selection
        {
            get
            {
                List<TreeListNode> selected = new List<TreeListNode>();
                foreach (ListViewItem row in m_list.SelectedItems)
                {
                    selected.Add((TreeListNode)row.Tag);
                }
                return selected.AsReadOnly();
            }
        }

        /// <summary>Adds a node; nodeData holds its cell values by column position.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            object[] values = nodeData as object[] ?? new object[] { nodeData };
            TreeListNode node = new TreeListNode(this, parentNode, values);
            if (parentNode == null)
            {
                Nodes.Add(node);
            }
            else
            {
                parentNode.Nodes.Add(node);
            }
            return node;
        }

        public void BeginUpdate()
        {
            m_updateCount++;
        }

        public void EndUpdate()
        {
            if (m_updateCount > 0)
            {
                m_updateCount--;
            }
            RefreshView();
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        public void BestFitColumns()
        {
            foreach (TreeListColumn column in m_shownColumns)
            {
                FitColumn(column);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            m_list.ContextMenuStrip = ContextMenuStrip;
        }

        internal void OnNodesChanged()
        {
            m_rowsDirty = true;
            RefreshView();
        }

        /// <summary>Finds a column by its field name, by the column itself, or by position.</summary>
        internal int FindColumnIndex(object columnID)
        {
            TreeListColumn column = columnID as TreeListColumn;
            if (column != null)
            {
                return Columns.IndexOf(column);
            }
            if (columnID is int)
            {
                int position = (int)columnID;
                return position >= 0 && position < Columns.Count ? position : -1;
            }
            string fieldName = columnID as string;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i].FieldName == fieldName)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Shows the node's new cell values, if its row is shown.</summary>
        internal void UpdateRow(TreeListNode node)
        {
            if (node.Row == null || m_rowsDirty || m_columnsDirty)
            {
                return;
            }
            string[] texts = GetRowTexts(node);
            for (int i = 0; i < texts.Length && i < node.Row.SubItems.Count; i++)
            {
                node.Row.SubItems[i].Text = texts[i];
            }
        }

        internal void FitColumn(TreeListColumn column)
        {
            int position = m_shownColumns.IndexOf(column);
            if (position < 0 || position >= m_list.Columns.Count)
            {
                return;
            }
            int width = TextRenderer.MeasureText(m_list.Columns[position].Text, m_list.Font).Width;
            foreach (ListViewItem row in m_list.Items)
            {
                if (position < row.SubItems.Count)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(row.SubItems[position].Text, m_list.Font).Width);
                }
            }
            m_list.Columns[position].Width = width + 16;
        }

        private void RefreshView()
        {
            if (m_updateCount > 0)
            {
                return;
            }
            if (m_columnsDirty)
            {
                RebuildColumns();
            }
            if (m_rowsDirty)
            {
                RebuildRows();
            }
        }

        private void RebuildColumns()
        {
            m_columnsDirty = false;
            foreach (TreeListColumn column in Columns)
            {
                column.TreeList = this;
            }
            m_shownColumns = Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
            m_list.BeginUpdate();
            m_list.Columns.Clear();
            foreach (TreeListColumn column in m_shownColumns)
            {
                m_list.Columns.Add(column.Caption ?? column.Name ?? "", 100);
            }
            m_list.EndUpdate();
            m_rowsDirty = true;
        }

        private void RebuildRows()
        {
            m_rowsDirty = false;
            List<ListViewItem> rows = new List<ListViewItem>();
            AddRows(Nodes, rows);
            m_list.BeginUpdate();
            m_list.Items.Clear();
            m_list.Items.AddRange(rows.ToArray());
            m_list.EndUpdate();
        }

        /// <summary>
        /// Every node is listed, each child right after its parent, so the tree here is always
        /// fully expanded and no node can be collapsed, unlike DevExpress, which gives nodes expand
        /// buttons.
        /// </summary>
        private void AddRows(IEnumerable<TreeListNode> nodes, List<ListViewItem> rows)
        {
            foreach (TreeListNode node in nodes)
            {
                string[] texts = GetRowTexts(node);
                node.Row = new ListViewItem(texts.Length > 0 ? texts : new string[] { "" });
                node.Row.Tag = node;
                rows.Add(node.Row);
                AddRows(node.Nodes, rows);
            }
        }

        private string[] GetRowTexts(TreeListNode node)
        {
            string[] texts = new string[m_shownColumns.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                object value = node.GetValue(m_shownColumns[i]);
                texts[i] = value == null ? "" : value.ToString();
            }
            if (texts.Length > 0)
            {
                // Depth shows here only as four spaces per level put before the first shown
                // column's text, with no tree lines or node buttons as DevExpress draws.
                texts[0] = new string(' ', node.Level * IndentSpaces) + texts[0];
            }
            return texts;
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        /// <summary>The key that SetValue and GetValue find the column by when given a string.</summary>
        public string FieldName { get; set; } = "";

        /// <summary>The shown position of the column; a negative value hides it.</summary>
        public int VisibleIndex { get; set; } = -1;

        internal TreeList TreeList { get; set; }

        /// <summary>Makes the column as wide as its header and its widest cell.</summary>
        public void BestFit()
        {
            TreeList?.FitColumn(this);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly TreeList m_treeList;
        private readonly List<object> m_values;

        internal TreeListNode(TreeList treeList, TreeListNode parentNode, object[] values)
        {
            m_treeList = treeList;
            ParentNode = parentNode;
            m_values = new List<object>(values);
            Nodes.Changed += delegate { m_treeList.OnNodesChanged(); };
        }

        public object Tag { get; set; }

        public TreeListNode ParentNode { get; }

        /// <summary>The child nodes.</summary>
        public NotifyingCollection<TreeListNode> Nodes { get; } = new NotifyingCollection<TreeListNode>();

        public bool HasChildren => Nodes.Count > 0;

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        /// <summary>The row that shows the node in the list, once shown.</summary>
        internal ListViewItem Row { get; set; }

        /// <summary>Sets a cell; columnID is a column Name, a TreeListColumn or a column position.</summary>
        public void SetValue(object columnID, object value)
        {
            int index = m_treeList.FindColumnIndex(columnID);
            if (index < 0)
            {
                return;
            }
            while (m_values.Count <= index)
            {
                m_values.Add(null);
            }
            m_values[index] = value;
            m_treeList.UpdateRow(this);
        }

        public object GetValue(object columnID)
        {
            int index = m_treeList.FindColumnIndex(columnID);
            return index >= 0 && index < m_values.Count ? m_values[index] : null;
        }
    }
}
