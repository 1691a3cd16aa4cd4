using System.Windows.Forms;

namespace USBTools
{
    partial class SubFormAlarmHistory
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormAlarmHistory));
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.listViewErrorHistory = new System.Windows.Forms.ListView();
            this.contextMenuStripAlarmHistory = new System.Windows.Forms.ContextMenuStrip();
            this.menuitemAlarmHistoryRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAlarmHistoryErase = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripAlarmHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // listViewErrorHistory
            // 
            this.listViewErrorHistory.ContextMenuStrip = this.contextMenuStripAlarmHistory;
            resources.ApplyResources(this.listViewErrorHistory, "listViewErrorHistory");
            this.listViewErrorHistory.HideSelection = false;
            this.listViewErrorHistory.Name = "listViewErrorHistory";
            this.listViewErrorHistory.UseCompatibleStateImageBehavior = false;
            // 
            // contextMenuStripAlarmHistory
            // 
            this.contextMenuStripAlarmHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemAlarmHistoryRefresh,
            this.toolStripMenuItem1,
            this.menuitemAlarmHistoryErase});
            this.contextMenuStripAlarmHistory.Name = "contextMenuStripErrorHistory";
            resources.ApplyResources(this.contextMenuStripAlarmHistory, "contextMenuStripAlarmHistory");
            // 
            // menuitemAlarmHistoryRefresh
            // 
            this.menuitemAlarmHistoryRefresh.Name = "menuitemAlarmHistoryRefresh";
            resources.ApplyResources(this.menuitemAlarmHistoryRefresh, "menuitemAlarmHistoryRefresh");
            this.menuitemAlarmHistoryRefresh.Click += new System.EventHandler(this.menuitemAlarmHistoryRefresh_Click);
            // 
            // menuitemAlarmHistoryErase
            // 
            this.menuitemAlarmHistoryErase.Name = "menuitemAlarmHistoryErase";
            resources.ApplyResources(this.menuitemAlarmHistoryErase, "menuitemAlarmHistoryErase");
            this.menuitemAlarmHistoryErase.Click += new System.EventHandler(this.menuitemAlarmHistoryErase_Click);
            // 
            // SubFormAlarmHistory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewErrorHistory);
            this.MinimizeBox = false;
            this.Name = "SubFormAlarmHistory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SubFormAlarmHistory_Load);
            this.contextMenuStripAlarmHistory.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private ToolStripSeparator toolStripMenuItem1;
        private ListView listViewErrorHistory;
        private ContextMenuStrip contextMenuStripAlarmHistory;
        private ToolStripMenuItem menuitemAlarmHistoryRefresh;
        private ToolStripMenuItem menuitemAlarmHistoryErase;
    }
}
