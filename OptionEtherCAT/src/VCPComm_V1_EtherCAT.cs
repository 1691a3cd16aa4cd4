/*
 * Turns EtherCAT operations into request packets on a VCPComm_V1 link and checks each reply before
 * handing values back. Every command builds a packet and calls SendAndWaitPacket, with a wait of
 * 50 unless a write passes another. A null reply counts as failure. Most commands accept a reply
 * only when it echoes the object ID and subindex, or the register offset and length. The register
 * and packet timing commands are also gated by flags that only CheckFeatures sets, so it must run
 * before those commands can succeed. The packet classes map each field to a fixed frame offset.
 */
using System;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    public class VCPComm_V1_EtherCAT
    {
        #region Private members
        private readonly VCPComm_V1 m_Comm;
        #endregion

        #region Constructor
        public VCPComm_V1_EtherCAT(VCPComm_V1 comm)
        {
            m_Comm = comm;
        }
        #endregion

        #region Communication Commands

        public bool IsConnected
        {
            get
            {
                if (m_Comm == null)
                {
                    return false;
                }
                return m_Comm.IsConnected;
            }
        }

        /// <summary>
        /// Enumerates the object dictionary: the request carries the previous ID in the object ID
        /// slot, and the reply holds the next object. A reply ID of 0 marks the end and returns
        /// false. On any failure the ref arguments keep the values passed in, so a loop feeding
        /// each nID back as nPrevID stops cleanly on false.
        /// </summary>
        public bool Command_ECAT_GetNextObjectID(ushort nPrevID, ref ushort nID, ref byte nMaxSubIndex, ref ushort type, ref ushort length, ref ushort access, ref string name)
        {
            PACKET_V1_ETHERCAT_OBJDESC packet = new PACKET_V1_ETHERCAT_OBJDESC();
            packet.Command = PACKET_V1_ETHERCAT_OBJDESC.CMD_GET_NEXT_OBJID;
            packet.PrevID = nPrevID;

            bool result = false;
            var rep = m_Comm.SendAndWaitPacket(packet, 50);
            if (rep != null)
            {
                PACKET_V1_ETHERCAT_OBJDESC packetdesc = new PACKET_V1_ETHERCAT_OBJDESC(rep);

                if (packetdesc.ObjectID != 0)
                {
                    nID = packetdesc.ObjectID;
                    nMaxSubIndex = packetdesc.SubIndex;
                    type = packetdesc.DescType;
                    length = packetdesc.DescLength;
                    access = packetdesc.DescAccess;
                    name = packetdesc.DescName;

                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Succeeds only when the reply names the requested object. subindex is sent in and
        /// overwritten with the reply's subindex; every output stays untouched on failure.
        /// </summary>
        public bool Command_ECAT_GetObjectDescription(ushort nID, ref byte subindex, ref ushort type, ref ushort length, ref ushort access, ref string name)
        {
            PACKET_V1_ETHERCAT_OBJDESC packet = new PACKET_V1_ETHERCAT_OBJDESC();
            packet.Command = PACKET_V1_ETHERCAT_OBJDESC.CMD_GET_OBJ_DESCRIPTION;
            packet.ObjectID = nID;
            packet.SubIndex = subindex;

            bool result = false;
            var rep = m_Comm.SendAndWaitPacket(packet, 50);
            if (rep != null)
            {
                PACKET_V1_ETHERCAT_OBJDESC packetdesc = new PACKET_V1_ETHERCAT_OBJDESC(rep);

                if (packetdesc.ObjectID == packet.ObjectID)
                {
                    subindex = packetdesc.SubIndex;
                    type = packetdesc.DescType;
                    length = packetdesc.DescLength;
                    access = packetdesc.DescAccess;
                    name = packetdesc.DescName;

                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns true only when the reply echoes both ID and subindex and carries at least one
        /// byte. The access result is written as soon as the echo matches, even for an empty value,
        /// and buffer is null on every false return. Callers such as GetModelComparator also
        /// require result 0 before using the bytes.
        /// </summary>
        public bool Command_ECAT_ReadObjectBuffer(ushort nID, byte subindex, ref ushort result, out byte[] buffer)
        {
            PACKET_V1_ETHERCAT_OBJVALUE packet = new PACKET_V1_ETHERCAT_OBJVALUE();
            packet.Command = PACKET_V1_ETHERCAT_OBJVALUE.CMD_READ_OBJ_VALUE;
            packet.ObjectID = nID;
            packet.SubIndex = subindex;
            buffer = null;

            bool bResult = false;
            var rep = m_Comm.SendAndWaitPacket(packet, 50);
            if (rep != null)
            {
                PACKET_V1_ETHERCAT_OBJVALUE packetvalue = new PACKET_V1_ETHERCAT_OBJVALUE(rep);

                if (packetvalue.ObjectID == packet.ObjectID &&
                    packetvalue.SubIndex == packet.SubIndex)
                {
                    result = packetvalue.AccessResult;
                    if (packetvalue.ValueLength > 0)
                    {
                        buffer = packetvalue.Value;
                        bResult = true;
                    }
                }
            }
            return bResult;
        }
        /// <summary>
        /// Sends the buffer with its length in the length field. True means the device answered for
        /// the same ID and subindex, not that the write was accepted; result carries that verdict.
        /// waittime lets a slow write wait longer than the usual 50.
        /// </summary>
        public bool Command_ECAT_WriteObjectBuffer(ushort nID, byte subindex, ref ushort result, byte[] buffer, uint waittime = 50)
        {
            PACKET_V1_ETHERCAT_OBJVALUE packet = new PACKET_V1_ETHERCAT_OBJVALUE();
            packet.Command = PACKET_V1_ETHERCAT_OBJVALUE.CMD_WRITE_OBJ_VALUE;
            packet.ObjectID = nID;
            packet.SubIndex = subindex;
            packet.ValueLength = (ushort)(buffer.Length);
            packet.Value = buffer;

            bool bResult = false;
            var rep = m_Comm.SendAndWaitPacket(packet, waittime);
            if (rep != null)
            {
                PACKET_V1_ETHERCAT_OBJVALUE packetvalue = new PACKET_V1_ETHERCAT_OBJVALUE(rep);

                if (packetvalue.ObjectID == packet.ObjectID &&
                    packetvalue.SubIndex == packet.SubIndex)
                {
                    result = packetvalue.AccessResult;
                    bResult = true;
                }
            }
            return bResult;
        }
        /// <summary>
        /// Sends the current watch list and copies the whole reply into status. Unlike the other
        /// commands, it does not compare the reply with the request, so any reply counts as
        /// success.
        /// </summary>
        public bool Command_ECAT_WatchObjects(ref ECATMonitorPack status)
        {
            PACKET_V1_ETHERCAT_WATCH packet = new PACKET_V1_ETHERCAT_WATCH();
            packet.Command = PACKET_V1_ETHERCAT_WATCH.CMD_WATCH_OBJECTS;
            if (status != null)
            {
                packet.SetObjectsID(status.ObjectsID);
            }

            bool result = false;
            var rep = m_Comm.SendAndWaitPacket(packet, 50);
            if (rep != null)
            {
                PACKET_V1_ETHERCAT_WATCH packetWatch = new PACKET_V1_ETHERCAT_WATCH(rep);

                status.Copy(packetWatch);
                result = true;
            }
            return result;
        }
        #region ECAT Registry
        /// <summary>
        /// Until CheckFeatures has enabled command 0x97, returns false with a null buffer and sends
        /// nothing. The reply must echo offset and length, and length is one byte, so one read asks
        /// for at most 255 bytes.
        /// </summary>
        public bool Command_ECAT_ReadECATRegister(ushort offset, byte length, out byte[] buffer)
        {
            if (isCMD_Available_EtherCATRegister)
            {
                PACKET_V1_ETHERCAT_REGISTER packet = new PACKET_V1_ETHERCAT_REGISTER();
                packet.Command = 0x97;
                packet.Offset = offset;
                packet.Length = length;
                buffer = null;

                bool bResult = false;
                var rep = m_Comm.SendAndWaitPacket(packet, 50);
                if (rep != null)
                {
                    PACKET_V1_ETHERCAT_REGISTER packetvalue = new PACKET_V1_ETHERCAT_REGISTER(rep);

                    if(packetvalue.Offset == packet.Offset &&
                        packetvalue.Length == packet.Length)
                    {
                        buffer = packetvalue.Data;
                        bResult = true;
                    }
                }
                return bResult;
            }
            buffer = null;
            return false;
        }
        /// <summary>
        /// Uses command 0x98 behind the same flag as register reads. True only confirms that the
        /// reply echoes the offset and length sent.
        /// </summary>
        public bool Command_ECAT_WriteECATRegister(ushort offset, byte[] buffer)
        {
            if (isCMD_Available_EtherCATRegister)
            {
                PACKET_V1_ETHERCAT_REGISTER packet = new PACKET_V1_ETHERCAT_REGISTER();
                packet.Command = 0x98;
                packet.Offset = offset;
                packet.Length = (byte)buffer.Length;
                packet.Data = buffer;

                bool bResult = false;
                var rep = m_Comm.SendAndWaitPacket(packet, 50);
                if (rep != null)
                {
                    PACKET_V1_ETHERCAT_REGISTER packetvalue = new PACKET_V1_ETHERCAT_REGISTER(rep);

                    if (packetvalue.Offset == packet.Offset &&
                        packetvalue.Length == packet.Length)
                    {
                        bResult = true;
                    }
                }
                return bResult;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Clears data first, so it is empty after any failure, including a disabled feature. On a
        /// reply, entries 0 to 14 are passed to SetData in index order; the reply is not checked
        /// against the request.
        /// </summary>
        public bool Command_ECAT_GetPacketTiming(ref ECATPacketTimingData data)
        {
            data.Clear();
            if (isCMD_Available_PacketTiming)
            {
                PACKET_V1_ETHERCAT_PACKET_TIMING packet = new PACKET_V1_ETHERCAT_PACKET_TIMING();
                packet.Command = 0x99;

                bool result = false;
                var rep = m_Comm.SendAndWaitPacket(packet, 50);
                if (rep != null)
                {
                    PACKET_V1_ETHERCAT_PACKET_TIMING packetRep = new PACKET_V1_ETHERCAT_PACKET_TIMING(rep);

                    for (uint index = 0; index < 15; index++)
                    {
                        data.SetData(packetRep.GetData(index));
                    }
                    result = true;
                }
                return result;
            }
            return false;
        }
        #endregion

        #region Check features of command

        /// <summary>
        /// Both flags start false and change only in CheckFeatures.
        /// </summary>
        public bool isCMD_Available_EtherCATRegister;
        public bool isCMD_Available_PacketTiming;


        /// <summary>
        /// Asks the base link about command 0x97, then 0x99, and enables each when the reported
        /// value is nonzero. If the first query fails, returns false before touching either flag.
        /// If only the second fails, the register flag is already set and the timing flag keeps its
        /// previous value. True means both queries were answered, whatever they reported.
        /// </summary>
        public bool CheckFeatures()
        {
            int command = 0;
            #region EtherCAT Register
            command = 0x97;
            uint value;
            if (!m_Comm.Command_IsFeatureAvailable(command, out value))
            {
                return false;
            }
            isCMD_Available_EtherCATRegister = (value != 0);
            #endregion
            #region EtherCAT Packet Timing
            command = 0x99;
            if (!m_Comm.Command_IsFeatureAvailable(command, out value))
            {
                return false;
            }
            isCMD_Available_PacketTiming = (value != 0);
            #endregion

            return true;
        }
        #endregion
    }
    #region EtherCAT Packets

    /// <summary>
    /// Shared by the next-object and description requests. PrevID and ObjectID write the same two
    /// bytes, so in a next-object exchange that slot holds the previous ID going out and the next
    /// ID coming back. The name is read as a string from offset 13, after the type, length and
    /// access fields.
    /// </summary>
    public class PACKET_V1_ETHERCAT_OBJDESC : PACKET_V1_BASE
    {
        #region Index definition
        protected const byte OFFSET_OBJID = 4;               //2 bytes
        protected const byte OFFSET_SUBINDX = 6;             //1 byte
        protected const byte OFFSET_DESC_TYPE = 7;           //2 bytes
        protected const byte OFFSET_DESC_LENGTH = 9;         //2 bytes
        protected const byte OFFSET_DESC_ACCESS = 11;        //2 bytes
        protected const byte OFFSET_DESC_NAME = 13;          //string
        #endregion
        #region EtherCAT commands APIs
        public const byte CMD_GET_NEXT_OBJID = 0x91;
        public const byte CMD_GET_OBJ_DESCRIPTION = 0x92;
        #endregion

        public PACKET_V1_ETHERCAT_OBJDESC() : base() { }
        public PACKET_V1_ETHERCAT_OBJDESC(PACKET_V1_BASE frame) : base(frame) { }

        public ushort ObjectID
        {
            get { return this.ReadFrameDataUint16(OFFSET_OBJID); }
            set { this.WriteFrameDataUint16(OFFSET_OBJID, value); }
        }
        public byte SubIndex
        {
            get { return this.ReadFrameDataUint8(OFFSET_SUBINDX); }
            set { this.WriteFrameDataUint8(OFFSET_SUBINDX, value); }
        }

        public ushort PrevID
        {
            set { this.WriteFrameDataUint16(OFFSET_OBJID, value); }
        }
        public ushort DescType
        {
            get
            {
                return this.ReadFrameDataUint16(OFFSET_DESC_TYPE);
            }
        }
        public ushort DescLength
        {
            get
            {
                return this.ReadFrameDataUint16(OFFSET_DESC_LENGTH);
            }
        }
        public ushort DescAccess
        {
            get
            {
                return this.ReadFrameDataUint16(OFFSET_DESC_ACCESS);
            }
        }
        public string DescName
        {
            get
            {
                return this.ReadFrameDataString(OFFSET_DESC_NAME);
            }
        }
    }
    /// <summary>
    /// Value bytes start at offset 10, after a two-byte length at offset 8. The Value getter copies
    /// exactly ValueLength bytes, while its setter writes the bytes but not the length, so a writer
    /// must set ValueLength as well, as Command_ECAT_WriteObjectBuffer does.
    /// </summary>
    public class PACKET_V1_ETHERCAT_OBJVALUE : PACKET_V1_BASE
    {
        #region Index definition
        protected const byte OFFSET_OBJID = 4;               //2 bytes
        protected const byte OFFSET_SUBINDX = 6;             //1 byte
        protected const byte OFFSET_ACCESS_RESULT = 7;       //1 byte
        protected const byte OFFSET_RW_LENGTH = 8;           //2 bytes
        protected const byte OFFSET_RW_BUFF = 10;
        #endregion
        #region EtherCAT commands APIs
        public const byte CMD_READ_OBJ_VALUE = 0x94;
        public const byte CMD_WRITE_OBJ_VALUE = 0x95;
        #endregion

        public PACKET_V1_ETHERCAT_OBJVALUE() : base() { }
        public PACKET_V1_ETHERCAT_OBJVALUE(PACKET_V1_BASE frame) : base(frame) { }
        public ushort ObjectID
        {
            get { return this.ReadFrameDataUint16(OFFSET_OBJID); }
            set { this.WriteFrameDataUint16(OFFSET_OBJID, value); }
        }
        public byte SubIndex
        {
            get { return this.ReadFrameDataUint8(OFFSET_SUBINDX); }
            set { this.WriteFrameDataUint8(OFFSET_SUBINDX, value); }
        }
        public byte AccessResult
        {
            get { return this.ReadFrameDataUint8(OFFSET_ACCESS_RESULT); }
        }
        public ushort ValueLength
        {
            get { return this.ReadFrameDataUint16(OFFSET_RW_LENGTH); }
            set { this.WriteFrameDataUint16(OFFSET_RW_LENGTH, value); }
        }
        public byte[] Value
        {
            get {

                byte[] buff = new byte[this.ValueLength];
                this.ReadFrameDataBuffer(OFFSET_RW_BUFF, buff, 0, this.ValueLength);
                return buff;
            }
            set { this.WriteFrameDataBuffer(value, 0, OFFSET_RW_BUFF, value.Length); }
        }
    }
    /// <summary>
    /// Requests and replies reuse the area from offset 4. A request holds ten 3-byte entries, each
    /// a 2-byte ID then a 1-byte subindex, filling offsets 4 to 33. A reply places AL status at 4,
    /// control word at 5, status word at 7, the two mode bytes at 9 and 10, error code at 11, input
    /// at 13, output at 17, and ten 4-byte values from 21.
    /// </summary>
    public class PACKET_V1_ETHERCAT_WATCH : PACKET_V1_BASE
    {
        #region Index definition
        protected const byte OFFSET_WATCH_OBJID = 4;
        protected const byte OFFSET_WATCH_SUBINDX = 6;
        protected const byte OFFSET_WATCH_ALSTATUS = 4;
        protected const byte OFFSET_WATCH_CONTROLWORD = 5;
        protected const byte OFFSET_WATCH_STATUSWORD = 7;
        protected const byte OFFSET_WATCH_MODE_OP = 9;
        protected const byte OFFSET_WATCH_MODE_DP = 10;
        protected const byte OFFSET_WATCH_ERRORCODE = 11;
        protected const byte OFFSET_WATCH_INPUT = 13;
        protected const byte OFFSET_WATCH_OUTPUT = 17;

        protected const byte OFFSET_WATCH_DATA = 21;
        #endregion
        #region EtherCAT commands APIs
        public const byte MAX_WATCH_OBJECTS_CNT = 10;

        public const byte CMD_WATCH_OBJECTS = 0x96;
        #endregion

        public PACKET_V1_ETHERCAT_WATCH() : base() { }
        public PACKET_V1_ETHERCAT_WATCH(PACKET_V1_BASE frame) : base(frame) { }
        /// <summary>
        /// Always copies 30 bytes from buffID, so the watch list must hold at least ten entries of
        /// three bytes.
        /// </summary>
        public void SetObjectsID(byte[] buffID)
        {
            this.WriteFrameDataBuffer(buffID, 0, OFFSET_WATCH_OBJID, MAX_WATCH_OBJECTS_CNT * (2+ 1));
        }
        public byte AlStatus
        {
            get
            {
                return this.ReadFrameDataUint8(OFFSET_WATCH_ALSTATUS);
            }
        }
        public UInt16 ControlWord
        {
            get
            {
                return this.ReadFrameDataUint16(OFFSET_WATCH_CONTROLWORD);
            }
        }
        public UInt16 StatusWord
        {
            get
            {
                return this.ReadFrameDataUint16(OFFSET_WATCH_STATUSWORD);
            }
        }
        /// <summary>
        /// Mode bytes are reinterpreted as signed, so a byte of 0xFF reads as -1.
        /// </summary>
        public SByte ModeOfOp
        {
            get
            {
                return (sbyte)this.ReadFrameDataUint8(OFFSET_WATCH_MODE_OP);
            }
        }
        public SByte ModeOfDisp
        {
            get
            {
                return (sbyte)this.ReadFrameDataUint8(OFFSET_WATCH_MODE_DP);
            }
        }
        public UInt16 ErrorCode
        {
            get
            {
                return this.ReadFrameDataUint16(OFFSET_WATCH_ERRORCODE);
            }
        }
        public UInt32 Input
        {
            get
            {
                return this.ReadFrameDataUint32(OFFSET_WATCH_INPUT);
            }
        }
        public UInt32 Output
        {
            get
            {
                return this.ReadFrameDataUint32(OFFSET_WATCH_OUTPUT);
            }
        }
        /// <summary>
        /// Entry index starts at offset 21 + 4 × index; for example, index 3 reads offsets 33 to
        /// 36. Indexes of 10 or more return 0 without reading the frame.
        /// </summary>
        public Int32 GetData(uint index)
        {
            if (index >= MAX_WATCH_OBJECTS_CNT)
            {
                return 0;
            }
            return (Int32)this.ReadFrameDataUint32(OFFSET_WATCH_DATA + (int)index * 4);
        }
    }
    #endregion
}
