/*
 * Gives typed access to an error or warning history record held in a frame: each property reads a
 * field at a fixed byte offset through the base class's frame accessors, and Index can also be
 * written. A request sets Command and Index, and a reply is wrapped with the copy constructor and
 * read back.
 */
using System;

namespace USB_VCP_V1
{
    public class PACKET_V1_HISTORY : PACKET_V1_BASE
    {
        protected const byte OFFSET_INDEX = 4;
        protected const byte OFFSET_CODETYPE = 5;
        protected const byte OFFSET_CODE = 6;
        protected const byte OFFSET_LIFETIME = 8;
        protected const byte OFFSET_CURRTIME = 12;
        protected const byte OFFSET_DATA1 = 16;
        protected const byte OFFSET_DATA2 = 20;
        protected const byte OFFSET_DATA3 = 24;
        protected const byte OFFSET_DATA4 = 28;
        protected const byte OFFSET_DATA5 = 32;

        public const byte CMD_HISTORY_ERROR = 0x71;
        public const byte CMD_HISTORY_WARNING = 0x72;

        public PACKET_V1_HISTORY()
            : base() { }
        public PACKET_V1_HISTORY(PACKET_V1_BASE frame)
            : base(frame){ }

        public byte Index {
            get { return ReadFrameDataUint8(OFFSET_INDEX); }
            set { WriteFrameDataUint8(OFFSET_INDEX, value); }
        }

        public byte CodeType {
            get { return ReadFrameDataUint8(OFFSET_CODETYPE); }
        }

        public UInt16 Code {
            get { return ReadFrameDataUint16(OFFSET_CODE); }
        }

        public TimeSpan Lifetime {
            // The 32-bit field is taken as whole seconds, so a raw value of 3600 gives a one-hour
            // TimeSpan.
            get { return TimeSpan.FromSeconds((double)ReadFrameDataUint32(OFFSET_LIFETIME)); }
        }

        public UInt32 CurrTime {
            get { return ReadFrameDataUint32(OFFSET_CURRTIME); }
        }

        public UInt32[] HistoryData {
            get {
                // Reads five consecutive 32-bit values from offsets 16 to 32 (i = 2 gives 16 + 8 =
                // 24) into a new array on every get.
                UInt32[] data = new UInt32[5];
                for (int i = 0; i < 5; i++)
                    data[i] = ReadFrameDataUint32((ushort)(OFFSET_DATA1 + (i * 4)));

                return data;
            }
        }
        
    }
}
