/*
 * Reads and writes single-object frames: a 16-bit object ID at offset 4, a 32-bit value at offset
 * 6 and a one-byte result at offset 10. ID and Value can be set to build a request, while Result
 * can only be read.
 */
using System;

namespace USB_VCP_V1
{
    public class PACKET_V1_OBJECT : PACKET_V1_BASE
    {
        #region CONST_OFFSET
        protected const byte OFFSET_ID = 4;
        protected const byte OFFSET_VALUE = 6;
        protected const byte OFFSET_RESULT = 10;
        #endregion

        /// <summary>
        /// ウォッチ対象オブジェクトの読み出し
        /// </summary>
        public const byte CMD_READ = 0x11;

        /// <summary>
        /// CMD_WRITE
        /// </summary>
        public const byte CMD_WRITE = 0x12;

        /// <summary>
        /// CMD_RESET
        /// </summary>
        public const byte CMD_RESET = 0x13;

        /// <summary>
        /// CMD_WRITE2(SAVE/RESTART/ReadBack read)
        /// </summary>
        public const byte CMD_WRITE2 = 0x14;

        public PACKET_V1_OBJECT() : base() { }
        public PACKET_V1_OBJECT(PACKET_V1_BASE frame) : base(frame) { }

        /// <summary>
        /// Default::OBJ_ID_Max
        /// </summary>
        public UInt16 ID
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_ID);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_ID, value);
            }
        }

        public Int32 Value
        {
            get
            {
                // The unsigned field is reinterpreted as signed in the default unchecked context,
                // so 0xFFFFFFFF reads as -1, matching what the Int32 setter writes.
                return (Int32)this.ReadFrameDataUint32(OFFSET_VALUE);
            }
            set
            {
                WriteFrameDataInt32(OFFSET_VALUE, value);
            }
        }

        public byte Result
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_RESULT);
            }
        }
    }
}
