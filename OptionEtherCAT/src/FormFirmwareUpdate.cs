using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// 펌웨어 업데이트: 고른 efw 파일을 모델의 펌웨어 설명(종류, 파일 이름, efw 헤더의 파일 타입 코드)으로
    /// 확인하고, 통과한 파일을 드라이브의 "Firmware Update Area" 메모리 영역에 보낸다
    /// (메모리 명령 0x63 쓰기 허용, 0x64 지우기, 0x66 쓰기). 드라이브는 이 영역에서 파일을 가져간다.
    /// </summary>
    public class FormFirmwareUpdate : Form
    {
        private const string UPDATE_AREA_NAME = "Firmware Update Area";
        private const int EFW_HEADER_SIZE = 256;
        private const int EFW_OFFSET_FILETYPE = 8;

        private readonly VCPComm_Manager m_Manager;
        private readonly string m_FirmwareType;
        private readonly DataLoader m_UpdateLoader;
        private bool m_bUpdateResult;
        private long m_nFileLength;
        private uint m_nAreaLength;

        private readonly TextBox textBoxFile = new TextBox();
        private readonly Button buttonBrowse = new Button();
        private readonly ProgressBar progressBarUpdate = new ProgressBar();
        private readonly Button buttonUpdate = new Button();
        private readonly Button buttonClose = new Button();

        public FormFirmwareUpdate(string fwType)
        {
            this.m_Manager = VCPComm_Manager.Instance;
            this.m_FirmwareType = fwType;
            this.m_UpdateLoader = new DataLoader(this.WorkUpdate);

            this.Text = string.Format("{0} - {1}", Properties.Resources.TITLE_FWUPDATE, fwType);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(460, 125);

            Label labelFile = new Label() { Text = "File", AutoSize = true, Location = new Point(10, 17) };
            this.textBoxFile.SetBounds(50, 14, 310, 22);
            this.textBoxFile.ReadOnly = true;
            this.buttonBrowse.SetBounds(370, 13, 80, 24);
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.Click += this.buttonBrowse_Click;
            this.progressBarUpdate.SetBounds(10, 52, 440, 20);
            this.buttonUpdate.SetBounds(285, 88, 80, 25);
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.Enabled = false;
            this.buttonUpdate.Click += this.buttonUpdate_Click;
            this.buttonClose.SetBounds(370, 88, 80, 25);
            this.buttonClose.Text = "Close";
            this.buttonClose.DialogResult = DialogResult.Cancel;

            this.Controls.Add(labelFile);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.progressBarUpdate);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonClose);

            this.m_Manager.DataLoaderMng.ProgressChanged += this.DataLoaderMng_ProgressChanged;
            this.FormClosing += this.FormFirmwareUpdate_FormClosing;
            this.FormClosed += this.FormFirmwareUpdate_FormClosed;
        }

        private void FormFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 전송 중에는 닫지 않는다 (완료 처리가 이 폼의 컨트롤을 쓴다)
            e.Cancel = !this.buttonClose.Enabled;
        }

        private void FormFirmwareUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_Manager.DataLoaderMng.ProgressChanged -= this.DataLoaderMng_ProgressChanged;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Properties.Resources.KEYWORD_FWUPDATE_FILE;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.SelectFile(dialog.FileName);
            }
        }

        /// <summary>
        /// Takes the file only when the model's firmware description of this type accepts its name
        /// and the file type code of its efw header; otherwise it is refused with a message.
        /// </summary>
        private void SelectFile(string path)
        {
            byte[] header = new byte[EFW_HEADER_SIZE];
            uint code = 0;
            using (FileStream file = File.OpenRead(path))
            {
                if (file.Read(header, 0, EFW_HEADER_SIZE) == EFW_HEADER_SIZE)
                {
                    code = BitConverter.ToUInt32(header, EFW_OFFSET_FILETYPE);
                }
            }

            if (!this.m_Manager.ModelDesc.VerifyFirmwareDesc(this.m_FirmwareType, path, code))
            {
                this.textBoxFile.Text = "";
                this.buttonUpdate.Enabled = false;
                MessageBox.Show(string.Format(Properties.Resources.MESSAGE_FWUPDATE_REFUSED, Path.GetFileName(path), this.m_FirmwareType),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.textBoxFile.Text = path;
            this.buttonUpdate.Enabled = true;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            MemoryMapInfo area = GetUpdateArea(this.m_Manager);
            if (area == null)
            {
                MessageBox.Show(Properties.Resources.MESSAGE_FWUPDATE_FAIL, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.buttonBrowse.Enabled = this.buttonUpdate.Enabled = this.buttonClose.Enabled = false;
            this.progressBarUpdate.Value = 0;
            this.m_nFileLength = Math.Max(1, new FileInfo(this.textBoxFile.Text).Length);
            this.m_nAreaLength = area.Length;
            this.m_Manager.MemoryMap.SelectedMemory = area;
            this.m_Manager.MemoryMap.DownloadTargetFileName = this.textBoxFile.Text;
            this.m_Manager.DataLoaderMng.AddLoadingQueue(this.m_UpdateLoader, this.UpdateCompleted);
        }

        /// <summary>
        /// Runs on the loader's worker: erases the area, then writes the file into it with the
        /// memory map's own writer (32-byte blocks between write enable and disable).
        /// </summary>
        private void WorkUpdate(object sender, DoWorkEventArgs e)
        {
            this.m_bUpdateResult = false;
            if (!this.m_Manager.MemoryMap.EraseSelectedMemory())
            {
                e.Result = false;
                return;
            }
            this.m_Manager.MemoryMap.WriteLoader.WorkLoading(sender, e);
            this.m_bUpdateResult = (e.Result is bool) && (bool)e.Result;
        }

        private void UpdateCompleted()
        {
            if (this.m_bUpdateResult)
            {
                this.progressBarUpdate.Value = 100;
                MessageBox.Show(Properties.Resources.MESSAGE_FWUPDATE_DONE, this.Text);
            }
            else
            {
                MessageBox.Show(Properties.Resources.MESSAGE_FWUPDATE_FAIL, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.buttonBrowse.Enabled = this.buttonClose.Enabled = true;
        }

        /// <summary>
        /// The memory map's writer counts its progress against the whole area; shown here against
        /// the file, while the update runs.
        /// </summary>
        private void DataLoaderMng_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!this.buttonClose.Enabled)
            {
                this.progressBarUpdate.Value = (int)Math.Max(0, Math.Min(100, e.ProgressPercentage * this.m_nAreaLength / this.m_nFileLength));
            }
        }

        /// <summary>
        /// Loads the memory map on demand, as the diagnosis history does for its area.
        /// </summary>
        private static MemoryMapInfo GetUpdateArea(VCPComm_Manager manager)
        {
            if (!manager.MemoryMap.MapListLoaded)
                manager.MemoryMap.ReadMemoryMapInfo();
            return manager.MemoryMap.MapList.Find(map => map.Name.Equals(UPDATE_AREA_NAME));
        }
    }
}
