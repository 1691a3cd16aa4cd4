/*
 * Tests the main window's own commands on the shared drive fixture: the port list, connect and
 * disconnect, the output panel, options, the Ctrl+W shortcut, the log level, About, Exit and
 * losing the drive. Each test opens a MainWindow, whose Dispose disconnects and closes it, and
 * acts by calling handlers by name. Results are read from private fields, from the list of message
 * box texts and from the shared VCPComm_Manager. Settings are applied per window through
 * MainWindow.With, except in the options test, which saves a setting and so resets it in finally.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using USB_VCP_V1;
using USBTools;
using Xunit;

namespace Tests
{
    /// <summary>The main window's own jobs: connect, disconnect, output, info, options, about, exit.</summary>
    [Collection(DeviceFixture.Collection)]
    public class MainWindowTests
    {
        readonly DeviceFixture device;

        public MainWindowTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void ConnectFindsTheDriveInThePortListAndFillsTheInfoPanel()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                // The BeforePopup handler runs before the items are read, as it would when the
                // menu opens.
                Call(window, "popupMenuPortList_BeforePopup");
                var ports = window.Field<PopupMenu>("popupMenuPortList").ItemLinks.Select(l => l.Item.Caption).ToList();
                // The list shows only the file name of the fixture's port path.
                Assert.Contains(System.IO.Path.GetFileName(device.PortPath), ports);

                window.Connect();
                // The drive reports no network: the program says so and goes on.
                Assert.Contains("Unknown network type.", window.Messages);
                Assert.False(window.Field<BarItem>("barButtonItemConnect").Enabled);
                Assert.True(window.Field<BarItem>("barButtonItemShowMotionTest").Enabled);
                // The info panel is polled with Until instead of being checked once.
                Assert.True(window.Until(() => window.Field<ListView>("listViewDeviceInfo").Items.Cast<ListViewItem>()
                    .Any(i => i.SubItems.Count > 1 && i.SubItems[1].Text == "SERVO2 USB Drive")));

                Assert.True(window.Until(() => window.Field<RichTextBox>("richTextBoxOutput").Text.Contains("Hello")));
                // The Clear button is found by its Tag, not its caption, and is passed in the
                // event args.
                window.Call("dockPanelOutputWindow_CustomButtonClick", null, new DevExpress.XtraBars.Docking2010.ButtonEventArgs(
                    window.Field<DevExpress.XtraBars.Docking.DockPanel>("dockPanelOutputWindow").CustomHeaderButtons.Cast<DevExpress.XtraBars.Docking.CustomHeaderButton>().First(b => "Clear".Equals(b.Tag))));
                Assert.Equal("", window.Field<RichTextBox>("richTextBoxOutput").Text);

                window.Click("barButtonItemDisconnect");
                Assert.True(window.Until(() => window.Field<BarItem>("barButtonItemConnect").Enabled));
                // The shared manager must also report that it is disconnected, not only the
                // buttons.
                Assert.False(VCPComm_Manager.Instance.IsConnected());
            }
        }

        [Fact]
        public void OptionsAreSavedAndUsedAtTheNextConnect()
        {
            using (var window = new MainWindow(device))
            {
                // The dialog saves the setting, so finally resets it for later tests even when an
                // assertion fails.
                try
                {
                    SubForms.WhileOpen<FormOption>(dialog =>
                    {
                        SubForms.Field<CheckBox>(dialog, "checkBoxShowMotionTestFirst").Checked = false;
                        SubForms.Field<Button>(dialog, "buttonOK").PerformClick();
                    }, () => window.Click("barButtonItemOption"));
                    // Reload reads back the saved value, which shows the dialog stored the change
                    // rather than only changing it in memory.
                    Assert.False((bool)Settings("Reload", "ShowMotionTestFirst"));

                    window.Connect();
                    // With the setting off, connecting opens no document, so no form of any type
                    // is found.
                    Assert.Null(window.Document<Form>());
                }
                finally
                {
                    Settings("Reset", "ShowMotionTestFirst");
                }
            }
        }

        [Fact]
        public void CtrlWClosesTheActiveDocument()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", true)))
            {
                window.Connect();
                SubFormMotionTest motionTest = window.Document<SubFormMotionTest>();
                Assert.NotNull(motionTest);

                // ProcessCmdKey returns true when it handled the key.
                Assert.True((bool)window.Call("ProcessCmdKey", new Message(), Keys.Control | Keys.W));
                window.Pump(100);
                Assert.Null(window.Document<SubFormMotionTest>());
                // The form must be disposed, not only removed from the tabs.
                Assert.True(motionTest.IsDisposed);
            }
        }

        [Fact]
        public void LogLevelDebugBringsTheDriveDebugLogsTranslated()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                window.Connect();
                // EditValue is set and the change handler is then called by hand.
                window.Field<BarEditItem>("barEditItemLogLevel").EditValue = "Debug";
                window.Call("barEditItemLogLevel_EditValueChanged", null, System.EventArgs.Empty);
                // Torque on, mode 6 and the homing command make the drive log its homing levels.
                // Stopping and disabling torque at the end leaves the shared drive idle for the
                // next test.
                SubForms.Write("OBJ_COMMAND", StorageObjectsList.OBJ_COMMAND_CMD_TORQUE_ENABLE);
                SubForms.Write("OBJ_MODE_OP", 6);
                SubForms.Write("OBJ_COMMAND", StorageObjectsList.OBJ_COMMAND_CMD_HOMING);
                // The quoted name after the level shows that the translator ran on the debug log.
                Assert.True(window.Until(() => window.Field<RichTextBox>("richTextBoxOutput").Text.Contains("[HOME] Level:1 - \"HOMELEVL_START\"")));
                SubForms.Write("OBJ_COMMAND", StorageObjectsList.OBJ_COMMAND_CMD_SLOWSTOP);
                SubForms.Write("OBJ_COMMAND", StorageObjectsList.OBJ_COMMAND_CMD_TORQUE_DISABLE);
            }
        }

        [Fact]
        public void AboutShowsTheProgramNameAndVersion()
        {
            using (var window = new MainWindow(device))
            {
                window.Click("barButtonItemAbout");
                // Single fails if About opened no form or more than one.
                FormAbout about = Application.OpenForms.OfType<FormAbout>().Single();
                Assert.Equal("KittyKit", SubForms.Field<Label>(about, "labelName").Text);
                Assert.StartsWith("Version 1.", SubForms.Field<Label>(about, "labelVersion").Text);
                about.Close();
            }
        }

        [Fact]
        public void ExitDisconnectsAndClosesTheWindow()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                window.Connect();
                window.Click("barButtonItemExit");
                // Either outcome counts as the window being closed.
                Assert.True(window.Form.IsDisposed || !window.Form.Visible);
                Assert.False(VCPComm_Manager.Instance.IsConnected());
            }
        }

        [Fact]
        public void TheDriveGoingAwayDisconnects()
        {
            // This test uses its own DeviceFixture, not the shared one, because it disposes the
            // drive while connected.
            using (var drive = new DeviceFixture())
            using (var window = new MainWindow(drive, MainWindow.With("ShowMotionTestFirst", false)))
            {
                window.Connect();
                drive.Dispose();
                Assert.True(window.Until(() => !window.Field<bool>("m_IsConnectionEstablished")));
                Assert.True(window.Field<BarItem>("barButtonItemConnect").Enabled);
                Assert.Equal("Disconnected", window.Field<BarStaticItem>("barStaticItemConnection").Caption);
            }
        }

        /// <summary>Calls Reload or Reset on the program's settings and returns one of them.</summary>
        static object Settings(string method, string name)
        {
            object settings = typeof(FormMain).Assembly.GetType("USBTools.Properties.Settings").GetProperty("Default").GetValue(null);
            // Reload reads back what was saved, and Reset puts the saved values back to their
            // defaults.
            settings.GetType().GetMethod(method).Invoke(settings, null);
            return settings.GetType().GetProperty(name).GetValue(settings);
        }

        /// <summary>
        /// BeforePopup handlers are called with a null sender and a fresh CancelEventArgs.
        /// </summary>
        static void Call(MainWindow window, string beforePopup)
        {
            window.Call(beforePopup, null, new System.ComponentModel.CancelEventArgs());
        }
    }
}
