using System;
using System.Collections.Generic;

using System.Xml;

namespace USB_VCP_V1
{
    /// <summary>
    /// 오브젝트 정보(이름, ID, 타입, 설명 등) 하나를 저장하는 클래스
    /// </summary>
    public class ObjectInfo : IObjectInfo
    {
        // 읽기 전용 정보
        private readonly ushort m_id;       // 오브젝트 ID
        private readonly string m_name;     // 오브젝트 이름
        private readonly string m_category; // 분류
        private readonly string m_desc;     // 오브젝트에 대한 설명
        private readonly OBJ_DATA_TYPE m_datatype;
        private readonly COMMENT_TYPE m_nCommentType;
        private Dictionary<int, string> m_dictValue = new Dictionary<int,string>();
        private List<COMMENT_BIT> m_listBits = new List<COMMENT_BIT>();


        // 특정 프로토콜에 따라 달라지는 정보들은 CSharpSampleDll에서 관리하는 것이 옳은가 의문이지만..
        // nIndex, nObjectPack, nAttribute, min, max
        private ushort m_index;         // 인덱스
        private ushort m_objpack;       // 오브젝트 팩
        private ushort m_attribute;     // 속성

        // 오브젝트 값 범위의 최소/최대, 및 기본 값
        private int m_min;
        private int m_max;
        // value는 Object의 실질적인 값 (실시간 변경됨)
        public int value;
        private int m_default_val;

        private bool m_bExist;

        // 저장할 타입 정의
        public const int TYPE_INT = 0;
        public const int TYPE_UINT = 1;
        public const int TYPE_HEX = 2;

        // 오브젝트의 속성
        public const ushort ATTR_UPDATE = 0x0001;  // 0x01, 쓰기가 발생하면 내부적으로 변경되어야 한다
        public const ushort ATTR_RW = 0x0002;      // 0x10, 읽기/쓰기 가능
        public const ushort ATTR_FIX = 0x0020;     // 0x10 0000, 쓰기 수단이 없으므로 데이터베이스로만 제어 가능
        public const ushort ATTR_SAVE = 0x0080;    // 0x1000 0000, 저장되어야 한다

        /// <summary>
        /// Masks bits 0x02 and 0x20 together, so an object counts as editable only when ATTR_RW is
        /// set and ATTR_FIX is clear; 0x22 (both set) compares unequal to ATTR_RW and reads as not
        /// editable.
        /// </summary>
        public const ushort ATTR_MASK_EDIT = 0x22;    // 수정 가능 여부를 체크하기 위한 Masking 값

        public ushort ID { get { return m_id; } }
        public string Name { get { return m_name; } }
        public string DetailName { get { return String.Format("Object: {0}", m_name); } }
        public string Category { get { return m_category; } }
        public string Desc { get { return m_desc; } }
        public OBJ_DATA_TYPE DataType { get { return m_datatype; } }
        public COMMENT_TYPE CommentType { get { return m_nCommentType; } }
        public List<COMMENT_BIT> BitsComment { get { return m_listBits; } }
        public ushort Index { get { return m_index; } }
        public ushort objPack { get { return m_objpack; } }
        public ushort attribute { get { return m_attribute; } }
        public bool IsEditable {
            get { return ((m_attribute & ATTR_MASK_EDIT) == ATTR_RW); }
        }
        public bool IsSaving {
            get { return ((m_attribute & ATTR_SAVE) != 0); }
        }
        public bool IsFixed
        {
            get { return ((m_attribute & ATTR_FIX) != 0); }
        }
        public int min { get { return m_min; } }
        public int max { get { return m_max; } }
        public bool IsExist { get { return m_bExist; } }

        /// <summary>
        /// XML로부터 오브젝트의 정보를 Reading하여 변수에 차례로 저장
        /// </summary>
        /// <param name="node"></param>
        public ObjectInfo(System.Xml.XmlNode node)
        {
            // ID, Name, Category, Type and Description are required: a missing element gives a
            // null node, and the InnerText reads below throw NullReferenceException.
            System.Xml.XmlNode id = node.SelectSingleNode("ID");
            System.Xml.XmlNode name = node.SelectSingleNode("Name");
            System.Xml.XmlNode category = node.SelectSingleNode("Category");
            System.Xml.XmlNode type = node.SelectSingleNode("Type");
            System.Xml.XmlNode desc = node.SelectSingleNode("Description");
            // Only a lowercase "0x" prefix selects hex; "0X1F" falls through to UInt16.Parse and
            // throws. Convert.ToUInt16 with base 16 accepts the "0x" prefix itself.
            if (id.InnerText.StartsWith("0x"))
                this.m_id = System.Convert.ToUInt16(id.InnerText, 16);
            else
                m_id = UInt16.Parse(id.InnerText);

            this.m_name = name.InnerText;
            this.m_category = category.InnerText;
            this.m_desc = desc.InnerText;

            // Type matching is exact and case-sensitive; any unrecognized text, including "hex" or
            // an empty Type, becomes OBJTYPE_UINT.
            if (type.InnerText.Equals("HEX"))
				m_datatype = OBJ_DATA_TYPE.OBJTYPE_HEX;
			else if (type.InnerText.Equals("INT"))
				m_datatype = OBJ_DATA_TYPE.OBJTYPE_INT;
            else if (type.InnerText.Equals("BOOL"))
                m_datatype = OBJ_DATA_TYPE.OBJTYPE_BOOL;
            else if (type.InnerText.Equals("STRING"))
                m_datatype = OBJ_DATA_TYPE.OBJTYPE_STRING;
            else
				m_datatype = OBJ_DATA_TYPE.OBJTYPE_UINT;

            /* 값 주석 읽기 */
            this.m_nCommentType = COMMENT_TYPE.CMTTYPE_NONE;

            System.Xml.XmlNode comments = node.SelectSingleNode("Value_comments");
            if (comments != null)
            {
                System.Xml.XmlNodeList list = comments.SelectNodes("Value");
                // Value, Bit and BitField are mutually exclusive: the first kind found with at
                // least one child decides the comment type, and the other kinds are never read.
                if (list.Count > 0)
                {
                    /* 값일 경우 */
                    m_nCommentType = COMMENT_TYPE.CMTTYPE_VALUE;
                    int newvalue;
                    string newcomment;
                    foreach (System.Xml.XmlNode child in list)
                    {
                        // A Value element without a "value" attribute throws; a non-numeric value
                        // is skipped. A repeated value makes Dictionary.Add throw, so duplicates
                        // in the XML abort construction.
                        if (Int32.TryParse(child.Attributes["value"].Value, out newvalue))
                        {
                            newcomment = child.InnerText;
                            // Entries with empty text are dropped, so GetValueComment returns ""
                            // for them, the same as for an undefined value.
                            if (newcomment.Length > 0)
                                m_dictValue.Add(newvalue, newcomment);
                        }
                    }
                }
                else
                {
                    /* 비트일 경우 */
                    list = comments.SelectNodes("Bit");
                    if (list.Count > 0)
                    {
                        m_nCommentType = COMMENT_TYPE.CMTTYPE_BIT;
                        foreach (System.Xml.XmlNode child in list)
                        {
                            byte newoffset;
                            // Bit offsets must fit a byte (0..255); unparsable ones are skipped.
                            // Empty text is kept and shown as "- reserved -".
                            if (Byte.TryParse(child.Attributes["value"].Value, out newoffset))
                            {
                                string newcomment = child.InnerText;
                                m_listBits.Add(new COMMENT_BIT(newcomment, newoffset));
                            }
                        }
                    }
                    else
                    {
                        /* 비트 필드일 경우 */
                        list = comments.SelectNodes("BitField");
                        if (list.Count > 0)
                        {
                            m_nCommentType = COMMENT_TYPE.CMTTYPE_BITFIELD;
                            foreach (System.Xml.XmlNode child in list)
                            {
                                byte newoffset, newsize;
                                string newcomment;
                                System.Xml.XmlAttribute offsetAttr, sizeAttr;
                                offsetAttr = child.Attributes["offset"];
                                sizeAttr = child.Attributes["size"];
                                // Both offset and size attributes must exist, or this throws; an
                                // entry is added only when both parse as bytes.
                                if (Byte.TryParse(offsetAttr.Value, out newoffset) && Byte.TryParse(sizeAttr.Value, out newsize))
                                {
                                    newcomment = child.InnerText;
                                    m_listBits.Add(new COMMENT_BIT(newcomment, newoffset, newsize));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // 자동으로 생성
                if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_BOOL)
                {
                    m_nCommentType = COMMENT_TYPE.CMTTYPE_VALUE;
                    m_dictValue.Add(0, "No");
                    m_dictValue.Add(1, "Yes");
                }
            }
        }

        // 하나의 오브젝트가 가질 수 있는 상태는 Invalid(미란제) / Read-Only(RO) / Read-Write(RW) 이 존재
        // 미란제인 상태는 해당 Index 등의 값이 없으므로 제외, 하지만 그 외의 상태에는 index / pack / attribute / (min, max) 의 4가지 정보를 가지고 있음
        // 그리고 detail의 경우엔 value를 통해 실시간 값(즉, 현재값)도 얻어올 수 있어야 함 (왜냐하면 주기적으로 반환되지 않을 수 있으니까)

        // 물론 상기한 Attribute 정보의 외부 표준화가 이루어져 바로 접근 가능하다면 이런 과정도 생략이 가능할 것

        // 만약 objPack이 POSSIBLE가 아니면 이 Attribute는 불안정한 상태로 존재할 수 있으니 주의
        /// <summary>
        /// 업데이트된 Object 정보를 설정
        /// </summary>
        /// <param name="index"></param>
        /// <param name="pack"></param>
        /// <param name="attribute"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="val"></param>
        /// <param name="default_val"></param>
        public void LoadObjectInfo(ushort index, ushort pack, ushort attribute, int min, int max, int val, int default_val)
        {
            // Index, pack, attribute, range and value stay zero until this runs; IsExist reports
            // whether it has run at least once.
            m_index = index;
            m_objpack = pack;
            m_attribute = attribute;
            m_min = min;
            m_max = max;
            value = val;
            m_default_val = default_val;
            m_bExist = true;
        }

        // 현재 값을 ToString 형태로 출력
        public override string ToString()
        {
            // The INT8/16, UINT8/16 and HEX8/16 branches give the same output as their 32-bit
            // forms. For example, value -1 as UINT prints 4294967295 and as HEX prints 0xFFFFFFFF,
            // whatever the width.
            if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_INT)
                return value.ToString();
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_INT8)
                return value.ToString();
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_INT16)
                return value.ToString();
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_UINT)
                return ((uint)value).ToString();
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_UINT8)
                return ((uint)value).ToString();
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_UINT16)
                return ((uint)value).ToString();
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_HEX)
                return string.Format("0x{0:X8}", value);
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_HEX8)
                return string.Format("0x{0:X8}", value);
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_HEX16)
                return string.Format("0x{0:X8}", value);
            else if (m_datatype == OBJ_DATA_TYPE.OBJTYPE_BOOL)
                return value.ToString();
            else
                return value.ToString();
        }

        // UI에 배경에 아래와 같이 추가적인 설명을 출력
        public string GetValueComment()
        {
            return GetValueComment(this.value);
        }
        public string GetValueComment(int value)
        {
            if (m_nCommentType == COMMENT_TYPE.CMTTYPE_VALUE)
            {
                // 콤보박스로 보일 경우, 그 값은 개발자가 보여주고자 하는 값만 보여주는 경우가 있는데, 그렇기 때문에 정의되지 않았을 경우
                // 값의 정의가 정의되지 않았으므로 알수 없는것임
                // 그래서 값이 정의되었는지에 대해 플래그를 넣어줌
                string res;
                // TryGetValue leaves res null on a miss, so an undefined value, or any comment
                // type other than VALUE, returns "".
                m_dictValue.TryGetValue(value, out res);
                if (res != null)
                    return res;
            }
            return "";
        }

        // 딕셔너리의 키 리스트를 검색하여 값들을 출력
        // 콤보박스를 구성할 때 사용하는 값
        public List<int> GetKeyList()
        {
            List<int> keylist = new List<int>();
            // The key order is the dictionary's enumeration order, not sorted.
            foreach (int value in m_dictValue.Keys)
            {
                keylist.Add(value);
            }
            return keylist;
        }

        // 딕셔너리의 값 리스트를 검색하여 키를 출력
        // 값을 바탕으로 key를 찾을 때 사용
        public bool GetKey(string value, out int key)
        {
            // This is a linear search on the comment text, exact and case-sensitive. When two keys
            // share one text, the first enumerated key wins. On a miss, key is 0, which can also
            // be a real key, so check the return value.
            foreach (KeyValuePair<int, string> pair in m_dictValue)
            {
                if (pair.Value.Equals(value))
                {
                    key = pair.Key;
                    return true;
                }
            }
            key = 0x00;
            return false;
        }
    }

    public class COMMENT_BIT
    {
        private byte offset;       // Value, Bit 모두 사용
        private byte size;         // Value 는 size=0, Bit는 size=1
        /// <summary>
        /// The mask has the low size bits set, up to 32 bits; for example, size 10 gives
        /// 0x3FF.
        /// </summary>
        private UInt32 mask;       // offset이 0, size가 2일 경우 0x03 값을 가짐
        private string name;       // 외부 출력용으로 offset-offset+size-1: name 이런 형태로 만들어 낸다.
        private Int32 parent_val;  // value 의 get에서 nParentValue >> offset & mask 으로 값 계산
        public COMMENT_BIT(string newname, byte newoffset)
        {
            this.offset = newoffset;
            this.size = (byte)1;
            this.name = string.Format("{0}: {1}", offset, (newname.Length > 0 ? newname : "- reserved -"));
            for (byte i = 0; i < size; i++)
                this.mask = (byte)((mask << 1) | 1);
        }
        public COMMENT_BIT(string newname, byte newoffset, byte newsize)
        {
            this.offset = newoffset;
            this.size = newsize;
            // For a field at offset 4 with size 3, the name reads "4-6: name". Size 0 would read
            // "4-3: name" with mask 0.
            this.name = string.Format("{0}-{1}: {2}", offset, offset + size - 1, (newname.Length > 0 ? newname : "- reserved -"));
            for (byte i = 0; i < size; i++)
                this.mask = (mask << 1) | 1;
        }
        // output
        public string Name { get { return name; } }
        // input
        public Int32 ParentValue { set { parent_val = value; } }

        public byte Offset { get { return offset; } }
        /// <summary>
        /// Value is (parent &gt;&gt; offset) &amp; mask. For example, parent 0x34, offset 4 and
        /// size 2 give (0x3) &amp; 0x3 = 3. A negative parent is shifted arithmetically.
        /// ParentValue must be set first; otherwise the result is 0.
        /// </summary>
        public Int32 Value { get { return (Int32)((parent_val >> offset) & mask); } }

        public override string ToString()
        {
            // Single-bit entries print "YES" or "no"; wider fields print their number.
            if (size == 1)
            {
                if (Value != 0)
                    return "YES";
                else
                    return "no";
            }
            else
            {
                return this.Value.ToString();
            }
        }
    }
}
