namespace OptionEtherCAT
{
    partial class FormPacketTiming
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPacketTiming));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesView pointSeriesView1 = new DevExpress.XtraCharts.PointSeriesView();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.toolStripChartControl = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowMinMax = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDualSide = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelColorIndicatorOverlapped2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelColorIndicatorOverlapped1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelColorIndicatorDuplicated = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelColorIndicatorNormal = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelColorIndicatorTitle = new System.Windows.Forms.ToolStripLabel();
            this.statusStripChartControl = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelPacketMissName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPacketMissValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPacketDoubleName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPacketDoubleValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelAvgName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelAvgValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMinName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMinValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMaxName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMaxValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.chartControlTiming = new DevExpress.XtraCharts.ChartControl();
            this.toolStripLabelSpace = new System.Windows.Forms.ToolStripLabel();
            this.toolStripChartControl.SuspendLayout();
            this.statusStripChartControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlTiming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).BeginInit();
            this.SuspendLayout();
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 150;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // toolStripChartControl
            // 
            this.toolStripChartControl.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripChartControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStart,
            this.toolStripButtonStop,
            this.toolStripButtonClear,
            this.toolStripSeparator1,
            this.toolStripButtonShowMinMax,
            this.toolStripButtonDualSide,
            this.toolStripLabelSpace,
            this.toolStripLabelColorIndicatorOverlapped2,
            this.toolStripLabelColorIndicatorOverlapped1,
            this.toolStripLabelColorIndicatorDuplicated,
            this.toolStripLabelColorIndicatorNormal,
            this.toolStripLabelColorIndicatorTitle});
            resources.ApplyResources(this.toolStripChartControl, "toolStripChartControl");
            this.toolStripChartControl.Name = "toolStripChartControl";
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStart.Image = global::OptionEtherCAT.Properties.Resources.next_32x32;
            resources.ApplyResources(this.toolStripButtonStart, "toolStripButtonStart");
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStop.Image = global::OptionEtherCAT.Properties.Resources.stop_32x32;
            resources.ApplyResources(this.toolStripButtonStop, "toolStripButtonStop");
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClear.Image = global::OptionEtherCAT.Properties.Resources.clear_32x32;
            resources.ApplyResources(this.toolStripButtonClear, "toolStripButtonClear");
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonShowMinMax
            // 
            this.toolStripButtonShowMinMax.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowMinMax.Image = global::OptionEtherCAT.Properties.Resources.cellsautoheight__32x32;
            resources.ApplyResources(this.toolStripButtonShowMinMax, "toolStripButtonShowMinMax");
            this.toolStripButtonShowMinMax.Name = "toolStripButtonShowMinMax";
            this.toolStripButtonShowMinMax.Click += new System.EventHandler(this.toolStripButtonShowMinMax_Click);
            // 
            // toolStripButtonDualSide
            // 
            this.toolStripButtonDualSide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDualSide.Image = global::OptionEtherCAT.Properties.Resources.crossbandline_32x32;
            resources.ApplyResources(this.toolStripButtonDualSide, "toolStripButtonDualSide");
            this.toolStripButtonDualSide.Name = "toolStripButtonDualSide";
            this.toolStripButtonDualSide.Click += new System.EventHandler(this.toolStripButtonDualSide_Click);
            // 
            // toolStripLabelColorIndicatorOverlapped2
            // 
            this.toolStripLabelColorIndicatorOverlapped2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelColorIndicatorOverlapped2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabelColorIndicatorOverlapped2.Image = global::OptionEtherCAT.Properties.Resources.Text_Overlapped2;
            resources.ApplyResources(this.toolStripLabelColorIndicatorOverlapped2, "toolStripLabelColorIndicatorOverlapped2");
            this.toolStripLabelColorIndicatorOverlapped2.Name = "toolStripLabelColorIndicatorOverlapped2";
            // 
            // toolStripLabelColorIndicatorOverlapped1
            // 
            this.toolStripLabelColorIndicatorOverlapped1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelColorIndicatorOverlapped1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabelColorIndicatorOverlapped1.Image = global::OptionEtherCAT.Properties.Resources.Text_Overlapped1;
            resources.ApplyResources(this.toolStripLabelColorIndicatorOverlapped1, "toolStripLabelColorIndicatorOverlapped1");
            this.toolStripLabelColorIndicatorOverlapped1.Name = "toolStripLabelColorIndicatorOverlapped1";
            // 
            // toolStripLabelColorIndicatorDuplicated
            // 
            this.toolStripLabelColorIndicatorDuplicated.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelColorIndicatorDuplicated.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabelColorIndicatorDuplicated.Image = global::OptionEtherCAT.Properties.Resources.Text_Duplicated;
            resources.ApplyResources(this.toolStripLabelColorIndicatorDuplicated, "toolStripLabelColorIndicatorDuplicated");
            this.toolStripLabelColorIndicatorDuplicated.Name = "toolStripLabelColorIndicatorDuplicated";
            // 
            // toolStripLabelColorIndicatorNormal
            // 
            this.toolStripLabelColorIndicatorNormal.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelColorIndicatorNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabelColorIndicatorNormal.Image = global::OptionEtherCAT.Properties.Resources.Text_Normal;
            resources.ApplyResources(this.toolStripLabelColorIndicatorNormal, "toolStripLabelColorIndicatorNormal");
            this.toolStripLabelColorIndicatorNormal.Name = "toolStripLabelColorIndicatorNormal";
            // 
            // toolStripLabelColorIndicatorTitle
            // 
            this.toolStripLabelColorIndicatorTitle.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelColorIndicatorTitle.Name = "toolStripLabelColorIndicatorTitle";
            resources.ApplyResources(this.toolStripLabelColorIndicatorTitle, "toolStripLabelColorIndicatorTitle");
            // 
            // statusStripChartControl
            // 
            this.statusStripChartControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelPacketMissName,
            this.toolStripStatusLabelPacketMissValue,
            this.toolStripStatusLabelPacketDoubleName,
            this.toolStripStatusLabelPacketDoubleValue,
            this.toolStripStatusLabelAvgName,
            this.toolStripStatusLabelAvgValue,
            this.toolStripStatusLabelMinName,
            this.toolStripStatusLabelMinValue,
            this.toolStripStatusLabelMaxName,
            this.toolStripStatusLabelMaxValue});
            resources.ApplyResources(this.statusStripChartControl, "statusStripChartControl");
            this.statusStripChartControl.Name = "statusStripChartControl";
            // 
            // toolStripStatusLabelPacketMissName
            // 
            this.toolStripStatusLabelPacketMissName.Name = "toolStripStatusLabelPacketMissName";
            resources.ApplyResources(this.toolStripStatusLabelPacketMissName, "toolStripStatusLabelPacketMissName");
            // 
            // toolStripStatusLabelPacketMissValue
            // 
            resources.ApplyResources(this.toolStripStatusLabelPacketMissValue, "toolStripStatusLabelPacketMissValue");
            this.toolStripStatusLabelPacketMissValue.Name = "toolStripStatusLabelPacketMissValue";
            // 
            // toolStripStatusLabelPacketDoubleName
            // 
            this.toolStripStatusLabelPacketDoubleName.Name = "toolStripStatusLabelPacketDoubleName";
            resources.ApplyResources(this.toolStripStatusLabelPacketDoubleName, "toolStripStatusLabelPacketDoubleName");
            // 
            // toolStripStatusLabelPacketDoubleValue
            // 
            resources.ApplyResources(this.toolStripStatusLabelPacketDoubleValue, "toolStripStatusLabelPacketDoubleValue");
            this.toolStripStatusLabelPacketDoubleValue.Name = "toolStripStatusLabelPacketDoubleValue";
            // 
            // toolStripStatusLabelAvgName
            // 
            this.toolStripStatusLabelAvgName.Name = "toolStripStatusLabelAvgName";
            resources.ApplyResources(this.toolStripStatusLabelAvgName, "toolStripStatusLabelAvgName");
            // 
            // toolStripStatusLabelAvgValue
            // 
            resources.ApplyResources(this.toolStripStatusLabelAvgValue, "toolStripStatusLabelAvgValue");
            this.toolStripStatusLabelAvgValue.Name = "toolStripStatusLabelAvgValue";
            // 
            // toolStripStatusLabelMinName
            // 
            this.toolStripStatusLabelMinName.Name = "toolStripStatusLabelMinName";
            resources.ApplyResources(this.toolStripStatusLabelMinName, "toolStripStatusLabelMinName");
            // 
            // toolStripStatusLabelMinValue
            // 
            resources.ApplyResources(this.toolStripStatusLabelMinValue, "toolStripStatusLabelMinValue");
            this.toolStripStatusLabelMinValue.Name = "toolStripStatusLabelMinValue";
            // 
            // toolStripStatusLabelMaxName
            // 
            this.toolStripStatusLabelMaxName.Name = "toolStripStatusLabelMaxName";
            resources.ApplyResources(this.toolStripStatusLabelMaxName, "toolStripStatusLabelMaxName");
            // 
            // toolStripStatusLabelMaxValue
            // 
            resources.ApplyResources(this.toolStripStatusLabelMaxValue, "toolStripStatusLabelMaxValue");
            this.toolStripStatusLabelMaxValue.Name = "toolStripStatusLabelMaxValue";
            // 
            // chartControlTiming
            // 
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.DefaultPane.BorderVisible = false;
            this.chartControlTiming.Diagram = xyDiagram1;
            resources.ApplyResources(this.chartControlTiming, "chartControlTiming");
            this.chartControlTiming.Legend.Name = "Default Legend";
            this.chartControlTiming.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            this.chartControlTiming.Name = "chartControlTiming";
            resources.ApplyResources(series1, "series1");
            series1.View = pointSeriesView1;
            this.chartControlTiming.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            // 
            // toolStripLabelSpace
            // 
            this.toolStripLabelSpace.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelSpace.Name = "toolStripLabelSpace";
            resources.ApplyResources(this.toolStripLabelSpace, "toolStripLabelSpace");
            // 
            // FormPacketTiming
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chartControlTiming);
            this.Controls.Add(this.statusStripChartControl);
            this.Controls.Add(this.toolStripChartControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormPacketTiming";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPacketTiming_FormClosing);
            this.Load += new System.EventHandler(this.FormPacketTiming_Load);
            this.toolStripChartControl.ResumeLayout(false);
            this.toolStripChartControl.PerformLayout();
            this.statusStripChartControl.ResumeLayout(false);
            this.statusStripChartControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlTiming)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ToolStrip toolStripChartControl;
        private System.Windows.Forms.ToolStripButton toolStripButtonStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonClear;
        private System.Windows.Forms.StatusStrip statusStripChartControl;
        private DevExpress.XtraCharts.ChartControl chartControlTiming;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPacketMissName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPacketMissValue;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPacketDoubleName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPacketDoubleValue;
        private System.Windows.Forms.ToolStripButton toolStripButtonDualSide;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowMinMax;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMinName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMinValue;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMaxName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMaxValue;
        private System.Windows.Forms.ToolStripLabel toolStripLabelColorIndicatorOverlapped2;
        private System.Windows.Forms.ToolStripLabel toolStripLabelColorIndicatorOverlapped1;
        private System.Windows.Forms.ToolStripLabel toolStripLabelColorIndicatorDuplicated;
        private System.Windows.Forms.ToolStripLabel toolStripLabelColorIndicatorNormal;
        private System.Windows.Forms.ToolStripLabel toolStripLabelColorIndicatorTitle;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAvgName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAvgValue;
        private System.Windows.Forms.ToolStripLabel toolStripLabelSpace;
    }
}
