/*
 * Packet view for general commands. Data and Data2 are 32-bit fields at bytes 4 and 8, and Text
 * reads a NUL-terminated ASCII string from byte 4. Text and Data therefore share the same bytes,
 * and which one applies depends on the command.
 */
using System;

namespace USB_VCP_V1
{
    /// <summary>
    /// 일반 명령(0x01~0x06) 패킷: Data @4, Data2 @8, Text @4
    /// </summary>
    public class PACKET_V1_COMM : PACKET_V1_BASE
    {
        protected const byte OFFSET_DATA = 4;
        protected const byte OFFSET_DATA2 = 8;
        protected const byte OFFSET_TEXT = 4;

        public PACKET_V1_COMM() : base() { }
        /// <summary>
        /// Wraps a frame that has already been received, so its data can be read through Data,
        /// Data2 or Text.
        /// </summary>
        public PACKET_V1_COMM(PACKET_V1_BASE frame) : base(frame) { }

        public UInt32 Data
        {
            get { return ReadFrameDataUint32(OFFSET_DATA); }
            set { WriteFrameDataUint32(OFFSET_DATA, value); }
        }

        public UInt32 Data2
        {
            get { return ReadFrameDataUint32(OFFSET_DATA2); }
            set { WriteFrameDataUint32(OFFSET_DATA2, value); }
        }

        public string Text
        {
            get { return ReadFrameDataString(OFFSET_TEXT); }
        }
    }
}
