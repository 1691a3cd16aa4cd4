// Stand-in for the drive (a device, not rebuilt; see Program.cs). Its EtherCAT part, on a drive
// started as ECAT: the object dictionary (0x91 walk, 0x92 descriptions, 0x94 read, 0x95 write),
// the watch (0x96), the ESC registers (0x97 read, 0x98 write) and the "Event History Area" memory
// region of its diagnosis messages. The dictionary is the program's own ESI text (FILE_EtherCAT_ESI,
// read from the built OptionEtherCAT.dll): stored objects start from their DefaultData, the others
// are the drive's own state (CiA-402 words and modes, positions and speeds, inputs and outputs).
// 0x1010:01 "save" keeps the backed-up values, 0x1011:01 "load" puts their defaults back.
//
// The EtherCAT master is not simulated beyond this: on the first EtherCAT request the master
// takes the link on port 0, sets the station address and asks for OP through the AL control
// register (0x0120); the drive then steps up one state a second, INIT, PREOP, SAFEOP, OP. A write
// of 0x0120 (0x98) asks for another state. On every 10 ms cycle in SAFEOP or OP it counts its
// sync event intervals (0x2023). Events (power on, state changes, the drive's alarms and warnings)
// go into the ring of the Event History Area; their time is nanoseconds since power-on before the
// distributed clock runs (below SAFEOP) and DC system time (ns since 2000-01-01) after.
//
// Access results (0x94/0x95 byte 7): 0 done, 1 no such object, 2 read only, 3 not writable in this
// state, 4 value refused, 5 wrong length.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Xml;

namespace DriveStandIn
{
    sealed class EcatEntry
    {
        public ushort Index;
        public byte Sub;
        public byte MaxSub;             // sub 0 of a record: its highest sub-index
        public string Name;
        public ushort Type;             // CoE type code: 2/3/4 signed, 5/6/7 unsigned, 9 string
        public ushort Bits;
        public ushort Access;
        public byte[] Data;             // the stored value
        public byte[] Default;
        public DeviceObject Object;     // the drive's own object this entry is
        public Func<long> Live;         // a value computed from the drive's state
        public Func<long, byte> Set;    // a write that acts on the drive's state

        public int Size { get { return Bits / 8; } }
    }

    partial class Drive
    {
        const ushort AccessRead = 0x07, AccessWrite = 0x38, AccessBackup = 0x100;
        const byte AccessOk = 0, NoObject = 1, ReadOnly = 2, WrongState = 3, Refused = 4, WrongLength = 5;
        const byte Init = 1, Preop = 2, Safeop = 4, Op = 8;
        const uint SaveSignature = 0x65766173, LoadSignature = 0x64616F6C, ClearSignature = 0x00726C63;
        const int RegStation = 0x0010, RegAlias = 0x0012, RegDlStatus = 0x0110, RegAlControl = 0x0120, RegAlStatus = 0x0130,
            RegRxErrors = 0x0300, RegLostLink = 0x0310;
        const ushort StationAddress = 1001, StationAlias = 2;
        const int CycleMilliseconds = 10, StepMilliseconds = 1000;
        const int HistorySlots = 45, HistoryItem = 11, HistoryVariables = 12, HistoryStorage = 32;
        const ushort TextPowerOn = 0x0100, TextState = 0x0200, TextWarning = 0x4000, TextAlarm = 0x8000;
        static readonly DateTime DcEpoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        readonly SortedDictionary<uint, EcatEntry> dictionary = new SortedDictionary<uint, EcatEntry>();
        readonly Dictionary<EcatEntry, byte[]> saved = new Dictionary<EcatEntry, byte[]>();
        readonly byte[] esc = new byte[0x1000];
        Region eventHistory;
        Timer cycle;
        bool masterStarted;
        long nextStep;
        HistoryEntry lastAlarm, lastWarning;
        long lastCycle;
        int eventCount, missed, overlapped;
        long intervalSum, intervalMin, intervalMax;

        partial void StartNetwork()
        {
            if (Network != "ECAT")
            {
                return;
            }
            Assembly option = Assembly.Load("OptionEtherCAT");
            LoadDictionary(new ResourceManager("OptionEtherCAT.Properties.Resources", option).GetString("FILE_EtherCAT_ESI"));

            Entry(0x603F, 0).Live = () => errorCode != 0 ? 0xFF00 | errorCode : 0;
            Entry(0x6040, 0).Live = () => ControlWord();
            Entry(0x6040, 0).Set = value => (value & 0x80) != 0 ? Command(CmdAlarmReset) : Command((value & 0x0F) == 0x0F ? CmdTorqueEnable : CmdTorqueDisable);
            Entry(0x6041, 0).Live = () => StatusWord();
            Entry(0x6060, 0).Object = Obj("OBJ_MODE_OP");
            Entry(0x6061, 0).Live = () => Get("OBJ_MODE_OP");
            Entry(0x6064, 0).Object = Obj("OBJ_ACT_POS");
            Entry(0x606C, 0).Object = Obj("OBJ_CUR_VEL");
            Entry(0x607A, 0).Object = Obj("OBJ_TARGET_POS");
            Entry(0x6081, 0).Object = Obj("OBJ_MOVE_SPD");
            Entry(0x6098, 0).Object = Obj("OBJ_HOME_METHOD");
            Entry(0x6099, 1).Object = Obj("OBJ_HOME_SEARCH");
            Entry(0x6099, 2).Object = Obj("OBJ_HOME_MOVE");
            Entry(0x60F4, 0).Object = Obj("OBJ_POS_ERR");
            Entry(0x60FD, 0).Live = () => DigitalInputs();
            Entry(0x60FE, 1).Live = () => (Get("OBJ_GOUTPUT") << 16) | (torque ? 0 : 1);   // bit 0: brake set while the servo is off
            Entry(0x60FE, 1).Set = value => Command(Obj("OBJ_GOUTPUT"), (int)(value >> 16) & 0x1FF);
            Entry(0x1010, 1).Set = value => value == SaveSignature ? SaveParameters() : Refused;
            Entry(0x1011, 1).Set = value => value == LoadSignature ? LoadDefaults() : Refused;
            Entry(0x2023, 1).Set = value => value == ClearSignature ? ClearTiming() : Refused;
            Entry(0x2023, 8).Live = () => missed;
            Entry(0x2023, 9).Live = () => overlapped;
            Entry(0x2023, 10).Live = () => SyncType == 2 ? Average() : 0;
            Entry(0x2023, 11).Live = () => SyncType == 2 ? intervalMin : 0;
            Entry(0x2023, 12).Live = () => SyncType == 2 ? intervalMax : 0;
            Entry(0x2023, 15).Live = () => SyncType == 1 ? Average() : 0;
            Entry(0x2023, 16).Live = () => SyncType == 1 ? intervalMin : 0;
            Entry(0x2023, 17).Live = () => SyncType == 1 ? intervalMax : 0;
            SaveParameters();

            // Power-on: the cable to the master is plugged into port 0; port 1 is open (loop closed).
            PutRegister(RegAlias, StationAlias);
            esc[RegDlStatus] = 0x11;        // PDI operational, link on port 0
            esc[RegDlStatus + 1] = 0x04;    // port 1 loop closed
            esc[RegAlControl] = Init;
            esc[RegAlStatus] = Init;

            eventHistory = AddRegion(0, 0x0801E000, HistoryStorage + HistorySlots * HistoryItem, 0, "Event History Area");
            byte[] m = eventHistory.Data;
            m[0] = 0x55;
            m[1] = 0xAA;
            m[2] = m[3] = 0;
            m[4] = 2;                       // version
            m[5] = 0;                       // storage type
            Buffer.BlockCopy(BitConverter.GetBytes((ushort)m.Length), 0, m, 6, 2);
            m[8] = HistoryStorage;
            m[9] = HistoryVariables;
            m[10] = HistoryItem;
            m[11] = HistorySlots;
            m[HistoryVariables] = m[HistoryVariables + 1] = m[HistoryVariables + 2] = 0;
            // Alarms and warnings from before this power-on, dated by the lifetime counter then.
            uint lifetime = (uint)Obj("OBJ_LTR_TIME1").Value;
            foreach (HistoryEntry entry in errors.Concat(warnings).OrderBy(h => h.Lifetime))
            {
                bool alarmEntry = errors.Contains(entry);
                AddEvent((ushort)((alarmEntry ? TextAlarm : TextWarning) | entry.Code), (byte)(alarmEntry ? 2 : 1),
                    SystemTime(DateTime.UtcNow.AddSeconds(-(double)(lifetime - entry.Lifetime))));
            }
            lastAlarm = errors.FirstOrDefault();
            lastWarning = warnings.FirstOrDefault();
            AddEvent(TextPowerOn, 0, EventTime());
            AddEvent((ushort)(TextState | Init), 0, EventTime());
            AddFirmwareArea();

            cycle = new Timer(state => Cycle(), null, CycleMilliseconds, CycleMilliseconds);
        }

        /// <summary>Reads the objects of the ESI's device: a record gives one entry per sub-index.</summary>
        void LoadDictionary(string esi)
        {
            var document = new XmlDocument();
            document.LoadXml(esi);
            XmlNode device = document.SelectSingleNode("/EtherCATInfo/Descriptions/Devices/Device");
            foreach (XmlNode o in device.SelectNodes("Profile/Dictionary/Objects/Object"))
            {
                ushort index = Convert.ToUInt16(o["Index"].InnerText.Substring(2), 16);
                string type = o["Type"].InnerText;
                XmlNode record = device.SelectSingleNode("Profile/Dictionary/DataTypes/DataType[Name='" + type + "']");
                if (record == null)
                {
                    AddEntry(index, 0, o["Name"].InnerText, type, o["BitSize"], o["Flags"], o.SelectSingleNode("Info/DefaultData"));
                    continue;
                }
                foreach (XmlNode item in record.SelectNodes("SubItem"))
                {
                    byte sub = byte.Parse(item["SubIdx"].InnerText);
                    string name = item["Name"].InnerText;
                    AddEntry(index, sub, sub == 0 ? o["Name"].InnerText : name, item["Type"].InnerText, item["BitSize"], item["Flags"],
                        o.SelectSingleNode("Info/SubItem[Name='" + name + "']/Info/DefaultData"));
                    Entry(index, 0).MaxSub = sub;
                }
            }
        }

        void AddEntry(ushort index, byte sub, string name, string type, XmlNode bits, XmlNode flags, XmlNode defaultData)
        {
            var e = new EcatEntry { Index = index, Sub = sub, Name = name, Bits = ushort.Parse(bits.InnerText) };
            e.Type = type.StartsWith("STRING") ? (ushort)9 : (ushort)(Array.IndexOf(new[] { "BOOL", "SINT", "INT", "DINT", "USINT", "UINT", "UDINT" }, type) + 1);
            e.Access = AccessRead;
            XmlNode access = flags["Access"];
            if (access.InnerText == "rw")
            {
                XmlAttribute restriction = access.Attributes["WriteRestrictions"];
                e.Access |= restriction == null ? AccessWrite : restriction.Value == "PreOP" ? (ushort)0x08 : (ushort)0x18;
            }
            if (flags["Backup"] != null && flags["Backup"].InnerText == "1")
            {
                e.Access |= AccessBackup;
            }
            if (flags["PdoMapping"] != null)
            {
                e.Access |= flags["PdoMapping"].InnerText == "R" ? (ushort)0x40 : (ushort)0x80;
            }
            e.Data = new byte[e.Size];
            if (defaultData != null)
            {
                string hex = defaultData.InnerText;
                for (int i = 0; i < e.Size && 2 * i < hex.Length; i++)
                {
                    e.Data[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
                }
                e.Default = (byte[])e.Data.Clone();
            }
            dictionary[Key(index, sub)] = e;
        }

        static uint Key(ushort index, byte sub)
        {
            return ((uint)index << 8) | sub;
        }

        EcatEntry Entry(ushort index, byte sub)
        {
            EcatEntry e;
            return dictionary.TryGetValue(Key(index, sub), out e) ? e : null;
        }

        /// <summary>The entry's value as its bytes (little-endian, the size of its type).</summary>
        byte[] Value(EcatEntry e)
        {
            if (e.Object == null && e.Live == null)
            {
                return e.Data;
            }
            byte[] value = new byte[e.Size];
            Buffer.BlockCopy(BitConverter.GetBytes(e.Object != null ? ValueOf(e.Object) : e.Live()), 0, value, 0, e.Size);
            return value;
        }

        /// <summary>A number in bytes of the entry's type, sign-extended for the signed types.</summary>
        static long Number(EcatEntry e, byte[] data)
        {
            byte[] wide = new byte[8];
            Buffer.BlockCopy(data, 0, wide, 0, Math.Min(data.Length, 8));
            long value = BitConverter.ToInt64(wide, 0);
            int shift = 64 - 8 * Math.Min(data.Length, 8);
            return e.Type >= 2 && e.Type <= 4 ? (value << shift) >> shift : value;
        }

        long Read(ushort index, byte sub)
        {
            EcatEntry e = Entry(index, sub);
            return Number(e, Value(e));
        }

        byte AlState { get { return (byte)(esc[RegAlStatus] & 0x0F); } }
        long SyncType { get { return Read(0x1C32, 1); } }

        /// <summary>The write bit of the access flags for the present state.</summary>
        ushort WriteAccess
        {
            get { return AlState == Preop ? (ushort)0x08 : AlState == Safeop ? (ushort)0x10 : AlState == Op ? (ushort)0x20 : (ushort)0; }
        }

        byte Command(int command)
        {
            return Command(Obj("OBJ_COMMAND"), command);
        }

        byte Command(DeviceObject o, int value)
        {
            return WriteValue(o.Id, value) == Result.Ok ? AccessOk : Refused;
        }

        /// <summary>The control word the master sends for the drive's state (CiA-402).</summary>
        int ControlWord()
        {
            return (torque ? 0x000F : 0x0006) | (moving && Get("OBJ_MODE_OP") == 1 ? 0x0010 : 0) | (stopping ? 0x0100 : 0);
        }

        /// <summary>The status word of the drive's state (CiA-402): fault, operation enabled or ready to switch on.</summary>
        int StatusWord()
        {
            DeviceObject o = Obj("OBJ_STATUS");
            int status = Get("OBJ_STATUS");
            int word = alarm ? 0x0018 : torque ? 0x0037 : 0x0031;
            word |= 0x0200;                                                     // remote: the master controls the drive
            word |= warningCode != 0 ? 0x0080 : 0;
            word |= moving ? 0 : 0x0400;                                        // target reached
            word |= (status & (Flag(o, "S/W +Limit", true) | Flag(o, "S/W -Limit", true))) != 0 ? 0x0800 : 0;
            word |= moving && Get("OBJ_MODE_OP") == 1 ? 0x1000 : 0;             // set-point acknowledge
            return word;
        }

        /// <summary>Limit and home switches in bits 0-2, the drive's inputs 1-6 in bits 16-21.</summary>
        int DigitalInputs()
        {
            DeviceObject o = Obj("OBJ_STATUS");
            int status = Get("OBJ_STATUS");
            return ((status & Flag(o, "H/W -Limit Sensor", true)) != 0 ? 1 : 0) | ((status & Flag(o, "H/W +Limit Sensor", true)) != 0 ? 2 : 0)
                | ((status & Flag(o, "Origin Sensor", true)) != 0 ? 4 : 0) | (Get("OBJ_GINPUT") << 16);
        }

        /// <summary>Keeps the values of the backed-up entries.</summary>
        byte SaveParameters()
        {
            foreach (EcatEntry e in dictionary.Values.Where(e => (e.Access & AccessBackup) != 0))
            {
                saved[e] = (byte[])Value(e).Clone();
            }
            return AccessOk;
        }

        /// <summary>Puts the defaults of the backed-up entries back, and keeps them.</summary>
        byte LoadDefaults()
        {
            foreach (EcatEntry e in dictionary.Values.Where(e => (e.Access & AccessBackup) != 0))
            {
                if (e.Object != null)
                {
                    WriteValue(e.Object.Id, e.Object.Default);
                }
                else
                {
                    e.Data = (byte[])e.Default.Clone();
                }
            }
            return SaveParameters();
        }

        byte ClearTiming()
        {
            eventCount = missed = overlapped = 0;
            intervalSum = intervalMin = intervalMax = 0;
            return AccessOk;
        }

        long Average()
        {
            return eventCount > 0 ? intervalSum / eventCount : 0;
        }

        void PutRegister(int offset, ushort value)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, esc, offset, 2);
        }

        /// <summary>The master takes the link on port 0 (restarting it), addresses the drive and asks for OP.</summary>
        void StartMaster()
        {
            if (masterStarted)
            {
                return;
            }
            masterStarted = true;
            esc[RegLostLink]++;
            esc[RegRxErrors + 1]++;         // the frame cut by the restart
            esc[RegDlStatus + 1] |= 0x02;   // communication on port 0
            PutRegister(RegStation, StationAddress);
            esc[RegAlControl] = Op;
            nextStep = clock.ElapsedMilliseconds + StepMilliseconds;
        }

        /// <summary>One 10 ms cycle: the state machine, the sync event intervals, new alarms and warnings.</summary>
        void Cycle()
        {
            lock (sync)
            {
                long now = clock.ElapsedMilliseconds;
                byte wanted = (byte)(esc[RegAlControl] & 0x0F);
                if (wanted != AlState && (wanted == Init || wanted == Preop || wanted == Safeop || wanted == Op) && now >= nextStep)
                {
                    byte next = wanted < AlState ? wanted : (byte)(AlState << 1);
                    esc[RegAlStatus] = next;
                    nextStep = now + StepMilliseconds;
                    AddEvent((ushort)(TextState | next), 0, EventTime());
                }

                long tick = clock.Elapsed.Ticks / 10;   // us
                if (AlState >= Safeop)
                {
                    long interval = tick - lastCycle;
                    eventCount++;
                    intervalSum += interval;
                    intervalMin = eventCount == 1 ? interval : Math.Min(intervalMin, interval);
                    intervalMax = Math.Max(intervalMax, interval);
                    missed += interval > CycleMilliseconds * 1500 ? 1 : 0;
                    overlapped += interval < CycleMilliseconds * 500 ? 1 : 0;
                }
                lastCycle = tick;

                if (errors.Count > 0 && errors[0] != lastAlarm)
                {
                    lastAlarm = errors[0];
                    AddEvent((ushort)(TextAlarm | lastAlarm.Code), 2, EventTime());
                }
                if (warnings.Count > 0 && warnings[0] != lastWarning)
                {
                    lastWarning = warnings[0];
                    AddEvent((ushort)(TextWarning | lastWarning.Code), 1, EventTime());
                }
            }
        }

        static ulong SystemTime(DateTime utc)
        {
            return (ulong)(utc - DcEpoch).Ticks * 100;
        }

        ulong EventTime()
        {
            return AlState >= Safeop ? SystemTime(DateTime.UtcNow) : (ulong)clock.Elapsed.Ticks * 100;
        }

        /// <summary>Writes an event into the slot after the newest one; the ring keeps the last 45.</summary>
        void AddEvent(ushort textId, byte type, ulong time)
        {
            byte[] m = eventHistory.Data;
            int count = m[HistoryVariables];
            int newest = count == 0 ? 0 : (m[HistoryVariables + 1] + 1) % HistorySlots;
            int at = HistoryStorage + newest * HistoryItem;
            Buffer.BlockCopy(BitConverter.GetBytes(textId), 0, m, at, 2);
            m[at + 2] = type;
            Buffer.BlockCopy(BitConverter.GetBytes(time), 0, m, at + 3, 8);
            m[HistoryVariables] = (byte)Math.Min(count + 1, HistorySlots);
            m[HistoryVariables + 1] = (byte)newest;
            m[HistoryVariables + 2]++;
        }

        /// <summary>Description of an object (sub 0 of a record: the record) as 0x91 and 0x92 give it.</summary>
        static Frame Describe(Frame reply, EcatEntry e)
        {
            return reply.Put(4, e.Index).Put(6, e.Sub == 0 ? e.MaxSub : e.Sub).Put(7, e.Type).Put(9, e.Bits).Put(11, e.Access).PutText(13, e.Name);
        }

        /// <summary>The object after the given index; index 0 in the reply ends the walk.</summary>
        [Command(0x91, Network = "ECAT")]
        Frame NextObject(Frame request)
        {
            StartMaster();
            ushort previous = request.U16(4);
            EcatEntry next = dictionary.Values.FirstOrDefault(e => e.Sub == 0 && e.Index > previous);
            return next == null ? new Frame(0x91) : Describe(new Frame(0x91), next);
        }

        [Command(0x92, Network = "ECAT")]
        Frame DescribeObject(Frame request)
        {
            StartMaster();
            EcatEntry e = Entry(request.U16(4), request.U8(6));
            return e == null ? new Frame(0x92).Put(4, NoEcho(request.U16(4))) : Describe(new Frame(0x92), e).Put(6, e.Sub);
        }

        [Command(0x94, Network = "ECAT")]
        Frame ReadEcatObject(Frame request)
        {
            StartMaster();
            var reply = new Frame(0x94).Put(4, request.U16(4)).Put(6, request.U8(6));
            EcatEntry e = Entry(request.U16(4), request.U8(6));
            if (e == null)
            {
                return reply.Put(7, NoObject);
            }
            byte[] value = Value(e);
            return reply.Put(7, AccessOk).Put(8, (ushort)value.Length).Put(10, value);
        }

        /// <summary>A write is checked against the entry's access in the present state and its size, then stored or acted on.</summary>
        [Command(0x95, Network = "ECAT")]
        Frame WriteEcatObject(Frame request)
        {
            StartMaster();
            var reply = new Frame(0x95).Put(4, request.U16(4)).Put(6, request.U8(6));
            EcatEntry e = Entry(request.U16(4), request.U8(6));
            if (e == null)
            {
                return reply.Put(7, NoObject);
            }
            if ((e.Access & AccessWrite) == 0)
            {
                return reply.Put(7, ReadOnly);
            }
            if ((e.Access & WriteAccess) == 0)
            {
                return reply.Put(7, WrongState);
            }
            if (request.U16(8) != e.Size)
            {
                return reply.Put(7, WrongLength);
            }
            byte[] data = new byte[e.Size];
            Buffer.BlockCopy(request.Bytes, 10, data, 0, e.Size);
            if (e.Set != null)
            {
                return reply.Put(7, e.Set(Number(e, data)));
            }
            if (e.Object != null)
            {
                return reply.Put(7, Command(e.Object, (int)Number(e, data)));
            }
            e.Data = data;
            Log(LogDebug, string.Format("[ECAT] 0x{0:X4}:{1} written", e.Index, e.Sub));
            return reply.Put(7, AccessOk);
        }

        /// <summary>AL status, the CiA-402 words, modes, error code, inputs and outputs, and up to ten asked objects.</summary>
        [Command(0x96, Network = "ECAT")]
        Frame WatchEcat(Frame request)
        {
            StartMaster();
            var reply = new Frame(0x96).Put(4, esc[RegAlStatus]).Put(5, (ushort)Read(0x6040, 0)).Put(7, (ushort)Read(0x6041, 0))
                .Put(9, (byte)Read(0x6060, 0)).Put(10, (byte)Read(0x6061, 0)).Put(11, (ushort)Read(0x603F, 0))
                .Put(13, (uint)Read(0x60FD, 0)).Put(17, (uint)Read(0x60FE, 1));
            for (int n = 0; n < 10; n++)
            {
                ushort index = request.U16(4 + 3 * n);
                byte sub = request.U8(6 + 3 * n);
                if (index != 0 && Entry(index, sub) != null)
                {
                    reply.Put(21 + 4 * n, (int)Read(index, sub));
                }
            }
            return reply;
        }

        /// <summary>Reads ESC registers; the reply echoes offset and length (length 0 past the register space).</summary>
        [Command(0x97, Network = "ECAT")]
        Frame ReadRegister(Frame request)
        {
            StartMaster();
            ushort offset = request.U16(4);
            int length = Math.Min((int)request.U8(6), Frame.Size - 7);
            var reply = new Frame(0x97).Put(4, offset);
            if (offset + length > esc.Length)
            {
                return reply;
            }
            Buffer.BlockCopy(esc, offset, reply.Bytes, 7, length);
            return reply.Put(6, (byte)length);
        }

        [Command(0x98, Network = "ECAT")]
        Frame WriteRegister(Frame request)
        {
            StartMaster();
            ushort offset = request.U16(4);
            int length = Math.Min((int)request.U8(6), Frame.Size - 7);
            var reply = new Frame(0x98).Put(4, offset);
            if (offset + length > esc.Length)
            {
                return reply;
            }
            Buffer.BlockCopy(request.Bytes, 7, esc, offset, length);
            return reply.Put(6, (byte)length);
        }
    }
}
