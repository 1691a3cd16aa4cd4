/*
 * Runs the two lifetime commands on the shared drive, with MainWindow answering their confirmation
 * boxes. Answering No must leave the counters as they are. Answering Yes to Clear Lifetime 2
 * clears only the lifetime 2 counters, and Erase Lifetime then clears the first lifetime counters.
 */
using System.Windows.Forms;
using Xunit;
using static Tests.SubForms;

namespace Tests
{
    /// <summary>Tools: Clear Lifetime 2, and the hidden Erase Lifetime, ask and then clear the drive's counters.</summary>
    [Collection(DeviceFixture.Collection)]
    public class LifetimeTests
    {
        readonly DeviceFixture device;

        public LifetimeTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void ClearLifetime2AndEraseLifetimeAskThenClearTheCounters()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                window.Connect();
                // With No, the counter must still be above zero afterwards.
                window.Answer = DialogResult.No;
                window.Click("barButtonItemClearLifetime2");
                Assert.Contains("Clear lifetime 2 record data. Continue?", window.Messages);
                Assert.True(Read("OBJ_LTR2_ROT1") > 0);

                window.Answer = DialogResult.Yes;
                window.Click("barButtonItemClearLifetime2");
                Assert.Contains("Clear lifetime 2 record data finished.", window.Messages);
                Assert.Equal(0, Read("OBJ_LTR2_ROT1"));
                // The time counter can tick again after the clear, so a range of 0 to 2 is
                // accepted instead of exactly zero.
                Assert.InRange(Read("OBJ_LTR2_TIME1"), 0, 2);
                // Clearing lifetime 2 must leave the first lifetime counter untouched.
                Assert.True(Read("OBJ_LTR_ROT1") > 0);

                window.Click("barButtonItemEraseLifetime");
                Assert.Contains("Erase lifetime record data. Continue?", window.Messages);
                Assert.Contains("Erase lifetime record data finished.", window.Messages);
                Assert.Equal(0, Read("OBJ_LTR_ROT1"));
                Assert.InRange(Read("OBJ_LTR_TIME1"), 0, 2);
            }
        }
    }
}
