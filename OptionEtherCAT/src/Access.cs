/*
 * Bit masks for a CoE object's access flags: read and write permission in each of the PreOp,
 * SafeOp and Operational states, RxPDO or TxPDO mappability, and non-volatile storage. Each
 * constant is a distinct single bit, so several can be OR-ed into one ushort.
 */
namespace OptionEtherCAT
{
    /// <summary>
    /// CoE 오브젝트 접근 비트 (ESI Flags/Access, PdoMapping, Backup)
    /// </summary>
    public static class Access
    {
        public const ushort ACCESS_READ_PREOP = 0x0001;
        public const ushort ACCESS_READ_SAFEOP = 0x0002;
        public const ushort ACCESS_READ_OPERATIONAL = 0x0004;
        public const ushort ACCESS_WRITE_PREOP = 0x0008;
        public const ushort ACCESS_WRITE_SAFEOP = 0x0010;
        public const ushort ACCESS_WRITE_OPERATIONAL = 0x0020;
        public const ushort ACCESS_PDO_MAPPING_RX = 0x0040;
        public const ushort ACCESS_PDO_MAPPING_TX = 0x0080;
        public const ushort ACCESS_NON_VOLATILE = 0x0100;
    }
}
