/*
 * Reassembles device log messages that arrive split over several frames and queues the finished
 * messages for a consumer. PutInRawLogPacketQueue is fed from the receive loop. A packet flagged
 * Continue is held back until the next packet, and when that packet has the same No its text is
 * prefixed with the held text. PopRawLogPacketQueue removes finished messages in arrival order,
 * and both sides share objLogLock.
 */
using System.Collections.Generic;

namespace USB_VCP_V1
{
    public partial class VCPComm_V1
    {

        public Queue<PACKET_V1_LOG> RawLogPacketQueue = new Queue<PACKET_V1_LOG>();

        public object objLogLock = new object();
        
        /// <summary>
        /// Holds an unfinished message until its next part arrives.
        /// </summary>
        PACKET_V1_LOG prev_partial_logpacket = null;

        public void PutInRawLogPacketQueue(PACKET_V1_LOG packet)
        {
            if (packet != null && packet.Exist)
            {
                lock (objLogLock)
                {
                    if (prev_partial_logpacket != null)
                    {
                        // When the next packet has a different No, the held part is queued as it
                        // is and the new packet is handled on its own.
                        if (prev_partial_logpacket.No == packet.No)
                            packet.Message = prev_partial_logpacket.Message + packet.Message;
                        else
                            RawLogPacketQueue.Enqueue(prev_partial_logpacket);
                        prev_partial_logpacket = null;
                    }

                    if (packet.Continue == false)
                    {
                        RawLogPacketQueue.Enqueue(packet);
                        prev_partial_logpacket = null;
                    }
                    else
                        prev_partial_logpacket = packet;
                }
            }
        }

        public PACKET_V1_LOG PopRawLogPacketQueue()
        {
            PACKET_V1_LOG packet = null;
            lock (objLogLock)
            {
                if (RawLogPacketQueue.Count > 0)
                {
                    packet = RawLogPacketQueue.Peek();
                    RawLogPacketQueue.Dequeue();
                }
            }
            return packet;
        }

        public void ReadAllPackets()
        {
            WaitPackets();
        }
    }
}
