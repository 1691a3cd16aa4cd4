// Stand-in for the drive (a device, not rebuilt; see Program.cs). Its object table and the object
// commands: 0x11 read, 0x12 write, 0x13 reset, 0x14 write2, 0x21 object info, 0x30 watch. The table
// is the program's own objects XML; attributes and limits are derived from it (type, value
// comments, category) plus the drive's own initial values. Answers come from the drive's state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DriveStandIn
{
    sealed class DeviceObject
    {
        public ushort Id;
        public ushort Index;
        public ushort Attribute;
        public string Name;
        public string Category;
        public string Type;
        public int Min;
        public int Max;
        public int Default;
        public int Value;

        /// <summary>Value comments: text to value ("Torque Enable" = 37).</summary>
        public readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        /// <summary>Bit and bit-field comments: text to bit offset ("In-Position" = 12).</summary>
        public readonly Dictionary<string, int> Bits = new Dictionary<string, int>();

        /// <summary>Set for objects whose value is computed from the drive's state when read.</summary>
        public Func<int> Live;
    }

    partial class Drive
    {
        const ushort AttrUpdate = 0x01, AttrReadWrite = 0x02, AttrFixed = 0x20, AttrSave = 0x80;

        /// <summary>Write results, numbered as the protocol's OBJWRITE_RESULT.</summary>
        enum Result : byte
        {
            Ok, NotExist, NotEditable, OutOfRange, UnknownCommand, IncorrectOpMode, ErrChangeOpMode,
            AlarmOn, TorqueDisabled, OverrideFail, RunFail, WrongPosition, WrongSpeed, WrongParams,
            AlreadyExecuted, MotionQueue, DriveCommFailed
        }

        /// <summary>This drive's own initial values and limits: default, min, max.</summary>
        static readonly Dictionary<string, int[]> Initial = new Dictionary<string, int[]>
        {
            { "OBJ_TARGET_POS", new[] { 10000, -100000000, 100000000 } },
            { "OBJ_MOVE_SPD", new[] { 10000, 1, 2500000 } },
            { "OBJ_START_SPD", new[] { 1, 1, 35000 } },
            { "OBJ_POS_ACCR", new[] { 100000, 100, 100000000 } },
            { "OBJ_POS_DECR", new[] { 100000, 100, 100000000 } },
            { "OBJ_HOME_METHOD", new[] { 0, 0, 3 } },
            { "OBJ_HOME_SEARCH", new[] { 1000, 1, 500000 } },
            { "OBJ_HOME_MOVE", new[] { 5000, 1, 2500000 } },
            { "OBJ_HOME_ACCR", new[] { 50000, 100, 100000000 } },
            { "OBJ_PPS_RATIO", new[] { 50, 1, 100 } },
            { "OBJ_PPS_PULLBACK", new[] { 100, 0, 100000 } },
            { "OBJ_GOUTPUT", new[] { 0, 0, 0x1FF } },
            { "OBJ_MOTOR_NO", new[] { 6, 0, 255 } },
            { "OBJ_REF_RES", new[] { 10000, 500, 100000 } },
            { "OBJ_ENC_RES", new[] { 2500, 1, 1000000 } },
            { "OBJ_LTR_TIME1", new[] { 3921877, 0, int.MaxValue } },
            { "OBJ_LTR_ROT1", new[] { 1273344, 0, int.MaxValue } },
            { "OBJ_LTR2_TIME1", new[] { 52210, 0, int.MaxValue } },
            { "OBJ_LTR2_ROT1", new[] { 8431, 0, int.MaxValue } },
        };

        static readonly string[] ReadOnlyCategories = { "Status", "Position", "Lifetime" };
        static readonly string[] ReadOnlyObjects = { "OBJ_GINPUT", "OBJ_DRV_VER2" };
        static readonly string[] SavedCategories = { "Motion", "Homing", "Push", "Drive" };

        /// <summary>Written only through the motor database, not through object writes.</summary>
        static readonly string[] FixedObjects = { "OBJ_MOTOR_NO", "OBJ_ENC_RES" };

        readonly List<DeviceObject> objects = new List<DeviceObject>();
        readonly Dictionary<ushort, DeviceObject> objectsById = new Dictionary<ushort, DeviceObject>();
        readonly Dictionary<string, DeviceObject> objectsByName = new Dictionary<string, DeviceObject>();

        void LoadObjects(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            foreach (XmlNode node in document.SelectNodes("/Objects/Object"))
            {
                string id = node.SelectSingleNode("ID").InnerText;
                var o = new DeviceObject
                {
                    Id = id.StartsWith("0x") ? Convert.ToUInt16(id, 16) : ushort.Parse(id),
                    Index = (ushort)(objects.Count + 1),
                    Name = node.SelectSingleNode("Name").InnerText,
                    Category = node.SelectSingleNode("Category").InnerText,
                    Type = node.SelectSingleNode("Type").InnerText,
                };
                foreach (XmlNode value in node.SelectNodes("Value_comments/Value"))
                {
                    o.Values[value.InnerText] = int.Parse(value.Attributes["value"].Value);
                }
                foreach (XmlNode bit in node.SelectNodes("Value_comments/Bit"))
                {
                    o.Bits[bit.InnerText] = int.Parse(bit.Attributes["value"].Value);
                }
                foreach (XmlNode field in node.SelectNodes("Value_comments/BitField"))
                {
                    o.Bits[field.InnerText] = int.Parse(field.Attributes["offset"].Value);
                }

                bool readOnly = ReadOnlyCategories.Contains(o.Category) || o.Name.EndsWith("_STATUS") || ReadOnlyObjects.Contains(o.Name);
                if (readOnly)
                {
                    o.Attribute = 0;
                }
                else if (FixedObjects.Contains(o.Name))
                {
                    o.Attribute = AttrFixed | AttrSave;
                }
                else
                {
                    o.Attribute = (ushort)(AttrReadWrite | (SavedCategories.Contains(o.Category) ? AttrSave : AttrUpdate));
                }

                if (o.Type == "BOOL")
                {
                    o.Max = 1;
                }
                else if (o.Values.Count > 0)
                {
                    o.Min = o.Values.Values.Min();
                    o.Max = o.Values.Values.Max();
                }
                else
                {
                    o.Min = o.Type == "INT" || o.Type == "HEX" ? int.MinValue : 0;
                    o.Max = int.MaxValue;
                }
                int[] initial;
                if (Initial.TryGetValue(o.Name, out initial))
                {
                    o.Default = initial[0];
                    o.Min = initial[1];
                    o.Max = initial[2];
                }
                else if (o.Values.Count > 0 && o.Type != "BOOL")
                {
                    o.Default = o.Min;
                }
                o.Value = o.Default;

                objects.Add(o);
                objectsById[o.Id] = o;
                objectsByName[o.Name] = o;
            }

            DeviceObject version = Obj("OBJ_DRV_VER2");
            version.Value = version.Default = (3 << version.Bits["H/W Version"]) | ((Network == "ECAT" ? 0x15 : 0) << version.Bits["Netbase Version"]);
        }

        DeviceObject Obj(string name)
        {
            return objectsByName[name];
        }

        int Get(string name)
        {
            return ValueOf(Obj(name));
        }

        static int ValueOf(DeviceObject o)
        {
            return o.Live != null ? o.Live() : o.Value;
        }

        /// <summary>The bit of a bit-commented object with the given comment, 0 when off.</summary>
        static int Flag(DeviceObject o, string bit, bool on)
        {
            return on ? 1 << o.Bits[bit] : 0;
        }

        /// <summary>An ID that is not the asked one: how the drive says an object does not exist.</summary>
        static ushort NoEcho(ushort id)
        {
            return (ushort)~id;
        }

        [Command(0x11)]
        Frame ReadObject(Frame request)
        {
            DeviceObject o;
            if (!objectsById.TryGetValue(request.U16(4), out o))
            {
                return new Frame(0x11).Put(4, NoEcho(request.U16(4)));
            }
            return new Frame(0x11).Put(4, o.Id).Put(6, ValueOf(o));
        }

        [Command(0x12)]
        Frame WriteObject(Frame request)
        {
            WriteValue(request.U16(4), request.I32(6));
            return null;
        }

        [Command(0x13)]
        Frame ResetObject(Frame request)
        {
            DeviceObject o;
            if (objectsById.TryGetValue(request.U16(4), out o) && o.Name != "OBJ_COMMAND")
            {
                WriteValue(o.Id, o.Default);
            }
            return null;
        }

        [Command(0x14)]
        Frame WriteObject2(Frame request)
        {
            ushort id = request.U16(4);
            Result result = WriteValue(id, request.I32(6));
            DeviceObject o;
            int value = objectsById.TryGetValue(id, out o) ? ValueOf(o) : 0;
            return new Frame(0x14).Put(4, id).Put(6, value).Put(10, (byte)result);
        }

        [Command(0x21)]
        Frame ObjectInfo(Frame request)
        {
            DeviceObject o;
            if (!objectsById.TryGetValue(request.U16(4), out o))
            {
                return new Frame(0x21).Put(4, NoEcho(request.U16(4)));
            }
            return new Frame(0x21).Put(4, o.Id).Put(6, o.Index).Put(8, o.Attribute)
                .Put(10, o.Min).Put(14, o.Max).Put(18, ValueOf(o)).Put(22, o.Default);
        }

        /// <summary>Fifteen slots of (pack, index) in, fifteen values out; an empty slot reads 0.</summary>
        [Command(0x30)]
        Frame Watch(Frame request)
        {
            var reply = new Frame(0x30);
            for (int slot = 0; slot < 15; slot++)
            {
                int index = request.U16(6 + 4 * slot);
                if (index > 0 && index <= objects.Count)
                {
                    reply.Put(4 + 4 * slot, ValueOf(objects[index - 1]));
                }
            }
            return reply;
        }

        /// <summary>
        /// A write from the PC. The command object runs its command; other objects are checked
        /// against their attribute and limits and stored; saved ones also get a memory record.
        /// </summary>
        Result WriteValue(ushort id, int value)
        {
            DeviceObject o;
            if (!objectsById.TryGetValue(id, out o))
            {
                return Result.NotExist;
            }
            if ((o.Attribute & (AttrReadWrite | AttrFixed)) != AttrReadWrite)
            {
                return Result.NotEditable;
            }
            if (o.Name == "OBJ_COMMAND")
            {
                Result executed = Execute(value);
                if (executed == Result.Ok)
                {
                    o.Value = value;
                    Log(LogSystem, string.Format("[OBJ] ID: {0:X} = {1}", o.Id, value));
                }
                return executed;
            }
            if (value < o.Min || value > o.Max)
            {
                return Result.OutOfRange;
            }
            if (o.Name == "OBJ_MODE_OP")
            {
                if (!o.Values.ContainsValue(value))
                {
                    return Result.IncorrectOpMode;
                }
                if (moving)
                {
                    return Result.ErrChangeOpMode;
                }
            }
            else if (o.Values.Count > 0 && !o.Values.ContainsValue(value))
            {
                return Result.OutOfRange;
            }
            o.Value = value;
            Log(LogDebug, string.Format("[OBJ] ID: {0:X} = {1}", o.Id, value));
            if ((o.Attribute & AttrSave) != 0)
            {
                SaveParameter(o);
            }
            return Result.Ok;
        }
    }
}
