/*
 * Drive-command packet layered on the base VCP frame: one command byte and two data fields stored
 * at fixed frame offsets, built for sending or wrapped around a received frame.
 */
using System;
using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
  public class PACKET_V1_DRVCMD : USB_VCP_V1.PACKET_V1_BASE
  {
    /// <summary>
    /// Byte offsets inside the frame data: the command byte at 4, a 2-byte field at 5–6, and a
    /// 4-byte field at 7–10.
    /// </summary>
    protected const byte OFFSET_DRVCMD = 4;
    protected const byte OFFSET_DATA1 = 5;
    protected const byte OFFSET_DATA2 = 7;

    public const byte CMD_DRVCMD = 80;

    public PACKET_V1_DRVCMD()
    {
    }

    public PACKET_V1_DRVCMD(USB_VCP_V1.PACKET_V1_BASE frame) : base(frame)
    {
    }

    public byte DrvCmd
    {
      get { return ReadFrameDataUint8(OFFSET_DRVCMD); }
      set { WriteFrameDataUint8(OFFSET_DRVCMD, value); }
    }
    public UInt16 Data1
    {
      get { return ReadFrameDataUint16(OFFSET_DATA1); }
      set { WriteFrameDataUint16(OFFSET_DATA1, value); }
    }
    public Int32 Data2
    {
      // Read as unsigned and cast, so the raw bits are kept; 0xFFFFFFFF comes back as -1.
      get { return (Int32)ReadFrameDataUint32(OFFSET_DATA2); }
      set { WriteFrameDataInt32(OFFSET_DATA2, value); }
    }
  }


}
