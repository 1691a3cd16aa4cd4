/*
 * Requests error and warning history entries by index from the device. Each method builds a
 * history packet with the matching command and index and sends it through SendAndWaitPacket. A
 * reply counts only when it echoes the index that was sent. Otherwise the out values keep their
 * defaults and false is returned.
 */
using System;
using System.Linq;

namespace USB_VCP_V1
{
    public partial class VCPComm_V1
    {
        public bool Command_GetErrorCodeHistory(ref byte index, out byte type, out UInt16 code, out TimeSpan lifetime, out UInt32 currtime, out UInt32[] data)
        {
            PACKET_V1_HISTORY wrpacketSend = new PACKET_V1_HISTORY();
            bool ret = false;
            wrpacketSend.Command = PACKET_V1_HISTORY.CMD_HISTORY_ERROR;
            wrpacketSend.Index = index;
            type = 0;
            code = 0;
            lifetime = TimeSpan.Zero;
            currtime = 0;
            // Outputs are set up front so every out parameter is assigned even when no reply
            // arrives or the index differs; data becomes an empty array, not null.
            data = new UInt32[0];

            PACKET_V1_BASE wrpacketRecv = SendAndWaitPacket(wrpacketSend);
            if (wrpacketRecv != null)
            {
                PACKET_V1_HISTORY packetRecv = new PACKET_V1_HISTORY(wrpacketRecv);
                // A reply carrying a different index is discarded and the method reports failure.
                if (packetRecv.Index == wrpacketSend.Index)
                {
                    index = packetRecv.Index;
                    type = packetRecv.CodeType;
                    code = packetRecv.Code;
                    lifetime = packetRecv.Lifetime;
                    currtime = packetRecv.CurrTime;
                    data = packetRecv.HistoryData;
                    ret = true;
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Uses the same exchange as the error variant, but only the code field of the reply is
        /// returned.
        /// </summary>
        public bool Command_GetWarningCodeHistory(ref byte index, out UInt16 code)
        {
            PACKET_V1_HISTORY wrpacketSend = new PACKET_V1_HISTORY();
            bool ret = false;
            wrpacketSend.Command = PACKET_V1_HISTORY.CMD_HISTORY_WARNING;
            wrpacketSend.Index = index;
            code = 0;
            
            PACKET_V1_BASE wrpacketRecv = SendAndWaitPacket(wrpacketSend);
            if (wrpacketRecv != null)
            {
                PACKET_V1_HISTORY packetRecv = new PACKET_V1_HISTORY(wrpacketRecv);
                if (packetRecv.Index == wrpacketSend.Index)
                {
                    index = packetRecv.Index;
                    code = packetRecv.Code;
                    ret = true;
                }
            }
            return ret;
        }

    }
}
