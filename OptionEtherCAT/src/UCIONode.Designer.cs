using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace OptionEtherCAT
{
    public class UCIONode : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public UCIONode()
        {
            InitializeComponent();
        }

        private bool m_bType;
        public bool Type
        {
            get
            {
                return m_bType;
            }
            set
            {
                m_bType = value;
            }
        }

        public string Caption
        {
            get
            {
                return labelName.Text;
            }
            set
            {
                labelName.Text = value;
                labelName.ForeColor = value.Equals("Reserved", StringComparison.CurrentCultureIgnoreCase) ?
                    SystemColors.GrayText : SystemColors.ControlText;
            }
        }

        bool m_bON;
        public bool Status
        {
            get
            {
                return m_bON;
            }
            set
            {
                if (m_bON != value)
                {
                    m_bON = value;
                    UpdateStatus();
                }
            }
        }

        public void UpdateStatus()
        {
            pictureBoxStatus.Image = m_bON ? m_bType ? Properties.Resources.bullet_green : Properties.Resources.bullet_red : Properties.Resources.bullet_white;
        }

        public int ControlLength()
        {
            return ((int)System.Drawing.Graphics.FromImage(pictureBoxStatus.Image).MeasureString(labelName.Text, labelName.Font).Width) + 30;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.labelName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.Image = global::OptionEtherCAT.Properties.Resources.bullet_white;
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
            this.labelName.TabIndex = 1;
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

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxStatus;
        private Label labelName;
    }
}
