// Stand-in for the drive (a device, not rebuilt; see Program.cs). Its memory regions, 0x61-0x66:
// a parameter area laid out as a two-page EEPROM emulation (map type 1) holding a record for each
// saved object, appended when the PC writes one, and a lifetime area laid out as one page filled
// from its end (map type 2) holding the lifetime counters at power-on and at each clear. Both are
// built from the drive's own values at start; write-enable, erase and write work on its memory.
using System;
using System.Collections.Generic;

namespace DriveStandIn
{
    sealed class Region
    {
        public byte Location;
        public uint Address;
        public byte MapType;
        public string Name;
        public byte[] Data;
        public bool WriteEnabled;
    }

    partial class Drive
    {
        const uint PageValid = 0x00000000, PageReceiving = 0xEEEEEEEE, Erased = 0xFFFFFFFF;
        const int RecordSize = 8;
        const int BlockSize = 32;

        readonly List<Region> regions = new List<Region>();
        Region parameterArea, lifetimeArea;

        void FormatMemory()
        {
            parameterArea = AddRegion(0, 0x0801C000, 2048, 1, "Parameter Area");
            lifetimeArea = AddRegion(0, 0x0801D000, 512, 2, "Lifetime Area");
            foreach (DeviceObject o in objects)
            {
                if ((o.Attribute & AttrSave) != 0)
                {
                    SaveParameter(o);
                }
                else if (o.Category == "Lifetime" && o.Name != "OBJ_POR_TIME1")
                {
                    SaveLifetime(o);
                }
            }
        }

        Region AddRegion(byte location, uint address, int length, byte mapType, string name)
        {
            var region = new Region { Location = location, Address = address, MapType = mapType, Name = name, Data = new byte[length] };
            Fill(region.Data, 0, length);
            regions.Add(region);
            return region;
        }

        static void Fill(byte[] data, int at, int count)
        {
            for (int i = at; i < at + count; i++)
            {
                data[i] = 0xFF;
            }
        }

        static uint Word(byte[] data, int at)
        {
            return BitConverter.ToUInt32(data, at);
        }

        static void SetWord(byte[] data, int at, uint value)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, at, 4);
        }

        static bool IsEmpty(byte[] data, int at)
        {
            return Word(data, at) == Erased && Word(data, at + 4) == Erased;
        }

        /// <summary>
        /// Appends (value, ID) to the valid page. A full page moves the latest record of every ID
        /// to the other page, which becomes the valid one with its transfer count raised.
        /// </summary>
        void SaveParameter(DeviceObject o)
        {
            byte[] m = parameterArea.Data;
            int page = m.Length / 2;
            int valid = Word(m, 0) == PageValid ? 0 : Word(m, page) == PageValid ? page : -1;
            if (valid < 0)
            {
                Fill(m, 0, m.Length);
                SetWord(m, 0, PageValid);
                SetWord(m, 4, 1);
                valid = 0;
            }
            var latest = new Dictionary<uint, uint>();
            var order = new List<uint>();
            for (int at = valid + RecordSize; at < valid + page; at += RecordSize)
            {
                if (IsEmpty(m, at))
                {
                    SetWord(m, at, (uint)o.Value);
                    SetWord(m, at + 4, o.Id);
                    return;
                }
                uint id = Word(m, at + 4);
                if (!latest.ContainsKey(id))
                {
                    order.Add(id);
                }
                latest[id] = Word(m, at);
            }
            if (!latest.ContainsKey(o.Id))
            {
                order.Add(o.Id);
            }
            latest[o.Id] = (uint)o.Value;
            int other = page - valid;
            Fill(m, other, page);
            SetWord(m, other, PageReceiving);
            SetWord(m, other + 4, Word(m, valid + 4) + 1);
            int next = other + RecordSize;
            foreach (uint id in order)
            {
                SetWord(m, next, latest[id]);
                SetWord(m, next + 4, id);
                next += RecordSize;
            }
            SetWord(m, other, PageValid);
            Fill(m, valid, page);
        }

        /// <summary>
        /// Writes (ID, value) into the slot below the lowest used one; slot 0 holds the page status.
        /// A full page is rewritten with the newest record of every ID.
        /// </summary>
        void SaveLifetime(DeviceObject o)
        {
            byte[] m = lifetimeArea.Data;
            int slots = m.Length / RecordSize;
            if (Word(m, 0) != PageValid)
            {
                Fill(m, 0, m.Length);
                SetWord(m, 0, PageValid);
            }
            int lowest = 1;
            while (lowest < slots && IsEmpty(m, lowest * RecordSize))
            {
                lowest++;
            }
            if (lowest == 1)
            {
                var newest = new List<KeyValuePair<uint, uint>>();
                for (int slot = slots - 1; slot >= 1; slot--)
                {
                    newest.RemoveAll(pair => pair.Key == Word(m, slot * RecordSize));
                    newest.Add(new KeyValuePair<uint, uint>(Word(m, slot * RecordSize), Word(m, slot * RecordSize + 4)));
                }
                Fill(m, RecordSize, m.Length - RecordSize);
                lowest = slots;
                foreach (var pair in newest)
                {
                    lowest--;
                    SetWord(m, lowest * RecordSize, pair.Key);
                    SetWord(m, lowest * RecordSize + 4, pair.Value);
                }
            }
            lowest--;
            SetWord(m, lowest * RecordSize, o.Id);
            SetWord(m, lowest * RecordSize + 4, (uint)ValueOf(o));
        }

        /// <summary>The region holding this address, or null.</summary>
        Region RegionAt(byte location, uint address)
        {
            return regions.Find(r => r.Location == location && address >= r.Address && address < r.Address + r.Data.Length);
        }

        /// <summary>Region n: location, address, length, map type, name. Length 0: no such region.</summary>
        [Command(0x61)]
        Frame MemoryInfo(Frame request)
        {
            int index = request.U8(4);
            var reply = new Frame(0x61);
            if (index >= regions.Count)
            {
                return reply;
            }
            Region r = regions[index];
            return reply.Put(4, r.Location).Put(5, r.Address).Put(9, (uint)r.Data.Length).Put(13, r.MapType).PutText(14, r.Name);
        }

        [Command(0x62)]
        Frame MemoryRead(Frame request)
        {
            byte location = request.U8(4);
            uint address = request.U32(5);
            var reply = new Frame(0x62).Put(4, location).Put(5, address);
            Region r = RegionAt(location, address);
            if (r != null)
            {
                int offset = (int)(address - r.Address);
                int count = (int)Math.Min(Math.Min(request.U32(9), BlockSize), r.Data.Length - offset);
                reply.Put(9, (uint)count);
                Buffer.BlockCopy(r.Data, offset, reply.Bytes, 13, count);
            }
            return reply;
        }

        /// <summary>Enables (flag byte 1) or disables writing and erasing in the regions of the range.</summary>
        [Command(0x63)]
        Frame MemoryWriteEnable(Frame request)
        {
            bool enable = request.U8(13) != 0;
            foreach (Region r in Overlapping(request))
            {
                r.WriteEnabled = enable;
            }
            return new Frame(0x63).Put(4, request.U8(4)).Put(5, request.U32(5)).Put(9, request.U32(9)).Put(13, (byte)(enable ? 1 : 0));
        }

        /// <summary>Erases (0xFF) the write-enabled part of the range; the reply gives the bytes erased.</summary>
        [Command(0x64)]
        Frame MemoryErase(Frame request)
        {
            uint start = request.U32(5), end = start + request.U32(9);
            uint erased = 0;
            foreach (Region r in Overlapping(request))
            {
                if (r.WriteEnabled)
                {
                    uint from = Math.Max(start, r.Address), to = Math.Min(end, r.Address + (uint)r.Data.Length);
                    Fill(r.Data, (int)(from - r.Address), (int)(to - from));
                    erased += to - from;
                }
            }
            Log(LogDebug, string.Format("[MEM] Erase 0x{0:X8} {1} bytes", start, erased));
            return new Frame(0x64).Put(4, request.U8(4)).Put(5, start).Put(9, erased);
        }

        /// <summary>Writes up to 32 bytes into a write-enabled region; the reply gives the bytes written.</summary>
        [Command(0x66)]
        Frame MemoryWrite(Frame request)
        {
            byte location = request.U8(4);
            uint address = request.U32(5);
            Region r = RegionAt(location, address);
            int count = 0;
            if (r != null && r.WriteEnabled)
            {
                int offset = (int)(address - r.Address);
                count = (int)Math.Min(Math.Min(request.U32(9), BlockSize), r.Data.Length - offset);
                Buffer.BlockCopy(request.Bytes, 13, r.Data, offset, count);
            }
            return new Frame(0x66).Put(4, location).Put(5, address).Put(9, (uint)count);
        }

        List<Region> Overlapping(Frame request)
        {
            byte location = request.U8(4);
            uint start = request.U32(5), end = start + request.U32(9);
            return regions.FindAll(r => r.Location == location && r.Address < end && start < r.Address + r.Data.Length);
        }
    }
}
