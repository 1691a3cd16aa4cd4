/*
 * Lets the user pick a raw .bin image, a device from a fixed table and one of three output kinds,
 * then hands the file to EtherCATEfwFile.ConvertFirmwareFile to write a converted file. The
 * constructor builds the device table, and the Load handler fills the list box from it in the same
 * order, so a list index is also a table index. Every input change (opening a file, selecting a
 * device, toggling a radio button) calls CheckConvertable. CheckConvertable derives the output
 * folder, the output file name and the type code kept in m_uOutputFileType, and enables the
 * convert button only when a source file exists, a kind is chosen and a row is selected. The
 * convert click then reads those derived values back from the read-only text boxes and the field.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace OptionEtherCAT
{
    public partial class FormEfwFwConverter : Form
    {
        /// <summary>
        /// One row of the device table: a display name, then for each of the three output kinds a
        /// numeric type code and the output file name to use.
        /// </summary>
        struct DEVICE_DESC
        {
            public string sDeviceName;
            /// <summary>
            /// Type code handed to the converter when the first option is chosen; in the table each
            /// value is an OR of bit constants, e.g. 0x0100 | 0x10000 | 0x0001 = 0x10101.
            /// </summary>
            public uint nTypeFirmware;
            /// <summary>
            /// In every table row this equals the firmware code with 0x0100 replaced by 0x0200,
            /// e.g. 0x10101 becomes 0x10201.
            /// </summary>
            public uint nTypeBootloader;
            /// <summary>
            /// In every table row this is the firmware code with 0x0010 added, e.g. 0x10101 becomes
            /// 0x10111.
            /// </summary>
            public uint nTypeNetbase;

            /// <summary>
            /// Used as the output file name; several rows share the same bootloader or netbase
            /// name, so different devices can produce an identically named output file.
            /// </summary>
            public string sFirmwareFileName;
            public string sBootloaderFileName;
            public string sNetbaseFileName;

            /// <summary>
            /// Arguments follow the field order: name, the three type codes, then the three file
            /// names.
            /// </summary>
            public DEVICE_DESC(string modelname,
                uint fwtype,
                uint boottype,
                uint netbasetype,
                string fwname,
                string bootname,
                string netbasename)
            {
                sDeviceName = modelname;
                nTypeFirmware = fwtype;
                nTypeBootloader = boottype;
                nTypeNetbase = netbasetype;

                sFirmwareFileName = fwname;
                sBootloaderFileName = bootname;
                sNetbaseFileName = netbasename;
            }
        }

        /// <summary>
        /// Device table; its order must match the list box order because CheckConvertable indexes
        /// it with SelectedIndex.
        /// </summary>
        DEVICE_DESC[] m_lstDeviceDesc;
        /// <summary>
        /// Type code of the last valid selection, set only by CheckConvertable; when the inputs
        /// become invalid it keeps its previous value while the convert button is disabled.
        /// </summary>
        uint m_uOutputFileType;

        public FormEfwFwConverter()
        {
            // Must run first, since it creates the list box and the other controls used below.
            InitializeComponent();

            // Separate rows may carry identical type codes (several use 0x10101 for firmware) and
            // differ only in file names, so the chosen row decides the output name as well as the
            // code.
            m_lstDeviceDesc = new DEVICE_DESC[]
            {
                new DEVICE_DESC("Ezi-SERVO2 EtherCAT (NOVA)",
                0x0100 | 0x0001,
                0x0200 | 0x0001,
                0x0100 | 0x0010 | 0x0001,//ECATFW__EziSERVO2_R5_DB.bin.efw
                "ECATFW__EziSERVO2_R5_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R5_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT",
                0x0100 | 0x10000 | 0x0001,
                0x0200 | 0x10000 | 0x0001,
                0x0100 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_R7_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R7_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT 4X (NOVA)",
                0x0100 | 0x1000 | 0x0001,
                0x0200 | 0x1000 | 0x0001,
                0x0100 | 0x1000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_AP_R1_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_AP_R1_DB.bin.efw",
                "ECATFW__Ezi-SERVOII-EC4X_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT 4X",
                0x0100 | 0x1000 | 0x10000 | 0x0001,
                0x0200 | 0x1000 | 0x10000 | 0x0001,
                0x0100 | 0x1000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_AP_R2_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_AP_R2_DB.bin.efw",
                "ECATFW__Ezi-SERVOII-EC4X_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT 86 (NOVA)",
                0x0100 | 0x0800 | 0x0001,
                0x0200 | 0x0800 | 0x0001,
                0x0100 | 0x0800 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_86_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_86_DB.bin.efw",
                "ECATFW__Ezi-SERVOII 86_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT 86",
                0x0100 | 0x0800 | 0x10000 | 0x0001,
                0x0200 | 0x0800 | 0x10000 | 0x0001,
                0x0100 | 0x0800 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_86_R3_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_86_R3_DB.bin.efw",
                "ECATFW__Ezi-SERVOII 86_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT 8X",
                0x0100 | 0x3000 | 0x10000 | 0x0001,
                0x0200 | 0x3000 | 0x10000 | 0x0001,
                0x0100 | 0x3000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_8X_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_8X_DB.bin.efw",
                "ECATFW__Ezi-SERVOII-EC8X_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT 8X ABS",
                0x0100 | 0x4000 | 0x10000 | 0x0001,
                0x0200 | 0x4000 | 0x10000 | 0x0001,
                0x0100 | 0x4000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_8X_ABS_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_8X_ABS_DB.bin.efw",
                "ECATFW__Ezi-SERVOII-EC8X ABS_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT ABS",
                0x0100 | 0x6000 | 0x10000 | 0x0001,
                0x0200 | 0x6000 | 0x10000 | 0x0001,
                0x0100 | 0x6000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_ABS_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_ABS_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_ABS_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT ALL (NOVA)",
                0x0100 | 0x2000 | 0x0001,
                0x0200 | 0x2000 | 0x0001,
                0x0100 | 0x2000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_ALL_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_ALL_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_ALL_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT ALL",
                0x0100 | 0x2000 | 0x10000 | 0x0001,
                0x0200 | 0x2000 | 0x10000 | 0x0001,
                0x0100 | 0x2000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_ALL_R2_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_ALL_R2_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_ALL_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT ALL 86",
                0x0100 | 0x2000 | 0x10000 | 0x0001,
                0x0200 | 0x2000 | 0x10000 | 0x0001,
                0x0100 | 0x2000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_ALL_86_R2_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_ALL_R2_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_ALL_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT MINI",
                0x0100 | 0x5000 | 0x10000 | 0x0001,
                0x0200 | 0x5000 | 0x10000 | 0x0001,
                0x0100 | 0x5000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_MINI_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_MINI_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_MINI_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-SERVO2 EtherCAT TO",
                0x0100 | 0x10000 | 0x0001,
                0x0200 | 0x10000 | 0x0001,
                0x0100 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSERVO2_TO_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R7_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_TO_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT (NOVA)",
                0x0100 | 0x0001,
                0x0200 | 0x0001,
                0x0100 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_R5_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R5_DB.bin.efw",
                "ECATFW__Ezi-STEPII_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT",
                0x0100 | 0x10000 | 0x0001,
                0x0200 | 0x10000 | 0x0001,
                0x0100 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_R7_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R7_DB.bin.efw",
                "ECATFW__Ezi-STEPII_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT 4X",
                0x0100 | 0x1000 | 0x10000 | 0x0001,
                0x0200 | 0x1000 | 0x10000 | 0x0001,
                0x0100 | 0x1000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_4X_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_AP_R2_DB.bin.efw",
                "ECATFW__Ezi-STEPII-EC4X_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT 86",
                0x0100 | 0x0800 | 0x10000 | 0x0001,
                0x0200 | 0x0800 | 0x10000 | 0x0001,
                0x0100 | 0x0800 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_86_R3_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_86_R3_DB.bin.efw",
                "ECATFW__Ezi-STEPII 86_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT MINI",
                0x0100 | 0x5000 | 0x10000 | 0x0001,
                0x0200 | 0x5000 | 0x10000 | 0x0001,
                0x0100 | 0x5000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_MINI_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_MINI_DB.bin.efw",
                "ECATFW__Ezi-STEPII_MINI_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT ALL",
                0x0100 | 0x2000 | 0x10000 | 0x0001,
                0x0200 | 0x2000 | 0x10000 | 0x0001,
                0x0100 | 0x2000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_ALL_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_ALL_DB.bin.efw",
                "ECATFW__Ezi-STEPII_ALL_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT ALL 86",
                0x0100 | 0x2000 | 0x10000 | 0x0001,
                0x0200 | 0x2000 | 0x10000 | 0x0001,
                0x0100 | 0x2000 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_ALL_86_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_ALL_86_DB.bin.efw",
                "ECATFW__Ezi-STEPII_ALL_Netbase.bin.efw"),

                new DEVICE_DESC("Ezi-STEP2 EtherCAT TO",
                0x0100 | 0x10000 | 0x0001,
                0x0200 | 0x10000 | 0x0001,
                0x0100 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__EziSTEP2_TO_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_TO_DB.bin.efw",
                "ECATFW__Ezi-STEPII_TO_Netbase.bin.efw"),

                new DEVICE_DESC("DORLERIX STDF EC",
                0x0100 | 0x10000 | 0x0001,
                0x0200 | 0x10000 | 0x0001,
                0x0100 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__DORLERIX_STDF_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R7_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_Netbase.bin.efw"),

                new DEVICE_DESC("NPM PULSERVO2 with EtherCAT",
                0x0100 | 0x10000 | 0x0001,
                0x0200 | 0x10000 | 0x0001,
                0x0100 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__NPM_PULSERVO2_R7_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R7_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_Netbase.bin.efw"),

                new DEVICE_DESC("Seldelio eCLD (NOVA)",
                0x0100 | 0x0001,
                0x0200 | 0x0001,
                0x0100 | 0x0010 | 0x0001,
                "ECATFW__SELDELIO_eCLD_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R5_DB.bin.efw",
                "ECATFW__Ezi-SERVOII_Netbase.bin.efw"),

                new DEVICE_DESC("S-SERVO EtherCAT (NOVA)",
                0x0100 | 0x0001,
                0x0200 | 0x0001,
                0x0100 | 0x0010 | 0x0001,
                "ECATFW__SSERVO_R5_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R5_DB.bin.efw",
                "ECATFW__S-SERVO_Netbase.bin.efw"),

                new DEVICE_DESC("S-SERVO EtherCAT",
                0x0100 | 0x10000 | 0x0001,
                0x0200 | 0x10000 | 0x0001,
                0x0100 | 0x10000 | 0x0010 | 0x0001,
                "ECATFW__SSERVO_R7_DB.bin.efw",
                "ECATFW__Ezi_EtherCAT_Bootloader_R7_DB.bin.efw",
                "ECATFW__S-SERVO_Netbase.bin.efw")
                };

            // Overrides the MultiExtended mode set by InitializeComponent, so it has to stay after
            // that call; with single selection SelectedIndex names exactly one row, which
            // CheckConvertable relies on.
            listBoxDeviceDesc.SelectionMode = SelectionMode.One;
        }

        /// <summary>
        /// Runs once the form loads; nothing is selected yet, so SelectedIndex is -1 and the first
        /// check leaves the convert button disabled.
        /// </summary>
        private void FormEfwFwConverter_Load(object sender, EventArgs e)
        {
            ShowDeviceList();

            CheckConvertable();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // Only .bin files are offered; RestoreDirectory puts the process working directory
            // back after the dialog closes.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.Filter = "Firmware Files (*.bin)|*.bin";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fPath = dialog.FileName;

                textBoxSrcFilePath.Text = fPath;
            }

            // Also runs after Cancel; the path box then keeps its previous value and the derived
            // fields are recomputed from unchanged input.
            CheckConvertable();
        }

        private void listBoxDeviceDesc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new device row changes the output name and type code, so they are recomputed.
            CheckConvertable();
        }

        private void radioButtonFiletype0_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being checked and for the one being unchecked,
            // so switching kinds runs CheckConvertable more than once; each call reads the current
            // control state.
            listBoxDeviceDesc.Enabled = true;

            CheckConvertable();
        }

        private void radioButtonFiletype2_CheckedChanged(object sender, EventArgs e)
        {
            // Same handling as the other two kind buttons: re-enable the list and recompute.
            listBoxDeviceDesc.Enabled = true;

            CheckConvertable();
        }

        private void radioButtonFiletype1_CheckedChanged(object sender, EventArgs e)
        {
            // Same handling as the other two kind buttons: re-enable the list and recompute.
            listBoxDeviceDesc.Enabled = true;

            CheckConvertable();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Checked again because the file can disappear between selection and click; without
            // this the converter would be given a missing path.
            if (!File.Exists(textBoxSrcFilePath.Text))
            {
                MessageBox.Show(OptionEtherCAT.Properties.Resources.MESSAGE_EFWCONVERT_SRCNOTEXIST,
                    OptionEtherCAT.Properties.Resources.TITLE_EFWCONVERTER,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            // Both values were filled by CheckConvertable: the source file's folder and the
            // selected row's file name for the chosen kind.
            string sOutFolderPath = textBoxOutPath.Text;
            string sOutFilename = textBoxOutFilename.Text;
            // Rejects a name containing any character from GetInvalidFileNameChars, such as a path
            // separator, before it is joined to the folder.
            if (sOutFilename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(OptionEtherCAT.Properties.Resources.MESSAGE_EFWCONVERT_INVALIDOUTFILENAME,
                    OptionEtherCAT.Properties.Resources.TITLE_EFWCONVERTER,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            string fullpath = Path.Combine(sOutFolderPath, sOutFilename);

            // An existing output file is replaced only after the user answers Yes; any other
            // answer returns with nothing written.
            if (File.Exists(fullpath))
            {
                if (MessageBox.Show(OptionEtherCAT.Properties.Resources.MESSAGE_EFWCONVERT_OUTFILEOVERWRITE,
                    OptionEtherCAT.Properties.Resources.TITLE_EFWCONVERTER,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error) != DialogResult.Yes)
                {
                    return;
                }
            }

            //확정!
            if (EtherCATEfwFile.ConvertFirmwareFile(textBoxSrcFilePath.Text,
                m_uOutputFileType,
                fullpath) == false)
            {
                // Shown when ConvertFirmwareFile, called with the source path, the type code in
                // m_uOutputFileType and the joined destination path, returns false.
                MessageBox.Show(OptionEtherCAT.Properties.Resources.MESSAGE_EFWCONVERT_CONVERT_FAIL,
                    OptionEtherCAT.Properties.Resources.TITLE_EFWCONVERTER,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            // Success notice uses the plain overload, with no title or icon.
            MessageBox.Show(OptionEtherCAT.Properties.Resources.MESSAGE_EFWCONVERT_CONVERT_SUCCESS); 
        }

        private void ShowDeviceList()
        {
            // Adds names in table order so list index i always corresponds to m_lstDeviceDesc[i].
            foreach (DEVICE_DESC item in m_lstDeviceDesc)
            {
                listBoxDeviceDesc.Items.Add(item.sDeviceName);
            }
        }

        private bool CheckConvertable()
        {
            // These defaults (empty output fields, disabled button) are the result unless a source
            // file exists, a kind is chosen and a valid row is selected.
            bool bEnableConvert = false;
            string sOutputPath = "";
            string sFilename = "";

            if( File.Exists( textBoxSrcFilePath.Text ) )
            {
                // Output is placed in the same folder as the source file.
                sOutputPath = Path.GetDirectoryName(textBoxSrcFilePath.Text);

                // -1 when nothing is selected, which the bounds checks below reject.
                int idxDevicedesc = listBoxDeviceDesc.SelectedIndex;

                // Example: with row 3 ("Ezi-SERVO2 EtherCAT 4X") selected and this option checked,
                // the name becomes ECATFW__EziSERVO2_AP_R2_DB.bin.efw and the type 0x11101.
                if (radioButtonFiletype0.Checked)
                {
                    if( ( idxDevicedesc >= 0 )&&
                        ( idxDevicedesc < m_lstDeviceDesc.Length ) )
                    {
                        sFilename = m_lstDeviceDesc[idxDevicedesc].sFirmwareFileName;
                        m_uOutputFileType = m_lstDeviceDesc[idxDevicedesc].nTypeFirmware;

                        bEnableConvert = true;
                    }
                }
                else if (radioButtonFiletype1.Checked)
                {
                    // Same bounds check as above, here picking the bootloader name and code of the
                    // row.
                    if ((idxDevicedesc >= 0) &&
                    (idxDevicedesc < m_lstDeviceDesc.Length))
                    {
                        sFilename = m_lstDeviceDesc[idxDevicedesc].sBootloaderFileName;
                        m_uOutputFileType = m_lstDeviceDesc[idxDevicedesc].nTypeBootloader;

                        bEnableConvert = true;
                    }
                }
                else if (radioButtonFiletype2.Checked)
                {
                    // Same bounds check, here picking the netbase name and code; for row 3 the
                    // code is 0x11111.
                    if ((idxDevicedesc >= 0) &&
                    (idxDevicedesc < m_lstDeviceDesc.Length))
                    {
                        sFilename = m_lstDeviceDesc[idxDevicedesc].sNetbaseFileName;
                        m_uOutputFileType = m_lstDeviceDesc[idxDevicedesc].nTypeNetbase;

                        bEnableConvert = true;
                    }
                }
            }

            // Written in every case, so an invalid state clears both fields rather than leaving
            // values from an earlier selection.
            textBoxOutPath.Text = sOutputPath;
            textBoxOutFilename.Text = sFilename;

            // The button state is the only gate on buttonOK_Click, keeping m_uOutputFileType in
            // step with what the boxes show.
            buttonConvert.Enabled = bEnableConvert;

            return bEnableConvert;
        }


        /// <summary>
        /// Releases the designer's component container, then lets Form dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
