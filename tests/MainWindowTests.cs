using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using USB_VCP_V1;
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
                Call(window, "popupMenuPortList_BeforePopup");
                var ports = window.Field<PopupMenu>("popupMenuPortList").ItemLinks.Select(l => l.Item.Caption).ToList();
                Assert.Contains(System.IO.Path.GetFileName(device.PortPath), ports);

                window.Connect();
                // The drive reports no network: the program says so and goes on.
                Assert.Contains("Unknown network type.", window.Messages);
                Assert.False(window.Field<BarItem>("barButtonItemConnect").Enabled);
                Assert.True(window.Field<BarItem>("barButtonItemShowMotionTest").Enabled);
                var info = window.Field<ListView>("listViewDeviceInfo").Items.Cast<ListViewItem>().ToList();
                Assert.Contains(info, i => i.SubItems.Count > 1 && i.SubItems[1].Text == "SERVO2 USB Drive");

                window.Until(() => window.Field<RichTextBox>("richTextBoxOutput").Text.Contains("Hello"));
                window.Call("dockPanelOutputWindow_CustomButtonClick", null, new DevExpress.XtraBars.Docking2010.ButtonEventArgs(
                    window.Field<DevExpress.XtraBars.Docking.DockPanel>("dockPanelOutputWindow").CustomHeaderButtons.Cast<DevExpress.XtraBars.Docking.CustomHeaderButton>().First(b => "Clear".Equals(b.Tag))));
                Assert.Equal("", window.Field<RichTextBox>("richTextBoxOutput").Text);

                window.Click("barButtonItemDisconnect");
                Assert.True(window.Field<BarItem>("barButtonItemConnect").Enabled);
                Assert.False(VCPComm_Manager.Instance.IsConnected());
            }
        }

        static void Call(MainWindow window, string beforePopup)
        {
            window.Call(beforePopup, null, new System.ComponentModel.CancelEventArgs());
        }
    }
}
