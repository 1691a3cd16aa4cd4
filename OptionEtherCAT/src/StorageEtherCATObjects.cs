/*
 * Builds and caches a device's EtherCAT object dictionary and object values through two DataLoader
 * work methods that callers queue on DataLoadingManager. The list loader first reads two identity
 * values from object 0x1018. It uses them to pick diagnosis texts and, when
 * LoadObjectInfofromDevice is false, an object dictionary from up to three embedded ESI resources.
 * If the list is still empty, it enumerates objects and sub-objects over the connection. The value
 * loader needs a nonempty list, reads every accessible object and sub-object, and drops objects
 * that were not found. Two flags stop repeat loads until Reset or ReloadObjectValue clears them.
 */
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace OptionEtherCAT
{
    public class StorageEtherCATObjects
    {
        /// <summary>
        /// Static, so it applies to every instance. With the default true, the ESI object
        /// dictionary is skipped and objects come only from device enumeration; diagnosis texts are
        /// still taken from the ESI resources.
        /// </summary>
        public static bool LoadObjectInfofromDevice = true;
        public USB_VCP_V1.DataLoader ObjectListLoader;
        public USB_VCP_V1.DataLoader ObjectValueLoader;

        private readonly VCPComm_V1_EtherCAT m_Comm;
        /// <summary>
        /// Sorted by ID after each list load. The field is replaced outright when an ESI dictionary
        /// is found.
        /// </summary>
        private List<EtherCATObjectInfo> m_ObjectInfoList = new List<EtherCATObjectInfo>();
        /// <summary>
        /// Replaced on each list load; Reset does not clear it.
        /// </summary>
        private Dictionary<ushort, string> m_DiagnosisMessages = new Dictionary<ushort, string>();
        private bool m_bObjectListLoaded;
        private bool m_bObjectValueLoaded;

        public StorageEtherCATObjects(VCPComm_V1_EtherCAT comm)
        {
            m_Comm = comm;
            ObjectListLoader = new USB_VCP_V1.DataLoader(this.WorkLoadEtherCAT_ObjectsList);
            ObjectValueLoader = new USB_VCP_V1.DataLoader(this.WorkLoadEtherCAT_ObjectsValue);
        }

        public IList<EtherCATObjectInfo> ObjectsInfo
        {
            // AsReadOnly wraps the list held at the time of the call, so an earlier wrapper keeps
            // showing the old list after the field is replaced.
            get { return m_ObjectInfoList.AsReadOnly(); }
        }

        public Dictionary<ushort, string> DiagnosisMessages
        {
            get { return m_DiagnosisMessages; }
        }

        public bool ListLoaded
        {
            get { return m_bObjectListLoaded; }
        }

        public bool ValueLoaded
        {
            get { return m_bObjectValueLoaded; }
        }

        /// <summary>
        /// Diagnosis texts stay in place until the next list load replaces them.
        /// </summary>
        public void Reset()
        {
            if (m_ObjectInfoList != null) m_ObjectInfoList.Clear();
            m_bObjectListLoaded = false;
            m_bObjectValueLoaded = false;
        }

        /// <summary>
        /// When the list is already loaded, the action runs at once on the calling thread.
        /// Otherwise the loader and the action are handed to the shared loading manager.
        /// </summary>
        public void AddLoadingQueueObjectList(Action action)
        {
            if (!m_bObjectListLoaded)
            {
                USB_VCP_V1.DataLoadingManager.Instance.AddLoadingQueue(ObjectListLoader, action);
            }
            else
            {
                if (action != null) action();
            }
        }

        /// <summary>
        /// Same pattern as the list queue, but keyed on the value flag.
        /// </summary>
        public void AddLoadingQueueObjectValue(Action action)
        {
            if (!m_bObjectValueLoaded)
            {
                USB_VCP_V1.DataLoadingManager.Instance.AddLoadingQueue(ObjectValueLoader, action);
            }
            else
            {
                if (action != null) action();
            }
        }

        /// <summary>
        /// Runs as the list DataLoader's work method. e.Result ends as the device step sets it, and
        /// that step sets true when the ESI step already filled the list.
        /// </summary>
        private void WorkLoadEtherCAT_ObjectsList(object sender, DoWorkEventArgs e)
        {
            if (m_bObjectListLoaded)
            {
                e.Result = true;
                return;
            }

            WorkLoadEtherCAT_ObjectList_fromESIFile(sender, e);
            WorkLoadEtherCAT_ObjectList_fromDevice(sender, e);

            // Set after both steps return, whatever their result, so later calls return true at
            // once until Reset.
            m_bObjectListLoaded = true;
        }

        /// <summary>
        /// Both identity reads must succeed with a zero status in sw_id. Otherwise the method
        /// returns with Result false, and neither the ESI dictionary nor the diagnosis texts are
        /// loaded.
        /// </summary>
        private void WorkLoadEtherCAT_ObjectList_fromESIFile(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = sender as BackgroundWorker;
            UInt16 sw_id = 0;

            e.Result = false;

            if (bgWorker != null && bgWorker.WorkerReportsProgress)
            {
                bgWorker.ReportProgress(0, "Loading EtherCAT Object's List...");
            }

            byte[] buffer;

            if (!m_Comm.Command_ECAT_ReadObjectBuffer(0x1018, 0x02, ref sw_id, out buffer) || sw_id != 0)
            {
                e.Result = false;
                return;
            }

            var revision_buff = new byte[0];
            if (!m_Comm.Command_ECAT_ReadObjectBuffer(0x1018, 0x03, ref sw_id, out revision_buff) || sw_id != 0)
            {
                e.Result = false;
                return;
            }

            // The first four bytes of each reply, read in machine byte order, become vid and pid
            // for the ESI lookups.
            var vid = BitConverter.ToUInt32(buffer, 0);
            var pid = BitConverter.ToUInt32(revision_buff, 0);

            if (LoadObjectInfofromDevice == false)
            {
                // The three embedded ESI resources are tried in order, and the first that yields
                // any objects is used.
                var objects = EtherCATESIFile.LoadObjectDictionary(Properties.Resources.FILE_EtherCAT_ESI, vid, pid);
                if (objects.Count <= 0)
                    objects = EtherCATESIFile.LoadObjectDictionary(Properties.Resources.FILE_EtherCAT_CON_ESI, vid, pid);
                if (objects.Count <= 0)
                    objects = EtherCATESIFile.LoadObjectDictionary(Properties.Resources.FILE_PULSERVO_ESI, vid, pid);
                if (objects.Count > 0)
                {
                    m_ObjectInfoList = objects;
                    Sorting_EtherCATObjects();
                    e.Result = true;
                }
            }

            // Diagnosis texts come from the first ESI resource that has any, tried in the same
            // order, whatever LoadObjectInfofromDevice is set to.
            m_DiagnosisMessages = EtherCATESIFile.LoadDiagnosisHistory(Properties.Resources.FILE_EtherCAT_ESI, vid, pid);
            if (m_DiagnosisMessages.Count <= 0)
                m_DiagnosisMessages = EtherCATESIFile.LoadDiagnosisHistory(Properties.Resources.FILE_EtherCAT_CON_ESI, vid, pid);
            if (m_DiagnosisMessages.Count <= 0)
                m_DiagnosisMessages = EtherCATESIFile.LoadDiagnosisHistory(Properties.Resources.FILE_PULSERVO_ESI, vid, pid);
        }

        /// <summary>
        /// Enumerates only when the list is empty, so a dictionary loaded from ESI suppresses
        /// device enumeration.
        /// </summary>
        private void WorkLoadEtherCAT_ObjectList_fromDevice(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = sender as BackgroundWorker;
            ushort curr_id = 0;
            ushort next_id = 0;
            byte maxsubindex = 0;
            string name = "";
            ushort type = 0;
            ushort access = 0;
            ushort length = 0;
            int round = 0;

            e.Result = false;

            if (m_ObjectInfoList.Count == 0)
            {
                do
                {
                    if (m_Comm.IsConnected == false)
                    {
                        e.Result = false;
                        return;
                    }

                    // Each step asks for the object after curr_id, starting from 0. The walk ends
                    // when a call leaves next_id equal to the id it was given.
                    curr_id = next_id;
                    // The total count is unknown, so progress cycles: round runs from 1 to 100,
                    // then 101 becomes 0.
                    round++;
                    if (round > 100) round = 0;

                    // An ID of 0, or of 0xF000 and above, is not recorded, but the walk still
                    // continues from it.
                    if (m_Comm.Command_ECAT_GetNextObjectID(curr_id, ref next_id, ref maxsubindex, ref type, ref access, ref length, ref name) && next_id != 0 && next_id < 0xF000)
                    {
                        // IDs already in the list are skipped, so a repeated ID adds no duplicate.
                        var object_info = FindEtherCATObject(next_id);
                        if (object_info == null)
                        {
                            object_info = new EtherCATObjectInfo(next_id, maxsubindex);
                            m_ObjectInfoList.Add(object_info);
                            object_info.UpdateObjectInfo(name, type, access, length);
                        }
                    }

                    #region bg worker
                    if (bgWorker != null)
                    {
                        if (bgWorker.WorkerReportsProgress)
                        {
                            bgWorker.ReportProgress(round, "Loading EtherCAT Object's List...");
                        }

                        if (bgWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    #endregion bg worker
                } while (next_id != curr_id);

                // The second pass fills in sub-object descriptions for each object that reports
                // sub-objects.
                for (int nObjectIndex = 0; nObjectIndex < m_ObjectInfoList.Count; nObjectIndex++)
                {
                    EtherCATObjectInfo object_info = m_ObjectInfoList[nObjectIndex];
                    if (object_info.HasSubObjects)
                    {
                        // If MaxSubIndex is 255, the byte counter wraps to 0 after 255, which
                        // also ends the loop.
                        for (byte sub = 1; sub <= object_info.MaxSubIndex && sub != 0; sub++)
                        {
                            var sub_object_info = FindEtherCATObject(object_info.ID, sub) as EtherCATSubObjectInfo;
                            if (m_Comm.IsConnected == false)
                            {
                                e.Result = false;
                                return;
                            }
                            // Sub-objects already present are kept. A failed description leaves
                            // that sub-index out of the list.
                            if (sub_object_info == null && m_Comm.Command_ECAT_GetObjectDescription(object_info.ID, ref sub, ref type, ref access, ref length, ref name))
                            {
                                sub_object_info = new EtherCATSubObjectInfo(object_info.ID, sub);
                                sub_object_info.UpdateObjectInfo(name, type, access, length);
                                object_info.SubObjects.Add(sub_object_info);
                            }
                        }

                        #region bg worker
                        if (bgWorker != null)
                        {
                            if (bgWorker.WorkerReportsProgress)
                            {
                                // Progress follows object position; for example, the fifth of 20
                                // objects (index 4) reports 20.
                                bgWorker.ReportProgress(Math.Min(nObjectIndex * 100 / m_ObjectInfoList.Count, 100), "Loading EtherCAT Object's Info...");
                            }

                            if (bgWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        #endregion bg worker
                    }
                }
                // Sorting is needed because objects were added in the order the device returned
                // them.
                Sorting_EtherCATObjects();
            }
            // Also reached when the list was already filled, giving true.
            e.Result = true;
        }

        /// <summary>
        /// Needs the list to be loaded first; an empty list gives Result false and leaves the flag
        /// unset.
        /// </summary>
        private void WorkLoadEtherCAT_ObjectsValue(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = sender as BackgroundWorker;
            ushort sw_id = 0;
            byte[] buffer = null;

            int cur_step = 0;
            int max_step = 0;

            if (m_bObjectValueLoaded)
            {
                e.Result = true;
                return;
            }

            if (m_ObjectInfoList.Count <= 0)
            {
                e.Result = false;
                return;
            }

            // Each object and sub-object counts as one step so progress can be shown as a
            // percentage. For example, 10 objects with 30 sub-objects give 40 steps, and step 20
            // reports 50.
            foreach (var object_info in m_ObjectInfoList)
            {
                max_step++;
                if (object_info.HasSubObjects)
                {
                    foreach (var sub_object_info in object_info.SubObjects)
                    {
                        max_step++;
                    }
                }
            }

            foreach (var object_info in m_ObjectInfoList)
            {
                cur_step++;

                if (m_Comm.IsConnected == false)
                {
                    e.Result = false;
                    return;
                }

                // Objects with zero Access or zero Length are not read and keep their previous
                // IsExist.
                if (object_info.Access != 0 && object_info.Length > 0)
                {
                    if (m_Comm.Command_ECAT_ReadObjectBuffer(object_info.ID, 0, ref sw_id, out buffer))
                    {
                        object_info.IsExist = true;
                        object_info.UpdateValueBuffer(buffer);
                    }
                    else object_info.IsExist = false;
                }

                if (object_info.HasSubObjects)
                {
                    foreach (var sub_object_info in object_info.SubObjects)
                    {
                        cur_step++;
                        // For object 0x10F3, sub-objects past sub-index 5 are neither read nor
                        // counted. The progress check for the sub-object that triggers the break
                        // is also skipped.
                        if (object_info.ID == 0x10F3 && sub_object_info.SubIndex > 5) break;
                        if (sub_object_info.Access != 0 && sub_object_info.Length > 0)
                        {
                            if (m_Comm.Command_ECAT_ReadObjectBuffer(sub_object_info.ID, sub_object_info.SubIndex, ref sw_id, out buffer))
                            {
                                sub_object_info.IsExist = true;
                                sub_object_info.UpdateValueBuffer(buffer);
                            }
                            else sub_object_info.IsExist = false;
                        }

                        #region bg worker
                        if (bgWorker != null)
                        {
                            if (bgWorker.WorkerReportsProgress)
                            {
                                bgWorker.ReportProgress(Math.Min(cur_step * 100 / max_step, 100), "Loading EtherCAT Object's Value...");
                            }
                            if (bgWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        #endregion bg worker
                    }
                }

                #region bg worker
                if (bgWorker != null)
                {
                    if (bgWorker.WorkerReportsProgress)
                    {
                        bgWorker.ReportProgress(Math.Min(cur_step * 100 / max_step, 100), "Loading EtherCAT Object's Value...");
                    }
                    if (bgWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                #endregion bg worker
            }

            // Objects whose IsExist is false are removed; sub-objects are not filtered. The index
            // advances only when nothing was removed, so the element that shifts down is not
            // skipped.
            int nObjectIndex = 0;
            while (nObjectIndex < m_ObjectInfoList.Count)
            {
                if (m_ObjectInfoList[nObjectIndex].IsExist == false)
                    m_ObjectInfoList.RemoveAt(nObjectIndex);
                else nObjectIndex++;
            }

            m_bObjectValueLoaded = true;
            // Raised before e.Result is set, on whatever thread runs this work method.
            if (ObjectValueLoaded != null) ObjectValueLoaded(this, new EventArgs());
            e.Result = true;
        }

        public event EventHandler ObjectValueLoaded;

        /// <summary>
        /// Sorts in ascending order of ID. Both ushort IDs widen to int, so the difference cannot
        /// overflow; for example, 0x1000 - 0x1018 gives -24.
        /// </summary>
        private void Sorting_EtherCATObjects()
        {
            m_ObjectInfoList.Sort(delegate (EtherCATObjectInfo obj1, EtherCATObjectInfo obj2)
            {
                return obj1.ID - obj2.ID;
            });
        }

        /// <summary>
        /// Returns the first object with this ID, or null if there is none.
        /// </summary>
        public EtherCATObjectInfo FindEtherCATObject(ushort id)
        {
            return m_ObjectInfoList.Find(delegate (EtherCATObjectInfo obj)
            {
                return obj.ID == id;
            }) as EtherCATObjectInfo;
        }

        /// <summary>
        /// Sub-index 0 returns the object itself. Any other sub-index returns the matching
        /// sub-object, or null when either the object or the sub-object is missing.
        /// </summary>
        public EtherCATObjectBase FindEtherCATObject(ushort id, byte subindex)
        {
            var obj = FindEtherCATObject(id);
            if (obj != null && subindex != 0)
                return obj.SubObjects.Find(delegate (EtherCATSubObjectInfo sobj)
                {
                    return sobj.SubIndex == subindex;
                }) as EtherCATSubObjectInfo;
            else return obj;
        }

        /// <summary>
        /// Reload through EtherCAT SDO Service
        /// </summary>
        public void ReloadObjectValue()
        {
            // The list and current values stay in place until the queued load runs. Objects
            // removed by an earlier value load are not brought back.
            m_bObjectValueLoaded = false;
            USB_VCP_V1.DataLoadingManager.Instance.AddLoadingQueue(ObjectValueLoader, null);
        }

        /// <summary>
        /// Reads one object or sub-object directly, without touching the cached list. Returns null
        /// when disconnected or when either the description or the read fails.
        /// </summary>
        public EtherCATObjectBase LoadEtherCATObjectfromDevice(ushort id, byte subindex = 0)
        {
            if (m_Comm.IsConnected == false) return null;

            string name = "";
            ushort type = 0;
            ushort access = 0;
            ushort length = 0;
            ushort sw_id = 0;

            if (m_Comm.Command_ECAT_GetObjectDescription(id, ref subindex, ref type, ref access, ref length, ref name))
            {
                byte[] buffer;
                if (m_Comm.Command_ECAT_ReadObjectBuffer(id, subindex, ref sw_id, out buffer))
                {
                    if (subindex == 0)
                    {
                        // Built with a max sub-index of 0, and no sub-objects are read for it.
                        EtherCATObjectInfo objInfo = new EtherCATObjectInfo(id, 0);
                        objInfo.UpdateObjectInfo(name, type, access, length);
                        objInfo.IsExist = true;
                        objInfo.UpdateValueBuffer(buffer);
                        return objInfo;
                    }
                    else
                    {
                        EtherCATSubObjectInfo subObjInfo = new EtherCATSubObjectInfo(id, subindex);
                        subObjInfo.UpdateObjectInfo(name, type, access, length);
                        subObjInfo.IsExist = true;
                        subObjInfo.UpdateValueBuffer(buffer);
                        return subObjInfo;
                    }
                }
                else return null;
            }
            return null;
        }
    }
}
