namespace OptionEtherCAT
{
    partial class FormEfwFwConverter
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEfwFwConverter));
            this.buttonConvert = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxDeviceDesc = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonFiletype2 = new System.Windows.Forms.RadioButton();
            this.radioButtonFiletype1 = new System.Windows.Forms.RadioButton();
            this.radioButtonFiletype0 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.textBoxSrcFilePath = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBoxOutFilename = new System.Windows.Forms.TextBox();
            this.textBoxOutPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonConvert
            // 
            resources.ApplyResources(this.buttonConvert, "buttonConvert");
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.listBoxDeviceDesc);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listBoxDeviceDesc
            // 
            resources.ApplyResources(this.listBoxDeviceDesc, "listBoxDeviceDesc");
            this.listBoxDeviceDesc.Name = "listBoxDeviceDesc";
            this.listBoxDeviceDesc.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxDeviceDesc.SelectedIndexChanged += new System.EventHandler(this.listBoxDeviceDesc_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButtonFiletype2);
            this.groupBox2.Controls.Add(this.radioButtonFiletype1);
            this.groupBox2.Controls.Add(this.radioButtonFiletype0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonFiletype2
            // 
            resources.ApplyResources(this.radioButtonFiletype2, "radioButtonFiletype2");
            this.radioButtonFiletype2.Name = "radioButtonFiletype2";
            this.radioButtonFiletype2.TabStop = true;
            this.radioButtonFiletype2.UseVisualStyleBackColor = true;
            this.radioButtonFiletype2.CheckedChanged += new System.EventHandler(this.radioButtonFiletype2_CheckedChanged);
            // 
            // radioButtonFiletype1
            // 
            resources.ApplyResources(this.radioButtonFiletype1, "radioButtonFiletype1");
            this.radioButtonFiletype1.Name = "radioButtonFiletype1";
            this.radioButtonFiletype1.TabStop = true;
            this.radioButtonFiletype1.UseVisualStyleBackColor = true;
            this.radioButtonFiletype1.CheckedChanged += new System.EventHandler(this.radioButtonFiletype1_CheckedChanged);
            // 
            // radioButtonFiletype0
            // 
            resources.ApplyResources(this.radioButtonFiletype0, "radioButtonFiletype0");
            this.radioButtonFiletype0.Name = "radioButtonFiletype0";
            this.radioButtonFiletype0.TabStop = true;
            this.radioButtonFiletype0.UseVisualStyleBackColor = true;
            this.radioButtonFiletype0.CheckedChanged += new System.EventHandler(this.radioButtonFiletype0_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.buttonOpen);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.textBoxSrcFilePath);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // buttonOpen
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // textBoxSrcFilePath
            // 
            resources.ApplyResources(this.textBoxSrcFilePath, "textBoxSrcFilePath");
            this.textBoxSrcFilePath.Name = "textBoxSrcFilePath";
            this.textBoxSrcFilePath.ReadOnly = true;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.textBoxOutFilename);
            this.groupBox4.Controls.Add(this.textBoxOutPath);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // textBoxOutFilename
            // 
            resources.ApplyResources(this.textBoxOutFilename, "textBoxOutFilename");
            this.textBoxOutFilename.Name = "textBoxOutFilename";
            this.textBoxOutFilename.ReadOnly = true;
            // 
            // textBoxOutPath
            // 
            resources.ApplyResources(this.textBoxOutPath, "textBoxOutPath");
            this.textBoxOutPath.Name = "textBoxOutPath";
            this.textBoxOutPath.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormEfwFwConverter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonConvert);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "FormEfwFwConverter";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormEfwFwConverter_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox listBoxDeviceDesc;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonFiletype2;
        private System.Windows.Forms.RadioButton radioButtonFiletype1;
        private System.Windows.Forms.RadioButton radioButtonFiletype0;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.TextBox textBoxSrcFilePath;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBoxOutFilename;
        private System.Windows.Forms.TextBox textBoxOutPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
    }
}
