/*
 * Holds the description and current raw value of EtherCAT object dictionary entries, either whole
 * objects identified by index or single subindex entries, and turns the raw byte buffer into typed
 * values, decimal or hex text, and value comments. A caller first describes an entry with
 * UpdateObjectInfo, which maps the numeric type code through ConvertType. It then stores read
 * bytes through buffer or UpdateValueBuffer, or builds them with SetValue, and the read-side
 * methods decode that buffer according to the stored type. Value and bit comments come from an XML
 * node passed to LoadComments and are looked up against the decoded value. EtherCATObjectInfo adds
 * an index, a subindex count and a child list, while EtherCATSubObjectInfo adds an index and
 * subindex pair.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// EtherCAT Object에 대한 정보를 가지고 있는 부모 Class
    /// Object, SubObject 정보를 모두 담을 수 있음.
    /// PDO연결화면, 모니터링 화면 등 Read Only 기능을 제공할 때는 이 Class만 이용
    /// Read/Write 기능을 제공하기 위해서는 BaseDevice를 상속한 Drive 별 Class를 구현해 사용한다.
    /// </summary>
    public class EtherCATObjectBase : IObjectInfo
    {
        /// <summary>
        /// Name, type, length and access stay at these defaults (empty, TYPE_DEFAULT, 0, 0) until
        /// UpdateObjectInfo runs; with access 0 the entry reports IsFixed and not IsEditable.
        /// </summary>
        private string m_name = string.Empty;
        private OBJ_DATA_TYPE m_type = OBJ_DATA_TYPE.TYPE_DEFAULT;
        private ushort m_length;
        private ushort m_access;
        /// <summary>
        /// Defaults to true and is changed only through the IsExist setter.
        /// </summary>
        private bool bExist = true;

        /// <summary>
        /// Raw value bytes, null until a value is stored; every decoder below treats null as no
        /// value, and every SetValue overload allocates it on demand.
        /// </summary>
        private byte[] m_buffer = null;

        // Comment
        private COMMENT_TYPE nCommentType;
        /// <summary>
        /// Keys are the parsed value attributes and values are already formatted "key: text"
        /// strings, so every lookup returns the prefixed text.
        /// </summary>
        private Dictionary<int, String> ValueComments = new Dictionary<int, String>();  // 숫자인 경우 값과 설명
        private List<COMMENT_BIT> BitComments = new List<COMMENT_BIT>();        // 비트인 경우 비트와 설명

        /// <summary>
        /// Bit masks tested against m_access; ACCESS_WRITE is the union of the three state-specific
        /// write bits (0x08 | 0x10 | 0x20 = 0x38), and ACCESS_PDOMAPPING is the union of the RX and
        /// TX bits (0x40 | 0x80 = 0xC0).
        /// </summary>
        public const ushort ACCESS_READ = 0x0007;
        public const ushort ACCESS_WRITE = 0x0038;
        public const ushort ACCESS_WRITE_PREOP= 0x0008;
        public const ushort ACCESS_WRITE_SAFEOP = 0x0010;
        public const ushort ACCESS_WRITE_OP = 0x0020;
        public const ushort ACCESS_BACKUP = 0x0100;
        public const ushort ACCESS_PDOMAPPING = 0x00c0;
        public const ushort ACCESS_PDOMAPPING_RX = 0x0040;
        public const ushort ACCESS_PDOMAPPING_TX = 0x0080;


        /// <summary>
        /// Base entries report index 0 and subindex 0; both derived classes override ID, and only
        /// EtherCATSubObjectInfo overrides SubIndex.
        /// </summary>
        public virtual ushort ID
        {
            get
            {
                return 0;
            }
        }
        public virtual byte SubIndex
        {
            get
            { 
                return 0; 
            }
        }
        public String Name
        {
            get
            {
                return m_name;
            }
        }
        /// <summary>
        /// Empty in the base class; the derived classes format index, subindex and name into it.
        /// </summary>
        public virtual String DetailName
        {
            get
            {
                return "";
            }
        }

        public OBJ_DATA_TYPE DataType
        {
            get
            {
                return m_type;
            }
        }
        public ushort Length
        {
            get { return this.m_length; }
        }
        public ushort Access
        {
            get { return this.m_access; }
        }
        /// <summary>
        /// Object Value를 Get/Set 한다. (1. Dirve로 부터 파라미터 값을 읽어 저장할 때 이용, 2. Buffer의 값으로 파라미터 값을 쓰려 할 때 이용)
        /// </summary>
        /// <returns></returns>
        public byte[] buffer
        {
            get { return this.m_buffer; }
            // The setter stores the caller's array reference itself, so later changes to that
            // array show through Value, ToString and the comment lookup.
            set
            {                
                this.m_buffer = value;
            }
        }
        public EtherCATObjectBase()
        {
        }

        /// <summary>
        /// The raw type code goes through ConvertType(ushort), so a code it does not know, such as
        /// 8, leaves the entry at TYPE_DEFAULT, which every decoder below treats as no value.
        /// </summary>
        public void UpdateObjectInfo(String name, ushort type, ushort length, ushort access)
        {
            m_name = name;
            m_length = length;
            m_type = EtherCATObjectBase.ConvertType(type);
            m_access = access;
        }
        /// <summary>
        /// Same effect as the buffer setter; the array must hold at least the 1, 2 or 4 bytes the
        /// type needs, or BitConverter throws when the value is decoded.
        /// </summary>
        public void UpdateValueBuffer(byte[] buff)
        {
            m_buffer = buff;
        }
        
        public String TypeName
        {
            get
            {
                switch (m_type)
                {
                    case OBJ_DATA_TYPE.TYPE_BOOLEAN:
                        return "BOOL";
                    case OBJ_DATA_TYPE.TYPE_SIGNED8:
                        return "INT8";
                    case OBJ_DATA_TYPE.TYPE_SIGNED16:
                        return "INT16";
                    case OBJ_DATA_TYPE.TYPE_SIGNED32:
                        return "INT32";
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8:
                        return "UINT8";
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16:
                        return "UINT16";
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32:
                        return "UINT32";
                    case OBJ_DATA_TYPE.TYPE_VISIBLE_STRING:
                        // The size shown is m_length divided by 8, e.g. a length of 64 gives
                        // "STRING(8)".
                        return string.Format("STRING({0})", m_length / 8);
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8_HEX:
                        return "BYTE";
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16_HEX:
                        return "WORD";
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32_HEX:
                        return "DWORD";
                    default:
                        // Any other type, including TYPE_DEFAULT, shows the enum member's name.
                        return this.m_type.ToString();
                }
            }
        }
        /// <summary>
        /// Object Value를 형태에 맞는 값으로 가지고 온다.
        /// </summary>
        /// <returns></returns>
        public Object Value()
        {
            // Multi-byte values are read with BitConverter from offset 0 in the machine's byte
            // order; any bytes beyond the type's width are ignored.
            if (m_buffer != null)
            {
                switch (m_type)
                {
                    case OBJ_DATA_TYPE.TYPE_SIGNED8:
                        return (sbyte)m_buffer[0];
                    case OBJ_DATA_TYPE.TYPE_SIGNED16:
                        return BitConverter.ToInt16(m_buffer, 0);
                    case OBJ_DATA_TYPE.TYPE_SIGNED32:
                        return BitConverter.ToInt32(m_buffer, 0);
                    // A boolean comes back as its raw byte, not as bool, so callers see 0, 1 or
                    // whatever byte was stored.
                    case OBJ_DATA_TYPE.TYPE_BOOLEAN:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8_HEX:
                        return m_buffer[0];
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16_HEX:
                        return BitConverter.ToUInt16(m_buffer, 0);
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32_HEX:
                        return BitConverter.ToUInt32(m_buffer, 0);                        
                    case OBJ_DATA_TYPE.TYPE_VISIBLE_STRING:
                        // Decoded with the system default code page and cut at the first NUL, e.g.
                        // bytes 'A','B',0,0 give "AB"; a NUL at position 0 fails nIndex > 0, so
                        // the text is kept whole with its NULs.
                        string value = Encoding.Default.GetString(m_buffer);
                        int nIndex = value.IndexOf('\0');
                        if (nIndex > 0)
                        {
                            value = value.Remove(nIndex);
                        }
                        return value;
                }
            }
            // With no buffer or an unhandled type the result is a boxed int 0, so callers cannot
            // tell a missing value from a stored zero.
            return (Object)0;
        }
        /// <summary>
        /// Object Value를 형태에 맞추어 string 형태로 가지고 온다.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            if (m_buffer != null)
            {                
                switch (m_type)
                {
                    case OBJ_DATA_TYPE.TYPE_SIGNED8:
                        return ((sbyte)m_buffer[0]).ToString();
                    case OBJ_DATA_TYPE.TYPE_SIGNED16:
                        return (BitConverter.ToInt16(m_buffer, 0)).ToString();
                    case OBJ_DATA_TYPE.TYPE_SIGNED32:
                        return (BitConverter.ToInt32(m_buffer, 0)).ToString();
                    case OBJ_DATA_TYPE.TYPE_BOOLEAN:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8:
                        // A boolean prints its raw byte, e.g. "1", not True or False.
                        return (m_buffer[0]).ToString();
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16:
                        return (BitConverter.ToUInt16(m_buffer, 0)).ToString();
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32:
                        return (BitConverter.ToUInt32(m_buffer, 0)).ToString();
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8_HEX:
                        // The _HEX types are padded to their full width, e.g. a UINT16_HEX of 10
                        // prints as "0x000A" while a plain UINT16 of 10 prints as "10".
                        return (string.Format("0x{0:X2}", m_buffer[0]));
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16_HEX:
                        return (string.Format("0x{0:X4}", BitConverter.ToUInt16(m_buffer, 0)));
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32_HEX:
                        return (string.Format("0x{0:X8}", BitConverter.ToUInt32(m_buffer, 0)));                        
                    case OBJ_DATA_TYPE.TYPE_VISIBLE_STRING:                        
                        string value = Encoding.Default.GetString(m_buffer);
                        int nIndex = value.IndexOf('\0');
                        if (nIndex > 0)
                        {
                            value = value.Remove(nIndex);
                        }
                        return value;                        
                }
            }
            // No buffer, a TYPE_DEFAULT entry or any other unhandled type yields an empty string.
            return "";
        }
        /// <summary>
        /// Object Value를 Hex형태에 맞추어 string 형태로 가지고 온다.
        /// </summary>
        /// <returns></returns>
        public String ToHexString()
        {
            if (m_buffer != null)
            {
                switch (m_type)
                {
                    // Signed types show their two's complement bytes, e.g. INT16 -1 gives "0xFFFF"
                    // and INT8 -2 gives "0xFE".
                    case OBJ_DATA_TYPE.TYPE_BOOLEAN:
                    case OBJ_DATA_TYPE.TYPE_SIGNED8:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED8_HEX:
                        return (string.Format("0x{0:X2}", m_buffer[0]));
                    case OBJ_DATA_TYPE.TYPE_SIGNED16:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED16_HEX:
                        return (string.Format("0x{0:X4}", BitConverter.ToUInt16(m_buffer, 0)));
                    case OBJ_DATA_TYPE.TYPE_SIGNED32:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32:
                    case OBJ_DATA_TYPE.TYPE_UNSIGNED32_HEX:
                        return (string.Format("0x{0:X8}", BitConverter.ToUInt32(m_buffer, 0)));
                }
            }
            // Strings, unknown types and a null buffer fall back to ToString, so a string entry
            // returns its text and a missing value returns "".
            return ToString();
        }
        /// <summary>
        /// integer값을 Object의 buffer에 값을 Set한다.
        /// </summary>
        /// <param name="iVal"></param>
        /// <returns></returns>
        public bool SetValue(int iVal)
        {
            // An existing buffer is reused and only its first 1, 2 or 4 bytes are overwritten, so
            // it must already be at least that long; a new array is allocated only when the buffer
            // is null.
            switch (m_type)
            {
                case OBJ_DATA_TYPE.TYPE_SIGNED8:
                    if(m_buffer == null){
                        m_buffer = new byte[1];
                    }
                    m_buffer[0] = (byte)iVal;
                    return true;
                case OBJ_DATA_TYPE.TYPE_SIGNED16:
                    if (m_buffer == null){
                        m_buffer = new byte[2];
                    }
                    // The cast keeps only the low 16 bits, e.g. 40000 stored as INT16 reads back
                    // through Value as -25536.
                    Buffer.BlockCopy(BitConverter.GetBytes((short)iVal), 0, m_buffer, 0, 2);
                    return true;
                case OBJ_DATA_TYPE.TYPE_SIGNED32:
                    if (m_buffer == null){
                        m_buffer = new byte[4];
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes(iVal), 0, m_buffer, 0, 4);
                    return true;
                case OBJ_DATA_TYPE.TYPE_BOOLEAN:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED8:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED8_HEX:
                    if (m_buffer == null){
                        m_buffer = new byte[1];
                    }
                    // Values above 255 keep only their low byte, e.g. 300 stored as UINT8 becomes
                    // 44.
                    m_buffer[0] = (byte)iVal;
                    return true;
                case OBJ_DATA_TYPE.TYPE_UNSIGNED16:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED16_HEX:
                    if (m_buffer == null){
                        m_buffer = new byte[2];
                    }                    
                    Buffer.BlockCopy(BitConverter.GetBytes((ushort)iVal), 0, m_buffer, 0, 2);
                    return true;
                case OBJ_DATA_TYPE.TYPE_UNSIGNED32:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED32_HEX:
                    if (m_buffer == null){
                        m_buffer = new byte[4];
                    }
                    Buffer.BlockCopy(BitConverter.GetBytes((uint)iVal), 0, m_buffer, 0, 4);                        
                    return true;                    
            }
            // String and unknown types are not written, the buffer stays as it was and false is
            // returned.
            return false;
        }
        /// <summary>
        /// string값을 Object의 buffer에 값을 Set한다.
        /// </summary>
        /// <param name="sVal"></param>
        /// <returns></returns>
        public bool SetValue(String sVal)
        {
            // Text is parsed with the current culture as a plain decimal number, so hex text such
            // as "0x1F" fails even for the _HEX types, and an out-of-range value such as "300" for
            // a UINT8 returns false instead of being truncated as SetValue(int) does.
            switch (m_type)
            {
                case OBJ_DATA_TYPE.TYPE_SIGNED8:
                    sbyte iVal8;
                    if (sbyte.TryParse(sVal, out iVal8) == false)
                    {
                        // Every parse failure returns before the buffer is touched, so the
                        // previous value survives.
                        return false;
                    }
                    if (m_buffer == null)
                    {
                        m_buffer = new byte[1];
                    }
                    m_buffer[0] = (byte)iVal8;
                    return true;
                case OBJ_DATA_TYPE.TYPE_SIGNED16:
                    {                              
                        short iVal16;                        
                        if (short.TryParse(sVal, out iVal16) == false)
                          {
                            return false;
                        }                            
                        if (m_buffer == null)
                        {
                            m_buffer = new byte[2];
                        }
                        Buffer.BlockCopy(BitConverter.GetBytes(iVal16), 0, m_buffer, 0, 2);                            
                    }
                    return true;
                case OBJ_DATA_TYPE.TYPE_SIGNED32:
                    {
                        int iVal16;
                        if (int.TryParse(sVal, out iVal16) == false)
                        {
                            return false;
                        }
                        if (m_buffer == null)
                        {
                            m_buffer = new byte[4];
                        }
                        Buffer.BlockCopy(BitConverter.GetBytes(iVal16), 0, m_buffer, 0, 4);
                    }
                    return true;
                // A boolean accepts any byte from 0 to 255, not only 0 and 1.
                case OBJ_DATA_TYPE.TYPE_BOOLEAN:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED8:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED8_HEX:
                    {
                        byte bVal8;
                        if (byte.TryParse(sVal, out bVal8) == false)
                        {
                            return false;
                        }
                        if (m_buffer == null)
                        {
                            m_buffer = new byte[1];
                        }
                        m_buffer[0] = (byte) bVal8;
                    }
                    return true;
                case OBJ_DATA_TYPE.TYPE_UNSIGNED16:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED16_HEX:
                    {
                        ushort bVal16;
                        if (ushort.TryParse(sVal, out bVal16) == false)
                        {
                            return false;
                        }                        
                        if (m_buffer == null)
                        {
                            m_buffer = new byte[2];
                        }
                        Buffer.BlockCopy(BitConverter.GetBytes(bVal16), 0, m_buffer, 0, 2);                        
                    }
                    return true;
                case OBJ_DATA_TYPE.TYPE_UNSIGNED32:
                case OBJ_DATA_TYPE.TYPE_UNSIGNED32_HEX:
                    {
                        uint bVal32;
                        if (uint.TryParse(sVal, out bVal32) == false)
                        {
                            return false;
                        }                                                
                        if (m_buffer == null)
                        {
                            m_buffer = new byte[4];
                        }
                        Buffer.BlockCopy(BitConverter.GetBytes(bVal32), 0, m_buffer, 0, 4);                        
                    }
                    return true;
            }
            // String and unknown types cannot be set from text and return false.
            return false;
        }

        /// <summary>
        /// Reflects the last LoadComments call that returned true; a call that returns false leaves
        /// it unchanged.
        /// </summary>
        public COMMENT_TYPE CommentType
        {
            get
            {
                return nCommentType;
            }
        }
        /// <summary>
        /// Object의 값의 comment를 가져온다.
        /// Value Comment가 들어 있을 경우는 Value 이용, Bit Comments인 경우 상위에서 직접 확인
        ///  Comment가 없으면 "" 빈 스트링을 출력한다.
        /// </summary>
        /// <returns></returns>
        public String GetValueComment()
        {
            if (m_buffer != null && m_type != OBJ_DATA_TYPE.TYPE_VISIBLE_STRING)
            {
                // The decoded value is widened to long and then cut to int without overflow
                // checks, so a UINT32 of 0xFFFFFFFF looks up key -1; XML keys must be written the
                // same way to match.
                int iValue = unchecked((int)Convert.ToInt64(Value()));
                if (ValueComments.ContainsKey(iValue))
                {
                    return ValueComments[iValue];
                }
            }
            // No buffer, a string type, or no matching key gives an empty string; bit comments are
            // never consulted here.
            return "";
        }

        /// <summary>
        /// Looks up a value supplied by the caller instead of the stored buffer, so it works before
        /// any value has been read.
        /// </summary>
        public String GetValueComment(int value)
        {
            if (ValueComments.ContainsKey(value))
            {
                return ValueComments[value];
            }
            return "";
        }

        /// <summary>
        /// Returns a new list, so callers may change it without touching the comments; its order
        /// follows the dictionary's enumeration.
        /// </summary>
        public List<int> GetKeyList()
        {
            List<int> clist = new List<int>();
            foreach(int key in ValueComments.Keys)
            {
                clist.Add(key);
            }
            return clist;
        }

        /// <summary>
        /// Object의 value값에 대한 comment에서 key값을 찾는다. (문자열이 comment와 일치하면 true)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool GetKey(String value, out int key)
        {
            
            // Matches against the stored formatted text, so the argument must be the full "key:
            // text" string built by LoadComments, e.g. "1: SDO-RXPDO Read" gives key 1; the
            // comparison is ordinal and case-sensitive, and the first match in enumeration order
            // wins.
            foreach (KeyValuePair < int, string> comment in ValueComments)
            {
                if (comment.Value.Equals(value))
                {
                    key = comment.Key;
                    return true;
                }
            }
            // With no match key is 0, which can also be a real comment key, so callers must check
            // the return value.
            key = 0;
            return false;
        }

        /// <summary>
        /// Bit라면, Bit 번호와 설명을 리턴
        /// </summary>
        /// <returns></returns>
        public List<COMMENT_BIT> BitsComment
        {
            get
            {
                // Returns the live list, not a copy; LoadComments fills it only when it finds Bit
                // nodes and no Comment nodes.
                return BitComments;
            }
        }

        public bool IsExist
        {
            get { return bExist; }
            set
            {
                bExist = value;
            }            
        }
        public bool IsEditable
        {
            get
            {
                // True if any of the three write bits is set, e.g. access 0x0007 gives false and
                // 0x0027 gives true.
                return (m_access & ACCESS_WRITE) != 0x00;
            }            
        }
        public bool IsSaving
        {
            get
            {
                return (m_access & ACCESS_BACKUP) != 0x00;
            }
        }
        public bool IsPDOmappable
        {
            get
            {
                // True if either the RX or the TX mapping bit is set.
                return (m_access & ACCESS_PDOMAPPING) != 0x00;
            }
        }
        public bool IsFixed
        {
            get
            {
                // Always the opposite of IsEditable.
                return (m_access & ACCESS_WRITE) == 0x00;
            }
        }
        /// <summary>
        /// 입력 값으로 type enum 값 출력
        /// </summary>
        /// <param name="typevalue"></param>
        /// <returns></returns>
        public static OBJ_DATA_TYPE ConvertType(ushort typevalue)
        {
            // bool, sbyte, byte, short, uhsort, int, uint, string, byte(hex), ushort(hex), uint(hex)
            OBJ_DATA_TYPE type;
            // Only codes 1 to 7, 9 and 10 are recognised; 8 and every other code map to
            // TYPE_DEFAULT, and none maps to a _HEX type.
            switch (typevalue)
            {
                case 1:
                    type = OBJ_DATA_TYPE.TYPE_BOOLEAN;
                    break;
                case 2:
                    type = OBJ_DATA_TYPE.TYPE_SIGNED8;
                    break;
                case 3:
                    type = OBJ_DATA_TYPE.TYPE_SIGNED16;
                    break;
                case 4:
                    type = OBJ_DATA_TYPE.TYPE_SIGNED32;
                    break;
                case 5:
                    type = OBJ_DATA_TYPE.TYPE_UNSIGNED8;
                    break;
                case 6:
                    type = OBJ_DATA_TYPE.TYPE_UNSIGNED16;
                    break;
                case 7:
                    type = OBJ_DATA_TYPE.TYPE_UNSIGNED32;
                    break;
                // Both string codes become TYPE_VISIBLE_STRING, which Value and ToString decode
                // with the system default code page.
                case 9:     // STRING
                case 10:   // string unicode                    
                    type = OBJ_DATA_TYPE.TYPE_VISIBLE_STRING;
                    break;
                default:
                    type = OBJ_DATA_TYPE.TYPE_DEFAULT;
                    break;
            }
            return type;
        }

        /// <summary>
        /// String을 Type 값으로 출력
        /// </summary>
        /// <param name="typename"></param>
        /// <returns></returns>
        public static ushort ConvertType(String typename)
        {            
            // bool, sbyte, byte, short, uhsort, int, uint, string, byte(hex), ushort(hex), uint(hex)
            if (typename.Equals("BOOL", StringComparison.CurrentCultureIgnoreCase))
            {
                // Returns codes in the numbering ConvertType(ushort) accepts, so
                // ConvertType(ConvertType("DINT")) gives TYPE_SIGNED32; names compare
                // case-insensitively under the current culture, and a null name throws.
                return 0x0001;
            }
            if (typename.Equals("SINT", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0x0002;
            }
            if (typename.Equals("INT", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0x0003;
            }
            if (typename.Equals("DINT", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0x0004;
            }
            if (typename.Equals("USINT", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0x0005;
            }
            if (typename.Equals("UINT", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0x0006;
            }
            if (typename.Equals("UDINT", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0x0007;
            }
            // Any name beginning with STRING matches, e.g. "STRING(8)" from TypeName; other
            // TypeName outputs such as "INT16" or "UINT32" match none of these names.
            if (typename.StartsWith("STRING", StringComparison.CurrentCultureIgnoreCase))
            {
                return 0x0009;
            }
            // Unknown names give 0xFFF, which ConvertType(ushort) turns into TYPE_DEFAULT.
            return 0xFFF;
        }

        /// <summary>
        /// 상위에서 넘겨준 XML 노드로 부터 해당 파라미터의 값에 대한 설명을 Comment에 저장한다.
        /// Ex)
        /// <Comment value='0'>Bit field</Comment>
        /// <Comment value='1'>SDO-RXPDO Read</Comment>
        /// <Bit no='0'>...</Bit>
        /// </summary>
        /// <param name="nodeParamCmt"></param>
        /// <returns></returns>
        public Boolean LoadComments(XmlNode nodeParamCmt)
        {            
            // Comment nodes take precedence: when any exist, the Bit nodes are ignored and the bit
            // list is left as it was.
            XmlNodeList nListvalueComments = nodeParamCmt.SelectNodes("Comment");
            if (nListvalueComments.Count > 0)
            {
                // Old value comments are cleared only on this path, so a node without Comment
                // children keeps any earlier value comments.
                ValueComments.Clear();

                int key;
                String value;
                foreach (XmlNode node in nListvalueComments)
                {
                    // A value attribute that does not parse leaves key at 0; two Comment nodes
                    // with the same key make Dictionary.Add throw, and a Comment node without a
                    // value attribute throws too.
                    int.TryParse(node.Attributes["value"].Value, out key);
                    // The stored text carries its key as a prefix, e.g. value='1' with text
                    // "SDO-RXPDO Read" becomes "1: SDO-RXPDO Read".
                    value = String.Format("{0}: {1}", key, node.InnerText);
                    ValueComments.Add(key, value);
                }
                nCommentType = COMMENT_TYPE.COMMENT_VALUE;
                return true;
            }            
            else
            {
                XmlNode Range = nodeParamCmt.SelectSingleNode("Range");
                XmlNodeList nListBitComments = nodeParamCmt.SelectNodes("Bit");
                if (nListBitComments.Count > 0)
                {
                    BitComments.Clear();                    
                    foreach (XmlNode node in nListBitComments)
                    {
                        Byte bitno;
                        // An unparsable no attribute gives bit 0, and duplicate bit numbers are
                        // kept as separate entries.
                        Byte.TryParse(node.Attributes["no"].Value, out bitno);
                        String value = node.InnerText;
                        BitComments.Add(new COMMENT_BIT(value, bitno));
                    }
                    nCommentType = COMMENT_TYPE.COMMENT_BIT;
                    return true;
                }
            }
            // With neither Comment nor Bit children nothing changes and false is returned.
            return false;
        }
    }

    /// <summary>
    /// Object 만 가지고 있는 Class
    /// </summary>
    public class EtherCATObjectInfo : EtherCATObjectBase
    {
        private ushort _ID;
        private byte _MaxSubindex;

        private List<EtherCATSubObjectInfo> _SubObjects = new List<EtherCATSubObjectInfo>();

        /// <summary>
        /// The subindex count defaults to 0, which keeps HasSubObjects false until MaxSubIndex is
        /// set.
        /// </summary>
        public EtherCATObjectInfo(ushort id, byte maxsubindex = 0)
        {
            _ID = id;
            _MaxSubindex = maxsubindex;
        }
        public override ushort ID
        {
            get
            {
                return _ID;                
            }
        }        

        public override String DetailName
        {
            get
            {
                // E.g. index 0x1000 named "Type" gives "Object 0x1000 - Type".
                return String.Format("Object 0x{0:X4} - {1}", ID, Name);
            }
        }

        public byte MaxSubIndex 
        {
            get
            {
                return _MaxSubindex;                
            }
            set
            {
                _MaxSubindex = value;
            }
        }
        public bool HasSubObjects
        {
            get
            {
                // Depends only on MaxSubIndex, not on how many entries SubObjects holds.
                return _MaxSubindex > 0;
            }
        }
        public List<EtherCATSubObjectInfo> SubObjects
        {
            get
            {
                // Returns the live list; callers add subindex entries to it, and nothing here
                // checks them against MaxSubIndex or ID.
                return _SubObjects;
            }
        }
    }
    /// <summary>
    /// Object와 SubIndex 모두 가지고 있는 Class
    /// </summary>
    public class EtherCATSubObjectInfo : EtherCATObjectBase
    {
        public static class ACCESSRESULT
        {
            public const ushort FAIL = 0;   // 접근 권한 없음
        }
        private ushort _ID;
        private byte _subindex;

        /// <summary>
        /// The index and subindex are fixed at construction, while name, type and access still come
        /// from UpdateObjectInfo.
        /// </summary>
        public EtherCATSubObjectInfo(ushort id, byte subindex)
        {
            _ID = id;
            _subindex = subindex;
        }
        public override ushort ID
        {
            get
            {
                return _ID;                
            }
        }

        public override byte SubIndex
        {
            get
            {
                return _subindex;
            }
        }
        public override String DetailName
        {
            get
            {
                // The subindex prints in decimal while the index is hex, e.g. index 0x1A00,
                // subindex 2, named "Entry" gives "Object 0x1A00 Subindex 2 - Entry".
                return String.Format("Object 0x{0:X4} Subindex {1} - {2}", ID, SubIndex, Name);                
            }
        }

    }
}
