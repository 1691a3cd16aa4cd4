/*
 * Dialog that picks a motor DB text file and converts it with EtherCATMotorDBEfwFile. Browsing or
 * typing a path raises TextChanged. If the file exists, the handler proposes an output path beside
 * it and enables Convert; otherwise it clears the output path and disables Convert. Convert checks
 * the source again, asks before overwriting an existing output, runs the conversion, and reports
 * success together with the output path, or reports failure.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OptionEtherCAT
{
    /// <summary>
    /// 모터 DB 텍스트 파일을 efw 파일로 변환한다 (EtherCATMotorDBEfwFile).
    /// 출력은 원본 파일과 같은 폴더에, 원본 이름에서 만든 이름으로 간다.
    /// </summary>
    public class FormEfwMotorDBConverter : Form
    {
        private readonly TextBox textBoxSrcFilePath = new TextBox();
        private readonly Button buttonOpen = new Button();
        private readonly TextBox textBoxOutFilePath = new TextBox();
        private readonly Button buttonConvert = new Button();
        private readonly Button buttonClose = new Button();

        public FormEfwMotorDBConverter()
        {
            this.Text = Properties.Resources.TITLE_EFWMOTORDBCONVERTER;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(520, 120);

            Label labelSrc = new Label() { Text = "Motor DB file", AutoSize = true, Location = new Point(10, 17) };
            this.textBoxSrcFilePath.SetBounds(100, 14, 320, 22);
            this.textBoxSrcFilePath.TextChanged += this.textBoxSrcFilePath_TextChanged;
            this.buttonOpen.SetBounds(430, 13, 80, 24);
            this.buttonOpen.Text = "Browse...";
            this.buttonOpen.Click += this.buttonOpen_Click;
            Label labelOut = new Label() { Text = "Output file", AutoSize = true, Location = new Point(10, 49) };
            this.textBoxOutFilePath.SetBounds(100, 46, 410, 22);
            // The output box is read-only; its text is set only by the source TextChanged handler.
            this.textBoxOutFilePath.ReadOnly = true;
            this.buttonConvert.SetBounds(345, 84, 80, 25);
            this.buttonConvert.Text = "Convert";
            // Stays disabled until TextChanged finds an existing source file.
            this.buttonConvert.Enabled = false;
            this.buttonConvert.Click += this.buttonConvert_Click;
            this.buttonClose.SetBounds(430, 84, 80, 25);
            this.buttonClose.Text = "Close";
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.buttonClose;

            this.Controls.Add(labelSrc);
            this.Controls.Add(this.textBoxSrcFilePath);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(labelOut);
            this.Controls.Add(this.textBoxOutFilePath);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.buttonClose);
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // RestoreDirectory makes the dialog put the process's current directory back, so
            // browsing does not change the base that relative paths resolve against.
            dialog.RestoreDirectory = true;
            dialog.Filter = Properties.Resources.KEYWORD_EFWCONVERT_MOTORDBFILE;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises TextChanged, which fills in the output path and the Convert
                // state.
                this.textBoxSrcFilePath.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// The proposed output follows the source path: same folder, name made from the source name.
        /// </summary>
        private void textBoxSrcFilePath_TextChanged(object sender, EventArgs e)
        {
            string sSrcFilePath = this.textBoxSrcFilePath.Text;
            // This check runs on every keystroke, so a partly typed path keeps Convert disabled
            // until it names an existing file.
            if (File.Exists(sSrcFilePath))
            {
                // GetFullPath comes first because GetDirectoryName of a bare name such as "db.txt"
                // is empty; the full path gives the real folder.
                this.textBoxOutFilePath.Text = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(sSrcFilePath)),
                    EtherCATMotorDBEfwFile.GenerateOutputFileName(sSrcFilePath));
                this.buttonConvert.Enabled = true;
            }
            else
            {
                this.textBoxOutFilePath.Text = "";
                this.buttonConvert.Enabled = false;
            }
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            // The source can be removed after it was chosen.
            if (!File.Exists(this.textBoxSrcFilePath.Text))
            {
                MessageBox.Show(Properties.Resources.MESSAGE_EFWCONVERT_SRCNOTEXIST, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The output path is used as shown; it was computed the last time the source text
            // changed.
            string sOutFilePath = this.textBoxOutFilePath.Text;
            if (File.Exists(sOutFilePath))
            {
                // Any answer other than Yes cancels and leaves the existing output file untouched.
                if (MessageBox.Show(Properties.Resources.MESSAGE_EFWCONVERT_OUTFILEOVERWRITE, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // 레코드가 하나도 없거나 쓰지 못하면 실패
            if (!EtherCATMotorDBEfwFile.ConvertMotorDBFile(this.textBoxSrcFilePath.Text, sOutFilePath))
            {
                MessageBox.Show(Properties.Resources.MESSAGE_EFWCONVERT_CONVERT_FAIL, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(Properties.Resources.MESSAGE_EFWCONVERT_CONVERT_SUCCESS + Environment.NewLine + sOutFilePath, this.Text);
        }
    }
}
