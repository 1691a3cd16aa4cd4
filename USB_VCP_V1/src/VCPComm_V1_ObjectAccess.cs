/*
 * Reads, writes and resets device objects identified by a 16-bit ID, and reads an object's
 * metadata. Requests that expect an answer go through SendAndWaitPacket and accept a reply only
 * when its ID echoes the one sent. Unacknowledged writes and resets go through SendPacket and
 * report only whether the frame was written.
 */
using System;

namespace USB_VCP_V1
{
    public partial class VCPComm_V1
    {
        /// <summary>
        /// Command 17 updates value only on a reply with the matching ID; otherwise value is left
        /// as it was passed in.
        /// </summary>
        public bool Command_ReadObject(UInt16 objID, ref Int32 value)
        {
            PACKET_V1_OBJECT wrpacketSend = new PACKET_V1_OBJECT();
            bool ret = false;
            wrpacketSend.Command = 17;
            wrpacketSend.ID = objID;

            PACKET_V1_BASE wrpacketRecv = SendAndWaitPacket(wrpacketSend);
            if (wrpacketRecv != null)
            {
                PACKET_V1_OBJECT packetRecv = new PACKET_V1_OBJECT(wrpacketRecv);
                if (packetRecv.ID == wrpacketSend.ID)
                {
                    value = packetRecv.Value;
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Depending on isCMD_Available_WriteObject2, either sends command 18 without waiting, in
        /// which case result is always 0, or delegates to the acknowledged Command_WriteObject2.
        /// </summary>
        public bool Command_WriteObject(UInt16 objID, Int32 value, out byte result)
        {
            if (isCMD_Available_WriteObject2 == false)
            {
                PACKET_V1_OBJECT wrpacketSend = new PACKET_V1_OBJECT();
                wrpacketSend.Command = 18;
                wrpacketSend.ID = objID;
                wrpacketSend.Value = value;
                result = 0;
                return SendPacket(wrpacketSend);
            }
            return this.Command_WriteObject2(objID, value, out result);
        }

        /// <summary>
        /// Command 20 waits for the device's answer. It returns true only when the reply's ID
        /// matches and its Result is 0 (RESULT_OK); result carries the raw code, for example 3 for
        /// RESULT_OBJVALUE_OUT_OF_RANGE.
        /// </summary>
        public bool Command_WriteObject2(UInt16 objID, Int32 value, out byte result)
        {
            PACKET_V1_OBJECT wrpacketSend = new PACKET_V1_OBJECT();
            wrpacketSend.Command = 20;
            wrpacketSend.ID = objID;
            wrpacketSend.Value = value;
            bool ret = false;

            PACKET_V1_BASE wrpacketRecv = SendAndWaitPacket(wrpacketSend);
            result = 0;

            if (wrpacketRecv != null)
                {
                    PACKET_V1_OBJECT packetRecv = new PACKET_V1_OBJECT(wrpacketRecv);
                    if (packetRecv.ID == wrpacketSend.ID)
                    {
                        // value is a by-value parameter, so the echoed value is not passed back to
                        // the caller.
                        value = packetRecv.Value;
                        result = packetRecv.Result;
                        ret = (result == (byte) OBJWRITE_RESULT.RESULT_OK);
                    }
                }
            return ret;
        }

        /// <summary>
        /// Command 19 is sent without waiting for a reply.
        /// </summary>
        public bool Command_ResetObject(UInt16 objID)
        {
            PACKET_V1_OBJECT wrpacketSend = new PACKET_V1_OBJECT();
            wrpacketSend.Command = 19;
            wrpacketSend.ID = objID;
            return SendPacket(wrpacketSend);
        }

        /// <summary>
        /// Command 33 copies index, attribute, range, current and default value from a reply with
        /// the matching ID; otherwise the refs stay untouched.
        /// </summary>
        public bool Command_ReadMotionObject_Info(UInt16 ID, ref UInt16 index, ref UInt16 attribute, ref Int32 min, ref Int32 max, ref Int32 val, ref Int32 default_val)
        {
            PACKET_V1_OBJINFO wrpacketSend = new PACKET_V1_OBJINFO();
            wrpacketSend.Command = 33;
            wrpacketSend.ID = ID;
            bool ret = false;

            PACKET_V1_BASE wrpacketRecv = SendAndWaitPacket(wrpacketSend);
            if (wrpacketRecv != null)
            {
                PACKET_V1_OBJINFO packetRecv = new PACKET_V1_OBJINFO(wrpacketRecv);
                if (packetRecv.ID == wrpacketSend.ID)
                {
                    index = packetRecv.Index;
                    attribute = packetRecv.Attribute;
                    min = packetRecv.Minimum;
                    max = packetRecv.Maximum;
                    val = packetRecv.Val;
                    default_val = packetRecv.Default_Val;
                    ret = true;
                }
            }
            return ret;
        }

    }
}
