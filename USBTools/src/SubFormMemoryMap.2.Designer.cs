namespace USBTools
{
    partial class SubFormMemoryMap
    {
        private System.ComponentModel.IContainer components = null;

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
            this.listViewMemoryInfo = new System.Windows.Forms.ListView();
            this.splitContainerFirst = new System.Windows.Forms.SplitContainer();
            this.richTextBoxMemoryMap = new System.Windows.Forms.RichTextBox();
            this.splitContainerSecond = new System.Windows.Forms.SplitContainer();
            this.listViewMemContents = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerFirst)).BeginInit();
            this.splitContainerFirst.Panel1.SuspendLayout();
            this.splitContainerFirst.Panel2.SuspendLayout();
            this.splitContainerFirst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSecond)).BeginInit();
            this.splitContainerSecond.Panel1.SuspendLayout();
            this.splitContainerSecond.Panel2.SuspendLayout();
            this.splitContainerSecond.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewMemoryInfo
            // 
            this.listViewMemoryInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMemoryInfo.HideSelection = false;
            this.listViewMemoryInfo.Location = new System.Drawing.Point(0, 0);
            this.listViewMemoryInfo.Name = "listViewMemoryInfo";
            this.listViewMemoryInfo.Size = new System.Drawing.Size(268, 241);
            this.listViewMemoryInfo.TabIndex = 0;
            this.listViewMemoryInfo.UseCompatibleStateImageBehavior = false;
            // 
            // splitContainerFirst
            // 
            this.splitContainerFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerFirst.Location = new System.Drawing.Point(0, 0);
            this.splitContainerFirst.Name = "splitContainerFirst";
            this.splitContainerFirst.Panel1.Controls.Add(this.richTextBoxMemoryMap);
            this.splitContainerFirst.Panel2.Controls.Add(this.splitContainerSecond);
            this.splitContainerFirst.Size = new System.Drawing.Size(496, 482);
            this.splitContainerFirst.SplitterDistance = 224;
            this.splitContainerFirst.TabIndex = 0;
            // 
            // richTextBoxMemoryMap
            // 
            this.richTextBoxMemoryMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBoxMemoryMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxMemoryMap.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxMemoryMap.Name = "richTextBoxMemoryMap";
            this.richTextBoxMemoryMap.Size = new System.Drawing.Size(224, 482);
            this.richTextBoxMemoryMap.TabIndex = 0;
            this.richTextBoxMemoryMap.Text = "";
            // 
            // splitContainerSecond
            // 
            this.splitContainerSecond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSecond.Location = new System.Drawing.Point(0, 0);
            this.splitContainerSecond.Name = "splitContainerSecond";
            this.splitContainerSecond.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerSecond.Panel1.Controls.Add(this.listViewMemoryInfo);
            this.splitContainerSecond.Panel2.Controls.Add(this.listViewMemContents);
            this.splitContainerSecond.Size = new System.Drawing.Size(268, 482);
            this.splitContainerSecond.SplitterDistance = 241;
            this.splitContainerSecond.TabIndex = 0;
            // 
            // listViewMemContents
            // 
            this.listViewMemContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMemContents.HideSelection = false;
            this.listViewMemContents.Location = new System.Drawing.Point(0, 0);
            this.listViewMemContents.Name = "listViewMemContents";
            this.listViewMemContents.Size = new System.Drawing.Size(268, 237);
            this.listViewMemContents.TabIndex = 0;
            this.listViewMemContents.UseCompatibleStateImageBehavior = false;
            this.listViewMemContents.SelectedIndexChanged += new System.EventHandler(this.listViewMemContents_SelectedIndexChanged);
            // 
            // SubFormMemoryMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(496, 482);
            this.Controls.Add(this.splitContainerFirst);
            this.MinimizeBox = false;
            this.Name = "SubFormMemoryMap";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SubFormMemoryMap";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormMemoryMap_FormClosing);
            this.Load += new System.EventHandler(this.SubFormMemoryMap_Load);
            this.splitContainerFirst.Panel1.ResumeLayout(false);
            this.splitContainerFirst.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerFirst)).EndInit();
            this.splitContainerFirst.ResumeLayout(false);
            this.splitContainerSecond.Panel1.ResumeLayout(false);
            this.splitContainerSecond.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSecond)).EndInit();
            this.splitContainerSecond.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView listViewMemoryInfo;
        private System.Windows.Forms.SplitContainer splitContainerFirst;
        private System.Windows.Forms.RichTextBox richTextBoxMemoryMap;
        private System.Windows.Forms.SplitContainer splitContainerSecond;
        private System.Windows.Forms.ListView listViewMemContents;
    }
}
