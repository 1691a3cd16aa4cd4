using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace OptionEtherCAT
{
    public class UC16bitDataMini : UserControl
    {
        public event EventHandler<EventArgs> Expanded;

        private uint value_backup = 0xFFFFFFFF;
        private ushort esm_backup = 0xFFFF;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public UC16bitDataMini()
        {
            InitializeComponent();
        }

        private void UC16bitDataMini_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && esm_backup < 0xFF)
            {
                UpdateStatus(value_backup, (byte)esm_backup, true);
            }
        }

        private void buttonExpand_Click(object sender, EventArgs e)
        {
            if (Expanded != null)
            {
                Expanded(this, null);
            }
        }

        public void Set(string title, bool bDown, bool b32bit)
        {
            bIsCmd = bDown;
            bIs32bitValue = b32bit;

            groupBoxValue.Text = title;
            picObject.Image = bDown ? Properties.Resources.DOWN_16x16 : Properties.Resources.UP_16x16;
        }

        public void UpdateStatus(uint value, byte esm, bool bForce = false)
        {
            if ((value_backup != value) || bForce)
            {
                value_backup = value;

                if (!bIs32bitValue)
                {
                    textBoxValue.Text = String.Format("0x{0:X4}", value);
                }
                else
                {
                    textBoxValue.Text = String.Format("0x{0:X8}", value);
                }
            }

            if ((esm_backup != esm) || bForce)
            {
                esm_backup = esm;

                bool bSafeOP = bIsCmd ? (esm & 8) != 0 : (esm & 12) != 0;

                textBoxValue.BackColor = bSafeOP ? Color.FromArgb(192, 255, 192) : SystemColors.Control;
                labelValueTitle.Enabled = bSafeOP;
            }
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
            this.groupBoxValue = new System.Windows.Forms.GroupBox();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.picObject = new System.Windows.Forms.PictureBox();
            this.buttonExpand = new System.Windows.Forms.Button();
            this.labelValueTitle = new System.Windows.Forms.Label();
            this.groupBoxValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxValue
            // 
            this.groupBoxValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxValue.Controls.Add(this.textBoxValue);
            this.groupBoxValue.Controls.Add(this.picObject);
            this.groupBoxValue.Controls.Add(this.buttonExpand);
            this.groupBoxValue.Controls.Add(this.labelValueTitle);
            this.groupBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxValue.Location = new System.Drawing.Point(0, 0);
            this.groupBoxValue.Name = "groupBoxValue";
            this.groupBoxValue.Padding = new System.Windows.Forms.Padding(10, 4, 6, 6);
            this.groupBoxValue.Size = new System.Drawing.Size(200, 46);
            this.groupBoxValue.TabIndex = 0;
            this.groupBoxValue.TabStop = false;
            this.groupBoxValue.Text = "Name";
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(81, 17);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.ReadOnly = true;
            this.textBoxValue.Size = new System.Drawing.Size(86, 21);
            this.textBoxValue.TabIndex = 1;
            this.textBoxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // picObject
            // 
            this.picObject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picObject.Location = new System.Drawing.Point(3, 17);
            this.picObject.Name = "picObject";
            this.picObject.Size = new System.Drawing.Size(21, 21);
            this.picObject.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picObject.TabIndex = 22;
            this.picObject.TabStop = false;
            // 
            // buttonExpand
            // 
            this.buttonExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExpand.Image = global::OptionEtherCAT.Properties.Resources.arrow_down;
            this.buttonExpand.Location = new System.Drawing.Point(173, 17);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(21, 21);
            this.buttonExpand.TabIndex = 2;
            this.buttonExpand.UseVisualStyleBackColor = true;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
            // 
            // labelValueTitle
            // 
            this.labelValueTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelValueTitle.Location = new System.Drawing.Point(30, 18);
            this.labelValueTitle.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelValueTitle.Name = "labelValueTitle";
            this.labelValueTitle.Size = new System.Drawing.Size(45, 20);
            this.labelValueTitle.TabIndex = 0;
            this.labelValueTitle.Text = "Value";
            this.labelValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UC16bitDataMini
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxValue);
            this.Name = "UC16bitDataMini";
            this.Size = new System.Drawing.Size(200, 46);
            this.VisibleChanged += new System.EventHandler(this.UC16bitDataMini_VisibleChanged);
            this.groupBoxValue.ResumeLayout(false);
            this.groupBoxValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxValue;
        private System.Windows.Forms.Label labelValueTitle;
        private System.Windows.Forms.Button buttonExpand;
        private System.Windows.Forms.PictureBox picObject;
        private bool bIsCmd;
        private bool bIs32bitValue;

        private TextBox textBoxValue;
    }
}
