/*
 * A small WinForms control that shows one on/off signal as a coloured bullet next to a caption.
 * Callers set StatusMask and then StatusValue, and the control tests the masked bits. The bullet
 * is redrawn only when the on/off state changes. Type picks green or red for "on", while "off" is
 * always white.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace USBTools
{
    public class UCIONode : UserControl
    {
        /// <summary>
        /// Changing Type does not redraw by itself; the new colour appears on the next state change
        /// or UpdateStatus call.
        /// </summary>
        bool m_bType = false;
        bool m_bON = false;
        uint m_StatusMask;

        private IContainer components = null;
        private PictureBox pictureBoxStatus;
        private Label labelName;

        public UCIONode()
        {
            InitializeComponent();

        }

        public bool Type
        {
            set { m_bType = value; }
            get { return m_bType; }
        }

        public string Caption
        {
            // The word "Reserved" in any letter case greys out the label. Empty text hides both
            // the bullet and the label.
            set { this.labelName.Text = value; labelName.Enabled = !value.Equals("Reserved", StringComparison.CurrentCultureIgnoreCase); this.Visibility = this.labelName.Text.Length > 0; }
            get { return this.labelName.Text; }
        }


        public bool Status
        {
            set
            {
                // Skipping equal values avoids reloading the image on every poll.
                if (m_bON != value)
                {
                    m_bON = value;

                    UpdateStatus();
                }
            }
            get { return m_bON; }
        }
        public uint StatusMask
        {
            set { m_StatusMask = value; }
        }
        public uint StatusValue
        {
            // With a mask of 0x8, a value of 0x0C sets Status to true and a value of 0x04 sets it
            // to false.
            set { bool b = (value & m_StatusMask) != 0; this.Status = b; }
        }

        public bool Visibility
        {
            set { this.pictureBoxStatus.Visible = value; this.labelName.Visible = value; }
        }


        public void UpdateStatus()
        {
            pictureBoxStatus.Image = m_bON ? (m_bType ? Properties.Resources.bullet_green : Properties.Resources.bullet_red) : Properties.Resources.bullet_white;
        }

        public int ControlLength()
        {
            // Measures the caption through a Graphics made from the bullet image and adds a fixed
            // 30 pixels.
            Graphics g = Graphics.FromImage(this.pictureBoxStatus.Image);

            return (int)g.MeasureString(this.labelName.Text, this.labelName.Font).Width + 30;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.labelName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.Image = global::USBTools.Properties.Resources.bullet_white;
            this.pictureBoxStatus.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxStatus.TabIndex = 0;
            this.pictureBoxStatus.TabStop = false;
            // 
            // labelName
            // 
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelName.Location = new System.Drawing.Point(26, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(89, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Status";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UCIONode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.pictureBoxStatus);
            this.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.Name = "UCIONode";
            this.Size = new System.Drawing.Size(115, 20);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
