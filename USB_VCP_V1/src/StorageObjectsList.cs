/*
 * Keeps the list of motion objects for a device reached through VCPComm_V1. Object descriptions
 * are parsed from an embedded XML resource, and a background load then asks the device for each
 * object's flags, data type and read/write ranges. Init parses the XML again and looks up five
 * named objects, returning false if any is missing. AddLoadingQueueObjectInfo queues
 * WorkLoadObjectsInfo on DataLoadingManager until a load has succeeded, after which it runs the
 * callback at once. Init and Reset clear the loaded flag so that the device query is repeated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.ComponentModel;

namespace USB_VCP_V1
{
    public class StorageObjectsList
    {
        #region StorageOBJ
        private readonly VCPComm_V1 m_Comm; // 외부 통신 개체 담기
        /// <summary>
        /// Commands
        /// </summary>
        public const int OBJ_COMMAND_CMD_SLOWSTOP = 34; //0x0022;
        /// <summary>
        /// Each command code is the decimal form of the hex value in its trailing comment; for
        /// example, 35 is 0x0023.
        /// </summary>
        public const int OBJ_COMMAND_CMD_QUICKSTOP = 35; //0x0023;
        public const int OBJ_COMMAND_CMD_TORQUE_DISABLE = 36; //0x0024;
        public const int OBJ_COMMAND_CMD_TORQUE_ENABLE = 37; //0x0025;
        public const int OBJ_COMMAND_CMD_ALARM_RESET = 38; //0x0026;
        public const int OBJ_COMMAND_CMD_CLEAR_POSITION = 39; //0x0027;
        public const int OBJ_COMMAND_CMD_ERRLOG_CLEAR = 49;//0x0031;
        public const int OBJ_COMMAND_CMD_LIFETIME2_RESET = 51;//0x0033;
        public const int OBJ_COMMAND_CMD_LIFETIME_CLEAR = 52;//0x0034;
        public const int OBJ_COMMAND_CMD_STO_ACK = 53; //0x0035;                  
        public const int OBJ_COMMAND_CMD_POS_ABS = 257; //0x0101;
        public const int OBJ_COMMAND_CMD_POS_INC = 258; //0x0102;
        public const int OBJ_COMMAND_CMD_HOMING = 1537; //0x0601;
        public const int OBJ_COMMAND_CMD_TORQUE_TOUCH_INC = 338; //0x0152; Pos ctrl.
        public const int OBJ_COMMAND_CMD_TORQUE_PRESS_INC = 340; //0x0154; Pos ctrl.

        /// <summary>
        /// Status
        /// </summary>
        public const int OBJ_STATUS_ALARM = 0x00000001;
        /// <summary>
        /// Every status value is a single-bit mask, so several can be set in one status word; test
        /// one with (status &amp; OBJ_STATUS_INP) != 0.
        /// </summary>
        public const int OBJ_STATUS_WARNING = 0x00000002;
        public const int OBJ_STATUS_ORG_SENSOR = 0x00000010;
        public const int OBJ_STATUS_HWP_LIMIT = 0x00000020;
        public const int OBJ_STATUS_HWN_LIMIT = 0x00000040;
        public const int OBJ_STATUS_ZPHASE = 0x00000080;
        public const int OBJ_STATUS_TORQUE_EN = 0x00000100;
        public const int OBJ_STATUS_SLOW_STOP = 0x00000200;
        public const int OBJ_STATUS_QUICK_STOP = 0x00000400;
        public const int OBJ_STATUS_RESET_ALARM = 0x00000800;
        public const int OBJ_STATUS_INP = 0x00001000;
        public const int OBJ_STATUS_MOTIONING = 0x00002000;
        public const int OBJ_STATUS_MOTION_DIR = 0x00004000;
        public const int OBJ_STATUS_MOTION_ACCEL = 0x00008000;
        public const int OBJ_STATUS_MOTION_DECEL = 0x00010000;
        public const int OBJ_STATUS_MOTION_CONST = 0x00020000;
        public const int OBJ_STATUS_MOTION_PAUSE = 0x00040000;
        public const int OBJ_STATUS_SWP_LIMIT = 0x00100000;
        public const int OBJ_STATUS_SWN_LIMIT = 0x00200000;
        public const int OBJ_STATUS_SAFETY = 0x00400000;
        public const int OBJ_STATUS_NEXT_MOTION = 0x01000000;
        public const int OBJ_STATUS_DRV_SVON = 0x02000000;
        public const int OBJ_STATUS_TRQEN_ING = 0x04000000;
        public const int OBJ_STATUS_BRK_REL = 0x10000000;
        public const int OBJ_STATUS_BRK_MANUAL = 0x20000000;

        #region Property
        /// <summary>
        /// Motion 출력을 위해 필요한 부가 정보를 담은 리스트, 
        /// 내장 리소스의 오브젝트 설명 XML을 읽어 리스트를 초기화 함
        /// </summary>
        private List<ObjectInfo> m_ObjectsInfo;
        public List<ObjectInfo> ObjectsInfo
        {
            get
            {
                // Reset clears the list without setting it to null, so after Reset this getter
                // returns an empty list rather than parsing the XML again.
                if (m_ObjectsInfo == null)// 리스트가 비어있다면, 정보를 읽어옴
                {
                    m_ObjectsInfo = ReadObjectListFile();
                }
                return m_ObjectsInfo;
            }
        }
        /// <summary>
        /// These five references are set only by Init and are null before it or when the XML lacks
        /// that name; the pruning in WorkLoadObjectsInfo does not update them.
        /// </summary>
        private ObjectInfo obj_OBJ_COMMAND;
        public ObjectInfo OBJ_COMMAND { get { return obj_OBJ_COMMAND; } }

        private ObjectInfo obj_OBJ_STATUS;
        public ObjectInfo OBJ_STATUS { get { return obj_OBJ_STATUS; } }

        private ObjectInfo obj_OBJ_MODE_OP;
        public ObjectInfo OBJ_MODE_OP { get { return obj_OBJ_MODE_OP; } }

        private ObjectInfo obj_OBJ_ERR_CODE;
        public ObjectInfo OBJ_ERR_CODE { get { return obj_OBJ_ERR_CODE; } }

        private ObjectInfo obj_OBJ_WARN_CODE;
        public ObjectInfo OBJ_WARN_CODE { get { return obj_OBJ_WARN_CODE; } }

        #endregion

        #region LoadingObjectInfo
        public DataLoader ObjectInfoLoader;
        /// <summary>
        /// Set to true only at the end of a complete, uncancelled, connected pass; Init and Reset
        /// set it back to false.
        /// </summary>
        private bool m_bObjectInfoLoaded = false;
        public bool Loaded
        {
            get { return m_bObjectInfoLoaded; }
        }
        #endregion
        #endregion

        public StorageObjectsList(VCPComm_V1 comm)
        {
            m_Comm = comm;
            // The loader wraps WorkLoadObjectsInfo, so every queued load runs that method.
            ObjectInfoLoader = new DataLoader(this.WorkLoadObjectsInfo);
        }

        // Motion Object 정보 초기화
        public bool Init()
        {
            bool ret = true;

            // Cleared first because the freshly parsed list has no device data yet and must not
            // count as loaded.
            m_bObjectInfoLoaded = false;

            if (m_ObjectsInfo != null)
            {
                // The old instance is emptied, not only replaced, so callers still holding it from
                // ObjectsInfo see an empty list.
                m_ObjectsInfo.Clear();
            }

            m_ObjectsInfo = ReadObjectListFile();

            // All five lookups run even after one fails; each matches the name exactly and
            // case-sensitively.
            obj_OBJ_COMMAND = FindObject(@"OBJ_COMMAND");
            if (obj_OBJ_COMMAND == null)
            {
                ret = false;
            }

            obj_OBJ_STATUS = FindObject(@"OBJ_STATUS");
            if (obj_OBJ_STATUS == null)
            {
                ret = false;
            }

            obj_OBJ_MODE_OP = FindObject(@"OBJ_MODE_OP");
            if (obj_OBJ_MODE_OP == null)
            {
                ret = false;
            }

            obj_OBJ_ERR_CODE = FindObject(@"OBJ_ERR_CODE");
            if (obj_OBJ_ERR_CODE == null)
            {
                ret = false;
            }

            obj_OBJ_WARN_CODE = FindObject(@"OBJ_WARN_CODE");
            if (obj_OBJ_WARN_CODE == null)
            {
                ret = false;
            }

            return ret;
        }

        public void Reset()
        {
            // After Reset, call Init before queuing a load; otherwise WorkLoadObjectsInfo walks
            // the empty list and marks the object info as loaded with nothing in it.
            m_bObjectInfoLoaded = false;
            if (m_ObjectsInfo != null)
            {
                m_ObjectsInfo.Clear();
            }
        }

        #region Object Info Loading
        public void AddLoadingQueueObjectInfo(Action action) // ObjectInfo 읽기, 완료 시 action 실행
        {
            if (m_bObjectInfoLoaded == false)
            {
                DataLoadingManager.Instance.AddLoadingQueue(this.ObjectInfoLoader, action);
            }
            else
            {
                if (action != null) action();
            }
        }
        private void WorkLoadObjectsInfo(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            ushort ObjectDataType = 0;
            int readMin = 0, readMax = 0, writeMin = 0, writeMax = 0;
            int objFlags = 0, idx = 0;
            ushort extFlags = 0;

            // A second queued load returns success here without querying the device again.
            if (m_bObjectInfoLoaded == true)
            {
                e.Result = true;
                return;
            }

            // Preset to false so that every early exit below reports failure unless the loop
            // finishes.
            e.Result = false;
            // 정보를 읽어옴
            foreach (ObjectInfo info in m_ObjectsInfo)
            {
                // Counts the objects processed so far, for the progress percentage.
                idx++;
                // If the query returns false, LoadObjectInfo is skipped for that object and the
                // loop goes on to the next one.
                if (m_Comm.Command_ReadMotionObject_Info(info.ID, ref extFlags, ref ObjectDataType, ref readMin, ref readMax, ref writeMin, ref writeMax) == true)
                {
                    info.LoadObjectInfo(extFlags, 1, ObjectDataType, readMin, readMax, writeMin, writeMax);
                }

                // The connection is checked after each object; if it is lost, the load stops with
                // the flag still false, so the next load starts again from the first object.
                if (m_Comm.IsConnected == false) // 연결 끊김
                {
                    e.Result = false; // object 리딩 실패                    
                    return;
                }

                if (worker != null)
                {
                    if ((worker.WorkerReportsProgress == true) && (m_ObjectsInfo.Count > 0))
                    {
                        // Multiplying before the integer division keeps precision; with 40
                        // objects, after the 10th this gives 100*10/40 = 25.
                        worker.ReportProgress(100 * idx / m_ObjectsInfo.Count, "Loading Objects Info...");
                        // 로딩 바
                    }

                    // When a cancel is requested, the load stops before pruning, so the list keeps
                    // every object and the flag stays false.
                    if (worker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Exist가 false인 경우 리스트에서 제거
            for (int i = 0; i < m_ObjectsInfo.Count; )
            {
                // i only moves forward when an entry is kept, because RemoveAt shifts the next
                // entry into slot i; for [A absent, B present], A is removed, B moves to 0 and is
                // checked, then i becomes 1.
                if (m_ObjectsInfo[i].IsExist == false)
                {
                    m_ObjectsInfo.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            // Pruning finishes before the flag is set, so once loaded, FindObject only finds
            // objects that the device reported as existing.
            m_bObjectInfoLoaded = true;
            e.Result = true; // object 리딩 성공
        }
        #endregion

        public ObjectInfo FindObject(ushort ID)
        {
            // Returns the first match or null; m_ObjectsInfo must already be built by Init or the
            // ObjectsInfo getter.
            return m_ObjectsInfo.Find(obj => obj.ID == ID);
        }

        public ObjectInfo FindObject(string name)
        {
            // The comparison is ordinal and case-sensitive, and it returns null when nothing
            // matches.
            return m_ObjectsInfo.Find(obj => obj.Name.Equals(name));
        }

        public static List<ObjectInfo> ReadObjectListFile()
        {
            List<ObjectInfo> loadedInfo = new List<ObjectInfo>();

            var xmldoc = new XmlDocument();

            try
            {
                // If the XML is malformed, an empty list is returned, which makes every name
                // lookup in Init fail.
                xmldoc.LoadXml(USB_VCP_V1.Properties.Resources.FILE_ObjectsDescription);
            }
            catch (XmlException)
            {
                return loadedInfo;
            }

            // Each /Objects/Object element becomes one ObjectInfo, in document order, in a new
            // list on every call.
            foreach (XmlNode Node in xmldoc.SelectNodes("/Objects/Object"))
            {
                var objInfo = new ObjectInfo(Node);
                loadedInfo.Add(objInfo);
            }
            return loadedInfo;
        }
    }
}
