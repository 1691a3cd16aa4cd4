/*
 * Reads the event history area of a device's memory map into a list of diagnosis messages.
 * LoadDiagHistory finds the area by name and reads its first 32 bytes as a header. It then reads
 * one fixed-size item per slot, walking backward through a ring of 45 slots. Items with a nonzero
 * message code are kept, and the list is reversed at the end.
 */
using System;
using System.Collections.Generic;
using USB_VCP_V1;

namespace OptionEtherCAT
{
    public class DiagHistoryMapAnalyzer
    {
        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers change the analyzer's
        /// contents.
        /// </summary>
        public List<DiagHistoryMapAnalyzer.DiagMessage> DiagMessages { get { return lstDiagMessages; } }

        private List<DiagHistoryMapAnalyzer.DiagMessage> lstDiagMessages = new List<DiagHistoryMapAnalyzer.DiagMessage>();

        public class DiagMessage
        {
            public byte Type;
            public ulong Time;
            public ushort Msg;

            /// <summary>
            /// A buffer shorter than 11 bytes leaves every field zero, and LoadDiagHistory then
            /// drops the item through its Msg check. Bytes 0-1 give Msg, byte 2 gives Type and
            /// bytes 3-10 give Time, each read in the machine's byte order.
            /// </summary>
            public DiagMessage(byte[] buffer)
            {
                if (buffer.Length >= 11)
                {
                    Msg = BitConverter.ToUInt16(buffer, 0);
                    Type = buffer[2];
                    Time = BitConverter.ToUInt64(buffer, 3);
                }
            }
        }

        public class DiagHeader
        {
            public byte Version;
            public byte StorageType;
            public UInt16 StorageSize;
            public byte StorageOffset;
            public byte VariableOffset;
            public byte ItemSize;
            public byte ItemCount;

            protected DiagHeader()
            {
                Version = 0x00;
                StorageType = 0;
                StorageSize = 0;
                StorageOffset = 0;
                VariableOffset = 0;
                ItemSize = 0;
                ItemCount = 0;
            }

            /// <summary>
            /// Returns null unless the buffer starts with 0x55, 0xAA, holds version byte 0x02 at
            /// index 4 and is at least 12 bytes long. The 16-bit storage size is read in the
            /// machine's byte order.
            /// </summary>
            public static DiagHistoryMapAnalyzer.DiagHeader GetDiagHeader(byte[] buffer)
            {
                //0xAA55
                //2 Bytes Reserved
                //Version, 1 byte
                //Storage Type, 1 byte
                //Storage Size, 2 bytes
                //Storage Offset, 1 byte
                //Variables Offset, 1 byte
                //Item Size, 1 byte
                //Item Count 1 byte
                if (buffer != null &&
                    buffer.Length > 4 &&
                    buffer[0] == 0x55 && buffer[1] == 0xAA && buffer[4] == 0x02 && buffer.Length >= 12)
                {
                    DiagHeader obj = new DiagHeader();
                    obj.Version = buffer[4];
                    obj.StorageType = buffer[5];
                    obj.StorageSize = BitConverter.ToUInt16(buffer, 6);
                    obj.StorageOffset = buffer[8];
                    obj.VariableOffset = buffer[9];
                    obj.ItemSize = buffer[10];
                    obj.ItemCount = buffer[11];
                    // The header is accepted only when the buffer is at least as long as the
                    // stored offset of the item area.
                    if (buffer.Length >= obj.StorageOffset)
                        return obj;
                }
                return null;
            }
        }

        public static DiagHistoryMapAnalyzer LoadDiagHistory(VCPComm_Manager Manager)
        {
            DiagHistoryMapAnalyzer analyzer = new DiagHistoryMapAnalyzer();
            MemoryMapInfo mapInfo = GetDiagnosisHistoryArea(Manager);
            MEMORY_DATA_BLOCK buffer = new MEMORY_DATA_BLOCK();

            // Only the first 32 bytes are read, so the header and the three bytes at
            // VariableOffset must lie within them.
            if (mapInfo != null && Manager.Comm.Command_Memory_Read(mapInfo.Location, mapInfo.Address, 32, ref buffer))
            {
                DiagHistoryMapAnalyzer.DiagHeader header = DiagHistoryMapAnalyzer.DiagHeader.GetDiagHeader(buffer.data);
                if (header != null)
                {
                    byte size = header.ItemSize;
                    byte count = header.ItemCount;

                    byte variable = buffer.data[header.VariableOffset];
                    byte index = buffer.data[header.VariableOffset + 1];
                    byte saveCount = buffer.data[header.VariableOffset + 2];

                    // A starting index outside 0..44 gives an analyzer with an empty list rather
                    // than null.
                    if (index < 45)
                    {
                        UInt32 dataAddress;
                        for (int nCount = 0; nCount < variable; nCount++)
                        {
                            // Worked example: Address 0x1000, StorageOffset 16, index 3 and size
                            // 11 give 0x1000 + 16 + 33 = 0x1031.
                            dataAddress = mapInfo.Address + header.StorageOffset + index * (UInt32)size;
                            // The item read reuses the header buffer; every header value it needs
                            // was taken out before the loop.
                            if (Manager.Comm.Command_Memory_Read(mapInfo.Location, dataAddress, size, ref buffer))
                            {
                                DiagHistoryMapAnalyzer.DiagMessage diag = new DiagHistoryMapAnalyzer.DiagMessage(buffer.data);
                                if (diag.Msg != 0)
                                {
                                    analyzer.lstDiagMessages.Add(diag);
                                }
                            }
                            // The byte wraps from 0 to 255, which the next line maps to 44. So a
                            // start index of 1 with 3 items reads slots 1, 0 and 44.
                            index--;
                            if (index >= 45) index = 44;
                        }
                    }
                    // Reversing puts the last slot read at the front of the list.
                    analyzer.lstDiagMessages.Reverse();
                    return analyzer;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads the memory map on first use. Returns null when the map still isn't loaded or has
        /// no entry named "Event History Area".
        /// </summary>
        private static MemoryMapInfo GetDiagnosisHistoryArea(VCPComm_Manager Manager)
        {
            MemoryMapInfo info = null;
            if (!Manager.MemoryMap.MapListLoaded)
                Manager.MemoryMap.ReadMemoryMapInfo();
            if (Manager.MemoryMap.MapListLoaded)
                info = Manager.MemoryMap.MapList.Find(map => map.Name.Equals("Event History Area"));

            return info;
        }
    }
}
