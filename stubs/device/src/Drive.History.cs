// Stand-in for the drive (a device, not rebuilt; see Program.cs). Its alarm and warning history,
// 0x71 / 0x72: the events it raises (an emergency stop raises an alarm, a move that ends on a
// software limit a warning) and the few it had before this power-on, dated back from its own
// lifetime counter. Codes are the Value comments of OBJ_ERR_CODE / OBJ_WARN_CODE in the XML.
using System;
using System.Collections.Generic;

namespace DriveStandIn
{
    sealed class HistoryEntry
    {
        public ushort Code;
        public uint Lifetime;   // the lifetime counter at the event [s]
        public uint PowerOn;    // time since that power-on [s]
        public int[] Data;      // command position, actual position, speed, current [mA], load [%]
    }

    partial class Drive
    {
        const int HistoryDepth = 30;
        const byte HistoryCodeType = 1;  // the record layout with lifetime, time and the five data

        readonly List<HistoryEntry> errors = new List<HistoryEntry>();    // newest first
        readonly List<HistoryEntry> warnings = new List<HistoryEntry>();

        /// <summary>Events from before this power-on, dated back from the lifetime counter.</summary>
        void SeedHistory()
        {
            int lifetime = Obj("OBJ_LTR_TIME1").Value;
            Record(errors, "OBJ_ERR_CODE", "Encoder Connection Error", lifetime - 41 * 86400, 3127, new[] { 125000, 125000, 0, 610, 12 });
            Record(errors, "OBJ_ERR_CODE", "Over Load", lifetime - 12 * 86400, 16420, new[] { 248000, 247310, 345000, 2950, 287 });
            Record(warnings, "OBJ_WARN_CODE", "Low Voltage", lifetime - 12 * 86400 - 5, 16415, new[] { 241500, 241488, 6000, 700, 18 });
        }

        /// <summary>What the drive notes with an event raised now.</summary>
        int[] Snapshot()
        {
            int speed = Math.Abs((int)velocity);
            return new[] { Get("OBJ_CUR_POS"), Get("OBJ_ACT_POS"), (int)velocity, torque ? 600 + speed / 200 : 0, torque ? 10 + speed / 25000 : 0 };
        }

        void Record(List<HistoryEntry> list, string codeObject, string name, int lifetime, int powerOn, int[] data)
        {
            list.Insert(0, new HistoryEntry { Code = (ushort)Obj(codeObject).Values[name], Lifetime = (uint)lifetime, PowerOn = (uint)powerOn, Data = data });
            if (list.Count > HistoryDepth)
            {
                list.RemoveAt(HistoryDepth);
            }
        }

        /// <summary>An alarm stops the axis and drops the torque until it is reset.</summary>
        void RaiseAlarm(string name)
        {
            Record(errors, "OBJ_ERR_CODE", name, Get("OBJ_LTR_TIME1"), Seconds, Snapshot());
            Halt();
            torque = false;
            alarm = true;
            errorCode = errors[0].Code;
            Log(LogCritical, "[BASE] ERROR_CODE:" + errorCode);
        }

        void RaiseWarning(string name)
        {
            Record(warnings, "OBJ_WARN_CODE", name, Get("OBJ_LTR_TIME1"), Seconds, Snapshot());
            warningCode = warnings[0].Code;
            Log(LogWarning, "[BASE] WARNING_CODE:" + warningCode);
        }

        [Command(0x71)]
        Frame ErrorHistory(Frame request)
        {
            return HistoryReply(request, errors);
        }

        [Command(0x72)]
        Frame WarningHistory(Frame request)
        {
            return HistoryReply(request, warnings);
        }

        /// <summary>Entry n of the list, newest first; past its end the index is not echoed.</summary>
        static Frame HistoryReply(Frame request, List<HistoryEntry> list)
        {
            byte index = request.U8(4);
            var reply = new Frame(request.Command);
            if (index >= list.Count)
            {
                return reply.Put(4, (byte)~index);
            }
            HistoryEntry entry = list[index];
            reply.Put(4, index).Put(5, HistoryCodeType).Put(6, entry.Code).Put(8, entry.Lifetime).Put(12, entry.PowerOn);
            for (int i = 0; i < entry.Data.Length; i++)
            {
                reply.Put(16 + 4 * i, entry.Data[i]);
            }
            return reply;
        }
    }
}
