/*
 * Sends the IDs held in a watch pack with command 48 and, when a reply arrives, hands the returned
 * values back to that pack; a null pack or a missing reply yields false.
 */
namespace USB_VCP_V1
{
    public partial class VCPComm_V1
    {
        public bool Command_WatchObjects(WatchObjectPack watchobjs)
        {
            bool ret = false;
            if (watchobjs != null) {
                PACKET_V1_WATCH wrpacketSend = new PACKET_V1_WATCH();
                wrpacketSend.Command = 48;
                wrpacketSend.WriteObjectIDBuffer(watchobjs.BufferID);

                PACKET_V1_BASE wrpacketRecv = SendAndWaitPacket(wrpacketSend);
                if (wrpacketRecv != null) {
                    PACKET_V1_WATCH packetRecv = new PACKET_V1_WATCH(wrpacketRecv);
                    watchobjs.UpdateBufferValue(packetRecv.GetValues());
                    ret = true;
                }
            }
            return ret;
        }
    }
}
