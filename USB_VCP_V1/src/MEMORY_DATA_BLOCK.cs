namespace USB_VCP_V1
{
    /// <summary>
    /// 메모리 읽기/쓰기 단위 블록
    /// </summary>
    public class MEMORY_DATA_BLOCK
    {
        public uint Address;
        public uint Length;
        public byte[] data;
    }
}
