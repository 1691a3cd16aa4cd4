/*
 * Reads a single-page dump of 8-byte slots and reports its parameter records and how much space
 * they use. Analyze reads the page status word from the first four bytes and counts every
 * non-blank slot through IsEmptySpace. It then walks the slots from index 1 with ReadParamNode,
 * grouping records by ID, and finally fills the info dictionary. The space, parameter and info
 * properties only return what the last Analyze call stored.
 */
namespace USB_VCP_V1
{
    using System;
    using System.Collections.Generic;

    public class Memory_EEPROM_1PAGE_Reverse : MemoryContentAnalyzer
    {
        private const uint SIZE_STATUS_AREA = (uint)0x08;
        private const uint SIZE_ITEM = (uint)0x08;
        private const int ITEMOFFSET_VALUE = (int)0x04;
        private const uint EMPTY_ID = (uint)0xFFFFFFFF;
        private const uint EMPTY_VALUE = (uint)0xFFFFFFFF;
        private const uint PAGE_ERASED = (uint)0xFFFFFFFF;
        private const uint PAGE_RECEIVING = (uint)0xEEEEEEEE;
        private const uint PAGE_VALID = (uint)0x00000000;
        private const uint PAGE_INVALID = (uint)0x55555555;
        private const string TYPE_NAME = "EEPROM_1PAGE_REVERSE";

        public const uint MAP_TYPE = (uint)0x02;

        private int m_nTotalMemorySpace;
        private int m_nUsedMemorySpace;

        private uint m_PageStatus = PAGE_INVALID;


        public Memory_EEPROM_1PAGE_Reverse(byte[] content)
            : base(MAP_TYPE, TYPE_NAME, content)
        {

        }

        public override bool Analyze()
        {
            // Cleared first so that a failed run leaves Parameters and Info null rather than
            // holding results from an earlier buffer.
            m_listParams = null;
            m_listInfo = null;

            if (m_Buffer == null)
            {
                return false;
            }

            // Integer division drops any trailing partial slot; for example, a 1020-byte buffer
            // gives 127 slots.
            m_nTotalMemorySpace = (int)(BufferSize / SIZE_ITEM);
            // Read in host byte order; the buffer needs at least four bytes, since BitConverter
            // throws on a shorter array.
            m_PageStatus = BitConverter.ToUInt32(m_Buffer, 0);

            m_nUsedMemorySpace = 0;

            // Slot 0 is included here, so any status word other than all ones makes the status
            // slot count as used; with PAGE_VALID (zero), a page holding 10 records reports 11
            // used.
            for (int i = m_nTotalMemorySpace - 1; i >= 0; --i)
            {
                if (!IsEmptySpace((uint)i))
                {
                    ++m_nUsedMemorySpace;
                }
            }

            uint ID = 0;
            int val = 0;

            m_listParams = new List<MemoryContentAnalyzer.PARAM_NODE>();

            // Starts at 1 to skip the status slot.
            for (uint i = 1; i < m_nTotalMemorySpace; ++i)
            {
                if (!ReadParamNode(i, out ID, out val)) continue;
                // The first record seen for an ID, at the lowest offset, becomes the list entry;
                // each later record with that ID is appended to its Previous list in offset order,
                // each noting its byte offset i * 8 and its 8-byte length.
                MemoryContentAnalyzer.PARAM_NODE node = m_listParams.Find(n => (n.ID == ID));
                if (node != null)
                {
                    node.Previous.Add(new PARAM_NODE(ID, val, i * SIZE_ITEM, SIZE_ITEM));
                }
                else
                {
                    m_listParams.Add(new PARAM_NODE(ID, val, i * SIZE_ITEM, SIZE_ITEM));
                }
            }


            m_listInfo = new Dictionary<string, string>();
            m_listInfo.Add("Memory Type", TYPE_NAME);
            m_listInfo.Add("Total Space", TotalSpace.ToString());
            m_listInfo.Add("Used Space", UsedSpace.ToString());
            m_listInfo.Add("Parameter Count", m_listParams.Count.ToString());

            // Any word other than the three known markers, including PAGE_INVALID itself, falls
            // through to "Page Invalid".
            switch (m_PageStatus)
            {
                case PAGE_VALID:
                    m_listInfo.Add("Page Status", "Page Valid");
                    break;
                case PAGE_ERASED:
                    m_listInfo.Add("Page Status", "Page Erased");
                    break;
                case PAGE_RECEIVING:
                    m_listInfo.Add("Page Status", "Page Transfering");
                    break;
                default:
                    m_listInfo.Add("Page Status", "Page Invalid");
                    break;
            }
            return true;
        }


        /// <summary>
        /// A slot is blank only when both of its 4-byte words are all ones, so the order the words
        /// are read in here does not change the outcome; an index past the buffer counts as not
        /// empty.
        /// </summary>
        private bool IsEmptySpace(uint index)
        {
            uint offset = index * SIZE_ITEM;
            if (offset < BufferSize)
            {
                uint ID = BitConverter.ToUInt32(m_Buffer, (int)offset + ITEMOFFSET_VALUE);
                uint value = BitConverter.ToUInt32(m_Buffer, (int)offset);
                return (ID == EMPTY_ID) && (value == EMPTY_VALUE);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The first word is taken as the ID and the second as a signed value; returns false for an
        /// all-ones ID or for an index beyond the buffer, zeroing both outputs in the latter case.
        /// </summary>
        private bool ReadParamNode(uint index, out uint ID, out int value)
        {
            uint offset = index * SIZE_ITEM;
            if (offset < BufferSize)
            {
                ID = BitConverter.ToUInt32(m_Buffer, (int)offset);
                value = BitConverter.ToInt32(m_Buffer, (int)offset + ITEMOFFSET_VALUE);
                return ID != EMPTY_ID;
            }
            else
            {
                ID = 0;
                value = 0;
                return false;
            }
        }

        public override int TotalSpace
        {
            get { return m_nTotalMemorySpace; }
        }

        public override int UsedSpace
        {
            get { return m_nUsedMemorySpace; }
        }

        public override int FreeSpace
        {
            // Only meaningful after Analyze; both fields start at zero.
            get { return m_nTotalMemorySpace - m_nUsedMemorySpace; }
        }

        public override List<MemoryContentAnalyzer.PARAM_NODE> Parameters
        {
            get { return m_listParams; }
        }

        public override Dictionary<string, string> Info
        {
            get { return m_listInfo; }
        }
    }
}
