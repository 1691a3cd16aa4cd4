/*
 * Converts a text motor database into the same headed binary format, using file type 0x121. The
 * text is scanned for "mad" lines that set a register number and "mda" lines that give a value.
 * Each value whose current register is 0 to 32 or 40 to 90 becomes an 8-byte record: the register,
 * then the value, each 4 bytes. GenerateOutputFileName builds an output name from recognised parts
 * of the input file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace OptionEtherCAT
{
    public class EtherCATMotorDBEfwFile : EtherCATEfwFile
    {
        const uint FILETYPE = 0x00000121;

        /// <summary>
        /// Returns the first substring shaped like "M12_ABC_34S_A_V2.txt", or an empty string. The
        /// dot before "txt" is unescaped in the pattern, so it matches any character.
        /// </summary>
        static string GetMotorType(string sMotorDBFileName)
        {
            Regex regex = new Regex("(M[0-9]+_([A-Z]){3}_([0-9]){2}(S|M|L|XL)_(A|B|C|D|E|F)_V[0-9]+.txt)");
            Match match = regex.Match(sMotorDBFileName);
            if(!match.Success)
            {
                return "";
            }
            return match.Value;
        }
        /// <summary>
        /// Returns the first run of six digits followed by an underscore, including that
        /// underscore, such as "123456_", or an empty string.
        /// </summary>
        static string GetDate(string sMotorDBFileName)
        {
            Regex regex = new Regex("(([0-9]){6}_)");
            Match match = regex.Match(sMotorDBFileName);
            if(!match.Success)
            {
                return "";
            }
            return match.Value;
        }
        /// <summary>
        /// With both parts present, "123456_M12_ABC_34S_A_V2.txt" becomes
        /// "ECATFW__123456_M12_ABC_34S_A_V2.efw". With only the type part it is
        /// "ECATFW__M12_ABC_34S_A_V2.efw", and with no type part "ECATFW__MotorDB.efw", even when a
        /// date part is found.
        /// </summary>
        public static string GenerateOutputFileName(string sMotorDBFilePathName)
        {
            string sFileName = Path.GetFileName(sMotorDBFilePathName);
            string sType = EtherCATMotorDBEfwFile.GetMotorType(sFileName);
            string sDate = EtherCATMotorDBEfwFile.GetDate(sFileName);
            if(sType.Length>0 && sDate.Length>0)
            {
                sFileName = sDate + sType;
            }
            else if(sType.Length>0)
            {
                sFileName = sType;
            }
            else
            {
                sFileName = "MotorDB";
            }
            sFileName = Path.GetFileNameWithoutExtension(sFileName) + ".efw";
            if(!sFileName.StartsWith("ECATFW__"))
            {
                sFileName = "ECATFW__" + sFileName;
            }
            return sFileName;
        }
        /// <summary>
        /// Lines are trimmed, and lines of three characters or fewer are ignored. The register
        /// starts at 0, so an "mda" line before any "mad" line is recorded against register 0. An
        /// unparseable "mad" line leaves the current register unchanged. Any exception, such as a
        /// missing file, is swallowed and the bytes gathered so far are returned.
        /// </summary>
        static byte[] GetMotorDBBuffer(string sMotorDBFilePathName)
        {
            var lstBuf = new List<byte>();
            try
            {
                var sr = new StreamReader(sMotorDBFilePathName);
                string sLine;
                int iReg = 0, iUserReg = 0, iUserVal = 0;

                
                while((sLine = sr.ReadLine())!=null)
                {
                    sLine = sLine.Trim();
                    if(sLine.Length>3)
                    {
                        if(sLine.StartsWith("mad", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if(Int32.TryParse(sLine.Substring(3), out iReg))
                            {
                                iUserReg = iReg;
                            }
                        }
                        else if(sLine.StartsWith("mda", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if(Int32.TryParse(sLine.Substring(3), out iReg))
                            {
                                iUserVal = iReg;
                                if((iUserReg >= 0 && iUserReg< 33) || (iUserReg >=40 && iUserReg<91))
                                {
                                    // "MAD12" followed by "MDA500" gives the record 0C 00 00 00 F4
                                    // 01 00 00 on a little-endian machine.
                                    byte[] bufReg = BitConverter.GetBytes(iUserReg);
                                    lstBuf.Add(bufReg[0]);
                                    lstBuf.Add(bufReg[1]);
                                    lstBuf.Add(bufReg[2]);
                                    lstBuf.Add(bufReg[3]);

                                    byte[] bufVal = BitConverter.GetBytes(iUserVal);
                                    lstBuf.Add(bufVal[0]);
                                    lstBuf.Add(bufVal[1]);
                                    lstBuf.Add(bufVal[2]);
                                    lstBuf.Add(bufVal[3]);
                                }
                            }
                        }
                    }
                }
                sr.Close();
            }
            catch(Exception)
            {

            }
            return lstBuf.ToArray();
        }

        /// <summary>
        /// Returns false without creating an output file when no records were produced, which
        /// includes an unreadable input file. Unlike ConvertFirmwareFile, the header stores the
        /// input file name with its extension.
        /// </summary>
        public static bool ConvertMotorDBFile(string sMotorDBFilePathName, string sOutFilePathName)
        {
            string sFileName = Path.GetFileName(sMotorDBFilePathName);
            byte[] bufsSrc = GetMotorDBBuffer(sMotorDBFilePathName);
            if(bufsSrc.Length==0)
            {
                return false;
            }
            uint filelength = (uint)bufsSrc.Length;
            uint checksum = 0;
            for (int i = 0; i < bufsSrc.Length; i++)
            {
                checksum = (uint)(checksum + (uint)(bufsSrc[i]));
            }
            checksum = ~checksum;
            byte[] bufsHeader = FW_HEADER.GetBytes(FILETYPE, filelength, checksum, sFileName);
            var bw = (BinaryWriter)null;
            bool bRet = true;
            try
            {
                bw = new BinaryWriter(File.Open(sOutFilePathName, FileMode.Create));
                bw.Write(bufsHeader);
                bw.Write(bufsSrc);
            }
            catch (Exception)
            {
                bRet = false;
            }
            if (bw != null) bw.Close();
            return bRet;
        }

    }
}
