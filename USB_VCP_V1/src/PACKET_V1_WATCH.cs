/*
 * Carries up to 15 watched objects per frame, in 15 four-byte slots starting at offset 4. In a
 * request, each slot holds two 16-bit identifiers copied in from WatchObjectPack. In the reply,
 * each slot holds that object's 32-bit value.
 */
using System;

namespace USB_VCP_V1
{
    public class PACKET_V1_WATCH : PACKET_V1_BASE
    {
        #region CONST_OFFSET

        public const byte MAX_WATCH_COUNT = 15;

        protected const byte OFFSET_PACK = 4;           //15:U32, 15:U16
        protected const byte OFFSET_INDEX = OFFSET_PACK + 2;
        protected const byte OFFSET_VALUE = OFFSET_PACK;
        #endregion

        /// <summary>
        /// CMD_STATUSWATCH_MOTION
        /// </summary>
        public const byte CMD_WATCH_OBJECT = 0x30;

        public PACKET_V1_WATCH() : base() { }
        public PACKET_V1_WATCH(PACKET_V1_BASE frame) : base(frame) { }

        public Int32 GetValue(byte index)
        {
            // An index of 15 or more returns 0, which cannot be told apart from a real zero value;
            // index 3 reads the slot at offset 4 + 4 × 3 = 16.
            if (index >= MAX_WATCH_COUNT) return 0;
            return (Int32)ReadFrameDataUint32(OFFSET_VALUE + (byte)(sizeof(Int32) * index));
        }

        public Int32[] GetValues()
        {
            Int32[] values = new Int32[MAX_WATCH_COUNT];
            for (byte loop = 0; loop < MAX_WATCH_COUNT; loop++)
            {
                values[loop] = (Int32)ReadFrameDataUint32(OFFSET_VALUE + (byte)(sizeof(Int32) * loop));
            }
            return values;
        }

        public void WriteObjectIDBuffer(byte[] src)
        {
            WriteFrameDataBuffer(src, 0, OFFSET_PACK, sizeof(Int32) * MAX_WATCH_COUNT);
        }
    }
}
