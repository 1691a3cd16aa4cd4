// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraBars.Docking: dock panels with a header (title, custom buttons, close or hide
// button), the auto-hide container at a form edge, and the dock manager.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }

    public class DockManager : Component, ISupportInitialize
    {
        private DockPanel m_activePanel;

        public DockManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Setting Form only stores the control in this stub, and no panel is docked into it by the
        /// manager. DevExpress uses this control as the host for the manager's dock panels.
        /// </summary>
        public ContainerControl Form { get; set; }

        public NotifyingCollection<DockPanel> RootPanels { get; } = new NotifyingCollection<DockPanel>();

        public NotifyingCollection<AutoHideContainer> AutoHideContainers { get; } = new NotifyingCollection<AutoHideContainer>();

        public NotifyingCollection<string> TopZIndexControls { get; } = new NotifyingCollection<string>();

        /// <summary>Setting a panel shows it (and expands it when it is auto-hidden).</summary>
        public DockPanel ActivePanel
        {
            get { return m_activePanel; }
            set
            {
                m_activePanel = value;
                value?.ShowExpanded();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The panel that holds a dock panel's content; it fills the panel under its header.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>A form edge that holds auto-hidden panels; it is as wide as the panels it holds.</summary>
    public class AutoHideContainer : Control
    {
        public AutoHideContainer()
        {
            Dock = DockStyle.Right;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += Child_LayoutChanged;
            e.Control.VisibleChanged += Child_LayoutChanged;
            FitToChildren();
        }

        private void Child_LayoutChanged(object sender, EventArgs e)
        {
            FitToChildren();
        }

        private void FitToChildren()
        {
            bool side = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int extent = 0;
            foreach (Control child in Controls)
            {
                DockPanel panel = child as DockPanel;
                bool shown = panel != null ? panel.Visibility != DockVisibility.Hidden : child.Visible;
                if (shown)
                {
                    extent = Math.Max(extent, side ? child.Width : child.Height);
                }
            }
            if (side)
            {
                Width = extent;
            }
            else
            {
                Height = extent;
            }
        }
    }

    public class CustomHeaderButton : IButton, IButtonProperties
    {
        public CustomHeaderButton(string caption, Image image)
        {
            Caption = caption;
            Image = image;
        }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public object Tag { get; set; }

        public string ToolTip { get; set; }

        public IButtonProperties Properties
        {
            get { return this; }
        }
    }

    /// <summary>
    /// A docked panel: a header with its Text, its custom header buttons and a close button, over
    /// its ControlContainer. With Visibility AutoHide it starts collapsed to a narrow strip that
    /// shows its Text; a click on the strip expands it, and the header's "»" button collapses it.
    /// </summary>
    public class DockPanel : Control
    {
        private const int HeaderHeight = 22;
        private const int CollapsedExtent = 24;

        private readonly Panel m_header;
        private readonly Label m_title;
        private readonly FlowLayoutPanel m_headerButtons;
        private readonly Label m_stateButton;
        private readonly CaptionStrip m_strip;
        private readonly ToolTip m_toolTip = new ToolTip();
        private DockingStyle m_dock = DockingStyle.Float;
        private DockVisibility m_visibility = DockVisibility.Visible;
        private Size m_originalSize;
        private bool m_collapsed;
        private int m_expandedExtent;

        public DockPanel()
        {
            CustomHeaderButtons.Changed += delegate { RebuildHeaderButtons(); };

            m_title = new Label();
            m_title.Dock = DockStyle.Fill;
            m_title.TextAlign = ContentAlignment.MiddleLeft;
            m_title.AutoEllipsis = true;
            m_headerButtons = new FlowLayoutPanel();
            m_headerButtons.Dock = DockStyle.Right;
            m_headerButtons.AutoSize = true;
            m_headerButtons.FlowDirection = FlowDirection.RightToLeft;
            m_headerButtons.WrapContents = false;
            m_headerButtons.Padding = new Padding(0);
            m_stateButton = CreateHeaderButton("×", null);
            m_stateButton.Click += StateButton_Click;
            m_header = new Panel();
            m_header.Dock = DockStyle.Top;
            m_header.Height = HeaderHeight;
            m_header.BackColor = SystemColors.InactiveCaption;
            m_header.Controls.Add(m_title);
            m_header.Controls.Add(m_headerButtons);

            m_strip = new CaptionStrip();
            m_strip.Dock = DockStyle.Fill;
            m_strip.Visible = false;
            m_strip.Click += delegate { ShowExpanded(); };

            Controls.Add(m_strip);
            Controls.Add(m_header);
            RebuildHeaderButtons();
        }

        public event ButtonEventHandler CustomButtonClick;

        public NotifyingCollection<CustomHeaderButton> CustomHeaderButtons { get; } = new NotifyingCollection<CustomHeaderButton>();

        public Guid ID { get; set; }

        /// <summary>
        /// SavedDock and SavedIndex are only stored here. DevExpress uses them to put a floating or
        /// hidden panel back at the edge and position where it was docked.
        /// </summary>
        public DockingStyle SavedDock { get; set; }

        public int SavedIndex { get; set; }

        /// <summary>Maps the docking style onto the WinForms Dock of the panel.</summary>
        public new DockingStyle Dock
        {
            get { return m_dock; }
            set
            {
                m_dock = value;
                base.Dock = ToDockStyle(value);
                UpdateState();
            }
        }

        /// <summary>The size of the panel when shown in full (its width when docked at a side).</summary>
        public Size OriginalSize
        {
            get { return m_originalSize; }
            set
            {
                m_originalSize = value;
                m_expandedExtent = IsSideDocked ? value.Width : value.Height;
                UpdateState();
            }
        }

        public DockVisibility Visibility
        {
            get { return m_visibility; }
            set
            {
                m_visibility = value;
                m_collapsed = value == DockVisibility.AutoHide;
                UpdateState();
            }
        }

        private bool IsSideDocked
        {
            get { return m_dock == DockingStyle.Left || m_dock == DockingStyle.Right; }
        }

        private int Extent
        {
            get { return IsSideDocked ? Width : Height; }
            set
            {
                if (IsSideDocked)
                {
                    Width = value;
                }
                else
                {
                    Height = value;
                }
            }
        }

        internal void ShowExpanded()
        {
            if (m_visibility == DockVisibility.Hidden)
            {
                m_visibility = DockVisibility.Visible;
            }
            m_collapsed = false;
            UpdateState();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            m_title.Text = Text;
            m_strip.Text = Text;
            m_strip.Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer)
            {
                // The content is docked last (front of the z-order), so it fills below the header.
                e.Control.BringToFront();
                e.Control.Visible = !(m_visibility == DockVisibility.AutoHide && m_collapsed);
            }
        }

        private static DockStyle ToDockStyle(DockingStyle style)
        {
            switch (style)
            {
                case DockingStyle.Top:
                    return DockStyle.Top;
                case DockingStyle.Bottom:
                    return DockStyle.Bottom;
                case DockingStyle.Left:
                    return DockStyle.Left;
                case DockingStyle.Right:
                    return DockStyle.Right;
                case DockingStyle.Fill:
                    return DockStyle.Fill;
                // Float gives DockStyle.None, so a floating panel only stops docking and stays
                // inside its parent. DevExpress moves a floating panel into a floating window of
                // its own.
                default:
                    return DockStyle.None;
            }
        }

        private void UpdateState()
        {
            bool collapsed = m_visibility == DockVisibility.AutoHide && m_collapsed;
            if (collapsed && m_expandedExtent <= 0)
            {
                m_expandedExtent = Extent;
            }
            m_header.Visible = !collapsed;
            m_strip.Visible = collapsed;
            m_strip.Vertical = IsSideDocked;
            foreach (Control child in Controls)
            {
                if (child is ControlContainer)
                {
                    child.Visible = !collapsed;
                }
            }
            if (collapsed)
            {
                Extent = CollapsedExtent;
            }
            else if (m_expandedExtent > 0)
            {
                Extent = m_expandedExtent;
            }
            // An auto-hide panel gets just the "»" collapse button here, with no close button. A
            // DevExpress panel header shows its auto-hide and close buttons side by side.
            m_stateButton.Text = m_visibility == DockVisibility.AutoHide ? "»" : "×";
            m_toolTip.SetToolTip(m_stateButton, m_visibility == DockVisibility.AutoHide ? "Hide" : "Close");
            Visible = m_visibility != DockVisibility.Hidden;
        }

        /// <summary>
        /// An expanded auto-hide panel collapses only through this button in this stub. In
        /// DevExpress it also slides back when focus moves away from it.
        /// </summary>
        private void StateButton_Click(object sender, EventArgs e)
        {
            if (m_visibility == DockVisibility.AutoHide)
            {
                m_collapsed = true;
                UpdateState();
            }
            else
            {
                Visibility = DockVisibility.Hidden;
            }
        }

        private void RebuildHeaderButtons()
        {
            m_headerButtons.Controls.Clear();
            m_headerButtons.Controls.Add(m_stateButton);
            foreach (CustomHeaderButton button in CustomHeaderButtons)
            {
                Label shown = CreateHeaderButton(button.Caption, button.Image);
                m_toolTip.SetToolTip(shown, button.ToolTip);
                CustomHeaderButton clicked = button;
                shown.Click += delegate
                {
                    CustomButtonClick?.Invoke(this, new ButtonEventArgs(clicked));
                };
                m_headerButtons.Controls.Add(shown);
            }
        }

        /// <summary>A header button: a small clickable label showing the image, or else the caption.</summary>
        private static Label CreateHeaderButton(string caption, Image image)
        {
            Label button = new Label();
            button.Size = new Size(20, 20);
            button.Margin = new Padding(1);
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.Cursor = Cursors.Hand;
            button.Image = image;
            button.Text = image == null ? caption : "";
            return button;
        }
    }

    /// <summary>The narrow strip that stands for a collapsed auto-hide panel; it shows the panel's
    /// Text, turned to read downwards when the panel is docked at a side.</summary>
    internal sealed class CaptionStrip : Control
    {
        public CaptionStrip()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Cursor = Cursors.Hand;
            BackColor = SystemColors.InactiveCaption;
        }

        public bool Vertical { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(ForeColor))
            {
                if (Vertical)
                {
                    e.Graphics.TranslateTransform((Width + Font.Height) / 2f, 6f);
                    e.Graphics.RotateTransform(90f);
                    e.Graphics.DrawString(Text, Font, brush, 0f, 0f);
                    e.Graphics.ResetTransform();
                }
                else
                {
                    e.Graphics.DrawString(Text, Font, brush, 6f, (Height - Font.Height) / 2f);
                }
            }
        }
    }
}
