// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraEditors: the repository items that describe the editors of bar edit items
// (shown as a WinForms combo box or progress bar), editor buttons and the header button interfaces.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component
    {
        public string Name { get; set; }

        /// <summary>Raised when the editor's settings change; the bar edit item passes it on.</summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemComboBox : RepositoryItem, ISupportInitialize
    {
        private TextEditStyles m_textEditStyle = TextEditStyles.Standard;

        public RepositoryItemComboBox()
        {
            Items.Changed += delegate { OnChanged(); };
        }

        public NotifyingCollection<object> Items { get; } = new NotifyingCollection<object>();

        public NotifyingCollection<EditorButton> Buttons { get; } = new NotifyingCollection<EditorButton>();

        /// <summary>Standard lets the user type; the other styles only allow picking an item.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return m_textEditStyle; }
            set { m_textEditStyle = value; OnChanged(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A progress bar from 0 to 100; the value is the bar edit item's EditValue.</summary>
    public class RepositoryItemProgressBar : RepositoryItem, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        OK,
        Plus,
        Minus,
        Ellipsis,
        Delete,
        Undo,
        Redo,
        Combo,
        DropDown,
        Search,
        Clear
    }

    public enum TextEditStyles
    {
        Standard,
        HideTextEditor,
        DisableTextEditor
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IButtonProperties
    {
        object Tag { get; }
    }

    public interface IButton
    {
        IButtonProperties Properties { get; }
    }
}
