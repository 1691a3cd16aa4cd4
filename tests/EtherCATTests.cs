using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using OptionEtherCAT;
using USB_VCP_V1;
using Xunit;

namespace Tests
{
    /// <summary>The drive stand-in started as an EtherCAT drive.</summary>
    public sealed class EcatDeviceFixture : DeviceFixture
    {
        public new const string Collection = "EtherCAT drive stand-in";

        public EcatDeviceFixture() : base("ECAT")
        {
        }
    }

    [CollectionDefinition(EcatDeviceFixture.Collection)]
    public class EcatDeviceCollection : ICollectionFixture<EcatDeviceFixture>
    {
    }

    /// <summary>The EtherCAT view's jobs against the EtherCAT drive: connect, monitor, object list, network status, diagnosis history, efw converter.</summary>
    [Collection(EcatDeviceFixture.Collection)]
    public class EtherCATTests
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Codes written to OBJ_COMMAND through Write; the tests pair them so that each change is
        /// undone, e.g. QuickStop followed by StoAck and AlarmReset.
        /// </summary>
        const int CmdQuickStop = 35, CmdTorqueEnable = 37, CmdTorqueDisable = 36, CmdAlarmReset = 38, CmdStoAck = 53, CmdAbsolute = 257;

        readonly EcatDeviceFixture device;

        public EtherCATTests(EcatDeviceFixture device)
        {
            this.device = device;
        }

        MainWindow Connect(bool objectsFromDevice = true)
        {
            // objectsFromDevice sets EtherCATLoadObjectFromDevice; with false the object list
            // matches the embedded ESI, as ObjectListComesFromTheEsiWhenNotLoadedFromTheDevice
            // checks.
            var window = new MainWindow(device, MainWindow.With("ShowMotionTestFirst", false), MainWindow.With("ShowMotorDBFirst", false),
                MainWindow.With("ShowNetworkStatusFirst", false), MainWindow.With("ShowNetworkParamFirst", false),
                MainWindow.With("EtherCATLoadObjectFromDevice", objectsFromDevice));
            window.Connect();
            return window;
        }

        static VCPComm_EtherCAT EtherCAT
        {
            // Read on each use rather than kept, since every test connects a new window.
            get { return (VCPComm_EtherCAT)VCPComm_Manager.Instance.Network; }
        }

        /// <summary>Writes one of the drive's own objects, as the Motion Test does.</summary>
        static void Write(MainWindow window, string name, int value)
        {
            // The name is resolved through FindObject, so this waits until the manager's object
            // list has loaded.
            Assert.True(window.Until(() => VCPComm_Manager.Instance.Objects.Loaded));
            byte result;
            // A true return only says the exchange worked; the drive's own result byte must also
            // be 0.
            Assert.True(VCPComm_Manager.Instance.Comm.Command_WriteObject2(VCPComm_Manager.Instance.Objects.FindObject(name).ID, value, out result));
            Assert.Equal(0, result);
        }

        static string Esi
        {
            // The ESI XML embedded in the OptionEtherCAT assembly, the same text the program
            // parses, so expected dictionaries are built from it rather than written out.
            get { return new ResourceManager("OptionEtherCAT.Properties.Resources", typeof(EtherCATESIFile).Assembly).GetString("FILE_EtherCAT_ESI"); }
        }

        static List<string> Rows(TreeList tree)
        {
            // One string per row, each top-level node followed by its direct children, columns 0
            // to 3 joined by "|"; deeper levels are not visited.
            var rows = new List<string>();
            foreach (TreeListNode node in tree.Nodes)
            {
                rows.Add(string.Join("|", Enumerable.Range(0, 4).Select(i => node.GetValue(i))));
                rows.AddRange(node.Nodes.Select(sub => string.Join("|", Enumerable.Range(0, 4).Select(i => sub.GetValue(i)))));
            }
            return rows;
        }

        static void SelectRow(TreeList tree, string index)
        {
            var list = (ListView)tree.Controls[0];
            list.Items.Cast<ListViewItem>().First(row => row.Text == index).Selected = true;
            // OnKeyDown is protected, so Enter is delivered by reflection; it makes the list read
            // the selected row from the drive again.
            tree.GetType().GetMethod("OnKeyDown", Members).Invoke(tree, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        [Fact]
        public void ConnectBuildsTheEtherCATViewAndFillsTheInfoPanel()
        {
            using (var window = Connect())
            {
                Assert.Empty(window.Messages);
                var home = window.Field<DevExpress.XtraBars.Ribbon.RibbonPage>("ribbonPageHome");
                Assert.Contains(window.Field<DevExpress.XtraBars.Ribbon.RibbonPageGroup>("ribbonPageGroupEtherCAT"), home.Groups.Cast<DevExpress.XtraBars.Ribbon.RibbonPageGroup>());
                Assert.True(window.Field<BarItem>("barButtonItemECATMonitor").Enabled);
                Assert.True(window.Field<BarItem>("barButtonItemECATDiagHistory").Enabled);

                // The panel is filled when the loads that follow the connect complete.
                Func<Dictionary<string, string>> read = () => window.Field<ListView>("listViewDeviceInfo").Items.Cast<ListViewItem>()
                    .Where(i => i.SubItems.Count > 1).GroupBy(i => i.Text).ToDictionary(g => g.Key, g => g.First().SubItems[1].Text);
                // Rows without a value column are skipped, and duplicate labels collapse to their
                // first row so ToDictionary cannot throw; the wait ends when Station alias
                // appears.
                Assert.True(window.Until(() => read().ContainsKey("Station alias")));
                var info = read();
                Assert.Equal("SERVO2 EtherCAT Drive", info["Model name"]);
                Assert.Equal("0x00020001", info["Type"]);
                Assert.Equal("2.10", info["Version"]);
                Assert.Equal("1001", info["Station address"]);
                Assert.Equal("2", info["Station alias"]);
            }
        }

        [Fact]
        public void MonitorShowsTheDriveStateAsItChanges()
        {
            using (var window = Connect())
            {
                window.Click("barButtonItemECATMonitor");
                var monitor = window.Document<SubFormEtherCATMonitor>();
                // The labels are filled by the monitor's polling, so each is awaited rather than
                // read once.
                Assert.True(window.Until(() => SubForms.Field<Label>(monitor, "labelStateMachineValue").Text == "Operational"));
                Assert.True(window.Until(() => SubForms.Field<Label>(monitor, "labelSync").Text == "DC Sync"));
                Assert.Equal("1", SubForms.Field<Label>(monitor, "labelModeOfOpValue").Text);
                Assert.Equal("Profile Position", SubForms.Field<ToolTip>(monitor, "toolTipECAT").GetToolTip(SubForms.Field<Label>(monitor, "labelModeOfOpValue")));
                Assert.Equal("Position Actual Value", SubForms.Field<Label>(monitor, "labelReleateObject2").Text);
                // Each word is shown by a user control whose inner textBoxValue holds the hex
                // text.
                Func<string, string> word = name => SubForms.Field<TextBox>(SubForms.Field<UserControl>(monitor, name), "textBoxValue").Text;
                Assert.True(window.Until(() => word("uC16bitDataStatusWord") == "0x0631"));   // ready to switch on

                // Servo on and a move: the words, the outputs and the actual position follow the axis.
                Write(window, "OBJ_COMMAND", CmdTorqueEnable);
                Write(window, "OBJ_GOUTPUT", 0x01);
                // Controlword and statusword are required in one check, so a display that has
                // updated only one of them does not pass.
                Assert.True(window.Until(() => word("uC16bitDataControlWord") == "0x000F" && word("uC16bitDataStatusWord") == "0x0637"));
                Assert.True(window.Until(() => word("uC16bitDataDigitalOutputMini") == "0x00010000"));
                Write(window, "OBJ_COMMAND", CmdAbsolute);
                // Any nonzero actual position shows the move has begun; the exact position is not
                // checked.
                Assert.True(window.Until(() => SubForms.Field<TextBox>(monitor, "textReleateObject2").Text != "0"));

                // An emergency stop: the error code with its text.
                Write(window, "OBJ_COMMAND", CmdQuickStop);
                Assert.True(window.Until(() => SubForms.Field<TextBox>(monitor, "textBoxErrorCode").Text == "0xFF0F"));
                Assert.Contains("Emergency Stop", SubForms.Field<ToolTip>(monitor, "toolTipECAT").GetToolTip(SubForms.Field<TextBox>(monitor, "textBoxErrorCode")));
                Write(window, "OBJ_COMMAND", CmdStoAck);
                Write(window, "OBJ_COMMAND", CmdAlarmReset);
                Assert.True(window.Until(() => SubForms.Field<TextBox>(monitor, "textBoxErrorCode").Text == "0"));

                // Homing mode: its own objects.
                Write(window, "OBJ_MODE_OP", 6);
                Assert.True(window.Until(() => SubForms.Field<Label>(monitor, "labelModeOfOpValue").Text == "6"));
                Assert.Equal("Homing Method", SubForms.Field<Label>(monitor, "labelReleateObject0").Text);
                // Restores mode 1, output 0 and torque off, so the later tests that share this
                // drive start from the state this test found.
                Write(window, "OBJ_MODE_OP", 1);
                Write(window, "OBJ_GOUTPUT", 0);
                Write(window, "OBJ_COMMAND", CmdTorqueDisable);
            }
        }

        /// <summary>
        /// Motion Test's controls are off while the master runs the drive (SAFEOP or OP, as the
        /// open Monitor reads it), also when the bus gets there after Motion Test has opened.
        /// </summary>
        [Fact]
        public void MotionTestIsOffWhileTheNetworkIsBusy()
        {
            using (var window = Connect())
            {
                // The Monitor's watch must report Status_ESM 1 before Motion Test opens, so Motion
                // Test starts from the state just written.
                Assert.True(EtherCAT.Comm.Command_ECAT_WriteECATRegister(0x0120, new byte[] { 1 }));
                window.Click("barButtonItemECATMonitor");
                Assert.True(window.Until(() => EtherCAT.bUpdateECATMonitorWatchList && EtherCAT.Status_ESM == 1));
                window.Click("barButtonItemShowMotionTest");
                Button move = SubForms.Field<Button>(window.Document<USBTools.SubFormMotionTest>(), "buttonABSMove");
                Assert.True(window.Until(() => VCPComm_Manager.Instance.bUpdateMotionTestWatch));
                Assert.True(move.Enabled);

                // Changed after Motion Test is open: the button must turn off without reopening
                // it.
                Assert.True(EtherCAT.Comm.Command_ECAT_WriteECATRegister(0x0120, new byte[] { 8 }));
                Assert.True(window.Until(() => !move.Enabled));
            }
        }

        [Fact]
        public void ObjectListShowsTheDriveDictionaryAndRereadsRows()
        {
            using (var window = Connect())
            {
                window.Click("barButtonItemECATObjectList");
                var tree = SubForms.Field<TreeList>(window.Document<SubFormEtherCATObjectList>(), "treeListEtherCATObjects");
                // Waits for both nodes and values; Pump then lets pending updates reach the cells
                // before Rows reads them.
                Assert.True(window.Until(() => tree.Nodes.Count > 0 && EtherCAT.ECATObjects.ValueLoaded));
                window.Pump(100);
                List<string> rows = Rows(tree);
                // Columns are index or sub-index, name, value and hex value; e.g. Statusword 1585
                // is 0x0631.
                Assert.Contains("0x1008|Device name|SERVO2 EtherCAT Drive|SERVO2 EtherCAT Drive", rows);
                Assert.Contains("Subindex 2|    Product code|131073|0x00020001", rows);
                Assert.Contains("0x6041|Statusword|1585|0x0631", rows);

                // The drive's walk gives the objects of the ESI, sub-index by sub-index.
                var esi = EtherCATESIFile.LoadObjectDictionary(Esi, 0x00020001, 1);
                // The same objects in the same order, and the same sub-indices with name and
                // access, as the ESI entry for product 0x00020001, revision 1.
                Assert.Equal(esi.Select(o => o.ID), EtherCAT.ECATObjects.ObjectsInfo.Select(o => o.ID));
                Assert.Equal(esi.SelectMany(o => o.SubObjects).Select(s => s.ID + ":" + s.SubIndex + s.Name + s.Access),
                    EtherCAT.ECATObjects.ObjectsInfo.SelectMany(o => o.SubObjects).Select(s => s.ID + ":" + s.SubIndex + s.Name + s.Access));

                // Enter re-reads the selected row; Refresh reloads them all.
                ushort result = 0;
                // Written straight to the drive, bypassing the list, so the next asserts can tell
                // a cached cell from one that was read again.
                Assert.True(EtherCAT.Comm.Command_ECAT_WriteObjectBuffer(0x6040, 0, ref result, BitConverter.GetBytes((ushort)0x000F)));
                Assert.Equal(0, result);
                Assert.Contains("0x6041|Statusword|1585|0x0631", Rows(tree));
                SelectRow(tree, "0x6041");
                Assert.Contains("0x6041|Statusword|1591|0x0637", Rows(tree));
                // Enter read only the 0x6041 row again; the controlword row keeps its old 0x0006
                // until Refresh.
                Assert.Contains("0x6040|Controlword|6|0x0006", Rows(tree));
                window.Document<SubFormEtherCATObjectList>().GetType().GetMethod("menuitemECATObjectListRefresh_Click", Members)
                    .Invoke(window.Document<SubFormEtherCATObjectList>(), new object[] { null, EventArgs.Empty });
                Assert.True(window.Until(() => Rows(tree).Contains("0x6040|Controlword|15|0x000F")));
                // Sets the controlword back to 0x0006, the value the list showed before, for the
                // tests that share the drive.
                Assert.True(EtherCAT.Comm.Command_ECAT_WriteObjectBuffer(0x6040, 0, ref result, BitConverter.GetBytes((ushort)0x0006)));
            }
        }

        [Fact]
        public void ObjectListComesFromTheEsiWhenNotLoadedFromTheDevice()
        {
            using (var window = Connect(objectsFromDevice: false))
            {
                window.Click("barButtonItemECATObjectList");
                var tree = SubForms.Field<TreeList>(window.Document<SubFormEtherCATObjectList>(), "treeListEtherCATObjects");
                Assert.True(window.Until(() => tree.Nodes.Count > 0 && EtherCAT.ECATObjects.ValueLoaded));
                window.Pump(100);
                Assert.False(StorageEtherCATObjects.LoadObjectInfofromDevice);
                // One top-level node per ESI object.
                Assert.Equal(EtherCATESIFile.LoadObjectDictionary(Esi, 0x00020001, 1).Count, tree.Nodes.Count);
                Assert.Contains("0x1C32|SM output parameter|10|", Rows(tree));
                Assert.Contains("Subindex 10|    Sync0 cycle time|10000000|0x00989680", Rows(tree));
            }
        }

        [Fact]
        public void NetworkStatusShowsPortLampsAndCounters()
        {
            using (var window = Connect())
            {
                window.Click("barButtonItemECATNetworkStatus");
                var status = window.Document<SubFormEtherCATNetworkStatus>();
                // Counter 3 reading 1 marks the page as loaded; the lamps and all ten counters are
                // then read once.
                Assert.True(window.Until(() => SubForms.Field<TextBox>(status, "textBoxErrorCounter3").Text == "1"));
                // Port 0 has the master's cable; port 1 is open, its loop closed.
                Assert.Equal(new[] { true, false, true, false, true, false },
                    new[] { "m_bPort0Link", "m_bPort0Loop", "m_bPort0Comm", "m_bPort1Link", "m_bPort1Loop", "m_bPort1Comm" }.Select(f => SubForms.Field<bool>(status, f)));
                Assert.Equal(new[] { "0", "0", "1", "1", "0", "0", "0", "0", "0", "0" },
                    Enumerable.Range(0, 10).Select(i => SubForms.Field<TextBox>(status, "textBoxErrorCounter" + i).Text));
            }
        }

        [Fact]
        public void DiagnosisHistoryListsMessagesNewestFirst()
        {
            using (var window = Connect())
            {
                // Once the drive is in OP, so that the alarm is its newest event.
                byte[] al = null;
                // Polls register 0x0130 until it reads 8, so the alarm raised next is newer than
                // the state change.
                Assert.True(window.Until(() => EtherCAT.Comm.Command_ECAT_ReadECATRegister(0x0130, 1, out al) && al[0] == 8));
                Write(window, "OBJ_COMMAND", CmdQuickStop);
                window.Pump(100);
                Write(window, "OBJ_COMMAND", CmdStoAck);
                Write(window, "OBJ_COMMAND", CmdAlarmReset);

                window.Click("barButtonItemECATDiagHistory");
                var list = SubForms.Field<ListView>(window.Document<SubFormDiagnosisHistory>(), "listViewDiagnosis");
                Assert.True(window.Until(() => list.Items.Count > 0));
                var rows = list.Items.Cast<ListViewItem>().ToList();
                // Newest first: row 0 is the Emergency Stop just raised, shown as Error with image
                // 2.
                Assert.Equal("Error", rows[0].Text);
                Assert.Equal(2, rows[0].ImageIndex);
                Assert.Equal("(0x800F) Alarm: Emergency Stop", rows[0].SubItems[2].Text);
                Assert.True(DateTime.Now - DateTime.Parse(rows[0].SubItems[1].Text) < TimeSpan.FromMinutes(5));
                // Index of the first row whose message ends with the text, or -1 when none does; a
                // smaller index means a newer event.
                Func<string, int> at = text => rows.FindIndex(r => r.SubItems[2].Text.EndsWith(text));
                Assert.True(at("State changed to Operational") < at("State changed to Pre-Operational"));
                Assert.True(at("State changed to Pre-Operational") < at("Power on"));
                // Unlike the newest row's wall-clock time, the Power on row's time is relative.
                Assert.EndsWith("after power on", rows[at("Power on")].SubItems[1].Text);
                Assert.True(at("Power on") < at("Alarm: Over Load"));
                Assert.Equal("Warning", rows[at("Warning: Low Voltage")].Text);
                // The encoder alarm is the oldest entry, so it is the last row.
                Assert.Equal(rows.Count - 1, at("Alarm: Encoder Connection Error"));
            }
        }

        [Fact]
        public void EfwConverterWritesTheHeaderBeforeTheFirmware()
        {
            string folder = Path.Combine(device.Workdir, "efw");
            Directory.CreateDirectory(folder);
            string source = Path.Combine(folder, "fw.bin");
            File.WriteAllBytes(source, new byte[] { 0x01, 0xFF, 0x10 });
            string output = null;
            using (var window = new MainWindow(device))
            using (var acting = new Timer { Interval = 50 })
            {
                // Runs on the UI thread while the converter's dialog is modal; it returns until
                // the form appears, then stops itself so it acts only once.
                acting.Tick += delegate
                {
                    var form = Application.OpenForms.OfType<FormEfwFwConverter>().FirstOrDefault();
                    if (form == null)
                    {
                        return;
                    }
                    acting.Stop();
                    SubForms.Field<TextBox>(form, "textBoxSrcFilePath").Text = source;
                    SubForms.Field<ListBox>(form, "listBoxDeviceDesc").SelectedIndex = 1;
                    SubForms.Field<RadioButton>(form, "radioButtonFiletype0").Checked = true;
                    // The output path is read from the dialog's own boxes before converting, so
                    // the test finds the file wherever the dialog puts it.
                    output = Path.Combine(SubForms.Field<TextBox>(form, "textBoxOutPath").Text, SubForms.Field<TextBox>(form, "textBoxOutFilename").Text);
                    SubForms.Field<Button>(form, "buttonConvert").PerformClick();
                    form.Close();
                };
                acting.Start();
                // The converter's button is hidden; its handler is called as the ribbon would.
                window.Call("barButtonItemConvertEFW_ItemClick", window.Form, new ItemClickEventArgs(window.Field<BarItem>("barButtonItemConvertFirmware")));
                Assert.Equal(new[] { "The file was converted successfully." }, window.Messages);
            }
            byte[] efw = File.ReadAllBytes(output);
            // A 256-byte header, then the three firmware bytes unchanged, which the last assert
            // checks from offset 256.
            Assert.Equal(256 + 3, efw.Length);
            // The first five little-endian words: 256, 1, then three values that the header test
            // below shows are GetBytes' first three arguments in order; the fourth, 3, equals the
            // firmware's length.
            Assert.Equal(new uint[] { 256, 1, 0x10101, 3, ~0x110u }, Enumerable.Range(0, 5).Select(i => BitConverter.ToUInt32(efw, 4 * i)));
            // Here the name field at offset 20 holds "fw" followed by a zero byte.
            Assert.Equal("fw\0", System.Text.Encoding.UTF8.GetString(efw, 20, 3));
            Assert.Equal(new byte[] { 0x01, 0xFF, 0x10 }, efw.Skip(256));
        }
    }

    /// <summary>The rules the EtherCAT view rests on: ESI parsing, the efw header, object types, port status bits.</summary>
    public class EtherCATRulesTests
    {
        static string Esi
        {
            get { return new ResourceManager("OptionEtherCAT.Properties.Resources", typeof(EtherCATESIFile).Assembly).GetString("FILE_EtherCAT_ESI"); }
        }

        [Fact]
        public void EsiGivesTheDeviceOfThatProductAndRevision()
        {
            var objects = EtherCATESIFile.LoadObjectDictionary(Esi, 0x00020001, 1);
            EtherCATObjectInfo sm = objects.Single(o => o.ID == 0x1C32);
            Assert.Equal(10, sm.MaxSubIndex);
            // MaxSubIndex is 10 but only five sub-objects exist: the sub-indices the ESI defines
            // are kept, with the gaps between them.
            Assert.Equal(new byte[] { 1, 2, 4, 5, 10 }, sm.SubObjects.Select(s => s.SubIndex));
            Assert.Equal(0x10F, objects.Single(o => o.ID == 0x1C12).SubObjects[0].Access);       // read, write in PreOP, backup
            Assert.Equal(0x7F, objects.Single(o => o.ID == 0x6060).Access);                        // read, write always, RxPDO
            Assert.Equal(0x87, objects.Single(o => o.ID == 0x6041).Access);                        // read only, TxPDO
            Assert.Equal(OBJ_DATA_TYPE.TYPE_VISIBLE_STRING, objects.Single(o => o.ID == 0x1008).DataType);
            // A revision the ESI lacks and text that is not XML both give an empty list rather
            // than an exception.
            Assert.Empty(EtherCATESIFile.LoadObjectDictionary(Esi, 0x00020001, 2));
            Assert.Empty(EtherCATESIFile.LoadObjectDictionary("not xml", 0x00020001, 1));
            Assert.Equal("Alarm: Emergency Stop", EtherCATESIFile.LoadDiagnosisHistory(Esi, 0x00020001, 1)[0x800F]);
        }

        [Fact]
        public void EfwHeaderCutsTheNameAt128BytesWithNoTerminator()
        {
            byte[] header = EtherCATEfwFile.FW_HEADER.GetBytes(0x121, 2, 0xFFFFFFFE, new string('n', 130));
            Assert.Equal(new uint[] { 256, 1, 0x121, 2, 0xFFFFFFFE }, Enumerable.Range(0, 5).Select(i => BitConverter.ToUInt32(header, 4 * i)));
            // The name field is 128 bytes at offset 20, so the 130-character name loses two; 20 +
            // 128 = 148, and every byte from there on is zero, with no terminator inside the
            // field.
            Assert.Equal(new string('n', 128), System.Text.Encoding.UTF8.GetString(header, 20, 128));
            Assert.All(header.Skip(148), b => Assert.Equal(0, b));
        }

        [Fact]
        public void ObjectTypesConvertFromEsiNamesAndCoeCodes()
        {
            // Each ESI type name is converted to a code and back; REAL comes back as TYPE_DEFAULT.
            Assert.Equal(OBJ_DATA_TYPE.TYPE_SIGNED32, EtherCATObjectBase.ConvertType(EtherCATObjectBase.ConvertType("DINT")));
            Assert.Equal(OBJ_DATA_TYPE.TYPE_VISIBLE_STRING, EtherCATObjectBase.ConvertType(EtherCATObjectBase.ConvertType("STRING(21)")));
            Assert.Equal(OBJ_DATA_TYPE.TYPE_DEFAULT, EtherCATObjectBase.ConvertType(EtherCATObjectBase.ConvertType("REAL")));
            var word = new EtherCATObjectInfo(0x6040);
            word.UpdateObjectInfo("Controlword", 3, 16, 0x3F);
            word.UpdateValueBuffer(new byte[] { 0xFF, 0xFF });
            // With these info values the two 0xFF bytes read as a signed -1, while ToHexString
            // shows the raw 0xFFFF.
            Assert.Equal("-1", word.ToString());
            Assert.Equal("0xFFFF", word.ToHexString());
        }

        [Fact]
        public void PortStatusTakesLoopAndCommFromTheBitsOfItsPort()
        {
            // Each counter byte is its offset plus one, so a value names its offset: Invalid 3 and
            // RxError 4 come from offsets 2 and 3, Fowarded 10 from offset 9, LinkLost 18 from
            // offset 17.
            byte[] counters = Enumerable.Range(0, 20).Select(i => (byte)(i + 1)).ToArray();
            var port1 = new ECATPortStatus();
            port1.Update(1, 0x20, 0x0C, counters);     // link, loop and comm of port 1
            Assert.Equal(new object[] { true, true, true, (byte)3, (byte)4, (byte)10, (byte)18 },
                new object[] { port1.Link, port1.Loop, port1.Comm, port1.Invalid, port1.RxError, port1.Fowarded, port1.LinkLost });
            // With only port 0's bits set, port 1 reports no link, loop or comm.
            port1.Update(1, 0x10, 0x03, counters);     // port 0's bits only
            Assert.Equal(new[] { false, false, false }, new[] { port1.Link, port1.Loop, port1.Comm });
        }
    }
}
