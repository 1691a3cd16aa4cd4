/*
 * Edits one drive object and writes the new value to the drive. The dialog first shows the
 * object's name, description and min~max range. It then offers either a drop-down of the object's
 * value comments or a free text box, depending on CommentType. On OK, a chosen comment is mapped
 * back to its key, or the typed text is parsed as decimal or 0x-hex. The result goes to the drive
 * through VCPComm_Manager.Instance.Comm.Command_WriteObject. The dialog closes with
 * DialogResult.OK only after the write succeeds.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using USB_VCP_V1;
using USBTools.Properties;

namespace USBTools
{
    /// <summary>
    /// 오브젝트 값 편집 (값 주석이 있으면 주석 중에서 고르고, 없으면 숫자를 입력). OK를 누르면 드라이브에 쓴다.
    /// </summary>
    public class FormEditValue : Form
    {
        /// <summary>
        /// The OK handler checks CommentType on this object again to decide whether the input is in
        /// comboBoxValue or textBoxValue, so the two branches here and there must stay in step.
        /// </summary>
        private readonly ObjectInfo m_ObjInfo;
        private readonly TextBox textBoxValue = new TextBox();
        private readonly ComboBox comboBoxValue = new ComboBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public FormEditValue(ObjectInfo objinfo)
        {
            m_ObjInfo = objinfo;

            Text = objinfo.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 160);

            Label labelName = new Label() { Text = "Object", AutoSize = true, Location = new Point(15, 15) };
            Label labelNameValue = new Label() { Text = objinfo.Name, AutoSize = true, Location = new Point(110, 15) };
            Label labelDesc = new Label() { Text = "Description", AutoSize = true, Location = new Point(15, 40) };
            Label labelDescValue = new Label() { Text = objinfo.Desc, AutoEllipsis = true, Bounds = new Rectangle(110, 40, 235, 17) };
            Label labelRange = new Label() { Text = "Range", AutoSize = true, Location = new Point(15, 65) };
            Label labelRangeValue = new Label() { Text = string.Format("{0} ~ {1}", objinfo.min, objinfo.max), AutoSize = true, Location = new Point(110, 65) };
            Label labelValue = new Label() { Text = "Value", AutoSize = true, Location = new Point(15, 93) };
            Controls.AddRange(new Control[] { labelName, labelNameValue, labelDesc, labelDescValue, labelRange, labelRangeValue, labelValue });

            // 값 주석이 있는 오브젝트는 주석 목록에서 고른다. 현재 값에 주석이 없으면 아무것도 선택되지 않는다.
            if (objinfo.CommentType == COMMENT_TYPE.CMTTYPE_VALUE)
            {
                comboBoxValue.SetBounds(110, 90, 235, 24);
                comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                foreach (int key in objinfo.GetKeyList())
                {
                    comboBoxValue.Items.Add(objinfo.GetValueComment(key));
                }
                comboBoxValue.SelectedIndex = comboBoxValue.Items.IndexOf(objinfo.GetValueComment());
                Controls.Add(comboBoxValue);
            }
            else
            {
                textBoxValue.SetBounds(110, 90, 235, 24);
                // The text box starts with the object's own ToString text, so an unchanged value
                // goes back through the same parsing as typed input.
                textBoxValue.Text = objinfo.ToString();
                Controls.Add(textBoxValue);
            }

            buttonOK.SetBounds(190, 125, 75, 25);
            buttonOK.Text = "OK";
            // The OK button has no DialogResult of its own, so the dialog stays open until
            // buttonOK_Click sets one. Cancel closes the dialog through its DialogResult alone.
            buttonOK.Click += buttonOK_Click;
            buttonCancel.SetBounds(270, 125, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
        }

        /// <summary>
        /// 입력을 확인하고 드라이브에 쓴다. 쓰기에 성공했을 때만 OK로 닫히고, 실패하면 이유를 보이고 열린 채로 있다.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            int value;
            if (m_ObjInfo.CommentType == COMMENT_TYPE.CMTTYPE_VALUE)
            {
                if (comboBoxValue.SelectedIndex < 0)
                {
                    MessageBox.Show(Resources.MESSAGE_VALUE_EMPTY, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    comboBoxValue.Focus();
                    return;
                }
                // The list items are the texts from GetValueComment(key), so the selected text is
                // turned back into its key here.
                m_ObjInfo.GetKey((string)comboBoxValue.SelectedItem, out value);
            }
            else
            {
                string text = textBoxValue.Text.Trim();
                if (text.Length == 0)
                {
                    MessageBox.Show(Resources.MESSAGE_VALUE_EMPTY, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxValue.Focus();
                    return;
                }
                // "0x..." 는 16진수 (HEX 오브젝트가 보이는 형식), 그 외는 10진수. UINT 값은 int로 잘라 보낸다.
                long number;
                // "0x1F" is parsed from "1F" as hex and gives 31, while "-5" is parsed as decimal.
                // A bare "0x" leaves an empty string, which fails to parse. When parsing fails,
                // the value is not written, and the text is selected so it can be retyped.
                bool parsed = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                    ? long.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number)
                    : long.TryParse(text, out number);
                if (!parsed)
                {
                    textBoxValue.Focus();
                    textBoxValue.SelectAll();
                    return;
                }
                // In the default unchecked context, the cast keeps the low 32 bits. For example,
                // 0xFFFFFFFF parses to 4294967295 and is sent as -1.
                value = (int)number;
            }

            byte errorCode;
            if (!VCPComm_Manager.Instance.Comm.Command_WriteObject(m_ObjInfo.ID, value, out errorCode))
            {
                string message = FormMain.GetObjectWriteErrorMessage(errorCode);
                // If the error code maps to no text, the plain failure message is shown. Otherwise
                // the failure message and the reason are combined through the format resource.
                message = (message.Length > 0) ? string.Format(Resources.MESSAGEFORMAT_OBJWRITE_ERROR, Resources.MESSAGE_OBJECT_WRITE_FAIL, message) : Resources.MESSAGE_OBJECT_WRITE_FAIL;
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult on a modal form closes it, so this line is reached only after a
            // successful write.
            DialogResult = DialogResult.OK;
        }
    }
}
