// Stand-in for the drive (a device, not rebuilt; see Program.cs). Its firmware update area, on a
// drive started as ECAT: a memory region of its external flash (location 1) that 0x61 lists as
// "Firmware Update Area". The PC's firmware update erases it (0x63 write enable, 0x64 erase, in
// 64 KiB steps) and writes the efw file into it (0x66, 32 bytes a frame); the drive keeps what it
// received there, and 0x62 reads it back.
namespace DriveStandIn
{
    partial class Drive
    {
        const uint FirmwareAreaAddress = 0x00000000;
        const int FirmwareAreaSize = 0x20000;

        void AddFirmwareArea()
        {
            AddRegion(1, FirmwareAreaAddress, FirmwareAreaSize, 0, "Firmware Update Area");
        }
    }
}
