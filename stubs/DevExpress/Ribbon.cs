// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraBars.Ribbon: the ribbon (page tabs, groups of items), its pages, groups and
// categories, the application menu, the ribbon status bar and the ribbon form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4
    }

    public class RibbonForm : Form
    {
        /// <summary>
        /// Both properties are only stored here, and the ribbon docks itself to the top of its
        /// parent. A DevExpress ribbon form merges the ribbon into its title bar and places the
        /// status bar for it.
        /// </summary>
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonOptionsAnimation
    {
        public DefaultBoolean PageCategoryShowAnimation { get; set; }
    }

    /// <summary>A page, group or category; a change to what it shows rebuilds the ribbon that last showed it.</summary>
    public abstract class RibbonPart : Component
    {
        private string m_text;
        private bool m_visible = true;

        public string Name { get; set; }

        public string Text
        {
            get { return m_text; }
            set { Update(ref m_text, value); }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { Update(ref m_visible, value); }
        }

        internal RibbonControl Owner { get; set; }

        /// <summary>Sets a shown property; a change rebuilds the ribbon that shows this.</summary>
        protected void Update<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                Owner?.RequestRebuild();
            }
        }
    }

    public class RibbonPageGroup : RibbonPart
    {
        private bool m_enabled = true;

        public RibbonPageGroup()
        {
            ItemLinks.Changed += delegate { Owner?.RequestRebuild(); };
        }

        /// <summary>
        /// KeyTip is only stored in this stub, and no key tips are ever shown. DevExpress shows key
        /// tips over pages, groups and items when Alt is pressed.
        /// </summary>
        public string KeyTip { get; set; }

        public bool AllowTextClipping { get; set; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public bool Enabled
        {
            get { return m_enabled; }
            set { Update(ref m_enabled, value); }
        }
    }

    public class RibbonPage : RibbonPart
    {
        public RibbonPage()
        {
            Groups.Changed += delegate { Owner?.RequestRebuild(); };
        }

        public string KeyTip { get; set; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public NotifyingCollection<RibbonPageGroup> Groups { get; } = new NotifyingCollection<RibbonPageGroup>();

        internal RibbonPageCategory Category { get; set; }
    }

    /// <summary>A set of context pages, shown as tabs only while the category is visible.</summary>
    public class RibbonPageCategory : RibbonPart
    {
        public RibbonPageCategory()
        {
            Pages.Changed += delegate { Owner?.RequestRebuild(); };
        }

        public NotifyingCollection<RibbonPage> Pages { get; } = new NotifyingCollection<RibbonPage>();
    }

    /// <summary>The menu of the ribbon's "File" button.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container)
            : base(container)
        {
        }
    }

    /// <summary>
    /// The ribbon: a strip of page tabs (with the "File" menu at the left and the page header items
    /// at the right) above the groups of the selected page. Any change of pages, groups or
    /// categories rebuilds the view once the current message is handled; item changes update the
    /// shown items at once.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private const int BodyHeight = 112;
        private const int RowsPerColumn = 3;
        /// <summary>
        /// Every category's tabs get this one fixed color. DevExpress paints each category in its
        /// own Color and shows the category's caption above its tabs.
        /// </summary>
        private static readonly Color CategoryTabColor = Color.FromArgb(192, 96, 0);

        private readonly ToolStrip m_tabStrip;
        private readonly FlowLayoutPanel m_body;
        private readonly List<BarItemView> m_views = new List<BarItemView>();
        private RibbonPage m_selectedPage;
        private bool m_initializing;
        private bool m_rebuildPending;

        public RibbonControl()
        {
            ExpandCollapseItem = new BarButtonItem();
            Pages.Changed += delegate { RequestRebuild(); };
            PageCategories.Changed += delegate { RequestRebuild(); };
            PageHeaderItemLinks.Changed += delegate { RequestRebuild(); };

            m_tabStrip = new ToolStrip();
            m_tabStrip.Dock = DockStyle.Top;
            m_tabStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_tabStrip.RenderMode = ToolStripRenderMode.System;
            // Tool tips are off: under Mono a tip left open by a strip that a rebuild disposes
            // stays on screen and swallows the next click.
            m_tabStrip.ShowItemToolTips = false;
            m_body = new FlowLayoutPanel();
            m_body.Dock = DockStyle.Fill;
            m_body.FlowDirection = FlowDirection.LeftToRight;
            m_body.WrapContents = false;
            m_body.BackColor = SystemColors.Window;
            m_body.Padding = new Padding(2);
            Controls.Add(m_body);
            Controls.Add(m_tabStrip);

            Dock = DockStyle.Top;
            Height = m_tabStrip.PreferredSize.Height + BodyHeight;
        }

        public PopupMenu ApplicationButtonDropDownControl { get; set; }

        /// <summary>
        /// This plain button item is never wired up here, so the ribbon cannot be minimized. In
        /// DevExpress this item collapses and expands the ribbon.
        /// </summary>
        public BarItem ExpandCollapseItem { get; }

        public NotifyingCollection<BarItem> Items { get; } = new NotifyingCollection<BarItem>();

        public int MaxItemId { get; set; }

        public NotifyingCollection<RibbonPage> Pages { get; } = new NotifyingCollection<RibbonPage>();

        public NotifyingCollection<RibbonPageCategory> PageCategories { get; } = new NotifyingCollection<RibbonPageCategory>();

        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();

        public NotifyingCollection<RepositoryItem> RepositoryItems { get; } = new NotifyingCollection<RepositoryItem>();

        public RibbonOptionsAnimation OptionsAnimation { get; } = new RibbonOptionsAnimation();

        public RibbonStatusBar StatusBar { get; set; }

        public void SelectPage(RibbonPage page)
        {
            m_selectedPage = page;
            RequestRebuild();
        }

        public void BeginInit()
        {
            m_initializing = true;
        }

        public void EndInit()
        {
            m_initializing = false;
            RequestRebuild();
        }

        internal void RequestRebuild()
        {
            if (m_initializing || m_rebuildPending || !IsHandleCreated)
            {
                return;
            }
            m_rebuildPending = true;
            BeginInvoke(new MethodInvoker(Rebuild));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RequestRebuild();
        }

        private void Rebuild()
        {
            m_rebuildPending = false;
            foreach (BarItemView view in m_views)
            {
                view.Dispose();
            }
            m_views.Clear();
            m_tabStrip.Items.Clear();
            while (m_body.Controls.Count > 0)
            {
                m_body.Controls[0].Dispose();
            }

            List<RibbonPage> pages = GetVisiblePages();
            if (m_selectedPage == null || !pages.Contains(m_selectedPage))
            {
                m_selectedPage = pages.Count > 0 ? pages[0] : null;
            }

            if (ApplicationButtonDropDownControl != null)
            {
                PopupMenu menu = ApplicationButtonDropDownControl;
                ToolStripDropDownButton file = new ToolStripDropDownButton("File");
                file.DropDownOpening += delegate { menu.FillDropDown(file.DropDownItems); };
                file.DropDownItems.Add(new ToolStripMenuItem("(empty)"));
                m_tabStrip.Items.Add(file);
                m_tabStrip.Items.Add(new ToolStripSeparator());
            }

            foreach (RibbonPage page in pages)
            {
                m_tabStrip.Items.Add(CreateTab(page));
            }

            // Right-aligned items are placed from the right edge, so the last link goes first.
            for (int i = PageHeaderItemLinks.Count - 1; i >= 0; i--)
            {
                BarItemLink link = PageHeaderItemLinks[i];
                if (link.Item == null)
                {
                    continue;
                }
                BarItemView view = new BarItemView(link.Item, false, false, null);
                m_views.Add(view);
                foreach (ToolStripItem part in view.Parts)
                {
                    part.Alignment = ToolStripItemAlignment.Right;
                }
                view.AddTo(m_tabStrip.Items);
            }

            if (m_selectedPage != null)
            {
                foreach (RibbonPageGroup group in m_selectedPage.Groups)
                {
                    if (group.Visible)
                    {
                        m_body.Controls.Add(CreateGroupPanel(group));
                    }
                }
            }
        }

        /// <summary>Pages shown as tabs: the visible pages, then those of visible categories.
        /// Every page, group and category met is told to report its changes here.</summary>
        private List<RibbonPage> GetVisiblePages()
        {
            List<RibbonPage> result = new List<RibbonPage>();
            foreach (RibbonPage page in Pages)
            {
                Watch(page, null);
                if (page.Visible)
                {
                    result.Add(page);
                }
            }
            foreach (RibbonPageCategory category in PageCategories)
            {
                category.Owner = this;
                foreach (RibbonPage page in category.Pages)
                {
                    Watch(page, category);
                    if (category.Visible && page.Visible)
                    {
                        result.Add(page);
                    }
                }
            }
            return result;
        }

        private void Watch(RibbonPage page, RibbonPageCategory category)
        {
            page.Owner = this;
            page.Category = category;
            foreach (RibbonPageGroup group in page.Groups)
            {
                group.Owner = this;
            }
        }

        private ToolStripButton CreateTab(RibbonPage page)
        {
            ToolStripButton tab = new ToolStripButton(page.Text ?? "");
            tab.Checked = page == m_selectedPage;
            if (tab.Checked)
            {
                tab.Font = new Font(m_tabStrip.Font, FontStyle.Bold);
            }
            if (page.Category != null)
            {
                tab.ForeColor = CategoryTabColor;
                tab.ToolTipText = page.Category.Text;
            }
            tab.Click += delegate { SelectPage(page); };
            return tab;
        }

        /// <summary>A group: its items in columns of up to three rows (a link that begins a group
        /// starts a new column), with the group's Text below them.</summary>
        private Control CreateGroupPanel(RibbonPageGroup group)
        {
            FlowLayoutPanel columns = new FlowLayoutPanel();
            columns.AutoSize = true;
            columns.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            columns.WrapContents = false;
            columns.Location = new Point(0, 0);
            columns.Margin = new Padding(0);
            ToolStrip column = null;
            int rows = 0;
            foreach (BarItemLink link in group.ItemLinks)
            {
                if (link.Item == null)
                {
                    continue;
                }
                // A hidden item takes no place; showing it rebuilds the ribbon, which lays it out.
                bool visible = link.Item.Visibility != BarItemVisibility.Never;
                BarItemView view = new BarItemView(link.Item, false, false, RequestRebuild);
                m_views.Add(view);
                if (column == null || (visible && (link.BeginGroup || rows + view.Parts.Count > RowsPerColumn)))
                {
                    column = CreateColumn(group.Enabled);
                    columns.Controls.Add(column);
                    rows = 0;
                }
                view.AddTo(column.Items);
                if (visible)
                {
                    rows += view.Parts.Count;
                }
            }

            Label caption = new Label();
            caption.Text = group.Text ?? "";
            caption.Dock = DockStyle.Bottom;
            caption.Height = 16;
            caption.TextAlign = ContentAlignment.MiddleCenter;
            caption.ForeColor = SystemColors.GrayText;
            int captionWidth = TextRenderer.MeasureText(caption.Text, caption.Font).Width;

            Panel panel = new Panel();
            panel.Height = BodyHeight - 8;
            panel.Margin = new Padding(0, 0, 4, 0);
            panel.Controls.Add(columns);
            panel.Controls.Add(caption);
            panel.Width = Math.Max(columns.PreferredSize.Width, captionWidth) + 8;
            // The group follows its items when one is renamed.
            columns.SizeChanged += delegate { panel.Width = Math.Max(columns.Width, captionWidth) + 8; };
            panel.Paint += delegate(object sender, PaintEventArgs e)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, panel.Width - 1, 4, panel.Width - 1, panel.Height - 4);
            };
            return panel;
        }

        private ToolStrip CreateColumn(bool enabled)
        {
            ToolStrip column = new ToolStrip();
            column.Dock = DockStyle.None;
            column.AutoSize = true;
            column.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            column.GripStyle = ToolStripGripStyle.Hidden;
            column.CanOverflow = false;
            column.RenderMode = ToolStripRenderMode.System;
            column.ShowItemToolTips = false;
            column.BackColor = m_body.BackColor;
            column.Enabled = enabled;
            return column;
        }
    }

    /// <summary>The status bar under the ribbon: its links are shown left to right, and those with
    /// Alignment Right at the right end.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        private readonly List<BarItemView> m_views = new List<BarItemView>();

        public RibbonStatusBar()
        {
            ItemLinks.Changed += delegate { Rebuild(); };
            SizingGrip = false;
            Dock = DockStyle.Bottom;
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public RibbonControl Ribbon { get; set; }

        private void Rebuild()
        {
            foreach (BarItemView view in m_views)
            {
                view.Dispose();
            }
            m_views.Clear();
            Items.Clear();
            AddLinks(false);
            ToolStripStatusLabel spring = new ToolStripStatusLabel();
            spring.Spring = true;
            Items.Add(spring);
            AddLinks(true);
        }

        private void AddLinks(bool rightAligned)
        {
            foreach (BarItemLink link in ItemLinks)
            {
                if (link.Item == null || (link.Item.Alignment == BarItemLinkAlignment.Right) != rightAligned)
                {
                    continue;
                }
                BarItemView view = new BarItemView(link.Item, link.BeginGroup, true, null);
                m_views.Add(view);
                view.AddTo(Items);
            }
        }
    }
}
