using System.Linq;
using System.Windows.Forms;
using USBTools;
using Xunit;
using static Tests.SubForms;

namespace Tests
{
    /// <summary>The Alarm History document: the drive's history listed to its end, refreshed, erased after asking.</summary>
    [Collection(DeviceFixture.Collection)]
    public class AlarmHistoryTests
    {
        /// <summary>
        /// Values written to OBJ_COMMAND; DeviceConnectTests uses the same numbers as CmdQuickStop,
        /// CmdStoAck and CmdAlarmReset.
        /// </summary>
        const int EmergencyStop = 35, SafetyAcknowledge = 53, AlarmReset = 38;

        readonly DeviceFixture device;

        public AlarmHistoryTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void AlarmHistoryListsTheDrivesAlarmsToTheEndAndErasesThemAfterAsking()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                window.Connect();
                RaiseAlarm();
                window.Click("barButtonItemShowAlarmHistory");
                var form = window.Document<SubFormAlarmHistory>();
                var list = Field<ListView>(form, "listViewErrorHistory");
                Assert.Equal("Lifetime", list.Columns[0].Text);
                // Row 0 is the alarm just raised, because the drive keeps its newest entry at
                // history index 0.
                Assert.Equal("(0xFF0F) Emergency Stop", list.Items[0].SubItems[3].Text);

                // The reply given to the erase confirmation; with No, the row count must stay as
                // it was.
                window.Answer = DialogResult.No;
                int rows = list.Items.Count;
                Call(form, "menuitemAlarmHistoryErase_Click");
                Assert.Contains("Erase alarm history. Continue?", window.Messages);
                Assert.Equal(rows, list.Items.Count);

                window.Answer = DialogResult.Yes;
                Call(form, "menuitemAlarmHistoryErase_Click");
                Assert.Contains("Erase alarm history finished.", window.Messages);
                Assert.Empty(list.Items);

                // Two new alarms: the list ends where the drive's history ends.
                RaiseAlarm();
                RaiseAlarm();
                Call(form, "menuitemAlarmHistoryRefresh_Click");
                Assert.Equal(2, list.Items.Count);
                Assert.All(list.Items.Cast<ListViewItem>(), row =>
                {
                    Assert.Equal("15", row.SubItems[2].Text);
                    Assert.Equal("(0xFF0F) Emergency Stop", row.SubItems[3].Text);
                });
            }
        }

        /// <summary>An emergency stop through the drive's command object, then the alarm cleared.</summary>
        static void RaiseAlarm()
        {
            // Acknowledge and reset follow the stop so the drive is not left with an alarm on.
            Write("OBJ_COMMAND", EmergencyStop);
            Write("OBJ_COMMAND", SafetyAcknowledge);
            Write("OBJ_COMMAND", AlarmReset);
        }
    }
}
