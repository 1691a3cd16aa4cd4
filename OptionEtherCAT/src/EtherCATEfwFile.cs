/*
 * Wraps an arbitrary binary file in a fixed 256-byte header. ConvertFirmwareFile reads the source,
 * computes its length and a complemented byte-sum checksum, and has FW_HEADER.GetBytes lay out the
 * header. It then writes the header followed by the unchanged source bytes, and returns false if
 * reading or writing fails.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;

namespace OptionEtherCAT
{
    public class EtherCATEfwFile
    {
        /// <summary>
        /// Header layout, with integers in BitConverter's machine byte order: offset 0 holds the
        /// header size 256, 4 the version 1, 8 the file type, 12 the file length, 16 the checksum,
        /// and 20 up to 128 bytes of UTF-8 file name. The remaining bytes are zero.
        /// </summary>
        public class FW_HEADER
        {
            const int MAX_FW_HEADER_SIZE = 256;
            const int MAX_FW_FNAME_SIZE = 128;
            const int HEADER_VERSION = 1;

            public static byte[] GetBytes(uint filetype,uint filelength, uint filechecksum, string filename)
            {
                byte[] bufs = new byte[MAX_FW_HEADER_SIZE];
                for (int i = 0; i < MAX_FW_HEADER_SIZE; i++)
                {
                    bufs[i] = 0;
                }
                Array.Copy(BitConverter.GetBytes(MAX_FW_HEADER_SIZE), 0, bufs, 0, 4);
                Array.Copy(BitConverter.GetBytes(HEADER_VERSION), 0, bufs, 4, 4);
                Array.Copy(BitConverter.GetBytes(filetype), 0, bufs, 8, 4);
                Array.Copy(BitConverter.GetBytes(filelength), 0, bufs, 12, 4);
                Array.Copy(BitConverter.GetBytes(filechecksum), 0, bufs, 16, 4);
                byte[] bufsName = Encoding.UTF8.GetBytes(filename);
                // Names longer than 128 UTF-8 bytes are cut at 128 bytes, which can split a
                // multi-byte character.
                Array.Copy(bufsName, 0, bufs, 20, Math.Min(bufsName.Length, MAX_FW_FNAME_SIZE));
                return bufs;
            }
        }
        public static bool ConvertFirmwareFile(string sSrcFilePathName, uint filetype, string sOutFilePathName)
        {
            byte[] bufsSrc;
            try
            {
                bufsSrc = File.ReadAllBytes(sSrcFilePathName);
            }
            catch(Exception)
            {
                return false;
            }
            string sFileName = Path.GetFileNameWithoutExtension(sSrcFilePathName);
            uint filelength = (uint)bufsSrc.Length;
            // The checksum is the sum of all bytes modulo 2^32, then bitwise complemented, so
            // bytes 1, 2 and 3 sum to 6 and give 0xFFFFFFF9.
            uint checksum = 0;
            for(uint i=0;i<filelength;i++)
            {
                checksum = (uint)(checksum + (uint)(bufsSrc[i]));
            }
            checksum = ~checksum;
            byte[] bufsHeader = FW_HEADER.GetBytes(filetype, filelength, checksum, sFileName);
            var bw = (BinaryWriter)null;
            bool bRet = true;
            try
            {
                bw = new BinaryWriter(File.Open(sOutFilePathName, FileMode.Create));
                bw.Write(bufsHeader);
                bw.Write(bufsSrc);
            }
            catch(Exception)
            {
                bRet = false;
            }
            // Closing the writer also closes its FileStream. If File.Open itself threw, bw is
            // still null and nothing is closed.
            if (bw != null) bw.Close();
            return bRet;
        }
    }
}
