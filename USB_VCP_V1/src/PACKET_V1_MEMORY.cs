/*
 * Builds and reads memory access frames: a one-byte location, a 32-bit address and a 32-bit
 * length, followed by up to 32 data bytes. In replies to the read-info command, the same area from
 * offset 13 is read as a map type byte and a name string, so MapType and MapName overlap the data
 * buffer. GetBuffer and PutBuffer move data in and out of that area, each capped at one block.
 */
using System;

namespace USB_VCP_V1
{
    public class PACKET_V1_MEMORY : PACKET_V1_BASE
    {
        #region CONST_OFFSET
        protected const byte OFFSET_LOCATION = 4;
        protected const byte OFFSET_ADDR = 5;
        protected const byte OFFSET_LENGTH = 9;
        protected const byte OFFSET_BUFFER = 13;

        /// <summary>
        /// Offsets 13 and 14 share bytes with the data buffer; which view applies depends on the
        /// command the frame carries.
        /// </summary>
        protected const byte OFFSET_MAPTYPE = 13;
        protected const byte OFFSET_NAME = 14;
        #endregion

        public const byte MEMORY_BLOCK_SIZE = 32;

        /// <summary>
        /// CMD_MEMORY_READ_INFO
        /// </summary>
        public const byte CMD_READ_INFO = 0x61;

        /// <summary>
        /// CMD_MEMORY_READ
        /// </summary>
        public const byte CMD_READ = 0x62;

        /// <summary>
        /// CMD_MEMORY_WRITE_ENABLE
        /// </summary>
        public const byte CMD_WRITE_EN = 0x63;

        /// <summary>
        /// CMD_MEMORY_ERASE
        /// </summary>
        public const byte CMD_ERASE = 0x64;

        /// <summary>
        /// CMD_MEMORY_WRITE
        /// </summary>
        public const byte CMD_WRITE = 0x66;

        public PACKET_V1_MEMORY() : base() { }
        public PACKET_V1_MEMORY(PACKET_V1_BASE frame) : base(frame) { }

        public byte Location
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_LOCATION);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_LOCATION, value);
            }
        }
        public UInt32 Address
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_ADDR);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_ADDR, value);
            }
        }
        public UInt32 DataLength
        {
            get
            {
                return ReadFrameDataUint32(OFFSET_LENGTH);
            }
            set
            {
                WriteFrameDataUint32(OFFSET_LENGTH, value);
            }
        }
        public byte MapType
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_MAPTYPE);
            }
        }
        public string MapName
        {
            get
            {
                return ReadFrameDataString(OFFSET_NAME);
            }
        }
        public byte[] GetBuffer()
        {
            UInt32 len = DataLength;
            // Caps the copy at one block, so a DataLength of 100 yields 32 bytes and a DataLength
            // of 10 yields 10.
            if (len > MEMORY_BLOCK_SIZE) len = MEMORY_BLOCK_SIZE;
            byte[] res = new byte[len];
            ReadFrameDataBuffer(OFFSET_BUFFER, res, 0, (int)len);
            return res;
        }

        public byte PutBuffer(byte[] data)
        {
            int len = data.GetLength(0);
            // The limit of 32 matches MEMORY_BLOCK_SIZE; DataLength is not updated here, so the
            // caller stores the returned count itself.
            if (len > 32) len = 32;
            WriteFrameDataBuffer(data, 0, OFFSET_BUFFER, len);
            return (byte)len;
        }
    }
}
