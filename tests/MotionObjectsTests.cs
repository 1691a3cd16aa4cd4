/*
 * Runs the drive's Motion Objects document through its own menu handlers and checks what it shows
 * against values read and written on the drive. Each test builds a MainWindow over the shared
 * DeviceFixture, opens and fills the object list with Open, and picks a row with Select before
 * calling the read, edit, watch or view handlers. FormEditValue is modal, so its steps are passed
 * to WhileOpen together with the edit handler that shows it.
 */
using System.Linq;
using System.Windows.Forms;
using USB_VCP_V1;
using USBTools;
using Xunit;
using static Tests.SubForms;

namespace Tests
{
    /// <summary>
    /// The Motion Objects document (hidden by the code, reached through its handlers) and its value
    /// editor FormEditValue, against the drive's object table.
    /// </summary>
    [Collection(DeviceFixture.Collection)]
    public class MotionObjectsTests
    {
        readonly DeviceFixture device;

        /// <summary>
        /// xUnit hands in the one fixture of the collection, so every test in it works on the same
        /// drive.
        /// </summary>
        public MotionObjectsTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void MotionObjectsListsReadsEditsAndWatchesTheDrivesObjects()
        {
            // With ShowMotionTestFirst off, connecting does not open the Motion Test document.
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                var form = Open(window);
                var list = Field<ListView>(form, "listViewObjects");
                Assert.Contains(list.Groups.Cast<ListViewGroup>(), g => g.Header == "Motion");
                // Each row must sit in the group whose header is the Category of the ObjectInfo in
                // its Tag.
                Assert.All(list.Items.Cast<ListViewItem>(), row => Assert.Equal(((ObjectInfo)row.Tag).Category, row.Group.Header));
                var row2 = Select(list, "OBJ_MOVE_SPD");

                // Written on the drive behind the form's back, so 12345 reaches the value column
                // only through the read handler.
                Write("OBJ_MOVE_SPD", 12345);
                Call(form, "menuitemReadValue_Click");
                Assert.Equal("12345", row2.SubItems[1].Text);

                // The step runs while the edit handler holds the dialog open; OK must update both
                // the row and the drive.
                WhileOpen<FormEditValue>(dialog =>
                {
                    Field<TextBox>(dialog, "textBoxValue").Text = "23456";
                    Field<Button>(dialog, "buttonOK").PerformClick();
                }, () => Call(form, "menuitemEditValue_Click"));
                Assert.Equal("23456", row2.SubItems[1].Text);
                Assert.Equal(23456, Read("OBJ_MOVE_SPD"));

                // A watched object is polled by the manager and redrawn by the cyclic update.
                Call(form, "menuitemWatchValue_Click");
                var watch = Field<ListView>(form, "listViewWatch");
                Assert.Equal("OBJ_MOVE_SPD", watch.Items.Cast<ListViewItem>().Single().Text);
                Write("OBJ_MOVE_SPD", 34567);
                // The watch list changes only by polling, so this waits for the cyclic redraw
                // instead of checking at once.
                Assert.True(window.Until(() => watch.Items[0].SubItems[1].Text == "34567"));

                // In the full view the name moves to SubItems[1] and the range to SubItems[3], so
                // the row is found again by its name column; the watch list is emptied.
                Call(form, "menuitemShowAll_Click");
                Assert.Equal(7, list.Columns.Count);
                Assert.Equal("1 ~ 2500000", list.Items.Cast<ListViewItem>().Single(r => r.SubItems[1].Text == "OBJ_MOVE_SPD").SubItems[3].Text);
                Assert.Empty(watch.Items);
                Call(form, "menuitemSimpleView_Click");
                Assert.Equal(2, list.Columns.Count);
            }
        }

        [Fact]
        public void EditValueRefusesAnEmptyEntryShowsWhyTheDriveRefusesAWriteAndOffersValueComments()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                var form = Open(window);
                var list = Field<ListView>(form, "listViewObjects");
                Select(list, "OBJ_MOVE_SPD");
                // The value and the message count from before let the test check only this
                // dialog's messages and that the drive kept its value.
                int before = Read("OBJ_MOVE_SPD");
                int seen = window.Messages.Count;
                WhileOpen<FormEditValue>(dialog =>
                {
                    var value = Field<TextBox>(dialog, "textBoxValue");
                    // An empty entry is refused by the program itself; 0 is sent and the drive
                    // refuses it as out of range; the dialog stays open after both.
                    value.Text = "";
                    Field<Button>(dialog, "buttonOK").PerformClick();
                    value.Text = "0";
                    Field<Button>(dialog, "buttonOK").PerformClick();
                    Assert.True(dialog.Visible);
                    Field<Button>(dialog, "buttonCancel").PerformClick();
                }, () => Call(form, "menuitemEditValue_Click"));
                Assert.Equal(new[] { "Value is empty.", "Object write failed. Retry again.\nReason: Specified value is out of range." }, window.Messages.Skip(seen));
                Assert.Equal(before, Read("OBJ_MOVE_SPD"));

                // An object with value comments is edited by picking one of them.
                Write("OBJ_HOME_DIR", 0);
                Select(list, "OBJ_HOME_DIR");
                Call(form, "menuitemReadValue_Click");
                WhileOpen<FormEditValue>(dialog =>
                {
                    var value = Field<ComboBox>(dialog, "comboBoxValue");
                    Assert.Equal(new[] { "CW", "CCW" }, value.Items.Cast<string>());
                    Assert.Equal("CW", value.SelectedItem);
                    value.SelectedItem = "CCW";
                    Field<Button>(dialog, "buttonOK").PerformClick();
                }, () => Call(form, "menuitemEditValue_Click"));
                Assert.Equal(1, Read("OBJ_HOME_DIR"));
            }
        }

        /// <summary>
        /// Waits until every row has a value, so the handlers act on values read from the drive.
        /// </summary>
        static SubFormMotionObjects Open(MainWindow window)
        {
            window.Connect();
            window.Click("barButtonItemShowObject");
            var form = window.Document<SubFormMotionObjects>();
            var list = Field<ListView>(form, "listViewObjects");
            Assert.True(window.Until(() => list.Items.Count > 0 && list.Items.Cast<ListViewItem>().All(r => r.SubItems[1].Text != "")), "the object list is not filled");
            return form;
        }

        /// <summary>
        /// Clearing first leaves this row as the only selection the handlers see; Single throws if
        /// the name is missing or repeated.
        /// </summary>
        static ListViewItem Select(ListView list, string name)
        {
            list.SelectedItems.Clear();
            var row = list.Items.Cast<ListViewItem>().Single(r => r.Text == name);
            row.Selected = true;
            return row;
        }
    }
}
