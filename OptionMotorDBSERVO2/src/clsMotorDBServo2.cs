/*
 * Reads a text motor database file line by line, splits each line into a three-letter command and
 * an optional integer argument, and replays the commands through a drive communication object. MAD
 * sets the current parameter address. MDA records a value for that address and writes it to the
 * motor when the address lies in a defined range. The other commands trigger verify, save, version
 * and encoder resolution calls. Load must succeed before ReadAndDownload, which otherwise returns
 * RESULT_NOTLOADED. MotorDBInfo describes one parameter read from XML and formats its value, and
 * setting its Value copies the raw bits into each NestMotorDBInfo bit field so those fields can
 * extract their own bits.
 */
using System;
using System.Xml;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace OptionMotorDBSERVO2
{
    //=============================================================================
    /// <summary>Class for ServoToolBox Motor DB file management</summary>
    public class MotorDBSERVO2File
    {
        // ---------------------------------------------------------------------------
        private static string CMDTEXT_MAD = "MAD";
        /// <summary>
        /// Command tokens are compared case-insensitively with the first three characters of each
        /// line in ReadAndDownload.
        /// </summary>
        private static string CMDTEXT_MDA = "MDA";
        private static string CMDTEXT_VDP = "VDP";
        private static string CMDTEXT_VMP = "VMP";
        private static string CMDTEXT_SDP = "SDP";
        private static string CMDTEXT_SMP = "SMP";
        private static string CMDTEXT_VER = "VER";
        private static string CMDTEXT_ERE = "ERE";

        // ---------------------------------------------------------------------------
        private bool m_bLoaded;
        /// <summary>
        /// Holds every line of the last loaded file; m_bLoaded is true only when there is at least
        /// one line.
        /// </summary>
        private string[] m_sBuffer;

        // ---------------------------------------------------------------------------
        /// <summary>Constructor</summary>
        public MotorDBSERVO2File()
        {
        }

        /// <summary>
        /// True for addresses 0x00 to 0x20 and 0x28 to 0x5A inclusive, since &amp;&amp; binds
        /// tighter than ||. For example, 0x24 returns false, so an MDA to that address is recorded
        /// in the dictionary but not sent to the motor.
        /// </summary>
        private bool IsParamAddrDefined(UInt16 nParamAddr)
        {
            return (nParamAddr <= 0x20 || nParamAddr >= 0x28 && nParamAddr <= 0x5A);
        }

        // ---------------------------------------------------------------------------
        /// <summary>load the DB file and read all lines</summary>
        /// <param name="sFileName">DB file name</param>
        /// <returns>successful (true) or failed (false)</returns>
        /// <remarks>
        ///  Read all lines of the file and keep them in the buffer.
        /// </remarks>
        public bool Load(string sFileName)
        {
            // An empty file yields a zero-length array, and Load then returns false; a file that
            // cannot be read makes ReadAllLines throw instead.
            m_sBuffer = File.ReadAllLines(sFileName);
            m_bLoaded = (m_sBuffer.Count() > 0);
            return m_bLoaded;
        }

        // ---------------------------------------------------------------------------
        /// <summary>Parse one line and check the validity of the line.</summary>
        /// <param name="sLine">Source line token. It should be stripped before the call</param>
        /// <param name="sCmd">Output - Command token</param>
        /// <param name="bIsArg">Output - true if argument parsed successfully</param>
        /// <param name="lArg">Output - Argument to the command</param>
        /// <returns> true = valid, false = invalid </returns>
        /// <remarks>
        ///  Read a line from the file, which is a source line to download to the motor.
        /// </remarks>
        //---------------------------------------------------------------------------
        protected bool GetToken(string sLine, out string sCmd, out bool bIsArg, out int lArg)
        {
            // Outputs are reset first so that blank, section and comment lines return true with an
            // empty command, which the caller skips.
            sCmd = string.Empty;
            bIsArg = false; 
            lArg = 0;
            if (sLine.Length <= 0)
                return true;
            // A line starting with '[' is treated as a section header and produces no command.
            if (sLine.StartsWith("[", StringComparison.CurrentCultureIgnoreCase))
                return true;

            // / is the comment starter character
            int nCommentMark = sLine.IndexOf('/');

            // Text from '/' onward is dropped, so "MAD40 / speed" becomes "MAD40 ", and a line
            // that starts with '/' is a full comment.
            if (nCommentMark >= 0)
            {
                // Only content between the line start and '/'

                if (nCommentMark == 0)
                    return true;
                sLine = sLine.Substring(0, nCommentMark);
            }
            // A line shorter than three characters after the comment is removed, such as "MA", is
            // invalid and makes ReadAndDownload fail the whole file.
            if (sLine.Length >= 3)
            {
                sCmd = sLine.Substring(0, 3);
                // The rest of the line is parsed as a decimal integer that may have surrounding
                // whitespace and a sign. For example, "MDA -12" gives lArg = -12, while "VDP"
                // alone or "MDA 0x10" leaves bIsArg false and lArg 0.
                bIsArg = Int32.TryParse(sLine.Substring(3), out lArg);
                return true;
            }
            return false;
        }

        //---------------------------------------------------------------------------
        /// <summary>Read the DB file and download them to the motor </summary>
        /// <param name="dictParam">Dictionary to keep the param address and value</param>
        /// <param name="comm">Communication instance to the motor</param>
        /// <returns>RESULT_OK if success, or RESULT_XXX</returns>
        //---------------------------------------------------------------------------
        public DOWNLOAD_RESULT ReadAndDownload(Dictionary<ushort, int> dictParam, VCPComm_V1_DRVCMD comm)
        {
            // Check DB file is not yet loaded
            if (!m_bLoaded)
                return DOWNLOAD_RESULT.RESULT_NOTLOADED;

            // Clear the param dictionary
            dictParam.Clear();

            // The address and value persist across lines. An MDA before any MAD uses address 0,
            // and several MDA lines after one MAD all target the same address.
            UInt16 lastParmaAddr = 0;
            int lastParmVal = 0;
            
            foreach (string szLine in m_sBuffer)
            {
                string sCmd;
                bool bIsArg;
                int lArg;
                // Each line is trimmed before tokenizing. An invalid line aborts with
                // RESULT_WRONGFILE, but commands on earlier lines have already been sent to the
                // motor.
                if (!GetToken(szLine.Trim(), out sCmd, out bIsArg, out lArg))
                    return DOWNLOAD_RESULT.RESULT_WRONGFILE;

                // An empty command means a blank, section or comment line. Unrecognized
                // three-letter commands also fall through and do nothing.
                if (sCmd.Length > 0)
                {
                    if (sCmd.Equals(CMDTEXT_MAD, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // A MAD without a numeric argument is ignored and keeps the previous
                        // address. An argument outside 0..0xFFFF fails the file because the
                        // address must fit in a UInt16.
                        if (bIsArg)
                        {
                            if (0 <= lArg && lArg <= 0xFFFF)
                                lastParmaAddr = (UInt16)lArg;
                            else
                                return DOWNLOAD_RESULT.RESULT_WRONGFILE;
                        }
                    }
                    else if (sCmd.Equals(CMDTEXT_MDA, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (bIsArg)
                        {
                            lastParmVal = lArg;
                            // The value is stored even for undefined addresses, and a repeated
                            // address keeps the last value seen.
                            dictParam[lastParmaAddr] = lastParmVal;

                            // Ignore the parameter writing if it is a reserved area
                            if (IsParamAddrDefined(lastParmaAddr))
                            {
                                if (!comm.CmdEx_MotorDBWriteParam(lastParmaAddr, lastParmVal))
                                    return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                            }
                        }
                    }
                    else if (sCmd.Equals(CMDTEXT_VDP, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // VDP, VMP, SDP, SMP and VER take no argument; a parsable number after any
                        // of them marks the file as wrong.
                        if (!bIsArg)
                        {
                            if (!comm.CmdEx_MotorDBVerifyDriveParam())
                                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                        }
                        else
                            return DOWNLOAD_RESULT.RESULT_WRONGFILE;
                    }
                    else if (sCmd.Equals(CMDTEXT_VMP, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (!bIsArg)
                        {
                            if (!comm.CmdEx_MotorDBVerifyMotorParam())
                                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                        }
                        else
                            return DOWNLOAD_RESULT.RESULT_WRONGFILE;
                    }
                    else if (sCmd.Equals(CMDTEXT_SDP, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (!bIsArg)
                        {
                            if (!comm.CmdEx_MotorDBSaveDriveParam())
                                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                        }
                        else
                            return DOWNLOAD_RESULT.RESULT_WRONGFILE;
                    }
                    else if (sCmd.Equals(CMDTEXT_SMP, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (!bIsArg)
                        {
                            if (!comm.CmdEx_MotorDBSaveMotorParam())
                                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                        }
                        else
                            return DOWNLOAD_RESULT.RESULT_WRONGFILE;
                    }
                    else if (sCmd.Equals(CMDTEXT_VER, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (!bIsArg)
                        {
                            VCPComm_V1_DRVCMD.DRV_VER verDrive;
                            // The returned version only confirms that the call succeeded; it is
                            // not stored or compared.
                            if (!comm.CmdEx_MotorDBGetVersion(out verDrive))
                                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                        }
                        else
                            return DOWNLOAD_RESULT.RESULT_WRONGFILE;
                    }
                    else if (sCmd.Equals(CMDTEXT_ERE, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // ERE requires an argument, which is passed unchanged as the encoder
                        // resolution; a missing or non-numeric argument fails the file.
                        if (bIsArg)
                        {
                            if (!comm.CmdEx_MotorDBEncoderResolution(lArg))
                                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                        }
                        else
                            return DOWNLOAD_RESULT.RESULT_WRONGFILE;
                    }
                }
            }
                
            // A file without any MDA line that carries a value is rejected, even if its other
            // commands ran successfully.
            if (dictParam.Count <= 0)
                return DOWNLOAD_RESULT.RESULT_WRONGFILE;
            
            return DOWNLOAD_RESULT.RESULT_OK;
        }
    }

    //=============================================================================
    /// <summary>Class for ServoToolBox Motor DB</summary>
    public class MotorDBInfo
    {
        //---------------------------------------------------------------------------
        public UInt16  Address;
        //---------------------------------------------------------------------------
        public string Name;
        //---------------------------------------------------------------------------
        public string Category;
        //---------------------------------------------------------------------------
        enum OBJ_TYPE
        {
            TYPE_INT = 0,
            TYPE_UINT = 1,
            TYPE_HEX = 2
        }
        /// <summary>
        /// Defaults to signed. ToString uses this to choose signed decimal, unsigned decimal or
        /// eight-digit hex output.
        /// </summary>
        OBJ_TYPE m_type = OBJ_TYPE.TYPE_INT;
        //---------------------------------------------------------------------------
        public string Unit;
        //---------------------------------------------------------------------------
        public bool Reserved;
        //---------------------------------------------------------------------------
        public bool Readonly;
        //---------------------------------------------------------------------------
        public int  Min;
        //---------------------------------------------------------------------------
        public int  Max;
        //---------------------------------------------------------------------------
        List<NestMotorDBInfo> m_listNested = new List<NestMotorDBInfo>();
        /// <summary>
        /// Returns a read-only wrapper, so callers cannot add or remove nested fields, though each
        /// field object itself stays mutable.
        /// </summary>
        public IList<NestMotorDBInfo> Nested
        {
            get { return m_listNested.AsReadOnly(); }
        }
        
        //---------------------------------------------------------------------------
        public MotorDBInfo(UInt16 address, string name)
        {
            this.Address = address;
            this.Name = name;
        }

        //---------------------------------------------------------------------------
        public MotorDBInfo(XmlNode node)
        {
            // Address and Name child elements are required. If either is missing, nothing else is
            // read and the fields keep their defaults.
            XmlNode nodeAddress = node.SelectSingleNode("Address");
            XmlNode nodeName = node.SelectSingleNode("Name");
            XmlNode nodeCat = node.SelectSingleNode("Category");
            XmlNode nodeUnit = node.SelectSingleNode("Unit");
            XmlNode nodeType = node.SelectSingleNode("Type");
            XmlAttribute attrMin = node.Attributes["min"];
            XmlAttribute attrMax = node.Attributes["max"];
            XmlAttribute attrReserved = node.Attributes["reserved"];
            XmlAttribute attrReadonly = node.Attributes["readonly"];
            if (nodeAddress != null && nodeName != null)
            {
                // Convert.ToUInt16 parses decimal text and throws on non-numeric or out-of-range
                // text such as "70000".
                this.Address = Convert.ToUInt16((string)nodeAddress.InnerText);
                this.Name = (string)nodeName.InnerText;
                if (nodeCat != null)
                    this.Category = (string)nodeCat.InnerText;
                if (nodeUnit != null)
                    this.Unit = (string)nodeUnit.InnerText;
                if (nodeType != null)
                {
                    // The comparison is case-sensitive: any Type text other than exactly "HEX" or
                    // "INT", including "hex", selects unsigned.
                    if (nodeType.InnerText.Equals("HEX"))
                        this.m_type = OBJ_TYPE.TYPE_HEX;
                    else if (nodeType.InnerText.Equals("INT"))
                        this.m_type = OBJ_TYPE.TYPE_INT;
                    else
                        this.m_type = OBJ_TYPE.TYPE_UINT;
                }
                if (attrMin != null)
                    this.Min = Convert.ToInt32(attrMin.Value);
                if (attrMax != null)
                    this.Max = Convert.ToInt32(attrMax.Value);
                // Only the exact lowercase text "true" sets the flag, so "True" leaves it false.
                if (attrReserved != null)
                    this.Reserved = attrReserved.Value.Equals("true");
                if (attrReadonly != null)
                    this.Readonly = attrReadonly.Value.Equals("true");
                // Child elements named "nested" each become one bit field description, kept in
                // document order.
                XmlNodeList list = node.SelectNodes("nested");
                if (list.Count > 0)
                {
                    foreach (XmlNode nest in list)
                    {
                        NestMotorDBInfo nestInfo = new NestMotorDBInfo(nest);
                        m_listNested.Add(nestInfo);
                    }
                }
            }
        }

        //---------------------------------------------------------------------------
        int m_value = 0;
        //---------------------------------------------------------------------------
        /// <summary>Numeric value</summary>
        public int Value
        {
            get { return m_value; }
            // The value is pushed into every nested field as raw bits, so -1 becomes 0xFFFFFFFF in
            // parent_value. Changes made through a nested field's Value are not copied back into
            // m_value.
            set { 
                m_value = value;
                if (m_listNested.Count > 0)
                {
                    foreach (NestMotorDBInfo nest in m_listNested)
                    {
                        nest.parent_value = (uint)value;
                    }
                }
            }
        }

        //---------------------------------------------------------------------------
        public override string ToString()
        {
            // For m_value = -1, INT gives "-1", UINT gives "4294967295" and HEX gives
            // "0xFFFFFFFF".
            if (m_type == OBJ_TYPE.TYPE_INT)
                return m_value.ToString();
            else if (m_type == OBJ_TYPE.TYPE_UINT)
                return  ((uint)m_value).ToString();
            else
                return String.Format("0x{0:X8}", m_value);
        }
    }

    /// <summary>
    /// Describes a bit field of Size bits starting at bit Offset inside the parent parameter value
    /// kept in parent_value.
    /// </summary>
    public class NestMotorDBInfo
    {
        //---------------------------------------------------------------------------
        public string Name = "";
        public byte Offset;
        public byte Size;
        public string unit = "";
        public string comment = "";
        public bool reserved = false;
        public bool _readonly = false;
        public bool _unsigned = false;
        public int min = 0;
        public int max = 0;
        /// <summary>
        /// A copy of the parent parameter's raw value, set by MotorDBInfo.Value or changed by this
        /// field's Value setter.
        /// </summary>
        public uint parent_value = 0;
        /// <summary>
        /// The low Size bits are set, so Size 4 gives 0xF.
        /// </summary>
        public uint val_mask;
        //---------------------------------------------------------------------------
        public NestMotorDBInfo(byte offset, byte size, string name)
        {
            this.Offset = offset;
            this.Size = size;
            this.Name = name;
            // Each loop step shifts in one more low bit, so Size 3 gives 0b111 = 7. A Size of 0 or
            // 1 gives a mask of 1, and Size 32 or more gives 0xFFFFFFFF.
            this.val_mask = 1;
            for (int i = 1; i < Size; i++)
            {
                this.val_mask = (this.val_mask << 1) | 1;
            }
        }

        //---------------------------------------------------------------------------
        public NestMotorDBInfo(XmlNode node)
        {
            
            // The child element names here are lowercase, unlike those in MotorDBInfo. If offset
            // or size is missing, nothing is read and the mask is built from Size 0.
            XmlNode nodeAddress = node.SelectSingleNode("offset");
            XmlNode nodeSize = node.SelectSingleNode("size");
            XmlNode nodeName = node.SelectSingleNode("name");
            XmlNode nodeUnit = node.SelectSingleNode("unit");
            XmlAttribute attrMin = node.Attributes["min"];
            XmlAttribute attrMax = node.Attributes["max"];
            XmlAttribute attrReserved = node.Attributes["reserved"];
            XmlAttribute attrReadonly = node.Attributes["readonly"];
            XmlAttribute attrComment = node.Attributes["comment"];
            XmlAttribute attrType = node.Attributes["Type"];
            if (nodeAddress != null && nodeSize != null)
            {
                this.Offset = Convert.ToByte(nodeAddress.InnerText);
                this.Size = Convert.ToByte(nodeSize.InnerText);
                if (nodeName != null)
                    this.Name = nodeName.InnerText;
                if (nodeUnit != null)
                    this.unit = nodeUnit.InnerText;
                if (attrMin != null)
                    this.min = Convert.ToInt32(attrMin.Value);
                if (attrMax != null)
                    this.max = Convert.ToInt32(attrMax.Value);
                if (attrReserved != null)
                    this.reserved = attrReserved.Value.Equals("true");
                if (attrReadonly != null)
                    this._readonly = attrReadonly.Value.Equals("true");
                if (attrComment != null)
                    this.comment = attrComment.Value;
                if (attrType != null)
                    this._unsigned = !attrType.Value.Equals("INT");
            }
            this.val_mask = 1;
            for (int i = 1; i < Size; i++)
            {
                this.val_mask = (this.val_mask <<  1) | 1;
            }
        }

        //---------------------------------------------------------------------------
        public override string ToString()
        {
            // Signed fields are sign-extended by shifting the field to the top of a 32-bit int and
            // shifting it back arithmetically. For example, Size 4 with bits 0b1110 gives (14 <<
            // 28) >> 28 = -2.
            uint uvalue = (parent_value >> Offset) & val_mask;
            if (_unsigned)
                return uvalue.ToString();
            else
                return (((int)uvalue << (32 - Size)) >> (32 - Size)).ToString();
        }
        public uint Value
        {
            get { return (parent_value >> Offset) & val_mask; }
            set {
                // The setter clears the field's bits in parent_value and ORs in the new value
                // masked to Size bits, so excess high bits are dropped. For example, Offset 4,
                // Size 4 and value 0x1F on parent 0x1234 give 0x12F4.
                parent_value = (parent_value & ~(val_mask << Offset)) | ((value & val_mask) << Offset);
            }
        }
    }
}
