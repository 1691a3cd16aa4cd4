/*
 * Shows the outcome of the encoder calibration as the last wizard page. InitPage reads the shared
 * CalibrationData that the progress page filled in. It writes one of two texts into a single
 * label: a success text with the measured feedback step size, or a cancel text. Only the Next
 * button is shown, labelled as Finish, and leaving the page simply raises NextPageRequested.
 */
using System;
using System.Windows.Forms;

namespace OptionMotorDBSERVO2
{
    public class FormSubWizFinish : Form, ISubWizard
    {
        #region Fields
        /// <summary>
        /// Same shared instance the progress page writes into; only Result and FBStepSize_Result
        /// are read here, and only in InitPage, so they must already be set when the page is
        /// initialised.
        /// </summary>
        private CalibrationData m_CalibrationData;
        #endregion

        #region Constructors
        public FormSubWizFinish()
        {
            InitializeComponent();

            m_CalibrationData = CalibrationData.Instance;
        }
        #endregion

        #region Properties
        public string Title
        {
            get { return Properties.Resources.KEYWORD_FINISH_TITLE; }
        }

        /// <summary>
        /// Prev and Cancel are both hidden, so Next, which carries the Finish text, is the only
        /// button this page offers.
        /// </summary>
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
            get { return false; }
        }

        public string ButtonTextPrev
        {
            get { return Properties.Resources.KEYWORD_BTN_PREV; }
        }

        public string ButtonTextNext
        {
            get { return Properties.Resources.KEYWORD_BTN_FINISH; }
        }

        public string ButtonTextCancel
        {
            get { return Properties.Resources.KEYWORD_BTN_CANCEL; }
        }
        #endregion

        #region ISubWizard members

        #region Events
        public event EventHandler NextPageRequested;
        #endregion

        #region Methods
        /// <summary>
        /// Chooses the text by Result alone. When true, it shows the done message, a blank line
        /// made by the two new lines, then FBStepSize_Result formatted through
        /// MESSAGEFORMAT_FBSTEPSIZE. Any false Result shows the cancel message, including a run
        /// that failed rather than one the user cancelled.
        /// </summary>
        public void InitPage()
        {
            string text;
            if (m_CalibrationData.Result)
            {
                text = Properties.Resources.MESSAGE_ENCCALIB_DONE;
                text += System.Environment.NewLine;
                text += System.Environment.NewLine;
                text += String.Format(Properties.Resources.MESSAGEFORMAT_FBSTEPSIZE, m_CalibrationData.FBStepSize_Result);
            }
            else
            {
                text = Properties.Resources.MESSAGE_ENCCALIB_CANCEL;
            }

            labelResult.Text = text;
        }

        /// <summary>
        /// Raises NextPageRequested with null event args and always allows leaving.
        /// </summary>
        public bool TryLeavePage()
        {
            if (NextPageRequested != null)
            {
                NextPageRequested(this, null);
            }

            return true;
        }

        /// <summary>
        /// Nothing runs on this page, so cancelling is always allowed.
        /// </summary>
        public bool TryCancel()
        {
            return true;
        }

        public void CyclicUpdate()
        {

        }
        #endregion
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelResult;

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
            this.labelResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(110, 70);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(451, 110);
            this.labelResult.TabIndex = 0;
            // 
            // FormSubWizFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(670, 250);
            this.Controls.Add(this.labelResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSubWizFinish";
            this.ShowInTaskbar = false;
            this.Text = "FormSubWizFinish";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
