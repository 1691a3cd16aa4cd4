// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraBars: bar items, their links, popup menus, and the WinForms tool strip items
// that show them in the ribbon, the status bar and the menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// This enum has no CheckDropDown member, which DevExpress offers for a drop-down button that
    /// also toggles.
    /// </summary>
    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown
    }

    /// <summary>
    /// Only Always and Never exist in this stub, while DevExpress also has OnlyInCustomizing and
    /// OnlyInRuntime.
    /// </summary>
    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public enum BarItemLinkAlignment
    {
        Default,
        Left,
        Right
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    /// <summary>Images of an item, page or group; a change is reported to the owner.</summary>
    public class BarItemImageOptions
    {
        private Image m_image;
        private Image m_largeImage;

        internal event EventHandler Changed;

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; OnChanged(); }
        }

        public Image LargeImage
        {
            get { return m_largeImage; }
            set { m_largeImage = value; OnChanged(); }
        }

        /// <summary>
        /// This index is only stored in this stub: setting it reports no change and no image is
        /// taken from it, whereas DevExpress uses it to pick the image from the image collection.
        /// </summary>
        public int ImageIndex { get; set; } = -1;

        public int LargeImageIndex { get; set; } = -1;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public abstract class BarItem : Component
    {
        private string m_caption;
        private bool m_enabled = true;
        private BarItemVisibility m_visibility = BarItemVisibility.Always;
        private RibbonItemStyles m_ribbonStyle = RibbonItemStyles.Default;

        protected BarItem()
        {
            ImageOptions.Changed += delegate { OnChanged(); };
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raised when anything shown changes; the views of the item listen to it.</summary>
        internal event EventHandler Changed;

        public string Name { get; set; }

        public int Id { get; set; }

        public object Tag { get; set; }

        public BarItemLinkAlignment Alignment { get; set; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; OnChanged(); }
        }

        public BarItemVisibility Visibility
        {
            get { return m_visibility; }
            set { m_visibility = value; OnChanged(); }
        }

        public RibbonItemStyles RibbonStyle
        {
            get { return m_ribbonStyle; }
            set { m_ribbonStyle = value; OnChanged(); }
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        /// <summary>
        /// ButtonStyle Check has no effect in this stub, unlike DevExpress, where each click
        /// toggles the button's Down state.
        /// </summary>
        public BarButtonStyle ButtonStyle { get; set; }

        /// <summary>The menu of a drop-down button (ButtonStyle DropDown).</summary>
        public PopupMenu DropDownControl { get; set; }

        /// <summary>When true the whole button opens the menu; otherwise only its arrow does.</summary>
        public bool ActAsDropDown { get; set; }
    }

    public class BarCheckItem : BarItem
    {
        private bool m_checked;

        public bool Checked
        {
            get { return m_checked; }
            set { m_checked = value; OnChanged(); }
        }

        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class BarStaticItem : BarItem
    {
    }

    public class BarEditItem : BarItem
    {
        private RepositoryItem m_edit;
        private object m_editValue;

        public event EventHandler EditValueChanged;

        public HorzAlignment CaptionAlignment { get; set; }

        /// <summary>The editor shown: a combo box or a progress bar.</summary>
        public RepositoryItem Edit
        {
            get { return m_edit; }
            set
            {
                if (m_edit != null)
                {
                    m_edit.Changed -= Edit_Changed;
                }
                m_edit = value;
                if (m_edit != null)
                {
                    m_edit.Changed += Edit_Changed;
                }
                OnChanged();
            }
        }

        public object EditValue
        {
            get { return m_editValue; }
            set
            {
                if (Equals(m_editValue, value))
                {
                    return;
                }
                m_editValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                OnChanged();
            }
        }

        private void Edit_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup, string keyTip)
        {
            Item = item;
            BeginGroup = beginGroup;
            KeyTip = keyTip;
        }

        public BarItem Item { get; }

        /// <summary>A separator is shown before the item.</summary>
        public bool BeginGroup { get; }

        public string KeyTip { get; }
    }

    public class BarItemLinkCollection : NotifyingCollection<BarItemLink>
    {
        public BarItemLink Add(BarItem item)
        {
            return Add(item, false, null);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            return Add(item, beginGroup, null);
        }

        public BarItemLink Add(BarItem item, string keyTip)
        {
            return Add(item, false, keyTip);
        }

        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip)
        {
            BarItemLink link = new BarItemLink(item, beginGroup, keyTip);
            Add(link);
            return link;
        }

        public void AddRange(BarItem[] items)
        {
            BeginUpdate();
            foreach (BarItem item in items)
            {
                Add(item);
            }
            EndUpdate();
        }
    }

    /// <summary>A menu of item links, shown as a WinForms drop-down. BeforePopup lets the owner
    /// rebuild the links just before the menu opens.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public event CancelEventHandler BeforePopup;

        public string Name { get; set; }

        public RibbonControl Ribbon { get; set; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Raises BeforePopup, then fills the drop-down with the current links.</summary>
        internal void FillDropDown(ToolStripItemCollection target)
        {
            CancelEventArgs e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            // A cancelled BeforePopup still opens the drop-down in this stub, holding only the
            // disabled "(empty)" entry, whereas DevExpress does not show the menu at all.
            MenuBuilder.Fill(target, e.Cancel ? null : ItemLinks);
        }
    }

    /// <summary>Builds menu entries from item links; each entry raises its item's ItemClick.</summary>
    internal static class MenuBuilder
    {
        public static void Fill(ToolStripItemCollection target, BarItemLinkCollection links)
        {
            target.Clear();
            if (links != null)
            {
                foreach (BarItemLink link in links)
                {
                    BarItem item = link.Item;
                    if (item == null || item.Visibility == BarItemVisibility.Never)
                    {
                        continue;
                    }
                    if (link.BeginGroup && target.Count > 0)
                    {
                        target.Add(new ToolStripSeparator());
                    }
                    ToolStripMenuItem entry = new ToolStripMenuItem(item.Caption ?? "", item.ImageOptions.Image ?? item.ImageOptions.LargeImage);
                    entry.Enabled = item.Enabled;
                    BarCheckItem check = item as BarCheckItem;
                    if (check != null)
                    {
                        entry.Checked = check.Checked;
                    }
                    entry.Click += delegate { item.PerformClick(); };
                    target.Add(entry);
                }
            }
            if (target.Count == 0)
            {
                target.Add(new ToolStripMenuItem("(empty)") { Enabled = false });
            }
        }
    }

    /// <summary>
    /// Shows one item link as WinForms tool strip items (an optional separator, a caption label for
    /// edit items, and the item itself) and keeps them up to date while the item changes.
    /// </summary>
    internal sealed class BarItemView
    {
        private readonly BarItem m_item;
        private readonly Action m_visibilityChanged;
        private readonly List<ToolStripItem> m_parts = new List<ToolStripItem>();
        private readonly ToolStripItem m_main;
        private ToolStripLabel m_captionLabel;
        private bool m_applying;
        private bool m_shownVisible;

        /// <summary>visibilityChanged, if given, is called when the item is shown or hidden, so
        /// the owner can lay out again.</summary>
        public BarItemView(BarItem item, bool beginGroup, bool inStatusBar, Action visibilityChanged)
        {
            m_item = item;
            m_visibilityChanged = visibilityChanged;
            if (beginGroup)
            {
                m_parts.Add(new ToolStripSeparator());
            }
            m_main = CreateMain(inStatusBar);
            if (m_captionLabel != null)
            {
                m_parts.Add(m_captionLabel);
            }
            m_parts.Add(m_main);
        }

        public IList<ToolStripItem> Parts
        {
            get { return m_parts; }
        }

        /// <summary>Adds the parts to a tool strip, shows the item's state and follows its changes.</summary>
        public void AddTo(ToolStripItemCollection target)
        {
            foreach (ToolStripItem part in m_parts)
            {
                target.Add(part);
            }
            m_shownVisible = m_item.Visibility != BarItemVisibility.Never;
            Apply();
            m_item.Changed += Item_Changed;
        }

        /// <summary>Stops following the item and disposes the parts (a hosted control, such as a
        /// combo box, would otherwise stay on its tool strip after the part is removed).</summary>
        public void Dispose()
        {
            m_item.Changed -= Item_Changed;
            foreach (ToolStripItem part in m_parts)
            {
                part.Dispose();
            }
        }

        private ToolStripItem CreateMain(bool inStatusBar)
        {
            BarEditItem edit = m_item as BarEditItem;
            if (edit != null)
            {
                m_captionLabel = new ToolStripLabel();
                if (edit.Edit is RepositoryItemComboBox)
                {
                    ToolStripComboBox combo = new ToolStripComboBox();
                    combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
                    return combo;
                }
                if (edit.Edit is RepositoryItemProgressBar)
                {
                    ToolStripProgressBar progress = new ToolStripProgressBar();
                    progress.Minimum = 0;
                    progress.Maximum = 100;
                    progress.Size = new Size(150, 16);
                    return progress;
                }
                ToolStripLabel captionOnly = m_captionLabel;
                m_captionLabel = null;
                return captionOnly;
            }

            if (m_item is BarStaticItem)
            {
                return inStatusBar ? new ToolStripStatusLabel() : new ToolStripLabel();
            }

            BarButtonItem button = m_item as BarButtonItem;
            if (button != null && button.ButtonStyle == BarButtonStyle.DropDown && button.DropDownControl != null)
            {
                ToolStripDropDownItem dropDown;
                if (button.ActAsDropDown)
                {
                    dropDown = new ToolStripDropDownButton();
                }
                else
                {
                    ToolStripSplitButton split = new ToolStripSplitButton();
                    split.ButtonClick += delegate { m_item.PerformClick(); };
                    dropDown = split;
                }
                dropDown.DropDownOpening += delegate { button.DropDownControl.FillDropDown(dropDown.DropDownItems); };
                return dropDown;
            }

            ToolStripButton plain = new ToolStripButton();
            plain.Click += delegate { m_item.PerformClick(); };
            return plain;
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            Apply();
            bool visible = m_item.Visibility != BarItemVisibility.Never;
            if (visible != m_shownVisible)
            {
                m_shownVisible = visible;
                m_visibilityChanged?.Invoke();
            }
        }

        private void Apply()
        {
            m_applying = true;
            bool visible = m_item.Visibility != BarItemVisibility.Never;
            string caption = m_item.Caption ?? "";
            foreach (ToolStripItem part in m_parts)
            {
                part.Available = visible;
                part.Enabled = m_item.Enabled;
                // Mono may leave a hidden item's hosted control (combo, progress bar) on screen.
                ToolStripControlHost host = part as ToolStripControlHost;
                if (host != null)
                {
                    host.Control.Visible = visible;
                }
            }

            BarEditItem edit = m_item as BarEditItem;
            if (m_captionLabel != null)
            {
                m_captionLabel.Text = caption;
                m_captionLabel.Available = visible && caption.Length > 0;
            }
            if (edit != null && m_main is ToolStripComboBox)
            {
                ApplyCombo(edit, (ToolStripComboBox)m_main);
            }
            else if (edit != null && m_main is ToolStripProgressBar)
            {
                ApplyProgress(edit, (ToolStripProgressBar)m_main);
            }
            else
            {
                ApplyButton(caption);
            }
            m_applying = false;
        }

        private void ApplyButton(string caption)
        {
            // Items are shown small (16 pixel images, text beside them); the large image is
            // scaled down when there is no small one.
            Image image = m_item.ImageOptions.Image ?? m_item.ImageOptions.LargeImage;
            m_main.Text = caption;
            m_main.Image = image;
            m_main.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            m_main.TextImageRelation = TextImageRelation.ImageBeforeText;
            m_main.TextAlign = ContentAlignment.MiddleLeft;
            m_main.ImageAlign = ContentAlignment.MiddleLeft;
            if (image == null)
            {
                m_main.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else if (caption.Length == 0)
            {
                m_main.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            else
            {
                m_main.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }

            BarCheckItem check = m_item as BarCheckItem;
            if (check != null)
            {
                ((ToolStripButton)m_main).Checked = check.Checked;
            }
        }

        private static void ApplyCombo(BarEditItem edit, ToolStripComboBox combo)
        {
            RepositoryItemComboBox repository = (RepositoryItemComboBox)edit.Edit;
            combo.DropDownStyle = repository.TextEditStyle == TextEditStyles.Standard
                ? ComboBoxStyle.DropDown
                : ComboBoxStyle.DropDownList;
            combo.Items.Clear();
            foreach (object entry in repository.Items)
            {
                combo.Items.Add(entry);
            }
            int index = edit.EditValue == null ? -1 : repository.Items.IndexOf(edit.EditValue);
            combo.SelectedIndex = index;
            if (index < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown)
            {
                combo.Text = edit.EditValue == null ? "" : edit.EditValue.ToString();
            }
        }

        private static void ApplyProgress(BarEditItem edit, ToolStripProgressBar progress)
        {
            int value = 0;
            if (edit.EditValue is IConvertible)
            {
                try
                {
                    value = Convert.ToInt32(edit.EditValue);
                }
                catch (FormatException)
                {
                    value = 0;
                }
            }
            progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, value));
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_applying)
            {
                return;
            }
            ((BarEditItem)m_item).EditValue = ((ToolStripComboBox)m_main).SelectedItem;
        }
    }
}
