/*
 * Drives the firmware update dialog and the motor DB converter through reflection against the
 * shared EtherCAT drive fixture. It then checks the results on the drive and on disk. EfwFile
 * writes a random .bin into the fixture's working folder, takes the file's name from the model
 * XML, and converts it with a chosen header code. Each test opens a MainWindow, queues handlers on
 * a DialogDriver for the dialog it expects, and then clicks the ribbon or menu entry. The evidence
 * is the message box texts MainWindow collects, the drive's update area read back through
 * VCPComm_Manager, and the bytes of the converted file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using OptionEtherCAT;
using USB_VCP_V1;
using Xunit;

namespace Tests
{
    /// <summary>Firmware Update from the Tools menu and the MotorDB-to-efw converter, against the EtherCAT drive.</summary>
    [Collection(EcatDeviceFixture.Collection)]
    public class FirmwareTests
    {
        /// <summary>
        /// BootloaderCode is used only to give a file the right name but the wrong code, which the
        /// dialog must refuse.
        /// </summary>
        const uint FirmwareCode = 0x10101, BootloaderCode = 0x10201;

        /// <summary>
        /// Shared by the whole collection, so every file written here lands in the same Workdir
        /// that other tests use.
        /// </summary>
        readonly EcatDeviceFixture device;

        public FirmwareTests(EcatDeviceFixture device)
        {
            this.device = device;
        }

        /// <summary>
        /// An efw file as the firmware converter writes it for this drive: its name is the one the
        /// model's Firmware entry expects (ECATFW__[Filename].bin.efw), its header carries the code.
        /// </summary>
        string EfwFile(uint code, int length)
        {
            var model = new XmlDocument();
            model.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models", "model_servo2_ecat.xml"));
            // If the model has no Filename under the Firmware entry named "Firmware",
            // SelectSingleNode returns null and InnerText throws, so the test fails before any
            // file is written.
            string name = model.SelectSingleNode("//FirmwareUpdate/Firmware[@name='Firmware']/Filename").InnerText;
            string bin = Path.Combine(device.Workdir, name + ".bin");
            var data = new byte[length];
            // Seeding Random with the length makes the content repeatable, so a given length
            // always produces the same bytes from run to run.
            new Random(length).NextBytes(data);
            File.WriteAllBytes(bin, data);
            string efw = Path.Combine(device.Workdir, "ECATFW__" + name + ".bin.efw");
            // The converter reports success as a bool, and the assert stops the test from going on
            // with a missing or stale .efw.
            Assert.True(EtherCATEfwFile.ConvertFirmwareFile(bin, code, efw));
            return efw;
        }

        /// <summary>Connects and clicks the Tools menu's Firmware Update entry named "Firmware".</summary>
        static void ClickFirmwareUpdate(MainWindow window)
        {
            // First throws if no item is captioned "Firmware", so a renamed entry fails here
            // instead of clicking nothing.
            BarItem item = window.Field<PopupMenu>("popupMenuFirmware").ItemLinks.Select(l => l.Item).First(i => i.Caption == "Firmware");
            window.Call("barButtonItemFWUpdate_ItemClick", window.Form, new ItemClickEventArgs(item));
        }

        static void SelectFile(FormFirmwareUpdate dialog, string path)
        {
            // SelectFile is a private method of the dialog, so it is reached by reflection, and
            // any exception it throws arrives wrapped in TargetInvocationException.
            typeof(FormFirmwareUpdate).GetMethod("SelectFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { path });
        }

        MainWindow Connect()
        {
            // Both settings are switched off for this window only, because MainWindow.With applies
            // them without saving them.
            var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false), MainWindow.With("ShowNetworkParamFirst", false));
            window.Connect();
            return window;
        }

        [Fact]
        public void FirmwareUpdateSendsTheFileIntoTheDrivesUpdateArea()
        {
            string efw = EfwFile(FirmwareCode, 3000);
            using (var window = Connect())
            using (var driver = new DialogDriver())
            {
                int progress = 0;
                // Handlers are registered in order, and this first one picks the file and starts
                // the update.
                driver.On<FormFirmwareUpdate>(dialog =>
                {
                    SelectFile(dialog, efw);
                    SubForms.Field<Button>(dialog, "buttonUpdate").PerformClick();
                    return true;
                });
                // This second handler records the highest progress value it sees and returns false
                // while Close is still disabled. Once Close is enabled it closes the dialog.
                driver.On<FormFirmwareUpdate>(dialog =>
                {
                    // Math.Max keeps the highest value seen across calls, so the final check asks
                    // whether the bar ever reached 100 rather than where it ended.
                    progress = Math.Max(progress, SubForms.Field<ProgressBar>(dialog, "progressBarUpdate").Value);
                    if (!SubForms.Field<Button>(dialog, "buttonClose").Enabled)
                    {
                        return false;
                    }
                    dialog.Close();
                    return true;
                });
                ClickFirmwareUpdate(window);

                Assert.Contains("The file was sent to the drive.", window.Messages);
                Assert.Equal(100, progress);
                // The drive keeps what it received: its update area holds the file.
                MemoryMapInfo area = VCPComm_Manager.Instance.MemoryMap.MapList.Single(m => m.Name == "Firmware Update Area");
                byte[] file = File.ReadAllBytes(efw);
                // The file is compared in 32-byte reads from the start of the area. For a 100-byte
                // file that would be 4 reads, and the last one at offset 96 compares 4 bytes,
                // because both sides are cut to what remains of the file.
                for (int at = 0; at < file.Length; at += 32)
                {
                    var block = new MEMORY_DATA_BLOCK();
                    // Every read must succeed, so a failed read fails the test at that offset.
                    Assert.True(VCPComm_Manager.Instance.Comm.Command_Memory_Read(area.Location, (uint)(area.Address + at), 32, ref block));
                    Assert.Equal(file.Skip(at).Take(32), block.data.Take(file.Length - at));
                }
            }
        }

        [Fact]
        public void AFileTheModelRefusesIsNotSent()
        {
            // The firmware's name with the bootloader's code in its header.
            string efw = EfwFile(BootloaderCode, 100);
            using (var window = Connect())
            using (var driver = new DialogDriver())
            {
                // Starts as true so that the assertion also fails if the handler never runs.
                bool updateEnabled = true;
                driver.On<FormFirmwareUpdate>(dialog =>
                {
                    SelectFile(dialog, efw);
                    // The dialog must refuse the file on selection alone, so Update is never
                    // clicked and only its enabled state is recorded.
                    updateEnabled = SubForms.Field<Button>(dialog, "buttonUpdate").Enabled;
                    dialog.Close();
                    return true;
                });
                ClickFirmwareUpdate(window);

                // The message names the file by its file name only, without the folder.
                Assert.Contains(Path.GetFileName(efw) + " is not a Firmware file for this drive.", window.Messages);
                Assert.False(updateEnabled);
            }
        }

        [Fact]
        public void MotorDBConverterWritesTheEfwBesideTheTextFile()
        {
            // The converter derives its output path from this name: the same folder, an ECATFW__
            // prefix and .efw in place of .txt, as the assertion on output checks.
            string text = Path.Combine(device.Workdir, "123456_M1_ABC_12S_A_V2.txt");
            // Each mad line gives a register and the mda line after it gives its value, making the
            // pairs (0, 100), (35, 7) and (40, -12).
            File.WriteAllLines(text, new[] { "mad 0", "mda 100", "mad 35", "mda 7", "mad 40", "mda -12" });
            string efw = Path.Combine(device.Workdir, "ECATFW__123456_M1_ABC_12S_A_V2.efw");
            using (var window = new MainWindow(device))
            using (var driver = new DialogDriver())
            {
                string output = null;
                driver.On<FormEfwMotorDBConverter>(dialog =>
                {
                    SubForms.Field<TextBox>(dialog, "textBoxSrcFilePath").Text = text;
                    // The output box is read after the source path has been set, so it holds the
                    // path the dialog derived from it before Convert runs.
                    output = SubForms.Field<TextBox>(dialog, "textBoxOutFilePath").Text;
                    SubForms.Field<Button>(dialog, "buttonConvert").PerformClick();
                    dialog.Close();
                    return true;
                });
                window.Click("barButtonItemConvertMotorDB");

                Assert.Equal(efw, output);
                Assert.Contains("The file was converted successfully." + Environment.NewLine + efw, window.Messages);
                // Header type 0x121 and two records (register 35 is not a motor DB register).
                byte[] bytes = File.ReadAllBytes(efw);
                Assert.Equal(0x121u, BitConverter.ToUInt32(bytes, 8));
                // Records start at byte 256 as pairs of 32-bit ints. Only (0, 100) and (40, -12)
                // are written because the pair (35, 7) is dropped, so exactly four ints are
                // checked.
                Assert.Equal(new[] { 0, 100, 40, -12 }, Enumerable.Range(0, 4).Select(i => BitConverter.ToInt32(bytes, 256 + 4 * i)));
            }
        }
    }
}
