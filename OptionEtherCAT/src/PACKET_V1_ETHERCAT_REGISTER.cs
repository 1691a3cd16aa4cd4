/*
 * Frame views over PACKET_V1_BASE for two EtherCAT messages. The register view reads and writes an
 * ESC register offset, a length byte and data bytes at fixed frame positions, and caps the data at
 * what fits after the data offset. The packet-timing view unpacks each 32-bit timing word into an
 * ECATPacketTimingData.TIMING_DATA using bit fields.
 */
using System;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// 0x97 ESC 레지스터 읽기 / 0x98 쓰기: Offset @4 (2 bytes), Length @6 (1 byte), Data @7
    /// </summary>
    public class PACKET_V1_ETHERCAT_REGISTER : PACKET_V1_BASE
    {
        protected const byte OFFSET_REG_OFFSET = 4;
        protected const byte OFFSET_REG_LENGTH = 6;
        protected const byte OFFSET_REG_DATA = 7;
        /// <summary>
        /// The room left for data in one frame: every byte after OFFSET_REG_DATA.
        /// </summary>
        public const byte MAX_REG_DATA = MAX_FRAME_SIZE - OFFSET_REG_DATA;

        public PACKET_V1_ETHERCAT_REGISTER() : base() { }
        public PACKET_V1_ETHERCAT_REGISTER(PACKET_V1_BASE frame) : base(frame) { }

        public ushort Offset
        {
            get { return this.ReadFrameDataUint16(OFFSET_REG_OFFSET); }
            set { this.WriteFrameDataUint16(OFFSET_REG_OFFSET, value); }
        }

        /// <summary>
        /// 레지스터 길이 (프레임 길이 바이트가 아님)
        /// </summary>
        public new byte Length
        {
            get { return this.ReadFrameDataUint8(OFFSET_REG_LENGTH); }
            set { this.WriteFrameDataUint8(OFFSET_REG_LENGTH, value); }
        }

        public byte[] Data
        {
            get
            {
                // Length is read from the frame, so a length above MAX_REG_DATA is clipped instead
                // of reading past the frame.
                byte[] data = new byte[Math.Min(Length, MAX_REG_DATA)];
                this.ReadFrameDataBuffer(OFFSET_REG_DATA, data, 0, data.Length);
                return data;
            }
            // Only the first MAX_REG_DATA bytes are copied, and Length is not changed by this
            // setter.
            set { this.WriteFrameDataBuffer(value, 0, OFFSET_REG_DATA, Math.Min(value.Length, MAX_REG_DATA)); }
        }
    }

    /// <summary>
    /// 0x99 패킷 타이밍: 15 x u32 @4+4n. 0xFFFFFFFF = 빈 항목,
    /// bit 31-30 = type, bit 29-15 = event diff (us), bit 14-0 = sync diff (us)
    /// </summary>
    public class PACKET_V1_ETHERCAT_PACKET_TIMING : PACKET_V1_BASE
    {
        protected const byte OFFSET_TIMING_DATA = 4;
        public const byte MAX_TIMING_DATA_CNT = 15;

        public PACKET_V1_ETHERCAT_PACKET_TIMING() : base() { }
        public PACKET_V1_ETHERCAT_PACKET_TIMING(PACKET_V1_BASE frame) : base(frame) { }

        public ECATPacketTimingData.TIMING_DATA GetData(uint index)
        {
            ECATPacketTimingData.TIMING_DATA data = new ECATPacketTimingData.TIMING_DATA();
            // An index past the 15 words is treated as the empty marker and is not read from the
            // frame.
            uint raw = index < MAX_TIMING_DATA_CNT ? this.ReadFrameDataUint32(OFFSET_TIMING_DATA + (int)index * 4) : 0xFFFFFFFF;
            data.IsEmpty = (raw == 0xFFFFFFFF);
            // Example: raw 0x80010005 gives type 2, event diff 2 and sync diff 5. The empty marker
            // would decode to type 3 with both diffs at 0x7FFF, but IsEmpty flags it.
            data.nType = (int)(raw >> 30);
            data.uEventDiff = (raw >> 15) & 0x7FFF;
            data.nSyncDiff = raw & 0x7FFF;
            return data;
        }
    }
}
