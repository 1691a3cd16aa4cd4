using System;
using System.Threading;

using System.IO.Ports;
using NLog;

namespace USB_VCP_V1
{
	/// <summary>
	/// 기본적인 시리얼 통신 기능을 지원하는 클래스
	/// </summary>
	public class VCPComm
	{
        protected readonly Logger m_Logger;

        private bool m_bConnected;
        public bool IsConnected { get { return m_bConnected; } }

        private const int PACKET_TIMEOUT = 50;  // timeout 시간을 ms단위로 지정

        /// <summary>
        /// VCPRECV_OK and VCPRECV_EMPTY are both 0, so "nothing received" and "ok" cannot be told
        /// apart. A positive return is a full packet length.
        /// </summary>
        public const int VCPRECV_OK = 0;
        public const int VCPRECV_EMPTY = 0;
        public const int VCPRECV_GARBAGE = -1;
        public const int VCPRECV_TO_LENGTH = -2;
        public const int VCPRECV_LENGTH_ERR = -3;
        public const int VCPRECV_TO_DATA = -4;
        public const int VCPRECV_DISCONNECT = -5;

        private SerialPort m_Serial = new SerialPort();
        public string PortName
        {
            get
            {
                if (m_Serial.IsOpen)
                {
                    return m_Serial.PortName;
                }
                else
                {
                    return "";
                }
            }
        }

        private uint m_nPacketCountSent;
        private uint m_nPacketCountRecved;
        public uint PacketCountSent { get { return m_nPacketCountSent; } }
        public uint PacketCountRecved { get { return m_nPacketCountRecved; } }

		/// <summary>
		/// 생성자
		/// </summary>
		public VCPComm()
		{
            m_Logger = LogManager.GetLogger("VCPComm");
        }

        /// <summary>
        /// USB VCP로 연결될 Device에 연결을 시도한다.
        /// </summary>
        /// <param name="sPortName"></param>
        /// <returns></returns>
        public bool Connect(string sPortName)
        {
            // Closing first lets Connect be called again on an open port; it also resets the
            // packet counters for the new session.
            Close();    // 열려있을 경우 닫아준다.

            m_nPacketCountSent = 0;
            m_nPacketCountRecved = 0;

            m_Serial.PortName = sPortName;
            m_Serial.BaudRate = 921600;
            // The 10 ms serial timeouts are kept short because RecvAPacket only reads when
            // BytesToRead > 0 and enforces its own deadlines.
            m_Serial.ReadTimeout = 10;
            m_Serial.WriteTimeout = 10;
            m_Serial.DtrEnable = true;

            try
            {
                m_Serial.Open();
            }
            catch (System.IO.IOException)
            {
                m_bConnected = false;
            }
            catch (System.Exception e)
            {
                m_bConnected = false;
                m_Logger.Fatal("Failed to open {0}. {1}", sPortName, e.Message);
            }


            if (m_Serial.IsOpen)
            {
                // Stale bytes from before the open are discarded, so the first header search
                // starts clean.
                m_Serial.DiscardInBuffer();
                m_Serial.DiscardOutBuffer();
                m_bConnected = true;
                m_Logger.Fatal("{0} opened.", sPortName);
            }
            return m_bConnected;
        }

        /// <summary>
        /// Serial Port를 닫는다.
        /// </summary>
        public void Close()
        {
            if (m_Serial.IsOpen)
            {
                try
                {
                    m_Logger.Fatal("{0} closed.", m_Serial.PortName);
                    m_Serial.Close();
                }
                catch (Exception) { }
            }
            m_bConnected = false;
        }

        /// <summary>
        /// 보내고자 하는 byte[] 형태의 데이타 버퍼, 그리고 이 버퍼의 사이즈를 담은 byte를 전송한다.
        /// </summary>
        /// <param name="framedata"></param>
        /// <param name="framesize"></param>
        /// <returns></returns>
        public bool SendAPacket(byte[] framedata, Byte framesize)
        {
            if (m_Serial.IsOpen)
            {
                try
                {
                    // Only the first framesize bytes are sent; framesize must not exceed
                    // framedata.Length, or Write throws and this returns false.
                    m_Serial.Write(framedata, 0, (int)framesize);
                }
                catch (System.Exception e)
                {
                    m_Logger.Fatal(">> Disconnected. (exception {0})", e.Message);
                    return false;
                }
                m_nPacketCountSent += 1;
                return true;
            }
            else
            {
                m_Logger.Fatal(">> Disconnected.");
                return false;
            }
        }

        /// <summary>
        /// 들어오는 데이타를 읽어 패킷 형태로 분산 및 해석
        /// </summary>
        /// <param name="framedata"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public int RecvAPacket(byte[] framedata, uint timeout)
        {
            byte recvdata = 0;
            int counter;
            byte i, framelength;
            try
            {
                // 패킷의 시작을 찾는다.
                counter = 0;
                // This first deadline uses the caller's timeout; the later stages use the fixed 50
                // ms PACKET_TIMEOUT.
                DateTime dtTo_start = DateTime.Now.AddMilliseconds(timeout);
                do
                {
                    // 포트가 닫혀 있으면 Disconnect
                    if (!m_Serial.IsOpen)
                    {
                        m_Logger.Fatal(">> Disconnected.");
                        return VCPRECV_DISCONNECT;
                    }
                    // 읽을 데이타가 있으면 1바이트씩 읽음
                    if (m_Serial.BytesToRead > 0) // 0이면 timeout
                    {
                        recvdata = (byte)m_Serial.ReadByte();
                        counter++;

                        // VCPPTC_HEADER가 발견되면, 헤더 저장 후 while 루프를 벗어남
                        if (PACKET_FRAME.VCPPTC_HEADER == recvdata)
                        {
                            framedata[0] = recvdata;
                            break;
                        }
                    }
                    else
                        Thread.Sleep(0);

                    // timeout이 경과되면 어쩔 수 없음
                    if (dtTo_start < DateTime.Now)
                        return VCPRECV_OK;
                } while (counter < 100);    // 시작은 아니지만 몇 바이트는 넘겨도 됨

                // 패킷의 시작을 발견을 못하면 리턴해버림
                if (recvdata != PACKET_FRAME.VCPPTC_HEADER)
                {
                    m_Logger.Debug("- RecvPacket({0}) : Failed to find header", m_nPacketCountRecved);
                    return VCPRECV_GARBAGE;
                }

                // 데이타의 시작 후 길이가 수신되기까지를 기다림
                dtTo_start = DateTime.Now.AddMilliseconds(PACKET_TIMEOUT);
                while (m_Serial.BytesToRead <= 0)   // 0이면 timeout
                {
                    if (dtTo_start < DateTime.Now)
                    {
                        if (m_Serial.IsOpen)
                        {
                            m_Logger.Debug("- RecvPacket({0}) : No length data", m_nPacketCountRecved);
                            return VCPRECV_TO_LENGTH;
                        }
                        else
                        {
                            m_Logger.Fatal(">> Disconnected.");
                            return VCPRECV_DISCONNECT;
                        }
                    }
                    Thread.Sleep(0);
                }

                // 길이가 수신되면 뒤의 n 바이트를 수신함
                framelength = (byte)m_Serial.ReadByte();
                // Lengths from 3 to 62 are accepted, so framedata must hold at least 64 bytes: 2
                // header bytes plus 62 data bytes.
                if (framelength > 62 || framelength <= 2)  // 패킷의 길이가 62 보다 크면 에러 처리
                {
                    m_Logger.Debug("- RecvPacket({0}) : No enough buffer size", m_nPacketCountRecved);
                    return VCPRECV_LENGTH_ERR; // 에러 리턴이 상당히 애매하다? (no enough memory)
                }

                // 이번 패킷에서 파악할 수 있는 내용 중 3번째 바이트(길이 정보 이후)에 길이 정보를 덧쓰면서 이를 길이로 간주
                framedata[1] = framelength;
                // Payload is written from index 2 onward. The return value is 2 plus the length;
                // for example, length 10 gives 12.
                counter = 2; // Index of Data
                // This is always true after the range check above, so the "Length is Zero" branch
                // never runs.
                if (framelength > 0)
                {
                    i = framelength;
                    while (i > 0) // input[2]가 nLength만큼 읽을 때까지 반복
                    {
                        // 포트가 닫혀 있으면 Disconnect
                        if (!m_Serial.IsOpen)
                        {
                            m_Logger.Fatal(">> Disconnected.");
                            return VCPRECV_DISCONNECT;
                        }
                        // 들어오는 만큼 데이타 shift
                        int read;
                        if (m_Serial.BytesToRead > 0)
                        {
                            // Read may return fewer bytes than requested; the loop continues until
                            // all framelength bytes have arrived or the deadline set after the
                            // header passes.
                            read = m_Serial.Read(framedata, counter, i);
                            i -= (byte)read;
                            counter += (byte)read;
                        }
                        else // 0이면 timeout
                        {
                            // timeout이 경과되면 어쩔 수 없음
                            if (dtTo_start < DateTime.Now)
                            {
                                m_Logger.Debug("- RecvPacket({0}) : No enough frame data (DATA)", m_nPacketCountRecved);
                                return VCPRECV_TO_DATA;
                            }
                            Thread.Sleep(0);
                        }
                    }
                }
                else
                {
                    m_Logger.Debug("- RecvPacket({0}) : Length is Zero", m_nPacketCountRecved);
                }
            }
            catch (System.Exception e)
            {
                // Any exception, including a read timeout, is reported as a disconnect.
                m_Logger.Fatal(">> Disconnected. (exception {0})", e.Message);
                return VCPRECV_DISCONNECT;
            }
            m_nPacketCountRecved += 1;

            return counter; // 정상적으로 패킷을 다 받았을 경우 패킷의 길이를 반환
        }
	}
}
