/*
 * Opens the Memory Map document after connecting and works it through its ribbon handlers:
 * choosing a region, changing the dump's word size and line width, saving a dump, erasing,
 * refreshing and writing the file back. The dump text box is split into space-separated tokens, an
 * address followed by values, to check each view. The second test checks that when no known region
 * is selected the commands show no message and leave the view empty.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using USBTools;
using Xunit;
using static Tests.SubForms;

namespace Tests
{
    /// <summary>
    /// The Memory Map document (hidden by the code, reached through its handlers) and its ribbon
    /// commands, on the drive's memory regions.
    /// </summary>
    [Collection(DeviceFixture.Collection)]
    public class MemoryMapTests
    {
        readonly DeviceFixture device;

        public MemoryMapTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void MemoryMapReadsDumpsErasesAndWritesARegionInEachView()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                var form = Open(window);
                window.Call("popupMenuMemoryMap_BeforePopup", null, new CancelEventArgs());
                var regions = window.Field<PopupMenu>("popupMenuMemoryMap").ItemLinks.Select(l => l.Item).ToList();
                // This drive lists exactly these two regions, in this order.
                Assert.Equal(new[] { "Parameter Area", "Lifetime Area" }, regions.Select(r => r.Caption));

                // The second item is Lifetime Area.
                window.Call("barButtonItemMemoryMap_ItemClick", null, new ItemClickEventArgs(regions[1]));
                var dump = Field<RichTextBox>(form, "richTextBoxMemoryMap");
                // The region is read after the handler returns, so the dump is polled.
                Assert.True(window.Until(() => dump.Lines.Length > 1), "the region is not read");
                // The first token is the line's start address, followed by one byte value per
                // token in the byte view.
                Assert.Equal(new[] { "0801D000", "00", "00", "00", "00" }, Tokens(dump, 0).Take(5));
                // In the default view, 512 bytes at 16 per line give 32 non-empty lines.
                Assert.Equal(512 / 16, dump.Lines.Count(l => l.Length > 0));
                Assert.Contains(Field<ListView>(form, "listViewMemoryInfo").Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "Lifetime Area");
                Assert.NotEmpty(Field<ListView>(form, "listViewMemContents").Items);
                string original = dump.Text;

                window.Click("barCheckItemMemWord");
                // The word view prints 4 hex digits per value and the dword view 8.
                Assert.Equal(4, Tokens(dump, 0)[1].Length);
                window.Click("barCheckItemMemDword");
                Assert.Equal(8, Tokens(dump, 0)[1].Length);
                window.Click("barCheckItemMem32");
                // At 32 bytes per line the second line starts 0x20 after 0801D000, and at 64 bytes
                // per line it starts 0x40 after.
                Assert.Equal("0801D020", Tokens(dump, 1)[0]);
                window.Click("barCheckItemMem64");
                Assert.Equal("0801D040", Tokens(dump, 1)[0]);
                // 64 bytes as dwords are 16 values, plus the address, which makes 17 tokens.
                Assert.Equal(1 + 64 / 4, Tokens(dump, 0).Length);
                window.Click("barCheckItemMemByte");
                window.Click("barCheckItemMem16");
                // Going back to the byte view at 16 per line must reproduce the first dump
                // exactly.
                Assert.Equal(original, dump.Text);

                string file = Path.Combine(device.Workdir, "lifetime.bin");
                // The dump is saved to this path, and the same file is later written back to the
                // region.
                WithFileDialog(file, () => window.Click("barButtonItemMemDump"));
                Assert.Contains("Save file completed.", window.Messages);
                // The file holds one byte for each byte of the region.
                Assert.Equal(512, File.ReadAllBytes(file).Length);

                window.Click("barButtonItemMemErase");
                Assert.Contains("Data erase complete.", window.Messages);
                window.Click("barButtonItemMemRefresh");
                // After erasing, every value token must read back as FF.
                Assert.True(window.Until(() => dump.Lines.Length > 1 && dump.Lines.Where(l => l.Length > 0).All(l => Tokens(l).Skip(1).All(t => t == "FF"))), "the erased region is not read back");

                WithFileDialog(file, () => window.Click("barButtonItemMemWriteFile"));
                // Writing the saved file restores the region, so the dump returns to its original
                // text.
                Assert.True(window.Until(() => dump.Text == original), "the written file is not read back");
            }
        }

        [Fact]
        public void MemoryCommandsDoNothingWhileNoRegionOfTheDriveIsSelected()
        {
            using (var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false)))
            {
                var form = Open(window);
                int seen = window.Messages.Count;
                // An item named after no region of the drive leaves nothing selected.
                window.Call("barButtonItemMemoryMap_ItemClick", null, new ItemClickEventArgs(new BarButtonItem { Name = "No Such Region" }));
                window.Click("barButtonItemMemDump");
                window.Click("barButtonItemMemErase");
                window.Click("barButtonItemMemRefresh");
                window.Pump(200);
                // No message box appeared, so each command returned without reporting anything.
                Assert.Equal(seen, window.Messages.Count);
                // The content panel stays collapsed and the dump stays empty.
                Assert.True(Field<SplitContainer>(form, "splitContainerFirst").Panel2Collapsed);
                Assert.Equal("", Field<RichTextBox>(form, "richTextBoxMemoryMap").Text);
            }
        }

        static SubFormMemoryMap Open(MainWindow window)
        {
            window.Connect();
            window.Click("barButtonItemShowMemory");
            return window.Document<SubFormMemoryMap>();
        }

        static string[] Tokens(RichTextBox dump, int line)
        {
            return Tokens(dump.Lines[line]);
        }

        static string[] Tokens(string line)
        {
            // RemoveEmptyEntries means repeated spaces produce no empty tokens.
            return line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
