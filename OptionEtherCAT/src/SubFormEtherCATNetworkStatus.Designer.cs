namespace OptionEtherCAT
{
    partial class SubFormEtherCATNetworkStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormEtherCATNetworkStatus));
            this.labelErrorCounter9 = new System.Windows.Forms.Label();
            this.groupBoxPortStatus = new System.Windows.Forms.GroupBox();
            this.pictureBoxPort1Comm = new System.Windows.Forms.PictureBox();
            this.pictureBoxPort1Loop = new System.Windows.Forms.PictureBox();
            this.pictureBoxPort1Link = new System.Windows.Forms.PictureBox();
            this.pictureBoxPort0Comm = new System.Windows.Forms.PictureBox();
            this.pictureBoxPort0Loop = new System.Windows.Forms.PictureBox();
            this.pictureBoxPort0Link = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelPort1 = new System.Windows.Forms.Label();
            this.labelPort0 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter9 = new System.Windows.Forms.TextBox();
            this.labelErrorCounter8 = new System.Windows.Forms.Label();
            this.labelErrorCounter7 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter8 = new System.Windows.Forms.TextBox();
            this.textBoxErrorCounter7 = new System.Windows.Forms.TextBox();
            this.labelErrorCounter6 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter6 = new System.Windows.Forms.TextBox();
            this.labelErrorCounter5 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter5 = new System.Windows.Forms.TextBox();
            this.labelErrorCounter4 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter4 = new System.Windows.Forms.TextBox();
            this.labelErrorCounter3 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter3 = new System.Windows.Forms.TextBox();
            this.labelErrorCounter2 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter2 = new System.Windows.Forms.TextBox();
            this.groupBoxErrorCounter = new System.Windows.Forms.GroupBox();
            this.labelErrorCounter1 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter1 = new System.Windows.Forms.TextBox();
            this.labelErrorCounter0 = new System.Windows.Forms.Label();
            this.textBoxErrorCounter0 = new System.Windows.Forms.TextBox();
            this.pictureBoxECATDiagram = new System.Windows.Forms.PictureBox();
            this.groupBoxPortStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort1Comm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort1Loop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort1Link)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort0Comm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort0Loop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort0Link)).BeginInit();
            this.groupBoxErrorCounter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxECATDiagram)).BeginInit();
            this.SuspendLayout();
            // 
            // labelErrorCounter9
            // 
            resources.ApplyResources(this.labelErrorCounter9, "labelErrorCounter9");
            this.labelErrorCounter9.Name = "labelErrorCounter9";
            // 
            // groupBoxPortStatus
            // 
            resources.ApplyResources(this.groupBoxPortStatus, "groupBoxPortStatus");
            this.groupBoxPortStatus.Controls.Add(this.pictureBoxPort1Comm);
            this.groupBoxPortStatus.Controls.Add(this.pictureBoxPort1Loop);
            this.groupBoxPortStatus.Controls.Add(this.pictureBoxPort1Link);
            this.groupBoxPortStatus.Controls.Add(this.pictureBoxPort0Comm);
            this.groupBoxPortStatus.Controls.Add(this.pictureBoxPort0Loop);
            this.groupBoxPortStatus.Controls.Add(this.pictureBoxPort0Link);
            this.groupBoxPortStatus.Controls.Add(this.label3);
            this.groupBoxPortStatus.Controls.Add(this.label2);
            this.groupBoxPortStatus.Controls.Add(this.label1);
            this.groupBoxPortStatus.Controls.Add(this.labelPort1);
            this.groupBoxPortStatus.Controls.Add(this.labelPort0);
            this.groupBoxPortStatus.Name = "groupBoxPortStatus";
            this.groupBoxPortStatus.TabStop = false;
            // 
            // pictureBoxPort1Comm
            // 
            resources.ApplyResources(this.pictureBoxPort1Comm, "pictureBoxPort1Comm");
            this.pictureBoxPort1Comm.Image = global::OptionEtherCAT.Properties.Resources.bullet_white;
            this.pictureBoxPort1Comm.Name = "pictureBoxPort1Comm";
            this.pictureBoxPort1Comm.TabStop = false;
            // 
            // pictureBoxPort1Loop
            // 
            resources.ApplyResources(this.pictureBoxPort1Loop, "pictureBoxPort1Loop");
            this.pictureBoxPort1Loop.Image = global::OptionEtherCAT.Properties.Resources.bullet_white;
            this.pictureBoxPort1Loop.Name = "pictureBoxPort1Loop";
            this.pictureBoxPort1Loop.TabStop = false;
            // 
            // pictureBoxPort1Link
            // 
            resources.ApplyResources(this.pictureBoxPort1Link, "pictureBoxPort1Link");
            this.pictureBoxPort1Link.Image = global::OptionEtherCAT.Properties.Resources.bullet_white;
            this.pictureBoxPort1Link.Name = "pictureBoxPort1Link";
            this.pictureBoxPort1Link.TabStop = false;
            // 
            // pictureBoxPort0Comm
            // 
            resources.ApplyResources(this.pictureBoxPort0Comm, "pictureBoxPort0Comm");
            this.pictureBoxPort0Comm.Image = global::OptionEtherCAT.Properties.Resources.bullet_white;
            this.pictureBoxPort0Comm.Name = "pictureBoxPort0Comm";
            this.pictureBoxPort0Comm.TabStop = false;
            // 
            // pictureBoxPort0Loop
            // 
            resources.ApplyResources(this.pictureBoxPort0Loop, "pictureBoxPort0Loop");
            this.pictureBoxPort0Loop.Image = global::OptionEtherCAT.Properties.Resources.bullet_white;
            this.pictureBoxPort0Loop.Name = "pictureBoxPort0Loop";
            this.pictureBoxPort0Loop.TabStop = false;
            // 
            // pictureBoxPort0Link
            // 
            resources.ApplyResources(this.pictureBoxPort0Link, "pictureBoxPort0Link");
            this.pictureBoxPort0Link.Image = global::OptionEtherCAT.Properties.Resources.bullet_white;
            this.pictureBoxPort0Link.Name = "pictureBoxPort0Link";
            this.pictureBoxPort0Link.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelPort1
            // 
            resources.ApplyResources(this.labelPort1, "labelPort1");
            this.labelPort1.Name = "labelPort1";
            // 
            // labelPort0
            // 
            resources.ApplyResources(this.labelPort0, "labelPort0");
            this.labelPort0.Name = "labelPort0";
            // 
            // textBoxErrorCounter9
            // 
            resources.ApplyResources(this.textBoxErrorCounter9, "textBoxErrorCounter9");
            this.textBoxErrorCounter9.Name = "textBoxErrorCounter9";
            this.textBoxErrorCounter9.ReadOnly = true;
            // 
            // labelErrorCounter8
            // 
            resources.ApplyResources(this.labelErrorCounter8, "labelErrorCounter8");
            this.labelErrorCounter8.Name = "labelErrorCounter8";
            // 
            // labelErrorCounter7
            // 
            resources.ApplyResources(this.labelErrorCounter7, "labelErrorCounter7");
            this.labelErrorCounter7.Name = "labelErrorCounter7";
            // 
            // textBoxErrorCounter8
            // 
            resources.ApplyResources(this.textBoxErrorCounter8, "textBoxErrorCounter8");
            this.textBoxErrorCounter8.Name = "textBoxErrorCounter8";
            this.textBoxErrorCounter8.ReadOnly = true;
            // 
            // textBoxErrorCounter7
            // 
            resources.ApplyResources(this.textBoxErrorCounter7, "textBoxErrorCounter7");
            this.textBoxErrorCounter7.Name = "textBoxErrorCounter7";
            this.textBoxErrorCounter7.ReadOnly = true;
            // 
            // labelErrorCounter6
            // 
            resources.ApplyResources(this.labelErrorCounter6, "labelErrorCounter6");
            this.labelErrorCounter6.Name = "labelErrorCounter6";
            // 
            // textBoxErrorCounter6
            // 
            resources.ApplyResources(this.textBoxErrorCounter6, "textBoxErrorCounter6");
            this.textBoxErrorCounter6.Name = "textBoxErrorCounter6";
            this.textBoxErrorCounter6.ReadOnly = true;
            // 
            // labelErrorCounter5
            // 
            resources.ApplyResources(this.labelErrorCounter5, "labelErrorCounter5");
            this.labelErrorCounter5.Name = "labelErrorCounter5";
            // 
            // textBoxErrorCounter5
            // 
            resources.ApplyResources(this.textBoxErrorCounter5, "textBoxErrorCounter5");
            this.textBoxErrorCounter5.Name = "textBoxErrorCounter5";
            this.textBoxErrorCounter5.ReadOnly = true;
            // 
            // labelErrorCounter4
            // 
            resources.ApplyResources(this.labelErrorCounter4, "labelErrorCounter4");
            this.labelErrorCounter4.Name = "labelErrorCounter4";
            // 
            // textBoxErrorCounter4
            // 
            resources.ApplyResources(this.textBoxErrorCounter4, "textBoxErrorCounter4");
            this.textBoxErrorCounter4.Name = "textBoxErrorCounter4";
            this.textBoxErrorCounter4.ReadOnly = true;
            // 
            // labelErrorCounter3
            // 
            resources.ApplyResources(this.labelErrorCounter3, "labelErrorCounter3");
            this.labelErrorCounter3.Name = "labelErrorCounter3";
            // 
            // textBoxErrorCounter3
            // 
            resources.ApplyResources(this.textBoxErrorCounter3, "textBoxErrorCounter3");
            this.textBoxErrorCounter3.Name = "textBoxErrorCounter3";
            this.textBoxErrorCounter3.ReadOnly = true;
            // 
            // labelErrorCounter2
            // 
            resources.ApplyResources(this.labelErrorCounter2, "labelErrorCounter2");
            this.labelErrorCounter2.Name = "labelErrorCounter2";
            // 
            // textBoxErrorCounter2
            // 
            resources.ApplyResources(this.textBoxErrorCounter2, "textBoxErrorCounter2");
            this.textBoxErrorCounter2.Name = "textBoxErrorCounter2";
            this.textBoxErrorCounter2.ReadOnly = true;
            // 
            // groupBoxErrorCounter
            // 
            resources.ApplyResources(this.groupBoxErrorCounter, "groupBoxErrorCounter");
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter9);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter9);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter8);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter8);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter7);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter7);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter6);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter6);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter5);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter5);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter4);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter4);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter3);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter3);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter2);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter2);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter1);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter1);
            this.groupBoxErrorCounter.Controls.Add(this.labelErrorCounter0);
            this.groupBoxErrorCounter.Controls.Add(this.textBoxErrorCounter0);
            this.groupBoxErrorCounter.Name = "groupBoxErrorCounter";
            this.groupBoxErrorCounter.TabStop = false;
            // 
            // labelErrorCounter1
            // 
            resources.ApplyResources(this.labelErrorCounter1, "labelErrorCounter1");
            this.labelErrorCounter1.Name = "labelErrorCounter1";
            // 
            // textBoxErrorCounter1
            // 
            resources.ApplyResources(this.textBoxErrorCounter1, "textBoxErrorCounter1");
            this.textBoxErrorCounter1.Name = "textBoxErrorCounter1";
            this.textBoxErrorCounter1.ReadOnly = true;
            // 
            // labelErrorCounter0
            // 
            resources.ApplyResources(this.labelErrorCounter0, "labelErrorCounter0");
            this.labelErrorCounter0.Name = "labelErrorCounter0";
            // 
            // textBoxErrorCounter0
            // 
            resources.ApplyResources(this.textBoxErrorCounter0, "textBoxErrorCounter0");
            this.textBoxErrorCounter0.Name = "textBoxErrorCounter0";
            this.textBoxErrorCounter0.ReadOnly = true;
            // 
            // pictureBoxECATDiagram
            // 
            resources.ApplyResources(this.pictureBoxECATDiagram, "pictureBoxECATDiagram");
            this.pictureBoxECATDiagram.Image = global::OptionEtherCAT.Properties.Resources.EtherCAT_Diagram;
            this.pictureBoxECATDiagram.Name = "pictureBoxECATDiagram";
            this.pictureBoxECATDiagram.TabStop = false;
            // 
            // SubFormEtherCATNetworkStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxPortStatus);
            this.Controls.Add(this.groupBoxErrorCounter);
            this.Controls.Add(this.pictureBoxECATDiagram);
            this.MinimizeBox = false;
            this.Name = "SubFormEtherCATNetworkStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormEtherCATNetworkStatus_FormClosing);
            this.Load += new System.EventHandler(this.SubFormEtherCATNetworkStatus_Load);
            this.groupBoxPortStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort1Comm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort1Loop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort1Link)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort0Comm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort0Loop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPort0Link)).EndInit();
            this.groupBoxErrorCounter.ResumeLayout(false);
            this.groupBoxErrorCounter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxECATDiagram)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelErrorCounter9;
        private System.Windows.Forms.GroupBox groupBoxPortStatus;
        private System.Windows.Forms.PictureBox pictureBoxPort1Comm;
        private System.Windows.Forms.PictureBox pictureBoxPort1Loop;
        private System.Windows.Forms.PictureBox pictureBoxPort1Link;
        private System.Windows.Forms.PictureBox pictureBoxPort0Comm;
        private System.Windows.Forms.PictureBox pictureBoxPort0Loop;
        private System.Windows.Forms.PictureBox pictureBoxPort0Link;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelPort1;
        private System.Windows.Forms.Label labelPort0;
        private System.Windows.Forms.TextBox textBoxErrorCounter9;
        private System.Windows.Forms.Label labelErrorCounter8;
        private System.Windows.Forms.Label labelErrorCounter7;
        private System.Windows.Forms.TextBox textBoxErrorCounter8;
        private System.Windows.Forms.TextBox textBoxErrorCounter7;
        private System.Windows.Forms.Label labelErrorCounter6;
        private System.Windows.Forms.TextBox textBoxErrorCounter6;
        private System.Windows.Forms.Label labelErrorCounter5;
        private System.Windows.Forms.TextBox textBoxErrorCounter5;
        private System.Windows.Forms.Label labelErrorCounter4;
        private System.Windows.Forms.TextBox textBoxErrorCounter4;
        private System.Windows.Forms.Label labelErrorCounter3;
        private System.Windows.Forms.TextBox textBoxErrorCounter3;
        private System.Windows.Forms.Label labelErrorCounter2;
        private System.Windows.Forms.TextBox textBoxErrorCounter2;
        private System.Windows.Forms.GroupBox groupBoxErrorCounter;
        private System.Windows.Forms.Label labelErrorCounter1;
        private System.Windows.Forms.TextBox textBoxErrorCounter1;
        private System.Windows.Forms.Label labelErrorCounter0;
        private System.Windows.Forms.TextBox textBoxErrorCounter0;
        private System.Windows.Forms.PictureBox pictureBoxECATDiagram;
    }
}
