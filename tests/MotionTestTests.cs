/*
 * Drives the Motion Test document through its button and mouse handlers and checks the outcome in
 * the status lamps, the position readouts and the drive's objects. Every test but the first takes
 * its form from Open, which connects with Motion Test shown first, waits for the readouts and
 * switches the servo on. Lamp and Position read the form's controls by field name. The drive
 * answers asynchronously, so each check waits with window.Until, and moves that follow one another
 * wait for the axis to stop.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using USBTools;
using Xunit;
using static Tests.SubForms;

namespace Tests
{
    /// <summary>The Motion Test document run against the drive: its buttons, lamps, positions and I/O.</summary>
    [Collection(DeviceFixture.Collection)]
    public class MotionTestTests
    {
        // Lamps in the order of the status panel.
        const string Alarm = "ucioStatus00", ServoOn = "ucioStatus07", InPosition = "ucioStatus08", Safety = "ucioStatus09",
            Homing = "ucioStatus11", HomeOk = "ucioStatus12", MotionDir = "ucioStatus13", Motioning = "ucioStatus14",
            PushBusy = "ucioStatus18", PushDetected = "ucioStatus19";

        readonly DeviceFixture device;

        /// <summary>
        /// xUnit passes in the collection's shared fixture, so all tests drive the same device.
        /// </summary>
        public MotionTestTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void MotionTestOpensAtConnectAndFromItsButton()
        {
            // With ShowMotionTestFirst on, the document is there right after Connect, with no
            // click.
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", true)))
            {
                window.Connect();
                var form = window.Document<SubFormMotionTest>();
                Assert.NotNull(form);
                Assert.True(window.Until(() => Position(form, 0) != ""), "the positions are not shown");
                // The model hides "Ext. Ready".
                Assert.False(Field<PictureBox>(Field<UCIONode>(form, "ucioStatus10"), "pictureBoxStatus").Visible);

                // The document is closed through the view's controller, as its tab would close it;
                // the ribbon button must then reopen it as the one document.
                var view = window.Field<TabbedView>("tabbedViewMain");
                ((IBaseViewController)view.Controller).Close(view.Documents.First(d => d.Control == form));
                Assert.Null(window.Document<SubFormMotionTest>());
                window.Click("barButtonItemShowMotionTest");
                Assert.NotNull(window.Document<SubFormMotionTest>());
                Assert.Single(view.Documents);
            }
        }

        [Fact]
        public void ServoMovesJogAndStopsDriveTheAxisAndTheLampsFollow()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", true)))
            {
                var form = Open(window);
                // One step of 2000 serves all three moves: ABS goes to 2000, INC to 2000 + 2000 =
                // 4000, DEC back to 2000; waiting for InPosition too makes each move start from a
                // stopped axis.
                Field<TextBox>(form, "textBoxCmdPos").Text = "2000";

                Call(form, "buttonABSMove_Click");
                Assert.True(window.Until(() => Position(form, 0) == "2000" && Lamp(form, InPosition)), "ABS: " + Position(form, 0));
                Call(form, "buttonINCMove_Click");
                Assert.True(window.Until(() => Position(form, 0) == "4000" && Lamp(form, InPosition)), "INC: " + Position(form, 0));
                Call(form, "buttonDECMove_Click");
                Assert.True(window.Until(() => Position(form, 0) == "2000" && Lamp(form, InPosition)), "DEC: " + Position(form, 0));

                // Jog runs while the button is held, in its direction.
                var jog = Field<Button>(form, "buttonPJog");
                // The mouse handlers are called with a left-button event; Motioning with MotionDir
                // on is the plus jog running, and releasing must stop it past 2000.
                Call(form, "buttonPJog_MouseDown", jog, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(window.Until(() => Lamp(form, Motioning) && Lamp(form, MotionDir)));
                Call(form, "buttonPJog_MouseUp", jog, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(window.Until(() => !Lamp(form, Motioning)));
                Assert.True(int.Parse(Position(form, 0)) > 2000);

                // The target is far enough that the move is still running at STOP, which the
                // position short of 1000000 proves.
                Field<TextBox>(form, "textBoxCmdPos").Text = "1000000";
                Call(form, "buttonABSMove_Click");
                Assert.True(window.Until(() => Lamp(form, Motioning)));
                Call(form, "buttonSTOP_Click");
                Assert.True(window.Until(() => !Lamp(form, Motioning)));
                Assert.True(int.Parse(Position(form, 0)) < 1000000);

                // E-STOP raises an alarm: the drive then refuses the servo, and says why.
                Call(form, "buttonESTOP_Click");
                var error = Field<Label>(form, "labelErrorCode");
                // The alarm shows as the Emergency Stop text, the Alarm and Safety lamps, and the
                // servo dropping off.
                Assert.True(window.Until(() => error.Text.Contains("Emergency Stop") && Lamp(form, Alarm) && Lamp(form, Safety) && !Lamp(form, ServoOn)));
                Assert.Equal(Color.Bisque, error.BackColor);
                // While the alarm stands, servo-on is refused with a message, not silently.
                Call(form, "buttonON_Click");
                Assert.Contains(window.Messages, m => m.Contains("Failed to execute the command because there is an alarm."));

                // The reset clears the label and the Alarm lamp; only then does servo-on succeed
                // and Safety go off.
                Call(form, "buttonAlarmReset_Click");
                Assert.True(window.Until(() => error.Text == "" && !Lamp(form, Alarm)));
                Call(form, "buttonON_Click");
                Assert.True(window.Until(() => Lamp(form, ServoOn) && !Lamp(form, Safety)));
                Call(form, "buttonOFF_Click");
                Assert.True(window.Until(() => !Lamp(form, ServoOn)));
            }
        }

        [Fact]
        public void HomingWritesTheModelsMethodAndTheChosenDirection()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", true)))
            {
                var form = Open(window);
                var methods = Field<ComboBox>(form, "comboBoxOrgMethod");
                Assert.Equal(new[] { "Origin Sensor", "Z Pulse Origin", "Torque Origin", "Limit Origin" }, methods.Items.Cast<string>());
                var directions = Field<ComboBox>(form, "comboBoxOrgDir");
                Assert.Equal(new[] { "CW", "CCW" }, directions.Items.Cast<string>());
                // Index 1 of each list picks Z Pulse Origin and CCW, which the handler writes to
                // the drive as OBJ_HOME_METHOD 1 and OBJ_HOME_DIR 1.
                methods.SelectedIndex = 1;
                directions.SelectedIndex = 1;

                Call(form, "buttonMoveOrigin_Click");
                // The first wait sees homing start, the second its end with HomeOk set and the
                // position at 0.
                Assert.True(window.Until(() => Lamp(form, Homing)));
                Assert.True(window.Until(() => Lamp(form, HomeOk) && !Lamp(form, Homing)));
                Assert.Equal("0", Position(form, 0));
                Assert.Equal(1, Read("OBJ_HOME_METHOD"));
                Assert.Equal(1, Read("OBJ_HOME_DIR"));
            }
        }

        [Fact]
        public void PushStopsAfterTheLoadOrHoldsItUntilStopped()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", true)))
            {
                var form = Open(window);
                Field<TextBox>(form, "textBoxPushPos").Text = "1000";

                // A stopping push ends by itself once the load is detected; the handler has also
                // written pullback 100 and ratio 50.
                Call(form, "buttonPushStop_Click");
                Assert.True(window.Until(() => Lamp(form, PushBusy)));
                Assert.True(window.Until(() => Lamp(form, PushDetected) && !Lamp(form, PushBusy)));
                Assert.Equal(100, Read("OBJ_PPS_PULLBACK"));
                Assert.Equal(50, Read("OBJ_PPS_RATIO"));

                Field<TextBox>(form, "textBoxPushPos").Text = "0";
                // A non-stop push stays busy after detection: 300 ms later PushBusy is still on,
                // and only STOP ends it.
                Call(form, "buttonPushNonStop_Click");
                Assert.True(window.Until(() => Lamp(form, PushDetected) && Position(form, 0) == "0"));
                window.Pump(300);
                Assert.True(Lamp(form, PushBusy));
                Call(form, "buttonSTOP_Click");
                Assert.True(window.Until(() => !Lamp(form, PushBusy)));
            }
        }

        [Fact]
        public void OutputButtonsToggleTheOutputsAndTheInputsFollow()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", true)))
            {
                var form = Open(window);
                var output = Field<Button>(form, "buttonOutput2");
                var input = Field<Button>(form, "buttonInput2");
                Assert.Equal("OUT2", output.Text);

                // OUT2 is bit 1 of OBJ_GOUTPUT (mask 2); IN2 follows it, turning LawnGreen while
                // OUT2 is Tomato, and a second click turns both back to Snow.
                Call(form, "buttonOutputs_Click", output);
                Assert.True(window.Until(() => output.BackColor == Color.Tomato && input.BackColor == Color.LawnGreen));
                Assert.Equal(2, Read("OBJ_GOUTPUT") & 2);
                Call(form, "buttonOutputs_Click", output);
                Assert.True(window.Until(() => output.BackColor == Color.Snow && input.BackColor == Color.Snow));
            }
        }

        /// <summary>Connects (Motion Test opens) and turns the servo on once the lamps show the drive.</summary>
        static SubFormMotionTest Open(MainWindow window)
        {
            window.Connect();
            var form = window.Document<SubFormMotionTest>();
            Assert.True(window.Until(() => Position(form, 0) != ""), "the positions are not shown");
            Call(form, "buttonON_Click");
            // The messages are the failure text, so a refused servo-on tells why.
            Assert.True(window.Until(() => Lamp(form, ServoOn)), string.Join(" / ", window.Messages));
            return form;
        }

        /// <summary>
        /// A lamp is on when the Status of its UCIONode is true.
        /// </summary>
        static bool Lamp(SubFormMotionTest form, string node)
        {
            return Field<UCIONode>(form, node).Status;
        }

        /// <summary>The text of the n-th position readout (Cmd Pos, Actual Pos, Actual Vel, Pos Error).</summary>
        static string Position(SubFormMotionTest form, int n)
        {
            // Readouts are taken by index from m_PositionStatus; n is 0 to 3 in the order above.
            return Field<TextBox>(Field<List<UCStatusNode>>(form, "m_PositionStatus")[n], "textBoxStatusValue").Text;
        }
    }
}
