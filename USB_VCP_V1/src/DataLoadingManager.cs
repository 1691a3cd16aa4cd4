/*
 * Runs queued loading jobs one at a time, each on its own BackgroundWorker. AddLoadingQueue stores
 * a loader with an optional callback under a lock and then calls ExecuteQueue. ExecuteQueue takes
 * the next job only when no job is running. When a worker finishes, its completion handler
 * forwards the result, runs that job's callback, clears the current job and calls ExecuteQueue
 * again, so the queue keeps draining. Progress and completion events from each worker are passed
 * on to subscribers unchanged, with the worker as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace USB_VCP_V1
{
    public class DataLoadingManager
    {
        #region + ClassDeclarations

        /// <summary>
        /// Pairs a loader with the callback to run after that loader's worker completes; the
        /// callback may be null.
        /// </summary>
        private class LoaderPack
        {
            public DataLoader Loader;
            public Action Completed;
        }

        #endregion

        #region + Members

        private static DataLoadingManager _instance;
        private BackgroundWorker m_bgworker;
        private Queue<LoaderPack> m_LoadingQueue = new Queue<LoaderPack>();
        private object m_QueueLocker = new object();
        /// <summary>
        /// Holds the running job and is non-null for as long as its worker runs; ExecuteQueue uses
        /// it as the busy flag.
        /// </summary>
        private LoaderPack m_CurrentLoader;

        #endregion

        #region + ExportStatements

        /// <summary>
        /// Created lazily on first access, with no locking around the check.
        /// </summary>
        public static DataLoadingManager Instance { 
            get 
            {
                if (DataLoadingManager._instance == null)
                {
                    DataLoadingManager._instance = new DataLoadingManager();
                }
                return DataLoadingManager._instance;
            } 
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<RunWorkerCompletedEventArgs> WorkerCompleted;

        /// <summary>
        /// True while a worker runs or while jobs wait in the queue, including jobs that have not
        /// started yet.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return (m_bgworker != null && m_bgworker.IsBusy) || (m_LoadingQueue.Count > 0);
            }
        }
        #endregion

        #region + PublicMethods

        public void AddLoadingQueue(DataLoader loader, Action action)
        {
            lock(m_QueueLocker)
            {
                m_LoadingQueue.Enqueue(new LoaderPack { Loader = loader, Completed = action });
            }

            ExecuteQueue();
        }
        
        /// <summary>
        /// Returns at once while a job is running, so only one worker exists at a time; the
        /// completion handler calls this again to start the next job.
        /// </summary>
        public void ExecuteQueue()
        {
            if (m_CurrentLoader != null) return;

            lock (m_QueueLocker)
            {
                if (m_LoadingQueue.Count > 0)
                {
                    // Peek and Dequeue run under the same lock, so together they take the head of
                    // the queue.
                    m_CurrentLoader = m_LoadingQueue.Peek();
                    m_LoadingQueue.Dequeue();
                }
            }

            if (m_CurrentLoader != null)
            {
                // A new worker is built for each job, and the loader's WorkLoading method becomes
                // its DoWork handler.
                m_bgworker = new BackgroundWorker();
                m_bgworker.WorkerSupportsCancellation = true;
                m_bgworker.WorkerReportsProgress = true;
                m_bgworker.DoWork += new DoWorkEventHandler(m_CurrentLoader.Loader.WorkLoading);
                m_bgworker.ProgressChanged += new ProgressChangedEventHandler(bgworker_ProgressChanged);
                m_bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgworker_RunWorkerCompleted);
                m_bgworker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Does nothing unless a worker is busy. It drops all waiting jobs, then asks the running
        /// loader to stop. That loader must check CancellationPending. Its completion still fires,
        /// so its callback still runs.
        /// </summary>
        public void CancelQueue()
        {
            if (m_bgworker != null && m_bgworker.IsBusy)
            {
                m_LoadingQueue.Clear();

                m_bgworker.CancelAsync();
            }
        }

        #endregion

        #region + PrivateMethods
        
        private void bgworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(sender, e);
            }
        }

        /// <summary>
        /// WorkerCompleted is raised before the job's own callback. The current job is then cleared
        /// so that the ExecuteQueue call below can start the next job.
        /// </summary>
        private void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (WorkerCompleted != null)
            {
                WorkerCompleted(sender, e);
            }

            if (m_CurrentLoader != null)
            {
                if (m_CurrentLoader.Completed != null)
                {
                    m_CurrentLoader.Completed();
                }

                m_CurrentLoader = null;
            }

            ExecuteQueue();
        }

        #endregion
    }
}
