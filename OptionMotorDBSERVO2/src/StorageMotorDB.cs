/*
 * Keeps a cached list of motor DB parameters described by an embedded XML resource. Their values
 * are read from the drive one address at a time on a background worker queued through
 * DataLoadingManager. The Loaded flag decides whether callers wait on the queue or run at once.
 * Reset and Reload clear it, and only a full, uncancelled pass while connected sets it and raises
 * Updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using OptionMotorDBSERVO2.Properties;
using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
    public class StorageMotorDB
    {

        readonly VCPComm_V1_DRVCMD m_Comm;
        public DataLoader MotorDBLoader;
        private bool m_bMotorDBLoaded;

        //dictionary list 생성
        private List<MotorDBInfo> m_MotorDBInfoList = new List<MotorDBInfo>();

        //properly
        public List<MotorDBInfo> MotorDBList
        {
            get { return m_MotorDBInfoList; }
        }

        //properly
        public bool Loaded
        {
            get { return m_bMotorDBLoaded; }
        }

        public StorageMotorDB(VCPComm_V1_DRVCMD comm)
        {
            m_Comm = comm;

            // The worker method is handed to the loader here; the load itself runs only when the
            // loader is queued.
            MotorDBLoader = new DataLoader(WorkLoadMotorDB);
        }

        public void Reset()
        {
            if (m_MotorDBInfoList != null)
            {
                m_MotorDBInfoList.Clear();
            }
            m_bMotorDBLoaded = false;
        }

        /// <summary>
        /// When data is already loaded, the action runs at once on the calling thread. Otherwise it
        /// is queued with the loader.
        /// </summary>
        public void AddLoadingQueueMotorDBList(Action action)
        {
            //로딩한적이 없음 
            if (!m_bMotorDBLoaded)
            {
                DataLoadingManager.Instance.AddLoadingQueue(MotorDBLoader, action);
            }
            else
            {
                //로딩해둔게 있으면 로딩함수 바로 실행
                if (action != null)
                {
                    action.Invoke();
                }
            }
        }


        private void WorkLoadMotorDB(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int nCount = 0;

            //리스트에 등록되어 있는지 확인 -> 등록되어 있다면 바로 리턴
            if (m_bMotorDBLoaded == true)
            {
                e.Result = true;
                return;
            }

            // Starts as false so that an early return on disconnect reports failure.
            e.Result = false;

            //---------------------------------------
            //param xml 리스트
            m_MotorDBInfoList = LoadMotorDBInfoFile();

            //address 하나씩 읽는 방법으로 로딩함
            int nValue;

            foreach (MotorDBInfo info in m_MotorDBInfoList)
            {
                nCount++;

                //Parameter를 읽음.
                if (m_Comm.CmdEx_MotorDBReadParam(info.Address, out nValue))
                {
                    info.Value = nValue;
                }

                //Disconnect일 경우 빠져 나감.
                if (m_Comm.IsConnected == false)
                {
                    e.Result = false;
                    return;
                }

                if (worker != null)
                {
                    if (worker.WorkerReportsProgress)
                        worker.ReportProgress(100 * nCount / m_MotorDBInfoList.Count, "Loading Motor DB...");

                    if (worker.CancellationPending)
                    {
                        // Cancelling leaves the flag false and Updated is not raised, so the next
                        // request loads again.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            m_bMotorDBLoaded = true;
            Updated?.Invoke(this, new EventArgs());

            e.Result = true;
            //---------------------------------------
        }

        private List<MotorDBInfo> LoadMotorDBInfoFile()
        {
            //MotorDBInfo가 들어있는 list 생성
            List<MotorDBInfo> list = new List<MotorDBInfo>();
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.LoadXml(Resources.FILE_MotorDBDescription);
            }
            catch (XmlException)
            {
                // A malformed resource gives null rather than an empty list.
                return null;
            }

            // Each description/parameters/param element becomes one entry, in document order.
            foreach (XmlNode node in doc.SelectNodes("description/parameters/param"))
            {
                MotorDBInfo info = new MotorDBInfo(node);

                list.Add(info);
            }


            return list;
        }

        public event EventHandler Updated;

        /// <summary>
        /// Clearing the flag first stops the worker from returning early on the cached data. No
        /// callback is attached, so callers learn of completion through Updated.
        /// </summary>
        public void Reload()
        {
            m_bMotorDBLoaded = false;
            DataLoadingManager.Instance.AddLoadingQueue(MotorDBLoader, null);
        }
    }
}
