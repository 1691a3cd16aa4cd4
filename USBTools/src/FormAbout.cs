/*
 * Shows a fixed-size About dialog with the application name, the version of the running assembly
 * and a homepage link. Clicking the link opens its own text, and OK, Enter or Escape closes the
 * window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace USBTools
{
    /// <summary>
    /// 프로그램 이름, 버전, 홈페이지 주소 표시
    /// </summary>
    public class FormAbout : Form
    {
        private readonly Label labelName = new Label();
        private readonly Label labelVersion = new Label();
        private readonly LinkLabel linkLabelHomepage = new LinkLabel();
        private readonly Button buttonOK = new Button();

        public FormAbout()
        {
            Text = Properties.Resources.KEYWORD_APP_NAME;
            Icon = Properties.Resources.ico_touch;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 140);

            labelName.SetBounds(20, 20, 280, 24);
            labelName.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            labelName.Text = Properties.Resources.KEYWORD_APP_NAME;

            labelVersion.SetBounds(20, 50, 280, 20);
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;

            linkLabelHomepage.SetBounds(20, 74, 280, 20);
            linkLabelHomepage.Text = Properties.Resources.KEYWORD_HOMEPAGE_ADDRESS;
            // The label's text is what gets opened, so the homepage resource must hold something
            // Process.Start can open, such as a web address.
            linkLabelHomepage.LinkClicked += (s, e) => Process.Start(linkLabelHomepage.Text);

            buttonOK.SetBounds(225, 105, 75, 25);
            buttonOK.Text = "OK";
            buttonOK.Click += (s, e) => Close();
            AcceptButton = buttonOK;
            // The same button serves as both AcceptButton and CancelButton, so Enter and Escape
            // both run its Click handler, which closes the form.
            CancelButton = buttonOK;

            Controls.AddRange(new Control[] { labelName, labelVersion, linkLabelHomepage, buttonOK });
        }
    }
}
