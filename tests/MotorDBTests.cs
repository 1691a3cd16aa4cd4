using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using OptionMotorDBSERVO2;
using USB_VCP_V1;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The MotorDB option's jobs, opened from the main window as the program opens them: the
    /// encoder calibration wizard (Tools), the MotorDB table at connect with its editor, and the
    /// hidden MotorDB download and encoder resolution, whose handlers are called.
    /// </summary>
    [Collection(DeviceFixture.Collection)]
    public class MotorDBTests
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const ushort AddrRatedCurrent = 4, AddrEncRes = 55, AddrFBStepSize = 56, AddrMechType = 1000, AddrPitch = 1001;
        const int StatusTorque = 1 << 8, StatusMotioning = 1 << 13;

        readonly DeviceFixture device;

        /// <summary>What a step on a dialog threw; the dialog is then closed.</summary>
        Exception stepFailure;

        public MotorDBTests(DeviceFixture device)
        {
            this.device = device;
        }

        MainWindow Open(bool motorDBFirst = false)
        {
            var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false), MainWindow.With("ShowMotorDBFirst", motorDBFirst));
            window.Connect();
            return window;
        }

        static VCPComm_V1_DRVCMD DriveCommands
        {
            get { return ((VCPComm_MotorDB)VCPComm_Manager.Instance.MotorDB).Comm; }
        }

        static int Read(ushort address)
        {
            int value;
            Assert.True(DriveCommands.CmdEx_MotorDBReadParam(address, out value));
            return value;
        }

        static int Status()
        {
            int status = 0;
            VCPComm_Manager.Instance.Comm.Command_ReadObject(VCPComm_Manager.Instance.Objects.OBJ_STATUS.ID, ref status);
            return status;
        }

        [Fact]
        public void CalibrationWizardGoesThroughEveryPageToFinish()
        {
            using (var window = Open())
            {
                var pages = new List<string>();
                FormCalibrationWizard wizard;
                string result = CalibrateToFinish(window, null, pages, out wizard);

                Assert.Null(stepFailure);
                Assert.Equal(new[] { "FormSubWizWelcome", "FormSubWizParam", "FormSubWizMotion", "FormSubWizProgress", "FormSubWizFinish" }, pages);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                Assert.Equal("Encoder calibration", wizard.Text);
                // 5000 pulses (half a turn) of the stand-in's scale count 5010 cycles where 5000 are set.
                Assert.Equal(65666, Read(AddrFBStepSize));
                Assert.Contains("Encoder offset calibration successful.", result);
                Assert.Contains("Distance / Programmed Step Size = 100.20%", result);
                Assert.Equal(0, Status() & StatusTorque);
            }
        }

        [Fact]
        public void CalibrationWizardCancelledMidwayStopsTheRun()
        {
            using (var window = Open())
            {
                int stepSize = Read(AddrFBStepSize);
                var pages = new List<string>();
                int statusAtCancel = 0;
                FormCalibrationWizard wizard = null;
                Drive<FormCalibrationWizard>(w =>
                {
                    wizard = w;
                    Form page = Page(w);
                    if (!pages.Contains(page.Name))
                    {
                        pages.Add(page.Name);
                    }
                    if (page is FormSubWizProgress)
                    {
                        // Cancelled once the run's move is under way.
                        if (SubForms.Field<ProgressBar>(page, "progressBarCalibration").Value == 0)
                        {
                            return false;
                        }
                        statusAtCancel = Status();
                        SubForms.Field<Button>(w, "buttonCancel").PerformClick();
                        return true;
                    }
                    if (page is FormSubWizParam)
                    {
                        SetParam(page);
                    }
                    else if (page is FormSubWizMotion)
                    {
                        SetMotion(page, 100000);
                    }
                    SubForms.Field<Button>(w, "buttonNext").PerformClick();
                    return false;
                });

                window.Click("barButtonItemEncCalibration");

                Assert.Null(stepFailure);
                Assert.Equal(new[] { "FormSubWizWelcome", "FormSubWizParam", "FormSubWizMotion", "FormSubWizProgress" }, pages);
                Assert.Equal(StatusMotioning | StatusTorque, statusAtCancel & (StatusMotioning | StatusTorque));
                Assert.Contains("Operation is cancelled while in progress. Do you confirm to cancel?", window.Messages);
                Assert.Equal(DialogResult.Cancel, wizard.DialogResult);
                // The worker was waited for: it has stopped the axis and switched the servo off.
                Assert.Equal(0, Status() & (StatusMotioning | StatusTorque));
                Assert.Equal(stepSize, Read(AddrFBStepSize));
            }
        }

        /// <summary>
        /// A move speed of 0 passes the motion page but makes the run throw: the wizard still ends
        /// on the Finish page with the failure, and the servo is off.
        /// </summary>
        [Fact]
        public void CalibrationRunThatThrowsEndsInFailure()
        {
            using (var window = Open())
            {
                uint moveSpeed = CalibrationData.Instance.MoveSpeed;
                try
                {
                    FormCalibrationWizard wizard;
                    string result = CalibrateToFinish(window, "0", new List<string>(), out wizard);

                    Assert.Null(stepFailure);
                    Assert.Equal("Operation is cancelled while in progress. Do you confirm to finish?", result);
                    Assert.Equal(0, Status() & StatusTorque);
                }
                finally
                {
                    // The next wizard starts with the speed this one was given.
                    CalibrationData.Instance.MoveSpeed = moveSpeed;
                }
            }
        }

        [Fact]
        public void MotorDBTableOpensAtConnectAndEditsARow()
        {
            using (var window = Open(motorDBFirst: true))
            {
                var table = window.Document<SubFormMotorDBTable>();
                Assert.NotNull(table);
                var tree = SubForms.Field<TreeList>(table, "treeListMotorDB");
                Assert.True(window.Until(() => tree.Nodes.Count > 0), "the table was not filled");
                TreeListNode node = tree.Nodes.First(n => ((MotorDBInfo)n.Tag).Address == AddrRatedCurrent);
                int before = Read(AddrRatedCurrent);
                Assert.Equal(before.ToString(), node.GetValue("Value"));

                int after = before + 100;
                string shown = null;
                Drive<FormEditor>(editor =>
                {
                    shown = SubForms.Field<TextBox>(editor, "textBoxValue").Text;
                    SubForms.Field<TextBox>(editor, "textBoxValue").Text = after.ToString();
                    SubForms.Field<Button>(editor, "buttonOK").PerformClick();
                    return true;
                });
                ListView list = tree.Controls.OfType<ListView>().Single();
                list.Items.Cast<ListViewItem>().Single(i => i.Tag == node).Selected = true;
                SubForms.Field<ToolStripMenuItem>(table, "menuitemMotorDBEdit").PerformClick();
                Assert.Null(stepFailure);

                Assert.Equal(before.ToString(), shown);
                Assert.Equal(after, Read(AddrRatedCurrent));
                Assert.Equal(after.ToString(), node.GetValue("Value"));
                // A Motor parameter is saved as such: the drive says so in the output.
                Assert.True(window.Until(() => window.Field<RichTextBox>("richTextBoxOutput").Text.Contains("Motor parameters saved")));
            }
        }

        [Fact]
        public void MotorDBDownloadWritesTheFileToTheDrive()
        {
            string file = Path.Combine(device.Workdir, "motor.dat");
            File.WriteAllLines(file, new[] { "[M]", "VER", "MAD0 / motor id", "MDA7", "MAD4", "MDA2200", "ERE1000", "SDP", "SMP" });
            using (var window = Open())
            {
                // The file dialog as a user fills it: the name typed, then Open.
                Drive<Form>(dialog => MainWindow.AnswerFileDialog(file), "DialogForm");

                window.Click("barButtonItemMotorDBDownload");

                Assert.Null(stepFailure);
                Assert.Contains("Loading all data from the motor DB successful!", window.Messages);
                Assert.Equal(7, Read(0));
                Assert.Equal(2200, Read(AddrRatedCurrent));
                // ERE's own value, 1000 nm per cycle on the 10 mm pitch: 10000 cycles per turn.
                Assert.Equal(10000, Read(AddrEncRes));
            }
        }

        [Fact]
        public void EncoderResolutionIsReadAndWritten()
        {
            using (var window = Open())
            {
                // The dialog shows a linear axis's resolution in nm per cycle: pitch [um] * 1000 / cycles per turn.
                Assert.Equal(1, Read(AddrMechType));
                string expected = (Read(AddrPitch) * 1000 / Read(AddrEncRes)).ToString();
                string shown = null;
                Drive<FormSERVO2EncRes>(dialog =>
                {
                    shown = SubForms.Field<TextBox>(dialog, "textBoxEncRes").Text;
                    SubForms.Field<RadioButton>(dialog, "radioButtonMotorType1").Checked = true;
                    SubForms.Field<TextBox>(dialog, "textBoxPitchSize").Text = "10000";
                    SubForms.Field<TextBox>(dialog, "textBoxEncRes").Text = "800";
                    SubForms.Field<Button>(dialog, "buttonOK").PerformClick();
                    return true;
                });

                window.Click("barButtonItemMotorDBEncRes");

                Assert.Null(stepFailure);
                Assert.Equal(expected, shown);
                Assert.Contains(window.Messages, m => m.StartsWith("Operation params accepted!"));
                // 10000 um per turn over 800 nm per cycle: 12500 cycles per turn, the most allowed.
                Assert.Equal(12500, Read(AddrEncRes));
                Assert.Equal(1, Read(AddrMechType));
            }
        }

        /// <summary>
        /// A rotary encoder of 0 counts passes the program's own check but not the drive: the
        /// dialog reports the refusal and the drive keeps its resolution.
        /// </summary>
        [Fact]
        public void EncoderResolutionTheDriveRefusesIsReported()
        {
            using (var window = Open())
            {
                int encRes = Read(AddrEncRes);
                Drive<FormSERVO2EncRes>(dialog =>
                {
                    SubForms.Field<RadioButton>(dialog, "radioButtonMotorType0").Checked = true;
                    SubForms.Field<TextBox>(dialog, "textBoxEncRes").Text = "0";
                    SubForms.Field<Button>(dialog, "buttonOK").PerformClick();
                    SubForms.Field<Button>(dialog, "buttonCancel").PerformClick();
                    return true;
                });

                try
                {
                    window.Click("barButtonItemMotorDBEncRes");

                    Assert.Null(stepFailure);
                    Assert.Equal(new[] { "FAILED to write parameter. Please try again." }, window.Messages.Skip(1));
                    Assert.Equal(encRes, Read(AddrEncRes));
                }
                finally
                {
                    DriveCommands.CmdEx_MotorDBWriteParam(AddrMechType, 1);
                }
            }
        }

        [Theory]
        [InlineData(0, 0u, 12500u, true)]
        [InlineData(0, 0u, 12501u, false)]
        [InlineData(1, 20000u, 2000u, true)]
        [InlineData(1, 20000u, 1000u, false)]
        [InlineData(1, 20000u, 0u, false)]
        [InlineData(2, 1u, 4u, true)]
        [InlineData(2, 1u, 3u, false)]
        [InlineData(3, 1u, 1u, false)]
        public void EncoderResolutionLimits(byte mechType, uint pitch, uint resolution, bool available)
        {
            Assert.Equal(available, MotorDBSERVO2.IsEncoderResolutionAvailable(mechType, pitch, resolution));
        }

        [Fact]
        public void VersionBitFields()
        {
            var version = new VCPComm_V1_DRVCMD.DRV_VER(0x2A6F, (2u << 26) | (1u << 18) | (1u << 13) | (7u << 5) | 3u);
            Assert.Equal(new byte[] { 21, 3, 15, 2, 1, 1, 7, 3 },
                new[] { version.Year, version.Month, version.Day, version.EquipType, version.ScriptVer, version.ProtocolVer, version.FWVer, version.HWVer });
        }

        /// <summary>A nested field of a MotorDB row shows its bits; a signed one (Type INT) with its sign.</summary>
        [Fact]
        public void NestedFieldValues()
        {
            var xml = new System.Xml.XmlDocument();
            xml.LoadXml("<nested Type=\"INT\"><offset>4</offset><size>4</size></nested>");
            var field = new NestMotorDBInfo(xml.DocumentElement) { parent_value = 0xF0 };
            Assert.Equal("-1", field.ToString());
            field._unsigned = true;
            Assert.Equal("15", field.ToString());
        }

        class Tokens : MotorDBSERVO2File
        {
            public string Parse(string line)
            {
                string command;
                bool isArg;
                int arg;
                bool valid = GetToken(line, out command, out isArg, out arg);
                return valid ? (isArg ? command + "=" + arg : command) : "invalid";
            }
        }

        [Theory]
        [InlineData("MAD 40", "MAD=40")]
        [InlineData("mda-5 / gain", "mda=-5")]
        [InlineData("SDP1", "SDP=1")]
        [InlineData("SDP", "SDP")]
        [InlineData("MAD0x28", "MAD")]
        [InlineData("ER", "invalid")]
        [InlineData("[M]", "")]
        [InlineData("/ comment", "")]
        [InlineData("", "")]
        public void MotorDBFileLines(string line, string token)
        {
            Assert.Equal(token, new Tokens().Parse(line));
        }

        /// <summary>The file's results: each kind of wrong file, and a value the drive refuses.</summary>
        [Fact]
        public void MotorDBFileResults()
        {
            using (Open())
            {
                Assert.Equal(DOWNLOAD_RESULT.RESULT_FILEOPEN, Download());
                Assert.Equal(DOWNLOAD_RESULT.RESULT_WRONGFILE, Download("VER", "SDP1"));
                Assert.Equal(DOWNLOAD_RESULT.RESULT_WRONGFILE, Download("VER", "SDP"));
                Assert.Equal(DOWNLOAD_RESULT.RESULT_WRONGFILE, Download("MAD70000", "MDA1"));
                Assert.Equal(DOWNLOAD_RESULT.RESULT_CMDFAILED, Download("MAD55", "MDA20000"));
                Assert.Equal(DOWNLOAD_RESULT.RESULT_OK, Download("MAD35 / outside the drive's ranges: kept, not written", "MDA1"));
            }
        }

        DOWNLOAD_RESULT Download(params string[] lines)
        {
            string file = Path.Combine(device.Workdir, "test.dat");
            File.WriteAllLines(file, lines);
            return MotorDBSERVO2.DownloadFromFile(DriveCommands, file);
        }

        /// <summary>
        /// Opens the wizard and goes through its pages to Finish as a user would, on the motion
        /// page with the given move speed when one is given. Gives the Finish page's text, the
        /// pages in the order seen and the wizard.
        /// </summary>
        string CalibrateToFinish(MainWindow window, string moveSpeed, List<string> pages, out FormCalibrationWizard wizard)
        {
            string result = null;
            FormCalibrationWizard shown = null;
            Drive<FormCalibrationWizard>(w =>
            {
                shown = w;
                Form page = Page(w);
                if (!pages.Contains(page.Name))
                {
                    pages.Add(page.Name);
                }
                if (page is FormSubWizProgress)
                {
                    return false;
                }
                if (page is FormSubWizParam)
                {
                    SetParam(page);
                }
                else if (page is FormSubWizMotion)
                {
                    SetMotion(page, 5000);
                    if (moveSpeed != null)
                    {
                        SubForms.Field<TextBox>(page, "textBoxMoveSpeed").Text = moveSpeed;
                    }
                }
                else if (page is FormSubWizFinish)
                {
                    result = SubForms.Field<Label>(page, "labelResult").Text;
                }
                SubForms.Field<Button>(w, "buttonNext").PerformClick();
                return result != null;
            });

            window.Click("barButtonItemEncCalibration");
            wizard = shown;
            return result;
        }

        static Form Page(FormCalibrationWizard wizard)
        {
            return SubForms.Field<Panel>(wizard, "panelPage").Controls.OfType<Form>().Single(f => f.Visible);
        }

        /// <summary>A linear axis of 10 mm pitch with a 1000 nm scale: 10000 cycles per turn.</summary>
        static void SetParam(Form page)
        {
            SubForms.Field<RadioButton>(page, "radioButtonMotorType1").Checked = true;
            SubForms.Field<TextBox>(page, "textBoxPitchSize").Text = "10000";
            SubForms.Field<TextBox>(page, "textBoxEncRes").Text = "1000";
        }

        /// <summary>Marks where the axis stands and a second position the given distance on.</summary>
        static void SetMotion(Form page, int distance)
        {
            SubForms.Field<Button>(page, "buttonMarkLeftPos").PerformClick();
            int left = int.Parse(SubForms.Field<TextBox>(page, "textBoxLeftPos").Text);
            SubForms.Field<TextBox>(page, "textBoxRightPos").Text = (left + distance).ToString();
        }

        /// <summary>
        /// Acts on a dialog the program shows modally, as a user would: a timer finds the open form
        /// (of type T, or of the given type name) and runs the step until it returns true. The
        /// dialog is closed when the step throws or after 30 s, so the test fails instead of hanging.
        /// </summary>
        void Drive<T>(Func<T, bool> step, string typeName = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            DateTime due = DateTime.Now.AddSeconds(30);
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
                if (form == null || Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"))
                {
                    return;
                }
                if (DateTime.Now > due)
                {
                    timer.Dispose();
                    form.Close();
                    return;
                }
                timer.Stop();
                bool done;
                try
                {
                    done = step(form);
                }
                catch (Exception e)
                {
                    stepFailure = e;
                    form.Close();
                    done = true;
                }
                if (done)
                {
                    timer.Dispose();
                }
                else
                {
                    timer.Start();
                }
            };
            timer.Start();
        }
    }
}
