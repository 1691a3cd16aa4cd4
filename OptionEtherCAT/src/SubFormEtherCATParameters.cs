/*
 * Document view that lists the drive's writable, backed-up numeric objects from 0x2000 up and lets
 * one be rewritten. Loading queues the object list and then the values. When the values arrive,
 * CreateParameterTable rebuilds the rows from the shared ECATObjects store and tags each row with
 * its object. A write parses the text into the object's buffer, sends it, reads it back into the
 * same buffer and shows the result. The static ribbon commands use the same store without a form:
 * save and restore write signatures, export writes the drive's current values to a text file, and
 * import writes back only the values that differ.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// EtherCAT 파라미터 문서: 드라이브가 저장(Backup)하는 쓰기 가능한 오브젝트와 그 값을 보여준다.
    /// 값을 고치면 EtherCAT 쓰기 명령으로 쓰고 다시 읽는다.
    /// 리본의 Save/Default/Export/Import 는 static 함수로 호출된다 (문서가 활성일 때만 보임).
    /// </summary>
    public class SubFormEtherCATParameters : Form, ISubForm
    {
        // CiA-301 signatures written to sub 1 of 0x1010 / 0x1011 ("save", "load" as little-endian text)
        private const uint SIGNATURE_SAVE = 0x65766173;
        private const uint SIGNATURE_LOAD = 0x64616F6C;
        /// <summary>
        /// Passed as the reply wait time only for the signature writes; ordinary object writes use
        /// the call's default.
        /// </summary>
        private const uint SIGNATURE_WAITTIME = 1000;

        private readonly VCPComm_Manager m_Manager;
        private readonly VCPComm_EtherCAT m_EtherCAT;

        private readonly ListView listViewParameters = new ListView();
        private readonly TextBox textBoxValue = new TextBox();
        private readonly Button buttonWrite = new Button();

        #region Constructor & Event Handler
        public SubFormEtherCATParameters()
        {
            this.m_Manager = VCPComm_Manager.Instance;
            this.m_EtherCAT = (VCPComm_EtherCAT)this.m_Manager.Network;

            this.ShowIcon = false;
            this.ShowInTaskbar = false;

            this.listViewParameters.Dock = DockStyle.Fill;
            this.listViewParameters.View = View.Details;
            this.listViewParameters.FullRowSelect = true;
            this.listViewParameters.HideSelection = false;
            this.listViewParameters.MultiSelect = false;
            this.listViewParameters.Columns.Add(Properties.Resources.KEYWORD_ECATOBJ_INDEX, 90);
            this.listViewParameters.Columns.Add(Properties.Resources.KEYWORD_ECATOBJ_NAME, 260);
            this.listViewParameters.Columns.Add(Properties.Resources.KEYWORD_ECATOBJ_VALUE, 120);
            this.listViewParameters.SelectedIndexChanged += this.listViewParameters_SelectedIndexChanged;

            Panel panelEdit = new Panel() { Dock = DockStyle.Bottom, Height = 36 };
            Label labelValue = new Label() { Text = Properties.Resources.KEYWORD_ECATOBJ_VALUE, AutoSize = true, Location = new Point(8, 11) };
            this.textBoxValue.SetBounds(60, 7, 150, 22);
            this.textBoxValue.KeyDown += this.textBoxValue_KeyDown;
            this.buttonWrite.SetBounds(218, 6, 75, 24);
            this.buttonWrite.Text = "Write";
            this.buttonWrite.Click += this.buttonWrite_Click;
            panelEdit.Controls.Add(labelValue);
            panelEdit.Controls.Add(this.textBoxValue);
            panelEdit.Controls.Add(this.buttonWrite);

            this.Controls.Add(this.listViewParameters);
            this.Controls.Add(panelEdit);

            // The store belongs to the shared manager and outlives this form, so FormClosing
            // unsubscribes this handler.
            this.m_EtherCAT.ECATObjects.ObjectValueLoaded += this.ECATObjects_ObjectValueLoaded;
            this.Load += this.SubFormEtherCATParameters_Load;
            this.FormClosing += this.SubFormEtherCATParameters_FormClosing;
        }

        private void SubFormEtherCATParameters_Load(object sender, EventArgs e)
        {
            this.StartInitialLoading();
        }

        private void SubFormEtherCATParameters_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 매니저(싱글톤)가 핸들러를 잡고 있으므로 닫을 때 해제
            this.m_EtherCAT.ECATObjects.ObjectValueLoaded -= this.ECATObjects_ObjectValueLoaded;
        }

        private void ECATObjects_ObjectValueLoaded(object sender, EventArgs e)
        {
            // Raised on the loader's worker thread.
            if (this.InvokeRequired)
            {
                // Invoke waits until the UI thread has rebuilt the table before the worker
                // continues.
                this.Invoke(new Action(this.CreateParameterTable));
            }
            else
            {
                this.CreateParameterTable();
            }
        }

        private void listViewParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewParameters.SelectedItems.Count > 0)
            {
                // Column 2 holds the value text, so editing starts from the value shown in the
                // row.
                this.textBoxValue.Text = this.listViewParameters.SelectedItems[0].SubItems[2].Text;
            }
        }

        private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress keeps the Enter key out of the text box, so it neither beeps
                // nor changes the text.
                e.SuppressKeyPress = true;
                this.WriteSelected();
            }
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            this.WriteSelected();
        }
        #endregion

        #region ISubForm Interface
        public void StartInitialLoading()
        {
            if (this.m_Manager.IsConnected())
            {
                // 목록 → 값 순서로 로딩 큐에 넣고, 값이 읽히면 표를 만든다
                this.m_EtherCAT.ECATObjects.AddLoadingQueueObjectList(null);
                // These calls only queue the requests. The list request has no callback, so the
                // table is built by the value load's callback once the values have been read.
                this.m_EtherCAT.ECATObjects.AddLoadingQueueObjectValue(this.CreateParameterTable);
            }
            else
            {
                // Offline, the table is built at once from whatever list the store already holds,
                // or stays empty if no list is loaded.
                this.CreateParameterTable();
            }
        }

        public void CyclicUpdateViewData()
        {
            // do nothing: values change on load, on a write and on the ribbon commands
        }
        #endregion

        #region Ribbon commands
        /// <summary>
        /// Store parameters: the "save" signature to 0x1010:01.
        /// </summary>
        public static void ParamSave(VCPComm_Manager manager)
        {
            VCPComm_EtherCAT ecat = (VCPComm_EtherCAT)manager.Network;
            // The done message appears only when the drive replied with result 0; WriteSignature
            // shows its own message on failure.
            if (WriteSignature(ecat, VCPComm_EtherCAT.ECATOBJID_STOREPARAMETER, SIGNATURE_SAVE))
            {
                MessageBox.Show(Properties.Resources.MESSAGE_ECATPARAM_SAVE_DONE, Properties.Resources.TITLE_ECAT_PARAMETERS);
            }
        }

        /// <summary>
        /// Restore default parameters: the "load" signature to 0x1011:01, then the values are read again.
        /// </summary>
        public static void ParamSetToDefault(VCPComm_Manager manager)
        {
            VCPComm_EtherCAT ecat = (VCPComm_EtherCAT)manager.Network;
            if (MessageBox.Show(Properties.Resources.MESSAGE_ECATPARAM_DEFAULT, Properties.Resources.TITLE_ECAT_PARAMETERS, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (WriteSignature(ecat, VCPComm_EtherCAT.ECATOBJID_RESTOREPARAMETER, SIGNATURE_LOAD))
            {
                // The reload runs only after a successful restore; on failure the held values stay
                // as they were.
                ecat.ECATObjects.ReloadObjectValue();
                MessageBox.Show(Properties.Resources.MESSAGE_ECATPARAM_DEFAULT_DONE, Properties.Resources.TITLE_ECAT_PARAMETERS);
            }
        }

        /// <summary>
        /// Writes the parameters, read from the drive now, to a file: one "0xIIII:SS,value,name" line each.
        /// </summary>
        public static void ParamExport(VCPComm_Manager manager)
        {
            VCPComm_EtherCAT ecat = (VCPComm_EtherCAT)manager.Network;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = Properties.Resources.KEYWORD_ECATPARAM_FILE;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The parameter list comes from the held object info, but each value is read again
            // with ReadBack. If that read fails, the held value is exported instead.
            List<EtherCATObjectBase> parameters = GetParameters(ecat.ECATObjects);
            List<string> lines = new List<string>();
            foreach (EtherCATObjectBase param in parameters)
            {
                ReadBack(ecat, param);
                // Example line: "0x2001:00,100,Speed". On import each line splits into at most
                // three fields, so commas inside a name stay in the third field.
                lines.Add(string.Format("{0},{1},{2}", GetKey(param), param.ToString(), param.Name));
            }
            // WriteAllLines replaces any existing file with that name.
            File.WriteAllLines(dialog.FileName, lines.ToArray());

            MessageBox.Show(string.Format(Properties.Resources.MESSAGE_ECATPARAM_EXPORT_DONE, lines.Count, dialog.FileName), Properties.Resources.TITLE_ECAT_PARAMETERS);
        }

        /// <summary>
        /// Reads a file written by Export and writes the values that differ from the drive's. A line
        /// naming no parameter of this drive stops the import before anything is written; a refused
        /// write stops it there.
        /// </summary>
        public static void ParamImport(VCPComm_Manager manager)
        {
            VCPComm_EtherCAT ecat = (VCPComm_EtherCAT)manager.Network;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Properties.Resources.KEYWORD_ECATPARAM_FILE;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            List<EtherCATObjectBase> parameters = GetParameters(ecat.ECATObjects);
            List<KeyValuePair<EtherCATObjectBase, string>> values = new List<KeyValuePair<EtherCATObjectBase, string>>();
            string[] lines = File.ReadAllLines(dialog.FileName);
            // Every line is matched before anything is written, so one bad line aborts the whole
            // import.
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }
                string[] fields = lines[i].Split(new char[] { ',' }, 3);
                // The key match ignores case and surrounding spaces, so "0x2001:0a" finds
                // 0x2001:0A. Split always returns at least one field, so fields[0] exists.
                EtherCATObjectBase param = parameters.Find(p => GetKey(p).Equals(fields[0].Trim(), StringComparison.OrdinalIgnoreCase));
                // A line that has a key but no value field counts as unknown too. The message
                // reports a 1-based line number.
                if (param == null || fields.Length < 2)
                {
                    MessageBox.Show(string.Format(Properties.Resources.MESSAGE_ECATPARAM_IMPORT_UNKNOWN, i + 1, dialog.FileName, lines[i]),
                        Properties.Resources.TITLE_ECAT_PARAMETERS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                values.Add(new KeyValuePair<EtherCATObjectBase, string>(param, fields[1].Trim()));
            }

            int written = 0;
            foreach (KeyValuePair<EtherCATObjectBase, string> value in values)
            {
                // The current value is read first, so parameters that already hold the file's
                // value are skipped and not counted.
                ReadBack(ecat, value.Key);
                // Values are compared as text against the object's own ToString. A value written
                // in any other form counts as different and is written again.
                if (value.Key.ToString() == value.Value)
                {
                    continue;
                }
                if (!WriteParameter(ecat, value.Key, value.Value))
                {
                    // A refused write stops the remaining writes; values written earlier stay on
                    // the drive.
                    break;
                }
                written++;
            }
            // The reload also runs after a stop, so the store matches what the drive now holds.
            ecat.ECATObjects.ReloadObjectValue();

            // The message gives the number of parsed lines and the number of writes done; skipped
            // and unwritten values make up the difference.
            MessageBox.Show(string.Format(Properties.Resources.MESSAGE_ECATPARAM_IMPORT_DONE, values.Count, dialog.FileName, written), Properties.Resources.TITLE_ECAT_PARAMETERS);
        }
        #endregion

        #region Custom Functions
        private void CreateParameterTable()
        {
            this.listViewParameters.BeginUpdate();
            this.listViewParameters.Items.Clear();
            // Without a loaded list the table is left empty after Clear.
            if (this.m_EtherCAT.ECATObjects.ListLoaded)
            {
                foreach (EtherCATObjectBase param in GetParameters(this.m_EtherCAT.ECATObjects))
                {
                    ListViewItem item = new ListViewItem(new string[] { GetKey(param), param.Name, param.ToString() });
                    // Tag keeps the object, so WriteSelected reaches it directly without a search.
                    item.Tag = param;
                    this.listViewParameters.Items.Add(item);
                }
            }
            this.listViewParameters.EndUpdate();
        }

        /// <summary>
        /// Writes the text in the value box to the selected parameter and shows what the drive
        /// holds afterwards.
        /// </summary>
        private void WriteSelected()
        {
            if (this.listViewParameters.SelectedItems.Count <= 0)
            {
                return;
            }

            ListViewItem item = this.listViewParameters.SelectedItems[0];
            EtherCATObjectBase param = (EtherCATObjectBase)item.Tag;
            // The result is ignored because failures have already shown a message; the row then
            // shows whatever the object holds after the attempt.
            WriteParameter(this.m_EtherCAT, param, this.textBoxValue.Text.Trim());
            item.SubItems[2].Text = param.ToString();
            this.textBoxValue.Text = param.ToString();
        }

        /// <summary>
        /// 파라미터: 쓰기 가능하고 드라이브가 저장(Backup)하는 숫자 오브젝트 (서브 오브젝트 포함).
        /// 통신 영역(0x1000-0x1FFF: 저장/복원 명령, PDO 매핑과 할당)은 리본 명령과 PDO 화면의 몫이라 뺀다.
        /// </summary>
        private static List<EtherCATObjectBase> GetParameters(StorageEtherCATObjects storage)
        {
            List<EtherCATObjectBase> parameters = new List<EtherCATObjectBase>();
            foreach (EtherCATObjectInfo objectInfo in storage.ObjectsInfo)
            {
                // An object with subobjects is judged only through its subobjects and is never
                // listed itself.
                if (!objectInfo.HasSubObjects)
                {
                    if (IsParameter(objectInfo))
                    {
                        parameters.Add(objectInfo);
                    }
                    continue;
                }
                foreach (EtherCATSubObjectInfo subObjectInfo in objectInfo.SubObjects)
                {
                    if (IsParameter(subObjectInfo))
                    {
                        parameters.Add(subObjectInfo);
                    }
                }
            }
            return parameters;
        }

        private static bool IsParameter(EtherCATObjectBase obj)
        {
            // All five tests must pass. For example, a writable, backed-up object at 0x1A00 fails
            // on its ID alone.
            return obj.ID >= 0x2000 && obj.IsEditable && obj.IsSaving
                && obj.DataType != OBJ_DATA_TYPE.TYPE_DEFAULT && obj.DataType != OBJ_DATA_TYPE.TYPE_VISIBLE_STRING;
        }

        private static string GetKey(EtherCATObjectBase obj)
        {
            // Keys take the form 0xIIII:SS, for example ID 0x6060 sub 0 gives "0x6060:00". Export
            // writes these keys and Import matches file lines against them.
            return string.Format("0x{0:X4}:{1:X2}", obj.ID, obj.SubIndex);
        }

        /// <summary>
        /// Writes the value with the EtherCAT write command and reads it back. A value that does not
        /// parse or a write the drive refuses is told in a message; false then.
        /// </summary>
        private static bool WriteParameter(VCPComm_EtherCAT ecat, EtherCATObjectBase param, string text)
        {
            if (!param.SetValue(text))
            {
                MessageBox.Show(string.Format(Properties.Resources.MESSAGE_ECATPARAM_INVALID_VALUE, text, GetKey(param) + " " + param.Name),
                    Properties.Resources.TITLE_ECAT_PARAMETERS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            ushort result = 0;
            // The buffer filled by SetValue is sent, then always read back, so param shows what
            // the drive holds even after a refused write.
            bool bReplied = ecat.Comm.Command_ECAT_WriteObjectBuffer(param.ID, param.SubIndex, ref result, param.buffer);
            ReadBack(ecat, param);
            // Both a missing reply and a nonzero result count as refused; the result code goes
            // into the message.
            if (!bReplied || result != 0)
            {
                MessageBox.Show(string.Format(Properties.Resources.MESSAGE_ECATPARAM_WRITE_FAIL, GetKey(param) + " " + param.Name, result),
                    Properties.Resources.TITLE_ECAT_PARAMETERS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private static void ReadBack(VCPComm_EtherCAT ecat, EtherCATObjectBase param)
        {
            ushort result = 0;
            byte[] buffer;
            // On a failed read the object keeps its previous buffer, so an older value can still
            // be shown or exported.
            if (ecat.Comm.Command_ECAT_ReadObjectBuffer(param.ID, param.SubIndex, ref result, out buffer))
            {
                param.buffer = buffer;
            }
        }

        private static bool WriteSignature(VCPComm_EtherCAT ecat, ushort id, uint signature)
        {
            ushort result = 0;
            // The signature goes to sub 1 as the four bytes BitConverter produces in host byte
            // order, using the longer wait time.
            if (!ecat.Comm.Command_ECAT_WriteObjectBuffer(id, 1, ref result, BitConverter.GetBytes(signature), SIGNATURE_WAITTIME) || result != 0)
            {
                MessageBox.Show(string.Format(Properties.Resources.MESSAGE_ECATPARAM_WRITE_FAIL, string.Format("0x{0:X4}:01", id), result),
                    Properties.Resources.TITLE_ECAT_PARAMETERS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion
    }
}
