using System;
using System.Linq;

namespace USB_VCP_V1
{
    /*
     * 패킷 프로토콜 공통 부분
     */

    /// <summary>
    /// VCP packet frame definition
    /// </summary>
    public class PACKET_FRAME
    {
        // 패킷 관련 정의
        public const byte VCPPTC_HEADER = 0xAA;     // 패킷 헤더는 0xAA (1010-1010)으로 정의되어 있음
        /// <summary>
        /// 64 bytes are 1 header, 1 length and up to 62 bytes of data. OFFSET_VERSION occupies the
        /// first of those data bytes.
        /// </summary>
        public const byte MAX_FRAME_SIZE = 64;      // 최대 패킷 크기 64 Bytes
        public const byte MAX_DATA_SIZE = 62;	    // 최대 패킷 데이타 크기 62 Bytes
        // 각 영역의 오프셋
        public const byte OFFSET_HEADER = 0; // 헤더 = 1 Byte
        public const byte OFFSET_LENGTH = 1; // 길이 = 1 Byte
        public const byte OFFSET_VERSION = 2;  // 버전 = 1 Byte
        public const byte OFFSET_FRAMEDATA = 3; // 패킷 데이타 = 0 ~ 62 Byte
        /// <summary>
        /// [Member Variables]
        /// 
        /// </summary>
        private byte framesize;
        protected byte[] buffer = new byte[MAX_FRAME_SIZE];


        /// <summary>
        /// Default constructor
        /// </summary>
        public PACKET_FRAME()
        {
            buffer[OFFSET_HEADER] = VCPPTC_HEADER;
            // A new frame reports the full 64-byte size until FrameSize is set to the real length;
            // ToString prints that many bytes.
            framesize = MAX_FRAME_SIZE;
        }

        /// <summary>
        /// [Properties]
        /// 
        /// </summary>
        public byte FrameSize
        {
            get { return framesize; }
            set { framesize = value; }
        }
        public byte Length
        {
            set { buffer[OFFSET_LENGTH] = value; }
            get { return buffer[OFFSET_LENGTH]; }
        }
        public byte Version
        {
            get { return buffer[OFFSET_VERSION]; }
            set { buffer[OFFSET_VERSION] = value; }
        }
        /// <summary>
        /// This returns the internal array itself, so writes through it change the frame.
        /// </summary>
        public byte[] FrameBuffer
        {
            get { return buffer; }
        }

        public override string ToString()
        {
            string result = "";
            if (this.FrameSize > 0)
            {
                result = String.Format("{0:X2}", buffer[0]);
                if (this.FrameSize > 1)
                {
                    for (byte i = 1; i < this.FrameSize; i++)
                    {
                        result += String.Format(" {0:X2}", buffer[i]);
                    }
                }
            }
            return result;
        }
        public string ToShortString()
        {
            string result = "";
            if (this.FrameSize > 0)
            {
                result = String.Format("{0:X2}", buffer[0]);
                if (this.FrameSize > 1)
                {
                    // Prints at most the first 10 bytes: header, length and the first 8 after
                    // them.
                    for (byte i = 1; i < System.Math.Min(this.FrameSize,(byte)10); i++)
                    {
                        result += String.Format(" {0:X2}", buffer[i]);
                    }
                }
            }
            return result;
        }
    }
}
