using System.Collections.Generic;

namespace OptionEtherCAT
{
    /// <summary>
    /// 0x99 응답으로 모은 패킷 타이밍 항목
    /// </summary>
    public class ECATPacketTimingData
    {
        public struct TIMING_DATA
        {
            /// <summary>
            /// 0: DC event, 1: DC miss, 2: DC miss (prev to curr), 3: SM event
            /// </summary>
            public int nType;
            public uint nSyncDiff;      // us
            public uint uEventDiff;     // us
            public bool IsEmpty;
        }

        public List<TIMING_DATA> TimingData = new List<TIMING_DATA>();

        public uint nTimingDataCount
        {
            get { return (uint)TimingData.Count; }
        }

        public void Clear()
        {
            TimingData.Clear();
        }

        /// <summary>
        /// 빈 항목은 버린다
        /// </summary>
        public void SetData(TIMING_DATA data)
        {
            if (!data.IsEmpty)
                TimingData.Add(data);
        }
    }
}
