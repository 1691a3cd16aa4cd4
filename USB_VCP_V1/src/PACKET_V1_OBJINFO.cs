/*
 * Decodes object-information frames that describe one object. ID, index and attribute are 16-bit
 * fields at offsets 4, 6 and 8, and minimum, maximum, current and default values are 32-bit fields
 * at offsets 10, 14, 18 and 22. Only ID has a setter, so a request carries just the object ID and
 * the remaining fields are read from the reply.
 */
using System;

namespace USB_VCP_V1
{
    public class PACKET_V1_OBJINFO : PACKET_V1_BASE
    {
        #region CONST_OFFSET
        protected const byte OFFSET_ID = 4;
        protected const byte OFFSET_INDEX = 6;
        protected const byte OFFSET_ATTR = 8;
        protected const byte OFFSET_MIN = 10;
        protected const byte OFFSET_MAX = 14;
        protected const byte OFFSET_VALUE = 18;
        protected const byte OFFSET_DEFAULT = 22;
        #endregion

        /// <summary>
        /// CMD_OBJINFO_MOTION
        /// </summary>
        public const byte CMD_OBJINFO_MOTION = 0x21;

        public PACKET_V1_OBJINFO() : base() { }
        public PACKET_V1_OBJINFO(PACKET_V1_BASE frame) : base(frame) { }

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

        public UInt16 Index
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_INDEX);
            }
        }

        /// <summary>
        /// Returned as the raw 16-bit word; its bits are not decoded here.
        /// </summary>
        public UInt16 Attribute
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_ATTR);
            }
        }

        public Int32 Minimum
        {
            get
            {
                // Each 32-bit field is read unsigned and cast to Int32, so a limit stored as
                // 0xFFFFFF9C comes back as -100.
                return (Int32)this.ReadFrameDataUint32(OFFSET_MIN);
            }
        }

        public Int32 Maximum
        {
            get
            {
                return (Int32)this.ReadFrameDataUint32(OFFSET_MAX);
            }
        }
        public Int32 Val
        {
            get
            {
                return (Int32)this.ReadFrameDataUint32(OFFSET_VALUE);
            }
        }
        public Int32 Default_Val
        {
            get
            {
                return (Int32)this.ReadFrameDataUint32(OFFSET_DEFAULT);
            }
        }


    }
}
