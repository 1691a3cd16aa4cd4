namespace USBTools
{
    partial class SubFormMotionObjects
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormMotionObjects));
            this.splitContainerWatch = new System.Windows.Forms.SplitContainer();
            this.listViewWatch = new System.Windows.Forms.ListView();
            this.popupmenuWatch = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemClearObject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewObjects = new System.Windows.Forms.ListView();
            this.popupmenuObject = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemReadValue = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemEditValue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemWatchValue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSimpleView = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerDetail = new System.Windows.Forms.SplitContainer();
            this.listViewDetail = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWatch)).BeginInit();
            this.splitContainerWatch.Panel1.SuspendLayout();
            this.splitContainerWatch.Panel2.SuspendLayout();
            this.splitContainerWatch.SuspendLayout();
            this.popupmenuWatch.SuspendLayout();
            this.popupmenuObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).BeginInit();
            this.splitContainerDetail.Panel1.SuspendLayout();
            this.splitContainerDetail.Panel2.SuspendLayout();
            this.splitContainerDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerWatch
            // 
            resources.ApplyResources(this.splitContainerWatch, "splitContainerWatch");
            this.splitContainerWatch.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerWatch.Name = "splitContainerWatch";
            // 
            // splitContainerWatch.Panel1
            // 
            this.splitContainerWatch.Panel1.Controls.Add(this.listViewWatch);
            // 
            // splitContainerWatch.Panel2
            // 
            this.splitContainerWatch.Panel2.Controls.Add(this.listViewObjects);
            // 
            // listViewWatch
            // 
            this.listViewWatch.ContextMenuStrip = this.popupmenuWatch;
            resources.ApplyResources(this.listViewWatch, "listViewWatch");
            this.listViewWatch.HideSelection = false;
            this.listViewWatch.Name = "listViewWatch";
            this.listViewWatch.ShowGroups = false;
            this.listViewWatch.UseCompatibleStateImageBehavior = false;
            this.listViewWatch.SelectedIndexChanged += new System.EventHandler(this.listViewWatch_SelectedIndexChanged);
            // 
            // popupmenuWatch
            // 
            this.popupmenuWatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemClearObject,
            this.menuitemClearAll});
            this.popupmenuWatch.Name = "popupmenuWatch";
            resources.ApplyResources(this.popupmenuWatch, "popupmenuWatch");
            // 
            // menuitemClearObject
            // 
            this.menuitemClearObject.Name = "menuitemClearObject";
            resources.ApplyResources(this.menuitemClearObject, "menuitemClearObject");
            this.menuitemClearObject.Click += new System.EventHandler(this.menuitemClearObject_Click);
            // 
            // menuitemClearAll
            // 
            this.menuitemClearAll.Name = "menuitemClearAll";
            resources.ApplyResources(this.menuitemClearAll, "menuitemClearAll");
            this.menuitemClearAll.Click += new System.EventHandler(this.menuitemClearAll_Click);
            // 
            // listViewObjects
            // 
            this.listViewObjects.ContextMenuStrip = this.popupmenuObject;
            resources.ApplyResources(this.listViewObjects, "listViewObjects");
            this.listViewObjects.HideSelection = false;
            this.listViewObjects.Name = "listViewObjects";
            this.listViewObjects.ShowGroups = false;
            this.listViewObjects.UseCompatibleStateImageBehavior = false;
            this.listViewObjects.SelectedIndexChanged += new System.EventHandler(this.listViewObjects_SelectedIndexChanged);
            this.listViewObjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewObjects_KeyDown);
            this.listViewObjects.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewObjects_MouseDoubleClick);
            // 
            // popupmenuObject
            // 
            this.popupmenuObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemReadValue,
            this.menuitemEditValue,
            this.toolStripSeparator1,
            this.menuitemWatchValue,
            this.toolStripMenuItem1,
            this.menuitemColumns});
            this.popupmenuObject.Name = "popupmenuObject";
            resources.ApplyResources(this.popupmenuObject, "popupmenuObject");
            this.popupmenuObject.Opening += new System.ComponentModel.CancelEventHandler(this.popupmenuObject_Opening);
            // 
            // menuitemReadValue
            // 
            this.menuitemReadValue.Name = "menuitemReadValue";
            resources.ApplyResources(this.menuitemReadValue, "menuitemReadValue");
            this.menuitemReadValue.Click += new System.EventHandler(this.menuitemReadValue_Click);
            // 
            // menuitemEditValue
            // 
            this.menuitemEditValue.Name = "menuitemEditValue";
            resources.ApplyResources(this.menuitemEditValue, "menuitemEditValue");
            this.menuitemEditValue.Click += new System.EventHandler(this.menuitemEditValue_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuitemWatchValue
            // 
            this.menuitemWatchValue.Name = "menuitemWatchValue";
            resources.ApplyResources(this.menuitemWatchValue, "menuitemWatchValue");
            this.menuitemWatchValue.Click += new System.EventHandler(this.menuitemWatchValue_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemColumns
            // 
            this.menuitemColumns.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemShowAll,
            this.menuitemSimpleView});
            this.menuitemColumns.Name = "menuitemColumns";
            resources.ApplyResources(this.menuitemColumns, "menuitemColumns");
            // 
            // menuitemShowAll
            // 
            this.menuitemShowAll.Name = "menuitemShowAll";
            resources.ApplyResources(this.menuitemShowAll, "menuitemShowAll");
            this.menuitemShowAll.Click += new System.EventHandler(this.menuitemShowAll_Click);
            // 
            // menuitemSimpleView
            // 
            this.menuitemSimpleView.Name = "menuitemSimpleView";
            resources.ApplyResources(this.menuitemSimpleView, "menuitemSimpleView");
            this.menuitemSimpleView.Click += new System.EventHandler(this.menuitemSimpleView_Click);
            // 
            // splitContainerDetail
            // 
            resources.ApplyResources(this.splitContainerDetail, "splitContainerDetail");
            this.splitContainerDetail.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerDetail.Name = "splitContainerDetail";
            // 
            // splitContainerDetail.Panel1
            // 
            this.splitContainerDetail.Panel1.Controls.Add(this.splitContainerWatch);
            // 
            // splitContainerDetail.Panel2
            // 
            this.splitContainerDetail.Panel2.Controls.Add(this.listViewDetail);
            // 
            // listViewDetail
            // 
            resources.ApplyResources(this.listViewDetail, "listViewDetail");
            this.listViewDetail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDetail.HideSelection = false;
            this.listViewDetail.Name = "listViewDetail";
            this.listViewDetail.ShowGroups = false;
            this.listViewDetail.UseCompatibleStateImageBehavior = false;
            // 
            // SubFormMotionObjects
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerDetail);
            this.MinimizeBox = false;
            this.Name = "SubFormMotionObjects";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormMotionObjects_FormClosing);
            this.Load += new System.EventHandler(this.SubFormMotionObjects_Load);
            this.splitContainerWatch.Panel1.ResumeLayout(false);
            this.splitContainerWatch.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerWatch)).EndInit();
            this.splitContainerWatch.ResumeLayout(false);
            this.popupmenuWatch.ResumeLayout(false);
            this.popupmenuObject.ResumeLayout(false);
            this.splitContainerDetail.Panel1.ResumeLayout(false);
            this.splitContainerDetail.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDetail)).EndInit();
            this.splitContainerDetail.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.SplitContainer splitContainerWatch;
        private System.Windows.Forms.ListView listViewWatch;
        private System.Windows.Forms.ContextMenuStrip popupmenuWatch;
        private System.Windows.Forms.ToolStripMenuItem menuitemClearObject;
        private System.Windows.Forms.ToolStripMenuItem menuitemClearAll;
        private System.Windows.Forms.ListView listViewObjects;
        private System.Windows.Forms.ContextMenuStrip popupmenuObject;
        private System.Windows.Forms.ToolStripMenuItem menuitemReadValue;
        private System.Windows.Forms.ToolStripMenuItem menuitemEditValue;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuitemWatchValue;
        private System.Windows.Forms.ToolStripMenuItem menuitemColumns;
        private System.Windows.Forms.ToolStripMenuItem menuitemShowAll;
        private System.Windows.Forms.ToolStripMenuItem menuitemSimpleView;
        private System.Windows.Forms.SplitContainer splitContainerDetail;
        private System.Windows.Forms.ListView listViewDetail;
    }
}
