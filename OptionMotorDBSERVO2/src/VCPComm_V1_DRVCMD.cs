/*
 * Sends drive commands over a VCP link and checks the echoed replies. Each public CmdEx method
 * picks a command code and data values, then calls Command_DriveCommand. That method builds one
 * PACKET_V1_DRVCMD, sends it and waits for a reply frame. It counts the exchange as successful
 * only when the reply echoes the same command byte. Read and write calls also require the echoed
 * 16-bit field to equal the requested offset. DRV_VER unpacks the version reply's two fields into
 * bit-packed subfields.
 */
using System;
using USB_VCP_V1;
namespace OptionMotorDBSERVO2
{
  public class VCPComm_V1_DRVCMD
  {
    /// <summary>
    /// Can be null; IsConnected then reports false.
    /// </summary>
    private readonly USB_VCP_V1.VCPComm_V1 m_Comm;

    //driver commands
    protected const int DRVCMD_WRITE_ADDR = 1;
    protected const int DRVCMD_READ_ADDR = 2;
    protected const int DRVCMD_VERIFY_DRV_PAR = 3;
    protected const int DRVCMD_VERIFY_MTR_PAR = 4;
    protected const int DRVCMD_SAVE_DRV_PAR = 5;
    protected const int DRVCMD_SAVE_MTR_PAR = 6;
    protected const int DRVCMD_LOAD_PARAM = 7;
    protected const int DRVCMD_ENC_RESOLUTION = 8;
    protected const int DRVCMD_VERSION = 9;
    protected const int DRVCMD_DRV_STATUS = 10;
    protected const int DRVCMD_TORQUEMODE = 11;
    protected const int DRVCMD_DRV_STATUS_EX = 12;
    protected const int DRVCMD_TORQUEMODE_EX = 13;
    protected const int DRVCMD_SET_CALIBRATION = 15;

    /// <summary>
    /// Mode values passed as the 32-bit data of the calibration command.
    /// </summary>
    public const int CALIB_VALUE_EXIT = 0;
    public const int CALIB_VALUE_ENTER = 1;
    public const int CALIB_VALUE_START = 3;
    
     

    public VCPComm_V1_DRVCMD(USB_VCP_V1.VCPComm_V1 comm)
    {
      m_Comm = comm;
    }

    public bool IsConnected
    {
      get { return m_Comm == null ? false : m_Comm.IsConnected; }
    }

    /// <summary>
    /// Bit layout: data1 holds 7+4+5 bits and data2 holds 6+8+5+8+5 bits. For example, data1 =
    /// 0x1A2B (6699) gives Year 13, Month 1 and Day 11.
    /// </summary>
    public struct DRV_VER
    {
      private UInt16 data1;
      private UInt32 data2;

      public DRV_VER(UInt16 val1, UInt32 val2)
      {
        data1 = val1;
        data2 = val2;
      }
      public UInt16 Data1 { set => data1 = value; }
      public UInt32 Data2 { set => data2 = value; }
      public byte Year
      {
        // Bits 9–15 of data1: 6699 >> 9 = 13.
        get { return (byte)((data1 >> 9) & 0x7f); }
      }
      public byte Month
      {
        // Bits 5–8: 6699 >> 5 = 209, and 209 & 0x0f = 1.
        get { return (byte)((data1 >> 5) & 0x0f); }
      }
      public byte Day
      {
        get { return (byte)((data1) & 0x1f); }
      }
      public byte EquipType
      {
        // Top 6 bits of data2 (26–31); the fields below fill the rest down to bit 0 with no gaps.
        get { return (byte)((data2 >> 26) & 0x3f); }
      }
      public byte ScriptVer
      {
        get { return (byte)((data2 >> 18) & 0xff); }
      }
      public byte ProtocolVer
      {
        get { return (byte)((data2 >> 13) & 0x1f); }
      }
      public byte FWVer
      {
        get { return (byte)((data2 >> 5) & 0xff); }
      }
      public byte HWVer
      {
        get { return (byte)((data2) & 0x1f); }
      }
    }


    protected bool Command_DriveCommand(byte cmd,
      UInt16 data1, Int32 data2, out UInt16 recv1, out Int32 recv2)
    {
      // The same instance is both the request and the reference for the echo check below.
      PACKET_V1_DRVCMD comm = new PACKET_V1_DRVCMD();
      comm.Command = PACKET_V1_DRVCMD.CMD_DRVCMD;
      comm.DrvCmd = cmd;
      comm.Data1 = data1;
      comm.Data2 = data2;

      bool retVal = false;
      // Outputs are zeroed first, so callers see 0 on any failure.
      recv1 = 0;
      recv2 = 0;

      // A null frame means no reply arrived within the wait; the call then returns false.
      USB_VCP_V1.PACKET_V1_BASE frame = m_Comm.SendAndWaitPacket(comm, 500);
      if (frame != null)
      {
        PACKET_V1_DRVCMD packet = new PACKET_V1_DRVCMD(frame);
        // A reply for a different command byte is rejected; its data is discarded.
        if (packet.DrvCmd == comm.DrvCmd)
        {
          recv1 = packet.Data1;
          recv2 = packet.Data2;
          retVal = true;
        }
      }

      return retVal;
    }


    public bool CmdEx_MotorDBReadParam(UInt16 offset, out int value)
    {
      value = 0;

      UInt16 recvOffset;
      Int32 recvValue;
      // The drive echoes the offset in the 16-bit field and the value in the 32-bit field.
      if (!Command_DriveCommand(DRVCMD_READ_ADDR, offset, 0, out recvOffset, out recvValue))
      {
        return false;
      }
      // On an offset mismatch, value stays 0.
      if (recvOffset != offset) return false;

      value = recvValue;
      return true;
    }

    public bool CmdEx_MotorDBWriteParam(UInt16 offset, int value)
    {
      UInt16 recvOffset;
      Int32 recvValue;
      if (!Command_DriveCommand(DRVCMD_WRITE_ADDR, offset, value, out recvOffset, out recvValue))
      {
        return false;
      }
      // Only the echoed offset is checked; the echoed value is ignored.
      if (recvOffset != offset) return false;

      return true;
    }

    public bool CmdEx_MotorDBSaveDriveParam()
    {
      UInt16 recvOffset;
      Int32 recvValue;
      // Success here only means the command byte was echoed; the reply's data fields are not
      // examined. The same holds for the verify commands.
      return Command_DriveCommand(DRVCMD_SAVE_DRV_PAR, 0, 0, out recvOffset, out recvValue);
    }

    public bool CmdEx_MotorDBSaveMotorParam()
    {
      UInt16 recvOffset;
      Int32 recvValue;
      return Command_DriveCommand(DRVCMD_SAVE_MTR_PAR, 0, 0, out recvOffset, out recvValue);

    }

    public bool CmdEx_MotorDBVerifyDriveParam()
    {
      UInt16 recvOffset;
      Int32 recvValue;
      return Command_DriveCommand(DRVCMD_VERIFY_DRV_PAR, 0, 0, out recvOffset, out recvValue);
    }

    public bool CmdEx_MotorDBVerifyMotorParam()
    {
      UInt16 recvOffset;
      Int32 recvValue;
      return Command_DriveCommand(DRVCMD_VERIFY_MTR_PAR, 0, 0, out recvOffset, out recvValue);
    }

    public bool CmdEx_MotorDBGetVersion(out DRV_VER ver)
    {
      UInt16 recvOffset;
      Int32 recvValue;

      if (!Command_DriveCommand(DRVCMD_VERSION, 0, 0, out recvOffset, out recvValue))
      {
        ver = new DRV_VER(0, 0);
        return false;
      }

      // The signed 32-bit reply is reinterpreted as unsigned so its top bits unpack correctly.
      ver = new DRV_VER(recvOffset, (UInt32)recvValue);
      return true;
    }

    public bool CmdEx_MotorDBEncoderResolution(Int32 resolution)
    {
      UInt16 recvOffset;
      Int32 recvValue;
      return Command_DriveCommand(DRVCMD_ENC_RESOLUTION, 0, resolution, out recvOffset, out recvValue);
    }


    public bool CmdEx_MotorDBSetCalibration(int mode)
    {
      UInt16 recvOffset;
      Int32 recvValue;
      // mode is expected to be one of the CALIB_VALUE constants.
      return Command_DriveCommand(DRVCMD_SET_CALIBRATION, 0, mode, out recvOffset, out recvValue);
    }
  }
}
