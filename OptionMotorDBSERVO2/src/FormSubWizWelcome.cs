/*
 * Shows a welcome page in a wizard and allows moving on only once the device's object data has
 * been loaded. The host calls InitPage to fill the label, calls CyclicUpdate repeatedly so a load
 * gets queued while connected and idle, and calls TryLeavePage when Next is pressed.
 */
using OptionMotorDBSERVO2.Properties;
using System;
using System.Windows.Forms;
using NLog;
using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
    public class FormSubWizWelcome : Form, ISubWizard
    {
        private readonly VCPComm_Manager m_Manager;
        private readonly Logger          m_Logger;

        private System.ComponentModel.IContainer components = null;
        private Label labelWelcome;

        public FormSubWizWelcome()
        {
            this.InitializeComponent();

            this.m_Manager = VCPComm_Manager.Instance;
            this.m_Logger  = NLog.LogManager.GetLogger("MotorDB");
        }

        #region ISubWizard Members

        public string Title
        {
            get { return Resources.KEYWORD_WELCOME_TITLE; }
        }

        public bool ShowPrevButton
        {
            get { return false; }
        }

        public bool ShowNextButton
        {
            get { return true; }
        }

        public bool ShowCancelButton
        {
            get { return true; }
        }

        public string ButtonTextPrev
        {
            get { return Resources.KEYWORD_BTN_PREV; }
        }

        public string ButtonTextNext
        {
            get { return Resources.KEYWORD_BTN_NEXT; }
        }

        public string ButtonTextCancel
        {
            get { return Resources.KEYWORD_BTN_CANCEL; }
        }

        public event EventHandler NextPageRequested;

        public void InitPage()
        {
            this.labelWelcome.Text = Resources.MESSAGE_CALIB_WELCOME;
        }

        public bool TryLeavePage()
        {
            // While Objects.Loaded is false, leaving is refused, false is returned and no
            // NextPageRequested event is raised.
            if (this.m_Manager.Objects.Loaded)
            {
                // The event is raised with null event args.
                if (this.NextPageRequested != null)
                    this.NextPageRequested(this, null);

                return true;
            }
            else
            {
                return false;
            }
        }

        public bool TryCancel()
        {
            return true;
        }

        public void CyclicUpdate()
        {
            // A load is queued only while connected and the loader is not busy, so ticks during a
            // running load add nothing to the queue.
            if ((this.m_Manager.IsConnected() == true) && (this.m_Manager.DataLoaderMng.IsBusy == false))
            {
                if (this.m_Manager.Objects.Loaded == false)
                {
                    this.m_Manager.Objects.AddLoadingQueueObjectInfo(this.OnLoadingFinished);
                }
            }
        }

        #endregion

        /// <summary>
        /// Completion callback for the queued load; it does nothing, so the page learns of
        /// completion only through Objects.Loaded.
        /// </summary>
        private void OnLoadingFinished()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelWelcome = new Label();
            this.SuspendLayout();

            this.labelWelcome.Location = new System.Drawing.Point(110, 70);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(451, 110);
            this.labelWelcome.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(670, 250);
            this.Controls.Add(this.labelWelcome);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormSubWizWelcome";
            this.ShowInTaskbar = false;
            this.Text = "FormWizardWelcom";
            this.ResumeLayout(false);
        }
    }
}
