using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace OptionEtherCAT
{
    public class UC16bitData : UserControl
    {
        public event EventHandler<EventArgs> Shrinked;

        private uint value_backup = 0xFFFFFFFF;
        private ushort esm_backup = 0xFFFF;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public UC16bitData()
        {
            InitializeComponent();

            nodeStatus = new UCIONode[] { ucioNodeStatus00, ucioNodeStatus01, ucioNodeStatus02, ucioNodeStatus03,
                ucioNodeStatus04, ucioNodeStatus05, ucioNodeStatus06, ucioNodeStatus07, ucioNodeStatus08,
                ucioNodeStatus09, ucioNodeStatus10,ucioNodeStatus11, ucioNodeStatus12, ucioNodeStatus13,
                ucioNodeStatus14, ucioNodeStatus15 };

            bitnoNodes = new int[nodeStatus.Length];
        }

        private void UC16bitData_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && esm_backup < 0xFF)
            {
                UpdateStatus(value_backup, (byte)esm_backup, true);
            }
        }

        private void buttonExpand_Click(object sender, EventArgs e)
        {
            if (Shrinked != null)
            {
                Shrinked(this, null);
            }
        }

        public void Set(string title, bool bDown, bool b32bit)
        {
            bIsCmd = bDown;
            bIs32bitValue = b32bit;

            groupBoxValue.Text = title;
            picObject.Image = bDown ? Properties.Resources.DOWN_16x16 : Properties.Resources.UP_16x16;
        }

        public void UpdateStatusName(String[] names, String[] additional = null)
        {
            if ((names == null) || ((names.Length != 32) && bIs32bitValue) || ((names.Length != 16) && !bIs32bitValue))
            {
                foreach (UCIONode node in nodeStatus)
                {
                    node.Caption = "";
                }
                for (int i = 0; i < bitnoNodes.Length; i++)
                {
                    bitnoNodes[i] = -1;
                }

                return;
            }

            if (!bIs32bitValue)
            {
                for (int i = 0; i < Math.Min(nodeStatus.Length, names.Length); i++)
                {
                    nodeStatus[i].Caption = ((additional != null) && (additional.Length > i) && !String.IsNullOrEmpty(additional[i]) ? additional[i] : names[i]);
                }

                for (int i = 0; i < nodeStatus.Length; i++)
                {
                    nodeStatus[i].Margin = new Padding(1, (i == 8 ? 11 : 1), 1, 0);
                    nodeStatus[i].Visible = true;
                }
            }
            else
            {
                bool bShift = true;
		        int nodeIndex = 0;
                String name;

		        for (int i = 0; i < bitnoNodes.Length; i++)
		        {
		        	bitnoNodes[i] = -1;
		        }
		        for (int i = 0; i < names.Length; i++)
		        {
		            if (nodeIndex >= nodeStatus.Length)
		                break;

		            name = (additional != null) && (additional.Length > i) && !String.IsNullOrEmpty(additional[i]) ? additional[i] : names[i];
		        	if (name.Equals("Reserved"))
		        	{
		                if (!bShift)
		                    bShift = true;

                        continue;
		        	}

		            bitnoNodes[nodeIndex] = i;

		            nodeStatus[nodeIndex].Visible = true;
                    nodeStatus[nodeIndex].Margin = new Padding(1, bShift ? 11 : 1, 1, 0);
		            nodeStatus[nodeIndex++].Caption = String.Format("{0:D2} {1}", i, name);

		        	bShift = false;
		        }

                while (nodeIndex < nodeStatus.Length)
                {
                    nodeStatus[nodeIndex++].Visible = false;
                }
            }
        }

        public void UpdateStatus(uint value, byte esm, bool bForce = false)
        {
            if ((value_backup != value) || bForce)
            {
                value_backup = value;

                if (!bIs32bitValue)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        nodeStatus[i].Status = ((value >> i) & 0x01) != 0;
                    }

                    textBoxValue.Text = String.Format("0x{0:X4}", value);
                }
                else
                {
                    for (int i = 0; i < bitnoNodes.Length; i++)
                    {
                        nodeStatus[i].Status = ((long)value & (1 << bitnoNodes[i])) != 0;
                    }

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
            this.flowLayoutPanelBits = new System.Windows.Forms.FlowLayoutPanel();
            this.ucioNodeStatus00 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus01 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus02 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus03 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus04 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus05 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus06 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus07 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus08 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus09 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus10 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus11 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus12 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus13 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus14 = new OptionEtherCAT.UCIONode();
            this.ucioNodeStatus15 = new OptionEtherCAT.UCIONode();
            this.labelValueTitle = new System.Windows.Forms.Label();
            this.groupBoxValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).BeginInit();
            this.flowLayoutPanelBits.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxValue
            // 
            this.groupBoxValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxValue.Controls.Add(this.textBoxValue);
            this.groupBoxValue.Controls.Add(this.picObject);
            this.groupBoxValue.Controls.Add(this.buttonExpand);
            this.groupBoxValue.Controls.Add(this.flowLayoutPanelBits);
            this.groupBoxValue.Controls.Add(this.labelValueTitle);
            this.groupBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxValue.Location = new System.Drawing.Point(0, 0);
            this.groupBoxValue.Name = "groupBoxValue";
            this.groupBoxValue.Padding = new System.Windows.Forms.Padding(10, 4, 6, 6);
            this.groupBoxValue.Size = new System.Drawing.Size(200, 400);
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
            this.picObject.TabIndex = 21;
            this.picObject.TabStop = false;
            // 
            // buttonExpand
            // 
            this.buttonExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExpand.Image = global::OptionEtherCAT.Properties.Resources.arrow_up;
            this.buttonExpand.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonExpand.Location = new System.Drawing.Point(173, 17);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(21, 21);
            this.buttonExpand.TabIndex = 2;
            this.buttonExpand.UseVisualStyleBackColor = true;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
            // 
            // flowLayoutPanelBits
            // 
            this.flowLayoutPanelBits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus00);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus01);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus02);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus03);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus04);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus05);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus06);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus07);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus08);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus09);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus10);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus11);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus12);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus13);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus14);
            this.flowLayoutPanelBits.Controls.Add(this.ucioNodeStatus15);
            this.flowLayoutPanelBits.Location = new System.Drawing.Point(10, 43);
            this.flowLayoutPanelBits.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelBits.Name = "flowLayoutPanelBits";
            this.flowLayoutPanelBits.Size = new System.Drawing.Size(184, 351);
            this.flowLayoutPanelBits.TabIndex = 3;
            // 
            // ucioNodeStatus00
            // 
            this.ucioNodeStatus00.Caption = "Status";
            this.ucioNodeStatus00.Location = new System.Drawing.Point(1, 1);
            this.ucioNodeStatus00.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus00.Name = "ucioNodeStatus00";
            this.ucioNodeStatus00.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus00.Status = false;
            this.ucioNodeStatus00.TabIndex = 0;
            this.ucioNodeStatus00.Type = false;
            // 
            // ucioNodeStatus01
            // 
            this.ucioNodeStatus01.Caption = "Status";
            this.ucioNodeStatus01.Location = new System.Drawing.Point(1, 22);
            this.ucioNodeStatus01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus01.Name = "ucioNodeStatus01";
            this.ucioNodeStatus01.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus01.Status = false;
            this.ucioNodeStatus01.TabIndex = 1;
            this.ucioNodeStatus01.Type = false;
            // 
            // ucioNodeStatus02
            // 
            this.ucioNodeStatus02.Caption = "Status";
            this.ucioNodeStatus02.Location = new System.Drawing.Point(1, 43);
            this.ucioNodeStatus02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus02.Name = "ucioNodeStatus02";
            this.ucioNodeStatus02.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus02.Status = false;
            this.ucioNodeStatus02.TabIndex = 2;
            this.ucioNodeStatus02.Type = false;
            // 
            // ucioNodeStatus03
            // 
            this.ucioNodeStatus03.Caption = "Status";
            this.ucioNodeStatus03.Location = new System.Drawing.Point(1, 64);
            this.ucioNodeStatus03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus03.Name = "ucioNodeStatus03";
            this.ucioNodeStatus03.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus03.Status = false;
            this.ucioNodeStatus03.TabIndex = 3;
            this.ucioNodeStatus03.Type = false;
            // 
            // ucioNodeStatus04
            // 
            this.ucioNodeStatus04.Caption = "Status";
            this.ucioNodeStatus04.Location = new System.Drawing.Point(1, 85);
            this.ucioNodeStatus04.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus04.Name = "ucioNodeStatus04";
            this.ucioNodeStatus04.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus04.Status = false;
            this.ucioNodeStatus04.TabIndex = 4;
            this.ucioNodeStatus04.Type = false;
            // 
            // ucioNodeStatus05
            // 
            this.ucioNodeStatus05.Caption = "Status";
            this.ucioNodeStatus05.Location = new System.Drawing.Point(1, 106);
            this.ucioNodeStatus05.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus05.Name = "ucioNodeStatus05";
            this.ucioNodeStatus05.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus05.Status = false;
            this.ucioNodeStatus05.TabIndex = 5;
            this.ucioNodeStatus05.Type = false;
            // 
            // ucioNodeStatus06
            // 
            this.ucioNodeStatus06.Caption = "Status";
            this.ucioNodeStatus06.Location = new System.Drawing.Point(1, 127);
            this.ucioNodeStatus06.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus06.Name = "ucioNodeStatus06";
            this.ucioNodeStatus06.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus06.Status = false;
            this.ucioNodeStatus06.TabIndex = 6;
            this.ucioNodeStatus06.Type = false;
            // 
            // ucioNodeStatus07
            // 
            this.ucioNodeStatus07.Caption = "Status";
            this.ucioNodeStatus07.Location = new System.Drawing.Point(1, 148);
            this.ucioNodeStatus07.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus07.Name = "ucioNodeStatus07";
            this.ucioNodeStatus07.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus07.Status = false;
            this.ucioNodeStatus07.TabIndex = 7;
            this.ucioNodeStatus07.Type = false;
            // 
            // ucioNodeStatus08
            // 
            this.ucioNodeStatus08.Caption = "Status";
            this.ucioNodeStatus08.Location = new System.Drawing.Point(1, 169);
            this.ucioNodeStatus08.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus08.Name = "ucioNodeStatus08";
            this.ucioNodeStatus08.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus08.Status = false;
            this.ucioNodeStatus08.TabIndex = 8;
            this.ucioNodeStatus08.Type = false;
            // 
            // ucioNodeStatus09
            // 
            this.ucioNodeStatus09.Caption = "Status";
            this.ucioNodeStatus09.Location = new System.Drawing.Point(1, 190);
            this.ucioNodeStatus09.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus09.Name = "ucioNodeStatus09";
            this.ucioNodeStatus09.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus09.Status = false;
            this.ucioNodeStatus09.TabIndex = 9;
            this.ucioNodeStatus09.Type = false;
            // 
            // ucioNodeStatus10
            // 
            this.ucioNodeStatus10.Caption = "Status";
            this.ucioNodeStatus10.Location = new System.Drawing.Point(1, 211);
            this.ucioNodeStatus10.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus10.Name = "ucioNodeStatus10";
            this.ucioNodeStatus10.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus10.Status = false;
            this.ucioNodeStatus10.TabIndex = 10;
            this.ucioNodeStatus10.Type = false;
            // 
            // ucioNodeStatus11
            // 
            this.ucioNodeStatus11.Caption = "Status";
            this.ucioNodeStatus11.Location = new System.Drawing.Point(1, 232);
            this.ucioNodeStatus11.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus11.Name = "ucioNodeStatus11";
            this.ucioNodeStatus11.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus11.Status = false;
            this.ucioNodeStatus11.TabIndex = 11;
            this.ucioNodeStatus11.Type = false;
            // 
            // ucioNodeStatus12
            // 
            this.ucioNodeStatus12.Caption = "Status";
            this.ucioNodeStatus12.Location = new System.Drawing.Point(1, 253);
            this.ucioNodeStatus12.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus12.Name = "ucioNodeStatus12";
            this.ucioNodeStatus12.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus12.Status = false;
            this.ucioNodeStatus12.TabIndex = 12;
            this.ucioNodeStatus12.Type = false;
            // 
            // ucioNodeStatus13
            // 
            this.ucioNodeStatus13.Caption = "Status";
            this.ucioNodeStatus13.Location = new System.Drawing.Point(1, 274);
            this.ucioNodeStatus13.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus13.Name = "ucioNodeStatus13";
            this.ucioNodeStatus13.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus13.Status = false;
            this.ucioNodeStatus13.TabIndex = 13;
            this.ucioNodeStatus13.Type = false;
            // 
            // ucioNodeStatus14
            // 
            this.ucioNodeStatus14.Caption = "Status";
            this.ucioNodeStatus14.Location = new System.Drawing.Point(1, 295);
            this.ucioNodeStatus14.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus14.Name = "ucioNodeStatus14";
            this.ucioNodeStatus14.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus14.Status = false;
            this.ucioNodeStatus14.TabIndex = 14;
            this.ucioNodeStatus14.Type = false;
            // 
            // ucioNodeStatus15
            // 
            this.ucioNodeStatus15.Caption = "Status";
            this.ucioNodeStatus15.Location = new System.Drawing.Point(1, 316);
            this.ucioNodeStatus15.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucioNodeStatus15.Name = "ucioNodeStatus15";
            this.ucioNodeStatus15.Size = new System.Drawing.Size(175, 20);
            this.ucioNodeStatus15.Status = false;
            this.ucioNodeStatus15.TabIndex = 15;
            this.ucioNodeStatus15.Type = false;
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
            // UC16bitData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxValue);
            this.Name = "UC16bitData";
            this.Size = new System.Drawing.Size(200, 400);
            this.VisibleChanged += new System.EventHandler(this.UC16bitData_VisibleChanged);
            this.groupBoxValue.ResumeLayout(false);
            this.groupBoxValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).EndInit();
            this.flowLayoutPanelBits.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxValue;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelBits;
        private UCIONode ucioNodeStatus00;
        private UCIONode ucioNodeStatus01;
        private UCIONode ucioNodeStatus02;
        private UCIONode ucioNodeStatus03;
        private UCIONode ucioNodeStatus04;
        private UCIONode ucioNodeStatus05;
        private UCIONode ucioNodeStatus06;
        private UCIONode ucioNodeStatus07;
        private UCIONode ucioNodeStatus08;
        private UCIONode ucioNodeStatus09;
        private UCIONode ucioNodeStatus10;
        private UCIONode ucioNodeStatus11;
        private UCIONode ucioNodeStatus12;
        private UCIONode ucioNodeStatus13;
        private UCIONode ucioNodeStatus14;
        private UCIONode ucioNodeStatus15;
        private Label labelValueTitle;
        private Button buttonExpand;
        private UCIONode[] nodeStatus;
        private int[] bitnoNodes;
        private PictureBox picObject;
        private bool bIsCmd;
        private bool bIs32bitValue;

        private TextBox textBoxValue;
    }
}
