/*
 * Keeps the watch list for the 0x96 monitor exchange and the values that come back for it.
 * AssignNewObjects turns up to MAX_WATCH_OBJECTS_CNT monitor slots into the 3-byte ID table held
 * in ObjectsID and keeps the slot array. Copy later takes a received PACKET_V1_ETHERCAT_WATCH,
 * stores its drive state words, and writes each returned value into the slot at the same position.
 * Both calls therefore depend on the same slot order. ECATOBJECT_MONITOR formats one value as
 * decimal or hex.
 */
using System;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// 모니터 화면에 표시할 운전 모드별 오브젝트 하나 (0x96 watch 의 슬롯)
    /// </summary>
    public class ECATOBJECT_MONITOR
    {
        public ushort ID;
        public byte Subindex;
        public bool isCmd;
        public int Value;
        private readonly bool m_bDisplayHex;

        public ECATOBJECT_MONITOR(ushort index, byte sub, bool displayHex, bool onlyCmd, string name)
        {
            ID = index;
            Subindex = sub;
            m_bDisplayHex = displayHex;
            isCmd = onlyCmd;
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>
        /// 값의 길이 (bit)
        /// </summary>
        public ushort nValueLength { get; set; }

        public override string ToString()
        {
            // The digit count is the bit length over four, with a minimum of one. A 16-bit value
            // of 255 gives X4 and "0x00FF". With nValueLength 0 the format is X1, which adds no
            // padding but does not truncate.
            if (m_bDisplayHex)
                return String.Format("0x{0}", Value.ToString("X" + Math.Max(1, nValueLength / 4)));
            return Value.ToString();
        }
    }

    /// <summary>
    /// 0x96 watch 요청/응답: 감시할 오브젝트 ID 목록과 응답으로 받은 상태 값
    /// </summary>
    public class ECATMonitorPack
    {
        public byte[] ObjectsID = new byte[PACKET_V1_ETHERCAT_WATCH.MAX_WATCH_OBJECTS_CNT * 3];
        public ECATOBJECT_MONITOR[] Objects = new ECATOBJECT_MONITOR[0];

        public byte AlStatus;
        public ushort ControlWord;
        public ushort StatusWord;
        public sbyte ModeofOp;
        public sbyte ModeofDp;
        public ushort ErrorCode;
        public uint DigitalInput;
        public uint DigitalOutput;

        /// <summary>
        /// 새 오브젝트 목록으로 바꾼다 (null 또는 null 슬롯은 빈 슬롯)
        /// </summary>
        public void AssignNewObjects(ECATOBJECT_MONITOR[] objects)
        {
            // A fresh zeroed table is built each time, so null slots and unused slots hold index
            // 0x0000, sub 0, rather than entries left over from the previous list.
            byte[] ids = new byte[PACKET_V1_ETHERCAT_WATCH.MAX_WATCH_OBJECTS_CNT * 3];
            ECATOBJECT_MONITOR[] list = objects ?? new ECATOBJECT_MONITOR[0];
            for (int i = 0; i < Math.Min(list.Length, PACKET_V1_ETHERCAT_WATCH.MAX_WATCH_OBJECTS_CNT); i++)
            {
                if (list[i] == null) continue;
                // Each slot takes three bytes: index low byte, index high byte, then subindex. For
                // example, 0x6041 sub 0 in slot 2 fills bytes 6 to 8 with 0x41, 0x60 and 0x00.
                ids[i * 3] = (byte)(list[i].ID & 0xFF);
                ids[i * 3 + 1] = (byte)(list[i].ID >> 8);
                ids[i * 3 + 2] = list[i].Subindex;
            }
            ObjectsID = ids;
            // The whole array is kept even when it is longer than the table; Copy only fills its
            // first MAX_WATCH_OBJECTS_CNT slots.
            Objects = list;
        }

        public void Copy(PACKET_V1_ETHERCAT_WATCH packet)
        {
            AlStatus = packet.AlStatus;
            ControlWord = packet.ControlWord;
            StatusWord = packet.StatusWord;
            ModeofOp = packet.ModeOfOp;
            ModeofDp = packet.ModeOfDisp;
            ErrorCode = packet.ErrorCode;
            DigitalInput = packet.Input;
            DigitalOutput = packet.Output;

            // Objects is read once, so the loop works on a single array even if AssignNewObjects
            // replaces it in the meantime.
            ECATOBJECT_MONITOR[] objects = Objects;
            for (uint i = 0; i < Math.Min(objects.Length, PACKET_V1_ETHERCAT_WATCH.MAX_WATCH_OBJECTS_CNT); i++)
            {
                // Value number i goes to slot i, matching the order given to AssignNewObjects; a
                // null slot drops its value.
                if (objects[i] != null)
                    objects[i].Value = packet.GetData(i);
            }
        }
    }
}
