/*
 * Reads a dump split into two equal pages, each starting with a status word and a transfer counter
 * and holding 8-byte slots, and reports the records of whichever page is active. Analyze picks the
 * active page from the two status words. It then counts the non-blank slots of that page with
 * IsEmptySpace and collects records with ReadParamNode. Both helpers turn a page number and slot
 * index into a buffer offset using the page size that Analyze stores. The properties return what
 * the last successful Analyze stored.
 */
namespace USB_VCP_V1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Memory_EEPROM_2PAGE : MemoryContentAnalyzer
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
        private const string TYPE_NAME = "EEPROM_2PAGE";

        public const uint MAP_TYPE = (uint)0x01;

        private uint m_nPageSize;
        private uint m_Page1TransferCnt;
        private uint m_Page2TransferCnt;
        private int m_nTotalMemorySpace;
        private int m_nUsedMemorySpace;

        private uint m_Page1Status = PAGE_INVALID;
        private uint m_Page2Status = PAGE_INVALID;

        public Memory_EEPROM_2PAGE(byte[] content)
            : base(MAP_TYPE, TYPE_NAME, content)
        {

        }

        public override bool Analyze()
        {
            m_listParams = null;
            m_listInfo = null;

            if (m_Buffer == null)
            {
                return false;
            }

            // Page size and slot count come from halving the buffer; for example, 1024 bytes give
            // 512-byte pages of 64 slots each.
            m_nPageSize = BufferSize / 2;
            m_nTotalMemorySpace = (int)(BufferSize / SIZE_ITEM / 2);
            m_Page1Status = BitConverter.ToUInt32(m_Buffer, 0);
            m_Page2Status = BitConverter.ToUInt32(m_Buffer, (int)m_nPageSize);
            // Each page's counter sits in the second word of its first slot, beside the status
            // word.
            m_Page1TransferCnt = BitConverter.ToUInt32(m_Buffer, ITEMOFFSET_VALUE);
            m_Page2TransferCnt = BitConverter.ToUInt32(m_Buffer, (int)m_nPageSize + ITEMOFFSET_VALUE);

            byte usedPage = 0xFF;

            // A page is used only if it is valid and the other page is erased or receiving; two
            // valid pages, two erased pages or any unknown marker leaves no choice.
            if (m_Page1Status == PAGE_VALID 
                && (m_Page2Status == PAGE_ERASED || m_Page2Status == PAGE_RECEIVING))
            {
                usedPage = 0;
            }
            else if (m_Page2Status == PAGE_VALID
                && (m_Page1Status == PAGE_ERASED || m_Page1Status == PAGE_RECEIVING))
            {
                usedPage = 1;
            }
            else
            {
                // Returns before any lists are built, so Parameters and Info stay null after this
                // failure.
                return false;
            }

            m_nUsedMemorySpace = 0;
            // Index 0 is the status slot; with a valid status of zero it is never blank, so it is
            // counted as used.
            for (uint i = 0; i < m_nTotalMemorySpace; ++i)
            {
                if (!IsEmptySpace(usedPage, i)) ++m_nUsedMemorySpace;
            }
            
            uint ID = 0;
            int val = 0;

            m_listParams = new List<MemoryContentAnalyzer.PARAM_NODE>();

            // Starts at 1 to skip the status slot; the offsets stored in each node are relative to
            // the start of the chosen page, not to the buffer.
            for (uint i = 1; i < m_nTotalMemorySpace; ++i)
            {
                if (!ReadParamNode(usedPage, i, out ID, out val)) continue;
                // Groups records by ID: the lowest-offset record becomes the entry, and later ones
                // go into its Previous list in slot order.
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

            // Both page statuses are reported, even though records are read from only the chosen
            // page.
            switch (m_Page1Status)
            {
                case PAGE_VALID:
                    m_listInfo.Add("1st Page Status", "Page Valid");
                    break;
                case PAGE_ERASED:
                    m_listInfo.Add("1st Page Status", "Page Erased");
                    break;
                case PAGE_RECEIVING:
                    m_listInfo.Add("1st Page Status", "Page Transfering");
                    break;
                default:
                    m_listInfo.Add("1st Page Status", "Page Invalid");
                    break;
            }
            switch (m_Page2Status)
            {
                case PAGE_VALID:
                    m_listInfo.Add("2nd Page Status", "Page Valid");
                    break;
                case PAGE_ERASED:
                    m_listInfo.Add("2nd Page Status", "Page Erased");
                    break;
                case PAGE_RECEIVING:
                    m_listInfo.Add("2nd Page Status", "Page Transfering");
                    break;
                default:
                    m_listInfo.Add("2nd Page Status", "Page Invalid");
                    break;
            }
            // Shows the used page's counter.
            m_listInfo.Add("Page Transfer Count", (usedPage == 0 ? m_Page1TransferCnt : m_Page2TransferCnt).ToString());
            return true;
        }


        /// <summary>
        /// Blank means both words are all ones; the offset is page * pageSize + index * 8, so in a
        /// 1024-byte buffer, slot 3 of page 1 sits at 512 + 24 = 536.
        /// </summary>
        private bool IsEmptySpace(byte page, uint index)
        {
            uint offset = m_nPageSize * page + index * SIZE_ITEM;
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
        /// Unlike the single-page reverse layout, the ID is read from the second word and the
        /// signed value from the first; returns false for an all-ones ID, or for an offset past the
        /// buffer, where both outputs are zero.
        /// </summary>
        private bool ReadParamNode(byte page, uint index, out uint ID, out int value)
        {
            uint offset = m_nPageSize * page + index * SIZE_ITEM;
            if (offset < BufferSize)
            {
                ID = BitConverter.ToUInt32(m_Buffer, (int)offset + ITEMOFFSET_VALUE);
                value = BitConverter.ToInt32(m_Buffer, (int)offset);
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

        /// <summary>
        /// Only meaningful after a successful Analyze; before that, both counts are zero.
        /// </summary>
        public override int FreeSpace
        {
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
