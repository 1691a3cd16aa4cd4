using System;
using System.Collections.Generic;

namespace USB_VCP_V1
{
    /// <summary>
    /// 메모리 타입에 따른 메모리의 내용(Content)을 분석하는 클래스
    /// 
    /// .decoObj 파일에서 매개변수를 읽어들여 주어진 콘텐츠를 내부적으로 분석 (파라미터 리스트 및 정보 리스트 구성)
    /// GUI에서 외부에서 데이터 Entry를 읽어갈 수 있도록 ParameterList 형태로 만듦
    /// </summary>
    public class MemoryContentAnalyzer
    {
        protected readonly uint m_uMemoryType;    // 메모리 Type ID
        protected readonly string m_sMemoryName;  // 메모리 Type Name
        protected readonly byte[] m_Buffer;       // 외부에서 주어진 메모리 전체 Content

        /// <summary>
        /// 파라미터 정보 하나를 담는 노드로 사용
        /// </summary>
        public class PARAM_NODE
        {
            public uint ID;         // Parameter ID
            public int Value;       // Parameter Raw Data Value
            public uint Address;    // 메모리 시작주소 Offset
            public uint Size;       // 메모리에서 차지하는 크기
            public List<PARAM_NODE> Previous = new List<PARAM_NODE>();  // 이 파라미터의 다른 페이지의 배열. 파라미터가 다른 Page에 존재하면 이 값을 채움
            public PARAM_NODE(uint id, int value, uint addr, uint size)
            {
                ID = id;
                Value = value;
                Address = addr;
                Size = size;
            }
        }

        
        protected List<PARAM_NODE> m_listParams;         // Parameter들의 Entries
        protected Dictionary<string, string> m_listInfo;  // 음... CRC 정보나 Parameter 정보를 담기도 함

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="content"></param>
        public MemoryContentAnalyzer(uint type, string name, byte[] content)
        {
            m_uMemoryType = type;
            m_sMemoryName = name;
            m_Buffer = content;
        }

        /// <summary>
        /// 분석 기능 인터페이스
        /// </summary>
        /// <returns></returns>
        public virtual bool Analyze()
        {
            return false;
        }
        #region SIMPLE PROPERTIES
        public uint MEMORY_TYPE_ID { get { return m_uMemoryType; } }
        public string MEMORY_TYPE_NAME { get { return m_sMemoryName; } }
        public uint BufferSize
        {
            get
            {
                // Both branches return the buffer length; a null buffer throws here.
                if (this.m_Buffer.Length == 0)
                    return 0;
                else
                    return (uint)this.m_Buffer.Length;
            }
        }
        public virtual int TotalSpace { get { return 0; } }
        public virtual int UsedSpace { get { return 0; } }
        public virtual int FreeSpace { get { return 0; } }
        /// <summary>
        /// The base analyzer returns null and zero values; subclasses override these.
        /// </summary>
        public virtual List<PARAM_NODE> Parameters { get { return null; } }
        public virtual Dictionary<string, string> Info { get { return null; } }
        #endregion
    }

    public class MemoryContentManager
    {
        /// <summary>
        /// Map types other than 1 and 2, or a failed Analyze, return null, so callers must check
        /// for null.
        /// </summary>
        public static MemoryContentAnalyzer Find(uint maptype, byte[] buffer)
        {
            MemoryContentAnalyzer memcontent = null;
            if (maptype == 1)
            {
                memcontent = new Memory_EEPROM_2PAGE(buffer);
                if (memcontent.Analyze() == false)
                    memcontent = null;
            }
            else if (maptype == 2)
            {
                memcontent = new Memory_EEPROM_1PAGE_Reverse(buffer);
                if (memcontent.Analyze() == false)
                    memcontent = null;
            }
            return memcontent;
        }
    }
}
