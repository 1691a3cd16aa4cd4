/*
 * Carries the request/response core of the device link: a packet is sent, then incoming frames are
 * read until one carries the same command byte. A shared lock serializes each exchange.
 * _WaitPacket keeps only version-1 frames of 64 bytes, diverts command-64 log frames into the log
 * queue and logs anything else as unexpected. Receive code -5 means the link is lost: it ends the
 * wait and, once the lock is released, CommDisconnected is raised. The Command_* methods wrap
 * these calls into numbered device commands and return true only when the send, or a reply,
 * succeeded.
 */
using System;
using System.Text;
using System.Threading;

namespace USB_VCP_V1
{
    public partial class VCPComm_V1 : USB_VCP_V1.VCPComm
    {
        /// <summary>
        /// Raised with null event args after a send fails or a receive returns -5, always outside
        /// the communication lock.
        /// </summary>
        public event System.EventHandler CommDisconnected;

        /// <summary>
        /// Result codes a device reports for an object write; Command_WriteObject2 counts only
        /// RESULT_OK (0) as success.
        /// </summary>
        public enum OBJWRITE_RESULT {
            RESULT_OK = 0,
            RESULT_OBJ_NOT_EXIST,
            RESULT_OBJ_NOT_EDITABLE,
            RESULT_OBJVALUE_OUT_OF_RANGE,
            RESULT_UNKNOWN_CMDVALUE,
            RESULT_INCORRECT_OPMODE,
            RESULT_ERR_CHANGE_OPMODE,
            RESULT_ALARM_ON,
            RESULT_TORQUE_DISABLE,
            RESULT_OVERRIDE_FAIL,
            RESULT_RUN_FAIL,
            RESULT_WRONG_POSITIONVALUE,
            RESULT_WRONG_SPEEDVALUE,
            RESULT_WRONG_PARAMS,
            RESULT_ALREADY_EXECUTED,
            RESULT_MOTION_QUEUE,
            RESULT_DRVCOMM_FAILED
        };

        /// <summary>
        /// Held for a whole send-and-wait or drain cycle, so replies meant for concurrent callers
        /// cannot interleave.
        /// </summary>
        protected object m_objCommLock = new object();

        /// <summary>
        /// When true, Command_WriteObject uses the acknowledged write (command 20) instead of the
        /// unacknowledged command 18.
        /// </summary>
        public bool isCMD_Available_WriteObject2;

        /// <summary>
        /// The packet in flight during SendAndWaitPacket, used only to add context to warnings and
        /// cleared when the exchange ends.
        /// </summary>
        private PACKET_V1_BASE m_latestSendPacket = null;
        /// <summary>
        /// Incremented for each wait that expects a reply, that is, when resp_cmd is above zero.
        /// </summary>
        private uint m_nPacketCountRequested;
        /// <summary>
        /// Time of the last send, printed in warnings as HH:mm:ss.fff.
        /// </summary>
        private DateTime m_latestSendTime = DateTime.Now;

        /// <summary>
        /// Called by the public send methods while they hold m_objCommLock; it stamps the send time
        /// before writing the frame.
        /// </summary>
        private bool _SendPacket(PACKET_V1_BASE packetSend) {
            m_latestSendTime = DateTime.Now;
            return SendAPacket(packetSend.FrameBuffer, packetSend.FrameSize);
        }

        /// <summary>
        /// Reads frames until one whose command equals resp_cmd arrives and returns its length and
        /// frame, or stops when the deadline passes. With waittime 0 the loop body runs exactly
        /// once, so each call reads at most one frame.
        /// </summary>
        private int _WaitPacket(byte resp_cmd, out PACKET_V1_BASE packetRecv, uint waittime) {
            // This deadline covers the whole wait and is pushed forward when non-matching frames
            // arrive.
            DateTime due = DateTime.Now.AddMilliseconds(waittime);
            int retTimeout = 0;
            
            int retRecv;
            packetRecv = null;
            if (resp_cmd > 0)
                ++m_nPacketCountRequested;

            string strWarn;
            string strUnexpectedPackets = "";
            do {
                PACKET_V1_BASE recv = new PACKET_V1_BASE();
                retRecv = RecvAPacket(recv.FrameBuffer, waittime);
                // Zero or negative results are receive failures. -5 returns at once because it
                // signals a lost link and also ends the caller's retry loop.
                if (retRecv <= 0) {
                    if (retRecv == -5)
                        return retRecv;
                    if (retRecv < 0) {
                        strWarn = string.Format("RECV() >> Recv Error {0}", retRecv);
                        switch (retRecv) {
                            case -1: strWarn += string.Format(" - Gabage received"); break;
                            case -2: strWarn += string.Format(" - Receive Timeout: Length"); break;
                            case -3: strWarn += string.Format(" - Incorrect or not supported Length"); break;
                            case -4: strWarn += string.Format(" - Receive Timeout: Frame Data"); break;
                        }
                        if (m_latestSendPacket != null)
                            m_Logger.Warn(" SEND({0}) {1}", this.PacketCountSent, m_latestSendPacket.ToShortString());
                        m_Logger.Warn(strWarn);
                    }
                    else if (resp_cmd > 0 && retRecv == 0) {
                        strWarn = string.Format("RECV() >> Recv Error {0} - Receive Timeout (Cmd {1})", retRecv, resp_cmd);
                        if (m_latestSendPacket != null)
                            m_Logger.Warn(" SEND({0}) {1}", this.PacketCountSent, m_latestSendPacket.ToShortString());
                        m_Logger.Warn(strWarn);
                    }
                }
                else {
                    // The positive receive result is the frame length; it is stored before Version
                    // and Command are read from the frame.
                    recv.FrameSize = (byte)retRecv;
                    // Frames of another version, or of any length other than 64 bytes, are logged
                    // and skipped without extending the deadline.
                    if (recv.Version != 1) {
                        strWarn = 
                            string.Format("RECV({0}) {1}", PacketCountRecved, recv.ToShortString());
                        if (m_latestSendPacket != null)
                            strWarn += 
                                string.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                        strWarn +=
                            string.Format(" >> Wrong version. (expect {0}, received {1})", (byte)1, recv.Version);
                        m_Logger.Warn(strWarn);
                    }
                    else if (recv.FrameSize != 64) {
                        strWarn =
                            string.Format("RECV({0}) {1}", PacketCountRecved, recv.ToShortString());
                        if (m_latestSendPacket != null)
                            strWarn +=
                                string.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                        strWarn +=
                            string.Format(" >> wrong size. (expect {0}, received {1})", (byte)64, recv.FrameSize);
                        m_Logger.Warn(strWarn);
                    }
                    else {
                        byte cmd = recv.Command;
                        if (cmd == resp_cmd) {
                            packetRecv = recv;
                            return retRecv;
                        }

                        // Counts frames that arrived but did not match. Only the first 19 of them
                        // extend the deadline, so a steady stream of unrelated traffic cannot hold
                        // the wait open indefinitely.
                        ++retTimeout;
                        // Command-64 frames are device log output; they go to the log queue
                        // instead of being reported as unexpected.
                        if (cmd == 64)
                            PutInRawLogPacketQueue(new PACKET_V1_LOG(recv));
                        else {
                            // Unexpected frames are collected here and logged in one batch, only
                            // if the wait ends without a match.
                            if (strUnexpectedPackets.Length > 0)
                                strUnexpectedPackets += Environment.NewLine;
                            strUnexpectedPackets +=
                                string.Format("RECV({0}) {1}", PacketCountRecved, recv.ToShortString());
                            if (m_latestSendPacket != null)
                                strUnexpectedPackets +=
                                    string.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                            strUnexpectedPackets +=
                                string.Format(" >> NOT EXPECTED PACKET (expect {0:X2}, received {1:X2})", resp_cmd, cmd);
                        }
                        if(retTimeout < 20)
                            due = DateTime.Now.AddMilliseconds(waittime);
                    }
                }
            } while (waittime > 0 && due > DateTime.Now);

            if (resp_cmd > 0) {
                if(strUnexpectedPackets.Length > 0)
                    m_Logger.Warn(strUnexpectedPackets);
                strWarn = string.Format("RECV() >> Recv Time-out");
                if (m_latestSendPacket != null)
                    strWarn += string.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                m_Logger.Warn(strWarn);
            }
            // After the deadline this is the last receive result: 0 for a timeout, a negative
            // error, or the positive length of a frame that did not match. In each of these cases
            // packetRecv stays null.
            return retRecv;
        }

        /// <summary>
        /// Sends the packet and waits up to waittime ms (default 50) for a reply with the same
        /// command byte. Returns null when not connected, when the send fails or when no match
        /// arrives.
        /// </summary>
        public PACKET_V1_BASE SendAndWaitPacket(PACKET_V1_BASE packetSend, uint waittime = 50) {
            PACKET_V1_BASE packetRecv = null;
            int retSend = 0;
            if (IsConnected) {
                lock (m_objCommLock) {
                    m_latestSendPacket = packetSend;
                    if (!_SendPacket(packetSend))
                        retSend = -5;
                    else {
                        // Errors -1 to -4 restart the wait. A result of 0 or more ends it, whether
                        // matched or not, and values of -5 or below end it as a disconnect.
                        do {
                            retSend = _WaitPacket(packetSend.Command, out packetRecv, waittime);
                            if (retSend >= 0)
                                break;
                        } while (retSend > -5);
                    }
                    // Cleared so that later warnings from draining do not refer to a finished
                    // exchange.
                    m_latestSendPacket = null;
                }
                // A failed send is mapped to -5 above, so both a failed send and a lost link raise
                // the event here after the lock is released.
                if ((retSend == -5) && (CommDisconnected != null))
                    CommDisconnected(this, null);
            }
            return packetRecv;
        }

        /// <summary>
        /// Sends under the lock without waiting for an answer. Returns false when not connected or
        /// when the write fails, and a failed write also raises CommDisconnected.
        /// </summary>
        public bool SendPacket(PACKET_V1_BASE packetSend) {
            bool ret = false;
            if (IsConnected) {
                lock (m_objCommLock) {
                    ret = _SendPacket(packetSend);
                }
                if (!ret && (CommDisconnected != null))
                    CommDisconnected(this, null);
            }
            return ret;
        }

        /// <summary>
        /// Drains pending frames with zero wait: each _WaitPacket call reads one frame, and the
        /// loop continues while frames keep arriving (positive length), which routes log frames
        /// into the log queue.
        /// </summary>
        public void WaitPackets() {
            if (IsConnected) {
                int ret = 0;
                lock (m_objCommLock) {
                    PACKET_V1_BASE packetRecv = null;
                    do {
                        ret = _WaitPacket(0, out packetRecv, 0);
                    } while (ret > 0);
                }
                if ((ret == -5) && (CommDisconnected != null))
                    CommDisconnected(this, null);
            }
        }

        /// <summary>
        /// Command 1 sends key in Data and copies the reply's Data into recv; recv is left
        /// unchanged when no reply arrives.
        /// </summary>
        public bool Command_NokNok(uint key, ref uint recv) {
            PACKET_V1_COMM packetSend = new PACKET_V1_COMM();
            bool ret = false;
            packetSend.Command = 1;
            packetSend.Data = key;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null) {
                PACKET_V1_COMM packetRecvComm = new PACKET_V1_COMM(packetRecv);
                recv = packetRecvComm.Data;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Command 2 is sent without waiting for a reply.
        /// </summary>
        public bool Command_SayHello() {
            PACKET_V1_COMM packetSend = new PACKET_V1_COMM();
            packetSend.Command = 2;
            return SendPacket(packetSend);
        }

        /// <summary>
        /// Command 3: the reply's Data is read as milliseconds and Data2 as seconds, so a Data of
        /// 1500 gives 1.5 s. Both outputs are zero when no reply arrives.
        /// </summary>
        public bool Command_RequestCurrentTime(out TimeSpan timeOffset, out TimeSpan timeOffset_s) {
            PACKET_V1_COMM packetSend = new PACKET_V1_COMM();
            bool ret = false;            
            packetSend.Command = 3;

            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null) {
                PACKET_V1_COMM packetRecvComm = new PACKET_V1_COMM(packetRecv);
                timeOffset = TimeSpan.FromMilliseconds(packetRecvComm.Data);
                timeOffset_s = TimeSpan.FromSeconds(packetRecvComm.Data2);
                ret = true;
            } else {
                 timeOffset = TimeSpan.Zero;
                timeOffset_s = TimeSpan.Zero;
            }
            
            return ret;
        }

        /// <summary>
        /// Command 4 sends the level in Data after a cast to ushort; no reply is awaited.
        /// </summary>
        public bool Command_SetLogLevel(PACKET_V1_LOG.LOGLEVEL level) {
            PACKET_V1_COMM packetSend = new PACKET_V1_COMM();
            packetSend.Command = 4;
            packetSend.Data = (ushort)level; 
            return SendPacket(packetSend);
        }

        /// <summary>
        /// Command 5 returns the reply's Text field, or an empty string when no reply arrives.
        /// </summary>
        public bool Command_GetNetworkType(out string network)
        {
            PACKET_V1_COMM packetSend = new PACKET_V1_COMM();
            bool ret = false;
            packetSend.Command = 5;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend);
            network = "";
            if (packetRecv != null)
            {
                PACKET_V1_COMM packetRecvComm = new PACKET_V1_COMM(packetRecv);
                network = packetRecvComm.Text;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Command 6 sends the feature number and returns the reply's Data2 in result, or 0 when no
        /// reply arrives.
        /// </summary>
        public bool Command_IsFeatureAvailable(int feature, out uint result)
        {
            PACKET_V1_COMM packetSend = new PACKET_V1_COMM();
            bool ret = false;
            packetSend.Command = 6;
            packetSend.Data = (uint)feature;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend);
            result = 0;
            if (packetRecv != null)
            {
                PACKET_V1_COMM packetRecvComm = new PACKET_V1_COMM(packetRecv);
                result = packetRecvComm.Data2;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Command 97 waits up to 1000 ms and sends the index in the Location field. The reply
        /// fills every ref output, and all of them stay untouched on failure.
        /// </summary>
        public bool Command_Get_Memory_Info(byte index, ref byte location, ref uint address, ref uint length, ref byte maptype, ref string name)
        {
            PACKET_V1_MEMORY packetSend = new PACKET_V1_MEMORY();
            packetSend.Command = 97;
            packetSend.Location = index;
            bool ret = false;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V1_MEMORY packetRecvComm = new PACKET_V1_MEMORY(packetRecv);
                location = packetRecvComm.Location;
                address = packetRecvComm.Address;
                length = packetRecvComm.DataLength;
                maptype = packetRecvComm.MapType;
                name = packetRecvComm.MapName;
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// Command 98 waits up to 1000 ms; the block's address, length and data are replaced with
        /// the values from the reply.
        /// </summary>
        public bool Command_Memory_Read(byte location, uint address, uint len, ref MEMORY_DATA_BLOCK block)
        {
            PACKET_V1_MEMORY packetSend = new PACKET_V1_MEMORY();
            packetSend.Command = 98;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;
            bool ret = false;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V1_MEMORY packetRecvComm = new PACKET_V1_MEMORY(packetRecv);
                block.Address = packetRecvComm.Address;
                block.Length = packetRecvComm.DataLength;
                block.data = packetRecvComm.GetBuffer();
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Command 99 sends the flag as the bytes from BitConverter.GetBytes(bool) and waits up to
        /// 100 s. Only the arrival of a reply with the same command counts as success.
        /// </summary>
        public bool Command_Memory_WriteEnable(byte location, uint address, uint len, bool bEnable)
        {
            PACKET_V1_MEMORY packetSend = new PACKET_V1_MEMORY();
            packetSend.Command = 99;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;
            packetSend.PutBuffer(BitConverter.GetBytes(bEnable));
            bool ret = false;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend, 100000);
            if (packetRecv != null)
            {
                PACKET_V1_MEMORY packetRecvComm = new PACKET_V1_MEMORY(packetRecv);
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Command 100 also waits up to 100 s; success means only that a reply with the same
        /// command arrived.
        /// </summary>
        public bool Command_Memory_Erase(byte location, uint address, uint len)
        {
            PACKET_V1_MEMORY packetSend = new PACKET_V1_MEMORY();
            packetSend.Command = 100;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;
            bool ret = false;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend, 100000);
            if (packetRecv != null)
            {
                PACKET_V1_MEMORY packetRecvComm = new PACKET_V1_MEMORY(packetRecv);
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Command 102 uses the default 50 ms wait, and len is sent exactly as given, separately
        /// from the length of block.data.
        /// </summary>
        public bool Command_Memory_Write(byte location, uint address, uint len, MEMORY_DATA_BLOCK block)
        {
            PACKET_V1_MEMORY packetSend = new PACKET_V1_MEMORY();
            packetSend.Command = 102;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;
            packetSend.PutBuffer(block.data);
            bool ret = false;
            PACKET_V1_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null)
            {
                PACKET_V1_MEMORY packetRecvComm = new PACKET_V1_MEMORY(packetRecv);
                ret = true;
            }

            return ret;
        }
    }
}
