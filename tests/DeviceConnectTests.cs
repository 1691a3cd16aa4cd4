using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using USB_VCP_V1;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's own code joining the drive stand-in as the program does (FormMain.ConnectDevice),
    /// then one job each. The manager is a singleton: every test connects and disconnects.
    /// </summary>
    [Collection(DeviceFixture.Collection)]
    public class DeviceConnectTests : IDisposable
    {
        /// <summary>
        /// Values written to OBJ_COMMAND; 40 is not among them, and the drive rejects it as an
        /// unknown command value.
        /// </summary>
        const int CmdQuickStop = 35, CmdTorqueDisable = 36, CmdTorqueEnable = 37, CmdAlarmReset = 38,
            CmdErrorLogClear = 49, CmdStoAck = 53, CmdAbsolute = 257;

        readonly VCPComm_Manager manager = VCPComm_Manager.Instance;

        public DeviceConnectTests(DeviceFixture device)
        {
            if (manager.IsConnected())
            {
                manager.Close();
            }
            Assert.True(manager.Connect(device.PortPath), "no answer on " + device.PortPath);

            string network;
            Assert.True(manager.Comm.Command_GetNetworkType(out network));
            Assert.Equal("", network);
            Assert.True(manager.LoadProductModelDesc(), "no model_*.xml matches the drive");
            Assert.True(manager.StorageInit());
            Assert.True(manager.CheckFeatures());
            // Object info loads on a queue, and its callback sets the event; the test fails after
            // 10 s instead of hanging.
            var loaded = new ManualResetEventSlim();
            manager.Objects.AddLoadingQueueObjectInfo(loaded.Set);
            Assert.True(loaded.Wait(10000), "object info not loaded");
            manager.StartReadStatus();
            manager.StartLogCollector();
            // The log collector starts before the log level and Hello are sent, so log frames sent
            // in answer are collected.
            manager.Comm.Command_SetLogLevel(PACKET_V1_LOG.LOGLEVEL.WARN);
            manager.Comm.Command_SayHello();
        }

        public void Dispose()
        {
            // The motion watch that a test may have turned on stops first, before status reading
            // stops and the singleton closes.
            manager.bUpdateMotionTestWatch = false;
            manager.StopReadStatus();
            manager.Close();
        }

        ObjectInfo Obj(string name)
        {
            return manager.Objects.FindObject(name);
        }

        byte Write(string name, int value)
        {
            byte result;
            // The flag and the result byte must agree: success exactly when the drive answered
            // RESULT_OK. The byte is returned so tests can assert a specific refusal.
            bool ok = manager.Comm.Command_WriteObject(Obj(name).ID, value, out result);
            Assert.Equal(ok, result == (byte)VCPComm_V1.OBJWRITE_RESULT.RESULT_OK);
            return result;
        }

        static bool Bit(ObjectInfo status, string name, int value)
        {
            // Tests the status bit whose description ends in ": " plus the name; an Offset of 3
            // gives mask 8. A name with no match makes Find return null, and the test throws.
            return (value & (1 << status.BitsComment.Find(c => c.Name.EndsWith(": " + name)).Offset)) != 0;
        }

        [Fact]
        public void ConnectLoadsTheObjectInfoOfTheDrive()
        {
            Assert.True(manager.Objects.Loaded);
            Assert.Equal(StorageObjectsList.ReadObjectListFile().Count, manager.Objects.ObjectsInfo.Count);
            Assert.True(manager.Comm.isCMD_Available_WriteObject2);
            Assert.True(manager.ModelDesc.IsFeatureAvailable("MemoryMap"));

            ObjectInfo target = Obj("OBJ_TARGET_POS");
            Assert.True(target.IsEditable && target.min < 0 && target.max > 0);
            Assert.False(manager.Objects.OBJ_STATUS.IsEditable);
            ObjectInfo resolution = Obj("OBJ_REF_RES");
            int value = 0;
            Assert.True(manager.Comm.Command_ReadObject(resolution.ID, ref value));
            Assert.Equal(resolution.value, value);
        }

        [Fact]
        public void WritesAreCheckedByTheDrive()
        {
            ObjectInfo speed = Obj("OBJ_MOVE_SPD");
            // Each refusal comes from a drive check: range, editability, unknown command, and a
            // move while torque is off, which is why torque is disabled just before the move.
            Assert.Equal((byte)VCPComm_V1.OBJWRITE_RESULT.RESULT_OBJVALUE_OUT_OF_RANGE, Write("OBJ_MOVE_SPD", speed.max + 1));
            Assert.Equal((byte)VCPComm_V1.OBJWRITE_RESULT.RESULT_OBJ_NOT_EDITABLE, Write("OBJ_CUR_POS", 0));
            Assert.Equal((byte)VCPComm_V1.OBJWRITE_RESULT.RESULT_UNKNOWN_CMDVALUE, Write("OBJ_COMMAND", 40));
            Assert.Equal(0, Write("OBJ_COMMAND", CmdTorqueDisable));
            Assert.Equal((byte)VCPComm_V1.OBJWRITE_RESULT.RESULT_TORQUE_DISABLE, Write("OBJ_COMMAND", CmdAbsolute));

            Assert.Equal(0, Write("OBJ_MOVE_SPD", 12345));
            int value = 0;
            Assert.True(manager.Comm.Command_ReadObject(speed.ID, ref value));
            Assert.Equal(12345, value);
        }

        [Fact]
        public void ServoOnAndAnAbsoluteMoveReachTheTargetInPosition()
        {
            Write("OBJ_COMMAND", CmdStoAck);
            Write("OBJ_COMMAND", CmdAlarmReset);
            // These writes put the drive in a known state, and the queue is drained so that only
            // this test's log frames are checked later.
            Write("OBJ_COMMAND", CmdTorqueDisable);
            PACKET_V1_LOG log;
            while (manager.LogPacketQueue.TryDequeue(out log))
            {
            }
            Assert.Equal(0, Write("OBJ_COMMAND", CmdTorqueEnable));

            // The watch list of the motion test: status and the model's position objects.
            ObjectInfo status = manager.Objects.OBJ_STATUS;
            manager.MotionTestWatchList.Clear();
            manager.MotionTestWatchList.SetID(status);
            foreach (PositionStatus position in manager.PositionStatusList)
            {
                manager.MotionTestWatchList.SetID(Obj(position.Obj));
            }
            // The loop below reads only the cached value fields, so it depends on this watch to
            // keep status and positions current.
            manager.bUpdateMotionTestWatch = true;

            int start = 0;
            Assert.True(manager.Comm.Command_ReadObject(Obj("OBJ_CUR_POS").ID, ref start));
            // The target is 20000 beyond the current position, so the move always has length.
            int target = start + 20000;
            Assert.Equal(0, Write("OBJ_TARGET_POS", target));
            Assert.Equal(0, Write("OBJ_MOVE_SPD", 100000));
            Assert.Equal(0, Write("OBJ_POS_ACCR", 1000000));
            Assert.Equal(0, Write("OBJ_POS_DECR", 1000000));
            Assert.Equal(0, Write("OBJ_MODE_OP", 1));
            Assert.Equal(0, Write("OBJ_COMMAND", CmdAbsolute));

            bool motioning = false;
            DateTime due = DateTime.Now.AddSeconds(5);
            // Polls every 20 ms for up to 5 s until In-Position is set at the target, noting any
            // Motioning so that a move that jumps straight to the target fails.
            while (!(Bit(status, "In-Position", status.value) && Obj("OBJ_CUR_POS").value == target) && DateTime.Now < due)
            {
                motioning |= Bit(status, "Motioning", status.value);
                Thread.Sleep(20);
            }
            Assert.True(motioning, "the move took no time");
            Assert.Equal(target, Obj("OBJ_CUR_POS").value);
            Assert.Equal(target, Obj("OBJ_ACT_POS").value);
            Assert.True(Bit(status, "In-Position", status.value) && Bit(status, "Torque Enabled", status.value));
            Assert.False(Bit(status, "Motioning", status.value));

            var messages = new List<string>();
            while (manager.LogPacketQueue.TryDequeue(out log))
            {
                messages.Add(log.TranslatedMessage);
            }
            // The drive logs the earlier torque enable write, and the library translates it.
            Assert.Contains(messages, m => m.EndsWith("[OBJ] ID: 1 = 37 - (OBJ_COMMAND: Torque Enable)"));
            Write("OBJ_COMMAND", CmdTorqueDisable);
        }

        [Fact]
        public void ErrorHistoryIsReadUntilItsEnd()
        {
            var codes = ReadErrorHistory();
            Assert.NotEmpty(codes);
            Assert.All(codes, code => Assert.NotEqual("", manager.LogTranslator.TranslateErrorCodeMessage(code)));

            int emergencyStop;
            Assert.True(manager.Objects.OBJ_ERR_CODE.GetKey("Emergency Stop", out emergencyStop));
            Assert.Equal(0, Write("OBJ_COMMAND", CmdQuickStop));
            // The quick stop puts Emergency Stop ahead of all older entries; while that alarm is
            // on, a move is refused.
            Assert.Equal(new[] { emergencyStop }.Concat(codes), ReadErrorHistory());
            Assert.Equal((byte)VCPComm_V1.OBJWRITE_RESULT.RESULT_ALARM_ON, Write("OBJ_COMMAND", CmdAbsolute));

            Assert.Equal(0, Write("OBJ_COMMAND", CmdErrorLogClear));
            Assert.Empty(ReadErrorHistory());
            // Clears the alarm left by the quick stop so later tests can move the drive.
            Write("OBJ_COMMAND", CmdStoAck);
            Write("OBJ_COMMAND", CmdAlarmReset);
        }

        List<int> ReadErrorHistory()
        {
            var codes = new List<int>();
            byte index = 0, type;
            ushort code;
            TimeSpan lifetime;
            uint powerOn;
            uint[] data;
            // Reads from index 0 upward until the drive reports no entry; an empty history gives
            // an empty list.
            while (manager.Comm.Command_GetErrorCodeHistory(ref index, out type, out code, out lifetime, out powerOn, out data))
            {
                codes.Add(code);
                index++;
            }
            return codes;
        }

        [Fact]
        public void MemoryRegionsAreListedReadAndAnalysed()
        {
            Assert.True(manager.MemoryMap.ReadMemoryMapInfo());
            // Maps each region type to an object that the region's analyser must list among its
            // parameters.
            var records = new Dictionary<uint, string> { { 1, "OBJ_MOVE_SPD" }, { 2, "OBJ_LTR_TIME1" } };
            foreach (uint mapType in records.Keys)
            {
                MemoryMapInfo map = manager.MemoryMap.MapList.Find(m => m.Maptype == mapType);
                Assert.NotNull(map);
                // Selecting a region starts its read; Loaded is polled every 20 ms for up to 10 s.
                manager.MemoryMap.SelectMemoryMap(map.Name);
                DateTime due = DateTime.Now.AddSeconds(10);
                while (!map.Loaded && DateTime.Now < due)
                {
                    Thread.Sleep(20);
                }
                Assert.True(map.Loaded, map.Name + " not read");

                MemoryContentAnalyzer content = MemoryContentManager.Find(map.Maptype, map.Buffer);
                Assert.NotNull(content);
                Assert.Contains(content.Parameters, p => p.ID == Obj(records[mapType]).ID);
                if (mapType == 1)
                {
                    // The valid page's count; the other page is erased, all one-bits.
                    int page = BitConverter.ToUInt32(map.Buffer, 0) == 0 ? 0 : map.Buffer.Length / 2;
                    // page is 0 when the first word is 0, otherwise half the buffer: for 4096
                    // bytes with a non-zero first word, the count is read at 2052.
                    Assert.Equal(BitConverter.ToUInt32(map.Buffer, page + 4).ToString(), content.Info["Page Transfer Count"]);
                }
            }
        }
    }
}
