/*
 * Runs encoder calibration as a five-page wizard whose pages are child forms stacked in one panel,
 * with exactly one page visible at a time. Prev steps back directly. Next only asks the page to
 * leave, and the page moves the wizard on by raising NextPageRequested. A 200 ms timer keeps the
 * Next button in step with the Progress page's background worker and lets the visible page refresh
 * itself. Closing asks the user first, lets the page refuse, and then waits for a running worker
 * to finish before the window goes away.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using OptionMotorDBSERVO2.Properties;

namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// The encoder calibration wizard: hosts the pages Welcome, Param, Motion, Progress and Finish
    /// and moves between them through ISubWizard.
    /// </summary>
    public class FormCalibrationWizard : Form
    {
        /// <summary>
        /// Fixed page order: Welcome, Param, Motion, Progress, Finish; the index into this array is
        /// the page number used everywhere.
        /// </summary>
        private readonly ISubWizard[] m_Pages;
        /// <summary>
        /// Kept apart from m_Pages so UpdateNextButton and FormClosing can reach its worker
        /// whichever page is shown.
        /// </summary>
        private readonly FormSubWizProgress m_Progress;
        /// <summary>
        /// -1 until ShowPage(0) runs in Load, so there is no previous page to hide the first time.
        /// </summary>
        private int m_iCurrent = -1;

        private IContainer components = null;
        private Label labelTitle;
        private Panel panelPage;
        private Button buttonPrev;
        private Button buttonNext;
        private Button buttonCancel;
        private System.Windows.Forms.Timer timerCyclic;

        public FormCalibrationWizard()
        {
            this.InitializeComponent();
            this.Text = Resources.TITLE_WND_ENCODER_CALIBRATION;

            // 결과는 프로세스 전체에서 하나뿐이므로, 이전 실행의 결과가 Finish 에 나오지 않게 지운다.
            CalibrationData.Instance.Result = false;

            this.m_Progress = new FormSubWizProgress();
            this.m_Pages = new ISubWizard[] {
                new FormSubWizWelcome(),
                new FormSubWizParam(),
                new FormSubWizMotion(),
                this.m_Progress,
                new FormSubWizFinish()
            };
            // Every page is wired the same way, so a page that is no longer current can still
            // raise the event; Page_NextPageRequested filters those by sender.
            foreach (ISubWizard page in this.m_Pages)
            {
                Form form = (Form)page;
                // WinForms rejects a top-level form as a child control, so this must be cleared
                // before the Add below.
                form.TopLevel = false;
                form.Dock = DockStyle.Fill;
                this.panelPage.Controls.Add(form);
                page.NextPageRequested += new EventHandler(this.Page_NextPageRequested);
            }
        }

        private ISubWizard CurrentPage
        {
            // Throws while m_iCurrent is still -1, so nothing may read this before the first
            // ShowPage.
            get { return this.m_Pages[this.m_iCurrent]; }
        }

        /// <summary>
        /// Shows a page: its title and buttons, then InitPage (also when coming back with Prev).
        /// </summary>
        private void ShowPage(int index)
        {
            if (this.m_iCurrent >= 0)
            {
                ((Form)this.CurrentPage).Hide();
            }
            this.m_iCurrent = index;

            ISubWizard page = this.CurrentPage;
            this.labelTitle.Text = page.Title;
            this.buttonPrev.Visible = page.ShowPrevButton;
            this.buttonPrev.Text = page.ButtonTextPrev;
            this.buttonNext.Visible = page.ShowNextButton;
            this.buttonNext.Text = page.ButtonTextNext;
            this.buttonCancel.Visible = page.ShowCancelButton;
            this.buttonCancel.Text = page.ButtonTextCancel;
            ((Form)page).Show();

            // Runs after the buttons are set and the form is shown, so a page's InitPage sees
            // itself visible and may still change state for the Next check that follows.
            page.InitPage();
            this.UpdateNextButton();
        }

        /// <summary>
        /// Next is off while the calibration runs: pressed then, Progress would go on to Finish
        /// in the middle of the run.
        /// </summary>
        private void UpdateNextButton()
        {
            this.buttonNext.Enabled = !(this.m_Progress.bgworker != null && this.m_Progress.bgworker.IsBusy);
        }

        private void FormCalibrationWizard_Load(object sender, EventArgs e)
        {
            this.ShowPage(0);
            // Started only after ShowPage(0), because each tick reads CurrentPage.
            this.timerCyclic.Start();
        }

        private void timerCyclic_Tick(object sender, EventArgs e)
        {
            this.UpdateNextButton();
            // Only the visible page is refreshed; hidden pages get no cyclic updates.
            this.CurrentPage.CyclicUpdate();
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // On Welcome (index 0) Prev does nothing.
            if (this.m_iCurrent > 0)
            {
                this.ShowPage(this.m_iCurrent - 1);
            }
        }

        /// <summary>
        /// Pages raise NextPageRequested inside TryLeavePage when they may be left, so the wizard
        /// advances only from that event, never from the returned value.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            this.CurrentPage.TryLeavePage();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, which asks the user and may cancel the close.
            this.Close();
        }

        private void Page_NextPageRequested(object sender, EventArgs e)
        {
            // 이미 떠난 페이지가 다시 올린 요청은 무시한다.
            if (sender != this.CurrentPage)
            {
                return;
            }

            // A request from Finish ends the wizard with OK, and FormClosing then skips its
            // question.
            if (this.m_iCurrent == this.m_Pages.Length - 1)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            this.ShowPage(this.m_iCurrent + 1);

            // Progress 는 작업이 끝나면 RunWorkerCompleted 에서 (EventArgs 와 함께) 스스로 넘어간다.
            // 그때 TryLeavePage 를 불러 Param 이 끈 OBJ_USE_ENCCNT 를 되돌린다. 다시 올리는 요청
            // (TryLeavePage 는 null 로 올린다) 은 위의 검사에서 걸러진다.
            if (sender == this.m_Progress && e != null)
            {
                this.m_Progress.TryLeavePage();
            }
        }

        /// <summary>
        /// Cancel and the window's close button ask first; a running calibration is then stopped and
        /// waited for, since its worker still sends stop and servo off.
        /// </summary>
        private void FormCalibrationWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK || this.m_iCurrent == this.m_Pages.Length - 1)
            {
                this.timerCyclic.Stop();
                return;
            }

            // Either a No answer or a refusal from the page keeps the window open; TryCancel is
            // called only after Yes.
            if (MessageBox.Show(Resources.MESSAGE_QUESTION_CANCEL,
                                Resources.MSGTITLE_ENCCALIBRATION_CANCEL,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) != DialogResult.Yes
                || !this.CurrentPage.TryCancel())
            {
                e.Cancel = true;
                return;
            }

            this.timerCyclic.Stop();
            while (this.m_Progress.bgworker != null && this.m_Progress.bgworker.IsBusy)
            {
                // Pumps messages so the worker's completion, which is handed back to this thread,
                // can run; without this IsBusy would not clear and the loop would not end.
                Application.DoEvents();
                Thread.Sleep(10);
            }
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
            this.components = new Container();
            this.labelTitle = new Label();
            this.panelPage = new Panel();
            this.buttonPrev = new Button();
            this.buttonNext = new Button();
            this.buttonCancel = new Button();
            this.timerCyclic = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            this.labelTitle.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(12, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(670, 30);
            this.labelTitle.TabIndex = 0;

            this.panelPage.Location = new System.Drawing.Point(12, 45);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(670, 250);
            this.panelPage.TabIndex = 1;

            this.buttonPrev.Location = new System.Drawing.Point(364, 305);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(100, 28);
            this.buttonPrev.TabIndex = 2;
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new EventHandler(this.buttonPrev_Click);

            this.buttonNext.Location = new System.Drawing.Point(470, 305);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(100, 28);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);

            this.buttonCancel.Location = new System.Drawing.Point(582, 305);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 28);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.timerCyclic.Interval = 200;
            this.timerCyclic.Tick += new EventHandler(this.timerCyclic_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(694, 345);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalibrationWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.FormCalibrationWizard_FormClosing);
            this.Load += new EventHandler(this.FormCalibrationWizard_Load);
            this.ResumeLayout(false);
        }
    }
}
