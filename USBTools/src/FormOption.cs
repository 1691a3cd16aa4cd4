/*
 * Edits the user-scoped Settings: the display language and five flags for what to open or load at
 * connect. The controls are filled from Settings.Default when the form is built. Only the OK click
 * writes the values back and calls Save, so Cancel or Escape leaves Settings unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using USBTools.Properties;

namespace USBTools
{
    /// <summary>
    /// 프로그램 설정 편집 (다음 연결부터 적용)
    /// </summary>
    public class FormOption : Form
    {
        private readonly ComboBox comboBoxLanguage = new ComboBox();
        private readonly CheckBox checkBoxShowMotionTestFirst = new CheckBox();
        private readonly CheckBox checkBoxShowMotorDBFirst = new CheckBox();
        private readonly CheckBox checkBoxShowNetworkStatusFirst = new CheckBox();
        private readonly CheckBox checkBoxShowNetworkParamFirst = new CheckBox();
        private readonly CheckBox checkBoxEtherCATLoadObjectFromDevice = new CheckBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public FormOption()
        {
            Text = Resources.TITLE_WND_OPTION;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 250);

            Label labelLanguage = new Label() { Text = "Display language (after restart)", AutoSize = true, Location = new Point(15, 18) };
            comboBoxLanguage.SetBounds(220, 15, 125, 24);
            comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLanguage.Items.AddRange(new object[] { "English", "Korean" });
            // If the stored language is neither "English" nor "Korean", this selects nothing, and
            // the OK handler then keeps the stored value.
            comboBoxLanguage.SelectedItem = Settings.Default.DisplayLanguage;

            checkBoxShowMotionTestFirst.Text = "Open Motion Test at connect";
            checkBoxShowMotionTestFirst.Checked = Settings.Default.ShowMotionTestFirst;
            checkBoxShowMotorDBFirst.Text = "Open MotorDB table at connect";
            checkBoxShowMotorDBFirst.Checked = Settings.Default.ShowMotorDBFirst;
            checkBoxShowNetworkStatusFirst.Text = "Open EtherCAT Monitor at connect";
            checkBoxShowNetworkStatusFirst.Checked = Settings.Default.ShowNetworkStatusFirst;
            checkBoxShowNetworkParamFirst.Text = "Open EtherCAT Parameters at connect";
            checkBoxShowNetworkParamFirst.Checked = Settings.Default.ShowNetworkParamFirst;
            checkBoxEtherCATLoadObjectFromDevice.Text = "Load EtherCAT objects from the device";
            checkBoxEtherCATLoadObjectFromDevice.Checked = Settings.Default.EtherCATLoadObjectFromDevice;

            CheckBox[] checkBoxes = { checkBoxShowMotionTestFirst, checkBoxShowMotorDBFirst, checkBoxShowNetworkStatusFirst,
                                      checkBoxShowNetworkParamFirst, checkBoxEtherCATLoadObjectFromDevice };
            for (int i = 0; i < checkBoxes.Length; i++)
            {
                // The boxes are placed 28 pixels apart from y=50. The fifth box (i=4) sits at
                // y=162 and ends at 186, above the buttons at 215.
                checkBoxes[i].SetBounds(15, 50 + i * 28, 330, 24);
            }

            buttonOK.SetBounds(190, 215, 75, 25);
            buttonOK.Text = "OK";
            // The button has both a DialogResult and a Click handler: the handler saves the
            // settings, and the DialogResult closes the modal dialog once the click is handled.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Click += buttonOK_Click;
            buttonCancel.SetBounds(270, 215, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            Controls.Add(labelLanguage);
            Controls.Add(comboBoxLanguage);
            // A CheckBox[] is passed where Control[] is expected, which array covariance allows.
            Controls.AddRange(checkBoxes);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // SelectedItem is null only when nothing is selected. In that case the ?? keeps the
            // current language instead of storing null.
            Settings.Default.DisplayLanguage = (string)comboBoxLanguage.SelectedItem ?? Settings.Default.DisplayLanguage;
            Settings.Default.ShowMotionTestFirst = checkBoxShowMotionTestFirst.Checked;
            Settings.Default.ShowMotorDBFirst = checkBoxShowMotorDBFirst.Checked;
            Settings.Default.ShowNetworkStatusFirst = checkBoxShowNetworkStatusFirst.Checked;
            Settings.Default.ShowNetworkParamFirst = checkBoxShowNetworkParamFirst.Checked;
            Settings.Default.EtherCATLoadObjectFromDevice = checkBoxEtherCATLoadObjectFromDevice.Checked;
            // Without Save, the new values would last only until the program exits.
            Settings.Default.Save();
        }
    }
}
