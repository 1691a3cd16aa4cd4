/*
 * Lists a device's memory regions and reads, writes or erases the one currently selected, using
 * the VCPComm_V1 command set. ReadMemoryMapInfo fills MapList from the device, and SelectMemoryMap
 * picks a region by name and queues a read if the region is not yet loaded. Reading and writing
 * run as DataLoader jobs on DataLoadingManager's worker queue. Both jobs read SelectedMemory when
 * the worker starts, not when the job is queued. Data moves in chunks of up to 32 bytes, while
 * erasing runs synchronously on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace USB_VCP_V1
{
    public class StorageMemoryMap
    {
        #region + Members

        private readonly VCPComm_V1 m_Comm;
        private List<MemoryMapInfo> m_MapList = new List<MemoryMapInfo>();
        private bool m_bMapListLoaded = false;
        /// <summary>
        /// Display settings only: bytes per shown token and bytes per shown line. Both are changed
        /// through the setters below.
        /// </summary>
        private byte m_nVisualStyleTokenSize = 1;
        private byte m_nVisualStyleLineSize = 16;
        private string m_sTargetFileName = null;

        #endregion

        #region + ExportStatments
        
        //Attributes
        public List<MemoryMapInfo> MapList { get { return m_MapList; } }
        public bool MapListLoaded { get { return m_bMapListLoaded; } }
        public MemoryMapInfo SelectedMemory;
        public DataLoader ReadLoader;
        public DataLoader WriteLoader;
        public string DownloadTargetFileName { set { m_sTargetFileName = value; } }

        //Events
        public event EventHandler Selected;
        public event EventHandler Updated;

        //Visual style
        public byte VisualStyleTokenSize
        {
            get { return m_nVisualStyleTokenSize; }
            // A value other than 1, 2 or 4 is ignored, but Updated is raised either way.
            set { if(value==1 || value==2 || value==4) m_nVisualStyleTokenSize=value;
                if(Updated!=null){Updated(this, new EventArgs());}
            } 
        }

        public byte VisualStyleLineSize
        {
            get { return m_nVisualStyleLineSize; }
            // A value other than 16, 32 or 64 is ignored, but Updated is still raised.
            set { if(value==16 || value ==32 || value ==64) m_nVisualStyleLineSize=value;
                if(Updated!=null){Updated(this, new EventArgs());}
            } 
        }

        #endregion

        #region + Constructor

        /// <summary>
        /// Both loaders are bound to the worker methods below, so queuing ReadLoader or WriteLoader
        /// runs WorkLoadMemoryMap or WorkDownloadMemory on a background thread.
        /// </summary>
        public StorageMemoryMap(VCPComm_V1 comm)
        {
            m_Comm = comm;
            ReadLoader = new DataLoader(WorkLoadMemoryMap);
            WriteLoader = new DataLoader(WorkDownloadMemory);
        }

        #endregion

        #region + PublicMethods

        /// <summary>
        /// Matches the name exactly and returns whether a region was found. Selected is raised at
        /// once, before any queued read has finished, so handlers may see a buffer that is not
        /// loaded yet.
        /// </summary>
        public bool SelectMemoryMap(string mapname)
        {
            MemoryMapInfo target = this.MapList.Find(mi => mapname.Equals(mi.Name));

            if (target != null)
            {
                this.SelectedMemory = target;

                if (!this.SelectedMemory.Loaded)
                {
                    AddLoadingQueueReadSelected(null);
                }

                if (Selected != null)
                {
                    Selected(this, new EventArgs());
                }
            }

            return target != null;
        }

        /// <summary>
        /// Clears the selection and the region list but leaves any queued or running loader jobs
        /// alone.
        /// </summary>
        public void Reset()
        {
            this.SelectedMemory = null;
            if (m_MapList != null) m_MapList.Clear();
            m_bMapListLoaded = false;
        }
        
        public void AddLoadingQueueReadSelected(Action action)
        {   
            DataLoadingManager.Instance.AddLoadingQueue(ReadLoader, action);
        }

        public void AddLoadingQueueWriteSelected(Action action)
        {
            DataLoadingManager.Instance.AddLoadingQueue(WriteLoader, action);
        }

        /// <summary>
        /// Marks the region unloaded and queues a new read with no callback; it does nothing when
        /// no region is selected.
        /// </summary>
        public void ReloadSelectedMemory()
        {
            if (SelectedMemory != null)
            {
                SelectedMemory.Loaded = false;
                DataLoadingManager.Instance.AddLoadingQueue(ReadLoader, null);
            }
        }

        /// <summary>
        /// Returns false only when no region is selected. The results of the device commands are
        /// not checked. Each erase is wrapped in write-enable on and write-enable off.
        /// </summary>
        public bool EraseSelectedMemory()
        {
            if (SelectedMemory == null) return false;

            byte loc = SelectedMemory.Location;

            if (loc == 0x01)
            {
                uint baseaddress = (uint)SelectedMemory.Address;
                uint eraselength = (uint)SelectedMemory.Length;
                uint erasesize = 0;

                while (eraselength > 0)
                {
                    // Location 0x01 is erased in pieces of at most 65536 bytes. For example, a
                    // length of 150000 gives pieces of 65536, 65536 and 18928.
                    erasesize = Math.Min(65536, eraselength);

                    m_Comm.Command_Memory_WriteEnable(loc, baseaddress, erasesize, true);

                    m_Comm.Command_Memory_Erase(loc, baseaddress, erasesize);

                    m_Comm.Command_Memory_WriteEnable(loc, baseaddress, erasesize, false);

                    baseaddress += erasesize;
                    eraselength -= erasesize;


                } 
            }
            else
            {
                uint baseaddress = (uint)SelectedMemory.Address;
                uint eraselength = (uint)SelectedMemory.Length;

                m_Comm.Command_Memory_WriteEnable(loc, baseaddress, eraselength, true);

                m_Comm.Command_Memory_Erase(loc, baseaddress, eraselength);

                m_Comm.Command_Memory_WriteEnable(loc, baseaddress, eraselength, false);
            }

            return true;
        }

        /// <summary>
        /// Runs on the worker thread, and e.Result tells WorkerCompleted subscribers whether the
        /// read worked. It reads the region in requests of up to 32 bytes into memory.Buffer. For
        /// example, a 70-byte region takes requests of 32, 32 and 6 bytes.
        /// </summary>
        private void WorkLoadMemoryMap(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            
            MemoryMapInfo memory = SelectedMemory;
            if (memory == null) { e.Result = false; return; }

            byte loc = memory.Location;
            uint address = memory.Address;
            int leftlen = (int)memory.Length;
            int buffpos = 0;
            e.Result = false;

            while (leftlen > 0)
            {
                uint reqlen = (32 < leftlen) ? 32 : (uint)leftlen;
                MEMORY_DATA_BLOCK block = new MEMORY_DATA_BLOCK();
                
                if (m_Comm.Command_Memory_Read(loc, (uint)(address + buffpos), reqlen, ref block))
                {
                    // A reply longer than requested is rejected. A shorter reply shrinks reqlen,
                    // so the next request starts right after the bytes that were actually
                    // received.
                    if (reqlen >= block.Length)
                    {
                        reqlen = (uint)block.Length;

                        //CHECK size of receiving data does not exceed the size of buffer
                        //this happend when byte size (1,2,4) is not divisable with reqlen
                        //byte[] block.data can contain more data than reqlen(16,32,64). block.length should be suitable length to copy data from block.data
                        
                        if ((buffpos + reqlen) > memory.Buffer.Count())
                        {
                            // If the reply would run past the end of the buffer, only the bytes
                            // that still fit are copied. When no room is left, the read fails.
                            if (memory.Buffer.Count() - buffpos > 0) //in the last chunk 
                            {
                                reqlen = (uint)(memory.Buffer.Count() - buffpos);
                            }
                            else
                            {
                                e.Result = false;
                                return;
                            }
                        }

                        Buffer.BlockCopy(block.data, 0, memory.Buffer, buffpos, (int)reqlen); 
                    }
                    else { e.Result = false; return; }
                }
                else { e.Result = false; return; }

                buffpos += (int)reqlen;
                leftlen -= (int)reqlen;

                // Checked after every chunk, so a lost connection ends the job with false.
                if (!m_Comm.IsConnected) { e.Result = false; return; }

                if (worker != null)
                {
                    if (worker.WorkerReportsProgress)
                    {
                        // For example, with a 64-byte region, the first 32-byte chunk reports
                        // 100*33/64 = 51.
                        worker.ReportProgress((int)(100 * (buffpos + 1) / (long)memory.Length), "Loading Memory...");
                    }

                    // On cancellation, Loaded stays false and Updated is not raised.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            
            //SelectedMemory's completed to load
            memory.Loaded = true;

            // Raised on the worker thread, because this runs inside DoWork.
            if (Updated != null)
            {
                Updated(this, new EventArgs());
            }

            e.Result = true;
        }

        /// <summary>
        /// Writes the file named by DownloadTargetFileName into the selected region, in chunks of
        /// up to 32 bytes. Write-enable covers the whole region and is switched off again on
        /// disconnect, on cancellation and on normal completion. Loaded is always reset so that the
        /// next selection reads the device again.
        /// </summary>
        private void WorkDownloadMemory(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            MemoryMapInfo memory = SelectedMemory;
            uint address = memory.Address;
            byte loc = memory.Location;
            uint leftlen = memory.Length;
            
            if (m_sTargetFileName == null || m_sTargetFileName.Length <= 0)
            {
                e.Result = false;
                return;
            }

            byte[] data = File.ReadAllBytes(m_sTargetFileName);
            int size = data.Count();
            
            //File size is larger, fix it to the device's memory size.
            if (size > leftlen) { size = (int)leftlen; }

            m_Comm.Command_Memory_WriteEnable(loc, address, leftlen, true);
            int buffpos = 0;

            while (size > 0)
            {
                ushort reqlen = (ushort)((32 < size) ? 32 : size);

                MEMORY_DATA_BLOCK wrblk = new MEMORY_DATA_BLOCK();
                wrblk.Address = (uint)(address + buffpos);
                wrblk.data = new byte[reqlen];
                Buffer.BlockCopy(data, buffpos, wrblk.data, 0, (int)reqlen);

                m_Comm.Command_Memory_Write(loc, (uint)(address + buffpos), reqlen, wrblk);

                buffpos += (int)reqlen;
                size -= (int)reqlen;
                
                if (!m_Comm.IsConnected)
                {
                    m_Comm.Command_Memory_WriteEnable(loc, address, leftlen, false);
                    memory.Loaded = false;
                    e.Result = false;
                    return;
                }

                if (worker != null)
                {
                    if (worker.WorkerReportsProgress)
                    {
                        worker.ReportProgress((int)(100 * (buffpos + 1) / (long)leftlen), "Writing...");
                    }

                    if (worker.CancellationPending)
                    {
                        m_Comm.Command_Memory_WriteEnable(loc, address, leftlen, false);
                        memory.Loaded = false;
                        e.Cancel = true;
                        return;
                    }
                }
            }

            m_Comm.Command_Memory_WriteEnable(loc, address, leftlen, false);
            memory.Loaded = false;

            e.Result = true;
        }

        /// <summary>
        /// Asks the device for region entries at indexes 0, 1, 2 and so on. An entry with zero
        /// length, or a failed request, counts as a skip, and skips add up without being reset. The
        /// loop stops at the first empty or failed entry once ten skips have built up. For example,
        /// with three regions, indexes 3 to 12 are skipped and the loop stops after index 12. A
        /// name already in the list is ignored, so the first entry with that name is kept.
        /// </summary>
        public bool ReadMemoryMapInfo()
        {
            byte index = 0;
            byte location = 0;

            uint addr = 0;
            uint length = 0;
            byte type = 0;
            string name = "";
            uint nSkipCount = 0;

            do
            {
                if (m_Comm.Command_Get_Memory_Info(index++, ref location, ref addr, ref length, ref type, ref name))
                {
                    if (length > 0)
                    {
                        if (MapList.Find(other => other.Name.Equals(name)) == null)
                        {
                            MemoryMapInfo map_info = new MemoryMapInfo(name, location, addr, length, type);
                            MapList.Add(map_info);
                        }
                    }
                    else
                    {
                        nSkipCount++;
                    }
                }
                else
                {
                    length = 0;
                    nSkipCount++;
                }
            } while (length > 0 || nSkipCount < 10);

            // The map counts as loaded only when at least one region was found.
            m_bMapListLoaded = MapList.Count > 0;

            return m_bMapListLoaded;
        }

        #endregion
    }
}
