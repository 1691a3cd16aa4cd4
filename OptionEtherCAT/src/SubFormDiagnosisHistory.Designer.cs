namespace OptionEtherCAT
{
    partial class SubFormDiagnosisHistory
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormDiagnosisHistory));
            this.menuitemDiagHistoryShowInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewDiagnosis = new System.Windows.Forms.ListView();
            this.contextMenuStripDiagHistory = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemDiagHistoryRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemDiagHistoryShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDiagHistoryShowWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDiagHistoryShowError = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripDiagHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuitemDiagHistoryShowInfo
            // 
            this.menuitemDiagHistoryShowInfo.Name = "menuitemDiagHistoryShowInfo";
            resources.ApplyResources(this.menuitemDiagHistoryShowInfo, "menuitemDiagHistoryShowInfo");
            this.menuitemDiagHistoryShowInfo.Click += new System.EventHandler(this.menuitemDiagHistoryShowInfo_Click);
            // 
            // listViewDiagnosis
            // 
            this.listViewDiagnosis.ContextMenuStrip = this.contextMenuStripDiagHistory;
            resources.ApplyResources(this.listViewDiagnosis, "listViewDiagnosis");
            this.listViewDiagnosis.HideSelection = false;
            this.listViewDiagnosis.Name = "listViewDiagnosis";
            this.listViewDiagnosis.UseCompatibleStateImageBehavior = false;
            // 
            // contextMenuStripDiagHistory
            // 
            this.contextMenuStripDiagHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemDiagHistoryRefresh,
            this.toolStripMenuItem1,
            this.menuitemDiagHistoryShow});
            this.contextMenuStripDiagHistory.Name = "contextMenuStripDiagHistory";
            resources.ApplyResources(this.contextMenuStripDiagHistory, "contextMenuStripDiagHistory");
            this.contextMenuStripDiagHistory.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDiagHistory_Opening);
            // 
            // menuitemDiagHistoryRefresh
            // 
            this.menuitemDiagHistoryRefresh.Name = "menuitemDiagHistoryRefresh";
            resources.ApplyResources(this.menuitemDiagHistoryRefresh, "menuitemDiagHistoryRefresh");
            this.menuitemDiagHistoryRefresh.Click += new System.EventHandler(this.menuitemDiagHistoryRefresh_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemDiagHistoryShow
            // 
            this.menuitemDiagHistoryShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemDiagHistoryShowInfo,
            this.menuitemDiagHistoryShowWarning,
            this.menuitemDiagHistoryShowError});
            this.menuitemDiagHistoryShow.Name = "menuitemDiagHistoryShow";
            resources.ApplyResources(this.menuitemDiagHistoryShow, "menuitemDiagHistoryShow");
            // 
            // menuitemDiagHistoryShowWarning
            // 
            this.menuitemDiagHistoryShowWarning.Name = "menuitemDiagHistoryShowWarning";
            resources.ApplyResources(this.menuitemDiagHistoryShowWarning, "menuitemDiagHistoryShowWarning");
            this.menuitemDiagHistoryShowWarning.Click += new System.EventHandler(this.menuitemDiagHistoryShowWarning_Click);
            // 
            // menuitemDiagHistoryShowError
            // 
            this.menuitemDiagHistoryShowError.Name = "menuitemDiagHistoryShowError";
            resources.ApplyResources(this.menuitemDiagHistoryShowError, "menuitemDiagHistoryShowError");
            this.menuitemDiagHistoryShowError.Click += new System.EventHandler(this.menuitemDiagHistoryShowError_Click);
            // 
            // SubFormDiagnosisHistory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewDiagnosis);
            this.MinimizeBox = false;
            this.Name = "SubFormDiagnosisHistory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SubFormDiagnosisHistory_Load);
            this.contextMenuStripDiagHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShowInfo;
        private System.Windows.Forms.ListView listViewDiagnosis;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDiagHistory;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShow;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShowWarning;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShowError;
    }
}
