using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using OptionEtherCAT;
using USB_VCP_V1;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the dialogs the program opens modally, step by step on a timer of its own: a WinForms
    /// timer does not tick again inside its own tick, so the message boxes a step raises are left to
    /// the main window's timer. A step is tried on every tick until it returns true.
    /// </summary>
    sealed class DialogDriver : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The timer ticks on the UI thread, so it keeps firing inside the message loop of a modal
        /// dialog that a test's click has opened.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// Steps run strictly in order: only the head is tried, and a step that keeps returning
        /// false holds back every step behind it.
        /// </summary>
        readonly Queue<Func<bool>> steps = new Queue<Func<bool>>();

        public DialogDriver()
        {
            timer.Tick += (sender, e) =>
            {
                // The head is dequeued only when it reports success, so a step whose dialog has
                // not appeared yet is tried again on the next tick.
                if (steps.Count > 0 && steps.Peek()())
                {
                    steps.Dequeue();
                }
            };
            timer.Start();
        }

        /// <summary>A step on the open dialog of type T.</summary>
        public void On<T>(Func<T, bool> step) where T : Form
        {
            steps.Enqueue(() =>
            {
                // Only a visible form counts, so a dialog of type T that is not yet shown leaves
                // the step pending; with several, the first in OpenForms order is used.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                return dialog != null && step(dialog);
            });
        }

        /// <summary>Answers the next open or save file dialog with this path.</summary>
        public void File(string path)
        {
            // Deferred to a tick because the dialog exists only after the ribbon click; the step
            // retries while AnswerFileDialog returns false.
            steps.Enqueue(() => MainWindow.AnswerFileDialog(path));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>The EtherCAT Parameters document and its ribbon commands, and the PDO Mapping dialog, against the EtherCAT drive.</summary>
    [Collection(EcatDeviceFixture.Collection)]
    public class EtherCATParametersTests
    {
        /// <summary>
        /// Key of the Profile velocity row, as index:sub-index; its appearance in the list is taken
        /// as the sign that the document has loaded.
        /// </summary>
        const string ProfileVelocity = "0x6081:00";

        readonly EcatDeviceFixture device;

        public EtherCATParametersTests(EcatDeviceFixture device)
        {
            this.device = device;
        }

        MainWindow Connect()
        {
            // Each test builds a fresh window with the four ShowFirst settings turned off, then
            // connects it; the test's using block disposes it.
            var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false), MainWindow.With("ShowMotorDBFirst", false),
                MainWindow.With("ShowNetworkStatusFirst", false), MainWindow.With("ShowNetworkParamFirst", false));
            window.Connect();
            return window;
        }

        /// <summary>Opens the Parameters document and waits for its rows.</summary>
        static ListView OpenParameters(MainWindow window, out SubFormEtherCATParameters document)
        {
            window.Click("barButtonItemECATParameter");
            document = window.Document<SubFormEtherCATParameters>();
            ListView list = SubForms.Field<ListView>(document, "listViewParameters");
            // The rows arrive after the click returns, so the list is polled with Until.
            Assert.True(window.Until(() => Row(list, ProfileVelocity) != null));
            return list;
        }

        static ListViewItem Row(ListView list, string key)
        {
            // Matches the first column exactly, so a key must use the document's spelling, e.g.
            // "0x6098:00"; returns null when no row matches.
            return list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == key);
        }

        static void Write(SubFormEtherCATParameters document, string key, string value)
        {
            // The row is selected and the value typed before buttonWrite is clicked, as a user
            // would; an unknown key makes Row return null and this line throw.
            Row(SubForms.Field<ListView>(document, "listViewParameters"), key).Selected = true;
            SubForms.Field<TextBox>(document, "textBoxValue").Text = value;
            SubForms.Field<Button>(document, "buttonWrite").PerformClick();
        }

        /// <summary>The value the drive holds, read with the EtherCAT read command.</summary>
        static long DriveValue(ushort index, byte sub)
        {
            ushort result = 0;
            byte[] buffer;
            Assert.True(((VCPComm_EtherCAT)VCPComm_Manager.Instance.Network).Comm.Command_ECAT_ReadObjectBuffer(index, sub, ref result, out buffer));
            // Four zero bytes are appended so ToUInt32 can read a 1- or 2-byte object: a buffer {
            // 0x39, 0x30 } becomes 39 30 00 00, read as 12345; bytes past the fourth are ignored.
            return BitConverter.ToUInt32(buffer.Concat(new byte[4]).ToArray(), 0);
        }

        [Fact]
        public void ParametersAreEditedStoredRestoredExportedAndImported()
        {
            using (var window = Connect())
            using (var driver = new DialogDriver())
            {
                SubFormEtherCATParameters document;
                ListView list = OpenParameters(window, out document);
                Assert.True(window.Field<RibbonPageGroup>("ribbonPageGroupECATParam").Visible);
                Assert.Equal("Profile velocity", Row(list, ProfileVelocity).SubItems[1].Text);

                Write(document, ProfileVelocity, "12345");
                Assert.Equal("12345", Row(list, ProfileVelocity).SubItems[2].Text);
                Assert.Equal(12345, DriveValue(0x6081, 0));

                window.Click("barButtonItemECATSave");
                Assert.Contains("The parameters were stored in the drive.", window.Messages);

                // Lives in the fixture's work folder, which the fixture deletes when the drive is
                // unplugged; the import below reads the same file back.
                string file = Path.Combine(device.Workdir, "parameters.csv");
                driver.File(file);
                window.Click("barButtonItemECATExport");
                Assert.Contains("0x6081:00,12345,Profile velocity", File.ReadAllLines(file));

                // Default puts back the ESI's DefaultData (10000) and the document reads the values again.
                window.Click("barButtonItemECATDefault");
                Assert.Contains("The default parameters were restored.", window.Messages);
                Assert.True(window.Until(() => Row(list, ProfileVelocity).SubItems[2].Text == "10000"));
                Assert.Equal(10000, DriveValue(0x6081, 0));

                // Importing the file exported above must bring back 12345 after Default set 10000;
                // the drive is checked first, and then the row, which is refreshed later.
                driver.File(file);
                window.Click("barButtonItemECATImport");
                Assert.Contains(window.Messages, m => m.EndsWith("1 of them were written to the drive."));
                Assert.Equal(12345, DriveValue(0x6081, 0));
                Assert.True(window.Until(() => Row(list, ProfileVelocity).SubItems[2].Text == "12345"));
            }
        }

        [Fact]
        public void AWriteTheDriveRefusesIsToldAndTheDrivesValueShown()
        {
            using (var window = Connect())
            {
                SubFormEtherCATParameters document;
                ListView list = OpenParameters(window, out document);
                // Whatever value an earlier test left is the expected value after the refused
                // write.
                long method = DriveValue(0x6098, 0);

                // The drive has homing methods 0-3 only.
                Write(document, "0x6098:00", "9");
                Assert.Contains("The drive refused to write 0x6098:00 Homing method (result 4).", window.Messages);
                Assert.Equal(method, DriveValue(0x6098, 0));
                Assert.Equal(method.ToString(), Row(list, "0x6098:00").SubItems[2].Text);
            }
        }

        [Fact]
        public void AnImportFileWithAnUnknownObjectWritesNothing()
        {
            using (var window = Connect())
            using (var driver = new DialogDriver())
            {
                SubFormEtherCATParameters document;
                OpenParameters(window, out document);
                long velocity = DriveValue(0x6081, 0);
                string file = Path.Combine(device.Workdir, "unknown.csv");
                File.WriteAllLines(file, new[] { string.Format("0x6081:00,{0},Profile velocity", velocity + 1), "0x2999:00,5,No such object" });

                driver.File(file);
                window.Click("barButtonItemECATImport");
                Assert.Contains(window.Messages, m => m.StartsWith("Line 2 of " + file + " names no parameter of this drive: 0x2999:00,5,No such object"));
                Assert.Equal(velocity, DriveValue(0x6081, 0));
            }
        }

        [Fact]
        public void PDOMappingShowsTheAssignedPDOsAndTheirObjects()
        {
            using (var window = Connect())
            using (var driver = new DialogDriver())
            {
                var rows = new List<string>();
                // The step copies every row, cells joined by " | ", then closes the dialog so the
                // click can return and the asserts can run.
                driver.On<FormECATPDOMapping>(dialog =>
                {
                    rows.AddRange(SubForms.Field<ListView>(dialog, "listViewPDO").Items.Cast<ListViewItem>()
                        .Select(i => string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                    dialog.Close();
                    return true;
                });
                window.Click("barButtonItemECATPDOMapping");

                Assert.Contains("RxPDO 0x1600 | 0x6040:00 | Controlword | 16", rows);
                Assert.Contains("RxPDO 0x1600 | 0x607A:00 | Target position | 32", rows);
                Assert.Contains("TxPDO 0x1A00 | 0x6041:00 | Statusword | 16", rows);
                Assert.Contains("TxPDO 0x1A00 | 0x6064:00 | Position actual value | 32", rows);
            }
        }
    }
}
