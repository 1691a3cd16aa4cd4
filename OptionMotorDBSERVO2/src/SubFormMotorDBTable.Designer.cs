namespace OptionMotorDBSERVO2
{
    partial class SubFormMotorDBTable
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormMotorDBTable));
            this.treeListMotorDB = new DevExpress.XtraTreeList.TreeList();
            this.contextMenuStripMotorDBTable = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemMotorDBEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemMotorDBRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemMotorDBShowReserved = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeListMotorDB)).BeginInit();
            this.contextMenuStripMotorDBTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListMotorDB
            // 
            this.treeListMotorDB.ContextMenuStrip = this.contextMenuStripMotorDBTable;
            resources.ApplyResources(this.treeListMotorDB, "treeListMotorDB");
            this.treeListMotorDB.Name = "treeListMotorDB";
            this.treeListMotorDB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListMotorDB_KeyDown);
            // 
            // contextMenuStripMotorDBTable
            // 
            this.contextMenuStripMotorDBTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemMotorDBEdit,
            this.toolStripMenuItem2,
            this.menuitemMotorDBRefresh,
            this.toolStripMenuItem1,
            this.menuitemMotorDBShowReserved});
            this.contextMenuStripMotorDBTable.Name = "contextMenuStripMotorDBTable";
            resources.ApplyResources(this.contextMenuStripMotorDBTable, "contextMenuStripMotorDBTable");
            this.contextMenuStripMotorDBTable.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMotorDBTable_Opening);
            // 
            // menuitemMotorDBEdit
            // 
            this.menuitemMotorDBEdit.Name = "menuitemMotorDBEdit";
            resources.ApplyResources(this.menuitemMotorDBEdit, "menuitemMotorDBEdit");
            this.menuitemMotorDBEdit.Click += new System.EventHandler(this.menuitemMotorDBEdit_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // menuitemMotorDBRefresh
            // 
            this.menuitemMotorDBRefresh.Name = "menuitemMotorDBRefresh";
            resources.ApplyResources(this.menuitemMotorDBRefresh, "menuitemMotorDBRefresh");
            this.menuitemMotorDBRefresh.Click += new System.EventHandler(this.menuitemMotorDBRefresh_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemMotorDBShowReserved
            // 
            this.menuitemMotorDBShowReserved.Name = "menuitemMotorDBShowReserved";
            resources.ApplyResources(this.menuitemMotorDBShowReserved, "menuitemMotorDBShowReserved");
            this.menuitemMotorDBShowReserved.Click += new System.EventHandler(this.menuitemMotorDBShowReserved_Click);
            // 
            // SubFormMotorDBTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeListMotorDB);
            this.MinimizeBox = false;
            this.Name = "SubFormMotorDBTable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormMotorDBTable_FormClosing);
            this.Load += new System.EventHandler(this.SubFormMotorDBTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeListMotorDB)).EndInit();
            this.contextMenuStripMotorDBTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeListMotorDB;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMotorDBTable;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotorDBEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotorDBRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotorDBShowReserved;
    }
}
