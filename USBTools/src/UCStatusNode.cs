/*
 * A user control that shows one live reading as a name label, a read-only value box and a unit
 * label. The constructor lays out the parts from a PositionStatus and keeps the given ObjectInfo.
 * Callers then call UpdateValue again and again to refresh the box from that object. With a null
 * object the control stays a hidden placeholder, and UpdateValue does nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using USB_VCP_V1;

namespace USBTools
{
    /// <summary>
    /// One live readout showing name, value and unit.
    /// </summary>
    public class UCStatusNode : UserControl
    {
        private IContainer components = null;
        private Label labelStatusUnit;
        private Label labelStatusName;
        private TextBox textBoxStatusValue;
        private ObjectInfo m_StatusObject = null;
        /// <summary>
        /// Holds a value unlikely to be real, so the first UpdateValue fills the text box.
        /// </summary>
        private int m_Value = int.MinValue;
        public ObjectInfo StatusObject { get { return m_StatusObject; } }
        public string Caption { get { return labelStatusName.Text; } set { labelStatusName.Text = value; } }
        public string Unit
        {
            get { return labelStatusUnit.Text; }
            // An empty unit hides the label but leaves its old text in place.
            set { if (value.Length > 0) { labelStatusUnit.Text = value; labelStatusUnit.Visible = true; } else labelStatusUnit.Visible = false; }
        }
        /// <summary>
        /// With a null object this becomes a blank placeholder with every part hidden, and status
        /// is never read.
        /// </summary>
        public UCStatusNode(PositionStatus status, ObjectInfo obj)
        {
            InitializeComponent();

            // Stored before the null check, so StatusObject returns null for a placeholder.
            m_StatusObject = obj;

            if (obj != null)
            {
                Caption = status.Name;
                labelStatusName.Visible = true;
                
                // The box stays blank until the first UpdateValue fills it.
                textBoxStatusValue.Text = "";
                textBoxStatusValue.Visible = true;

                Unit = status.Unit;


            }
            else
            {
                labelStatusName.Visible = false;
                textBoxStatusValue.Visible = false;
                labelStatusUnit.Visible = false;
            }
        }
        public void UpdateValue()
        {
            if (m_StatusObject != null)
            {
                // The text box is rewritten only when the value changes. The shown text comes from
                // the object's ToString, not from the raw number.
                if (m_Value != m_StatusObject.value)
                {
                    // Remembering the number lets the next call skip the rewrite while it stays
                    // the same.
                    m_Value = m_StatusObject.value;
                    textBoxStatusValue.Text = m_StatusObject.ToString();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The parts sit left to right: the name at x=0 (88 wide), the value at x=94 (88 wide) and
        /// the unit at x=188, inside a 247-pixel control.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStatusUnit = new System.Windows.Forms.Label();
            this.labelStatusName = new System.Windows.Forms.Label();
            this.textBoxStatusValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelStatusUnit
            // 
            this.labelStatusUnit.Location = new System.Drawing.Point(188, 0);
            this.labelStatusUnit.Name = "labelStatusUnit";
            this.labelStatusUnit.Size = new System.Drawing.Size(58, 21);
            this.labelStatusUnit.TabIndex = 2;
            this.labelStatusUnit.Text = "[unit]";
            this.labelStatusUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStatusName
            // 
            this.labelStatusName.Location = new System.Drawing.Point(0, 0);
            this.labelStatusName.Name = "labelStatusName";
            this.labelStatusName.Size = new System.Drawing.Size(88, 21);
            this.labelStatusName.TabIndex = 0;
            this.labelStatusName.Text = "Name";
            this.labelStatusName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxStatusValue
            // 
            this.textBoxStatusValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.textBoxStatusValue.Location = new System.Drawing.Point(94, 0);
            this.textBoxStatusValue.Name = "textBoxStatusValue";
            this.textBoxStatusValue.ReadOnly = true;
            this.textBoxStatusValue.Size = new System.Drawing.Size(88, 21);
            this.textBoxStatusValue.TabIndex = 1;
            this.textBoxStatusValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // UCStatusNode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelStatusUnit);
            this.Controls.Add(this.labelStatusName);
            this.Controls.Add(this.textBoxStatusValue);
            this.Margin = new System.Windows.Forms.Padding(1, 1, 1, 3);
            this.Name = "UCStatusNode";
            this.Size = new System.Drawing.Size(247, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
