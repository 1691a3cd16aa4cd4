/*
 * Base class for the fixed-size V1 protocol frames. It holds the command byte and gives derived
 * packets typed reads and writes at absolute frame offsets over the inherited buffer. The default
 * constructor stamps Length and Version. The copy constructor clones another frame's buffer and
 * FrameSize, so a received frame can be read again through a derived packet type.
 */
using System;
using System.Text;

namespace USB_VCP_V1
{
    /// <summary>
    /// V1 프로토콜 패킷의 공통 부분: [0]=0xAA, [1]=Length(62), [2]=Version(1), [3]=Command, [4..63]=데이타
    /// 오프셋은 프레임 시작부터의 절대 위치, 값은 little-endian
    /// </summary>
    public class PACKET_V1_BASE : PACKET_FRAME
    {
        public const byte PROTOCOL_VERSION = 1;
        protected const byte OFFSET_COMMAND = 3;

        public PACKET_V1_BASE() : base()
        {
            Length = MAX_DATA_SIZE;
            Version = PROTOCOL_VERSION;
        }

        public PACKET_V1_BASE(PACKET_V1_BASE frame) : base()
        {
            // The whole MAX_FRAME_SIZE buffer is copied, not just FrameSize bytes, so the header
            // bytes (Length, Version, Command) come along with the data.
            Buffer.BlockCopy(frame.FrameBuffer, 0, buffer, 0, MAX_FRAME_SIZE);
            FrameSize = frame.FrameSize;
        }

        public byte Command
        {
            get { return buffer[OFFSET_COMMAND]; }
            set { buffer[OFFSET_COMMAND] = value; }
        }

        protected byte ReadFrameDataUint8(int offset)
        {
            return buffer[offset];
        }

        protected UInt16 ReadFrameDataUint16(int offset)
        {
            // BitConverter follows the machine's byte order, which matches the little-endian frame
            // on x86 and x64 hosts. For example, bytes 34 12 read as 0x1234. An offset too near
            // the end of the buffer throws.
            return BitConverter.ToUInt16(buffer, offset);
        }

        protected UInt32 ReadFrameDataUint32(int offset)
        {
            return BitConverter.ToUInt32(buffer, offset);
        }

        /// <summary>
        /// NUL 또는 프레임 끝까지의 ASCII 문자열
        /// </summary>
        protected string ReadFrameDataString(int offset)
        {
            // The search for NUL starts at offset. For example, "AB\0" at offset 4 gives end 6 and
            // the string "AB". With no NUL, reading runs to the end of the frame.
            int end = Array.IndexOf(buffer, (byte)0, offset);
            if (end < 0) end = MAX_FRAME_SIZE;
            return Encoding.ASCII.GetString(buffer, offset, end - offset);
        }

        protected void ReadFrameDataBuffer(int offset, byte[] dst, int dstOffset, int count)
        {
            Buffer.BlockCopy(buffer, offset, dst, dstOffset, count);
        }

        protected void WriteFrameDataUint8(int offset, byte value)
        {
            buffer[offset] = value;
        }

        protected void WriteFrameDataUint16(int offset, UInt16 value)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, buffer, offset, sizeof(UInt16));
        }

        protected void WriteFrameDataUint32(int offset, UInt32 value)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, buffer, offset, sizeof(UInt32));
        }

        protected void WriteFrameDataInt32(int offset, Int32 value)
        {
            // Negative values are written in two's complement, so -1 becomes FF FF FF FF.
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, buffer, offset, sizeof(Int32));
        }

        protected void WriteFrameDataBuffer(byte[] src, int srcOffset, int offset, int count)
        {
            Buffer.BlockCopy(src, srcOffset, buffer, offset, count);
        }
    }
}
