/*
 * Manages one serial VCP link to a device: it opens the port, confirms the device answers a burst
 * of echo pings, rebuilds the object list and memory map bound to the comm layer, loads a model
 * description and probes optional features. Once started, one background thread drains raw log
 * packets, stamps each with PC time using a device-to-PC time reference, translates it and sends
 * it to LogPacketQueue and the logger. A second thread polls the watch packs and the optional
 * network layer every 100 ms. Connect resets all storage, so StorageInit and any Network or
 * MotorDB assignment must come after it. A port failure reported by the comm layer goes through
 * Close, which raises DeviceDisconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.Concurrent;
using System.Threading;
using NLog;

namespace USB_VCP_V1
{
	/// <summary>
	/// VCP communication management
	/// </summary>
	public class VCPComm_Manager
	{
		/// <summary>
		/// Created on the first read of Instance and then reused for the life of the process.
		/// </summary>
		private static VCPComm_Manager _instance;
		private readonly Logger m_Logger;

		private readonly VCPComm_V1 m_Comm;
		private IVCPComm_Network    m_Network;
		private IVCPComm_Base       m_MotorDB;

		private ModelDescription            m_TargetModel;
		private StorageObjectsList          m_storageObjects;			// List of objects
		private StorageMemoryMap            m_storageMemoryMap;			// Memory map
		private readonly DataLoadingManager m_DataLoader;
		/// <summary>
		/// Static, so it is shared by every manager and survives StorageReset; it is built once
		/// from the object list file on first access.
		/// </summary>
		static VCP_LogTranslator            m_LogTranslator;

		#region Events
		/// <summary>
		/// Called when the device is disconnected
		/// </summary>
		public event EventHandler DeviceDisconnected;
		#endregion

		#region Accessors
		public static VCPComm_Manager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new VCPComm_Manager();
				}

				return _instance;
			}
		}

		// Getter
		public VCPComm_V1 Comm
		{
			get { return m_Comm; }
		}
		// Getter Setter
		public IVCPComm_Network Network
		{
			get { return m_Network;  }
			set { m_Network = value; }
		}
		// Getter Setter
		public IVCPComm_Base MotorDB
		{
			get { return m_MotorDB;  }
			set { m_MotorDB = value; }
		}
		// Getter
		public ModelDescription ModelDesc
		{
			get { return m_TargetModel; }
		}
		// Getter
		public StorageObjectsList Objects
		{
			get { return m_storageObjects; }
		}
		// Getter
		public StorageMemoryMap MemoryMap
		{
			get { return m_storageMemoryMap;}
		}
		// Getter
		public DataLoadingManager DataLoaderMng
		{
			get { return m_DataLoader; }
		}
		#endregion Accessors

		#region Variables
		/// <summary>
		/// PC time that matches device offset zero: a packet's time is this reference plus its
		/// TimeOffset.
		/// </summary>
		DateTime          m_TimeReference = DateTime.MinValue;
		/// <summary>
		/// Starts at MaxValue so the first packet's offset is smaller and forces a reference
		/// refresh, unless a successful UpdateTimeReference has already stored a real offset.
		/// </summary>
		TimeSpan          m_LatesttimeOffset = TimeSpan.MaxValue;
		public ConcurrentQueue<PACKET_V1_LOG> LogPacketQueue = new ConcurrentQueue<PACKET_V1_LOG>();
		#endregion

		#region LOG Collector
		Thread       m_threadLogCollector;
		bool         m_bRunningThreadLogCollector	= false;
		/// <summary>
		/// Gates only reading from the device; Close clears it while the collector thread keeps
		/// running and still translates packets already queued.
		/// </summary>
		bool         m_bLogCollectingReady			= false;
		#endregion

		#region Read status
		private bool       m_bPauseReadingStatus= false;
		Thread             m_threadReadStatus;
		bool               m_bRunningThreadReadStatus = false;
		private bool       m_bUpdateMotionObjectsWatch = false;
		private bool       m_bUpdateMotionTestWatch = false;
		private List<PositionStatus>    lstPositionStatus			= null;
		/// <summary>
		/// Guards m_watchpackMotionObjects while the status thread sends the watch command; code
		/// that edits MotionObjectsWatchList should hold MotionObjectsWatchLock.
		/// </summary>
		private object m_MotionObjectsWatchLock = new object ();
		private WatchObjectPack m_watchpackMotionObjects = new WatchObjectPack ();
		private WatchObjectPack m_watchpackMotionTest = new WatchObjectPack ();
		#endregion

		#region Construct and Destruct
		/// <summary>
		/// Constructor
		/// </summary>

		protected VCPComm_Manager ()
		{
			m_Logger = LogManager.GetLogger ("VCPManager");

			m_Comm = new VCPComm_V1 ();
			// Subscribed here so that a port failure reported by the comm layer always ends in
			// Close and the DeviceDisconnected event.
			m_Comm.CommDisconnected += VCPComm_V1_CommDisconnected;

			m_DataLoader = DataLoadingManager.Instance;
		}
		#endregion

		#region Public Method
		public bool StorageInit()
		{
			// Both storages are rebuilt against the current comm object, but only the object list
			// is initialized and decides the result.
			m_storageObjects = new StorageObjectsList(m_Comm);
			m_storageMemoryMap = new StorageMemoryMap(m_Comm);

			if (!m_storageObjects.Init())
			{
				m_Logger.Fatal("StorageInit() ERROR!");
				return false;
			}

			return true;
		}		
		
		/// <summary>
		/// Resets and drops every storage, including Network and MotorDB, so callers must assign
		/// those again after each Connect.
		/// </summary>
		public void StorageReset()
		{
			if (m_storageObjects != null)
			{
				m_storageObjects.Reset ();
				m_storageObjects = null;
			}

			if (m_storageMemoryMap != null)
			{
				m_storageMemoryMap.Reset ();
				m_storageMemoryMap = null;
			}

			if (Network != null)
			{
				Network.StorageReset ();
				Network = null;
			}

			if (MotorDB != null)
			{
				MotorDB.StorageReset ();
				MotorDB = null;
			}
		}

		/// <summary>
		/// Open communication
		/// </summary>
		public bool Connect(string sPortName)
		{
			//retset all properties 
			StorageReset();	

			if (!Comm.Connect (sPortName))
			{
				m_Logger.Fatal("Failed to open Port ({0}).", sPortName);
				return false;
			}

			// Test communication by sending NokNok packet.
			// if Device does not response, connection results into fail.
			if (!VerifyConnection())
			{
				m_Logger.Fatal("No reponse from device.");
				// Calls Comm.Close rather than Close, so the data loader queue is not cancelled
				// and this class does not raise DeviceDisconnected.
				Comm.Close();
				return false;
			}

			m_Logger.Fatal("VCP connected.");

			// On connection update time
			UpdateTimeReference (true);

			return true;
		}

		/// <summary>
		/// Close communication
		/// </summary>
		public void Close()
		{
			// Pending loads are cancelled before the port closes, so none of them are sent on a
			// port that is closing.
			DataLoaderMng.CancelQueue ();

			// Log Collector
			m_bLogCollectingReady = false;

			Comm.Close ();
			if (DeviceDisconnected != null)
				DeviceDisconnected (this, new EventArgs ());
		}

		/// <summary>
		/// Check connection
		/// </summary>
		public bool IsConnected()
		{
			return Comm.IsConnected;
		}

		// Verify connection by sending NOKNOK command repetitively.
		private bool VerifyConnection()
		{
			// Needs 10 good replies within a 2 second window; failed pings do not reset the count,
			// and there is no limit on attempts inside the window.
			const int _NUM_PING_MIN = 10;
			int countPingSuccess = 0;
			Random rand = new Random();


			DateTime timeTimeout = DateTime.Now.AddSeconds(2);
			while(timeTimeout > DateTime.Now)
			{
				// A random code in 0..int.MaxValue-1 stops a stale reply from counting; for
				// example, request 41 passes only if the device answers 42.
				uint reqCode = (uint)rand.Next (int.MaxValue);
				uint rspCode = 0;
				if (Comm.Command_NokNok (reqCode, ref rspCode) && (reqCode + 1 == rspCode))
				{
					if (++countPingSuccess >= _NUM_PING_MIN)
						break;
				}
			}

			return countPingSuccess >= _NUM_PING_MIN;
		}

		/// <summary>
		/// Disconnected event by port problem
		/// </summary>
		protected void VCPComm_V1_CommDisconnected(object sender, EventArgs e)
		{
			Close ();
		}
		#endregion Public Method

		#region Status Read
		// Property: Pause Reading Status
		public bool PauseReadingStatus
		{
			get{	return m_bPauseReadingStatus;	}
			set{	m_bPauseReadingStatus = value;	}
		}

		public bool bUpdateMotionObjectsWatch
		{
			get{	return m_bUpdateMotionObjectsWatch;	}
			set{	m_bUpdateMotionObjectsWatch = value;	}
		}

		public object MotionObjectsWatchLock
		{
			get{	return m_MotionObjectsWatchLock;	}
		}

		public WatchObjectPack MotionObjectsWatchList
		{
			get{	return m_watchpackMotionObjects;	}
		}

		public bool bUpdateMotionTestWatch
		{
			get{	return m_bUpdateMotionTestWatch;	}
			set{	m_bUpdateMotionTestWatch = value;	}
		}

		public WatchObjectPack MotionTestWatchList
		{
			get{	return m_watchpackMotionTest;	}
		}

		public List<PositionStatus> PositionStatusList
		{
			get{	return lstPositionStatus; }
		}

		// Load Product Model Description
		public bool LoadProductModelDesc()
		{
			m_TargetModel = null;

			// The network layer can supply its own comparator; without one the default comparison
			// picks the file.
			var comparator = Network != null ? Network.GetModelComparator () : new ModelDescCompare();

			// Search for model information file
			m_TargetModel = ModelDescription.FindModelDesc(comparator);
			if (m_TargetModel != null)
			{
				m_Logger.Fatal("Model desc file: {0}", Path.GetFileName(m_TargetModel.FileName));

				// Initialize property of read status
				InitializeReadStatus();

				if (Network != null)
					Network.LoadModelDescription (m_TargetModel);
			}

			return m_TargetModel != null;
		}

		// Check Feature information
		public bool CheckFeatures()
		{
			// Cleared first so that if the feature query fails, WriteObject2 stays marked as
			// unavailable.
			Comm.isCMD_Available_WriteObject2 = false;

			// Check WriteObject2 command
			int objNum = 20;
			uint value;
			if (!Comm.Command_IsFeatureAvailable(objNum, out value))
				return false ;

			Comm.isCMD_Available_WriteObject2 = value != 0 ? true : false;

			if (Network != null)
				Network.CheckFeatures ();

			return true;
		}

		public VCP_LogTranslator LogTranslator
		{
			get {
				if (m_LogTranslator == null)
					m_LogTranslator = new VCP_LogTranslator (StorageObjectsList.ReadObjectListFile());
				return m_LogTranslator;
			}
		}

		/// <summary>
		/// Drains the comm layer's raw queue until a pop returns null; in this do-while, continue
		/// jumps to the condition, so a null packet ends the loop.
		/// </summary>
		public void TranslateLogPacketQueue()
		{
			// if no log packet, do nothing
			if (Comm.RawLogPacketQueue.Count <= 0)
				return;

			PACKET_V1_LOG packet;
			do
			{
				// Pop packet and check if it's valid
				packet = Comm.PopRawLogPacketQueue ();
				if (packet == null)
					continue;

				// On reset timestamp
				if (m_LatesttimeOffset > packet.TimeOffset)
					UpdateTimeReference (false);

				// Update latest timestamp
				m_LatesttimeOffset = packet.TimeOffset;
				// Measure time (using most updated time reference)
				packet.CalcuratedTime(m_TimeReference);
				// Translate message
				LogTranslator.TranslateMessage(packet);

				// log to the internal log message queue
				LogPacketQueue.Enqueue(packet);

				// log into file as well
				switch (packet.Level)
				{
				// Levels map one step up in NLog: system and critical go to Fatal, warning to
				// Error, debug to Warn and trace to Info; other levels are queued but not written
				// to the file.
				case PACKET_V1_LOG.LOGLEVEL.LOGLEVEL_SYSTEM:
					m_Logger.Fatal("LOG-SYS {0}", packet.TranslatedMessage);
					break;
				case PACKET_V1_LOG.LOGLEVEL.LOGLEVEL_CRITICAL:
					m_Logger.Fatal("LOG-CRT {0}", packet.TranslatedMessage);
					break;
				case PACKET_V1_LOG.LOGLEVEL.LOGLEVEL_WARNING:
					m_Logger.Error("LOG-WRN {0}", packet.TranslatedMessage);
					break;
				case PACKET_V1_LOG.LOGLEVEL.LOGLEVEL_DEBUG:
					m_Logger.Warn("LOG-DBG {0}", packet.TranslatedMessage);
					break;
				case PACKET_V1_LOG.LOGLEVEL.LOGLEVEL_TRACE:
					m_Logger.Info("LOG-TRC {0}", packet.TranslatedMessage);
					break;
				}

			}while (packet != null);
		}

		// Start Log collecting
		public void StartLogCollector()
		{
			// The thread is created only once; calling this again only turns reading back on after
			// Close.
			if (m_threadLogCollector == null)
			{
				m_threadLogCollector = new Thread (CollectLogs);
				m_threadLogCollector.Name = "threadLogCollector";
				m_threadLogCollector.IsBackground = true;
				m_bRunningThreadLogCollector = true;
				m_threadLogCollector.Start ();
			}

			m_bLogCollectingReady = true;
		}

		// Stop Log collecting
		public void StopLogCollector()
		{
			// Signals the loop to stop, waits up to 1 s, then aborts; the field is cleared either
			// way so a later start makes a new thread.
			if (m_threadLogCollector != null && m_threadLogCollector.IsAlive)
			{
				m_bRunningThreadLogCollector = false;

				Thread threadLogCollector = m_threadLogCollector;
				const int waitTime = 1000;
				if(!threadLogCollector.Join(waitTime))
					threadLogCollector.Abort ();
			}
			m_threadLogCollector = null;
		}

		// Call Read logs from device periodically
		private void CollectLogs()
		{
			while (m_bRunningThreadLogCollector)
			{
				if (IsConnected () && m_bLogCollectingReady)
					Comm.ReadAllPackets ();
				// Runs even when disconnected or not ready, so packets already in the raw queue
				// still reach LogPacketQueue.
				TranslateLogPacketQueue ();

				Thread.Sleep (50);
			}
		}

		// Get time difference between product and pc
		public void UpdateTimeReference(bool bInitUpdate)
		{
			if (Comm == null)
				return;

			TimeSpan pcTimeOffset, timeProdEpoch;
			if (Comm.Command_RequestCurrentTime (out pcTimeOffset, out timeProdEpoch))
			{
				// On connect the reference is always replaced; later calls keep it unless it
				// drifts by at least 1 s. For example, a drift of 0.4 s is ignored but 1.2 s
				// replaces it, so command latency does not make timestamps jitter.
				if (bInitUpdate == true)
				{
					// Caculate the time of the product by current time minus TimeOut
					m_TimeReference = DateTime.Now - pcTimeOffset;

					// On Connect, show when it has started
					DateTime timeProdStart = DateTime.Now - timeProdEpoch;
					m_Logger.Fatal ("DEVICE STARTED {0}", timeProdStart.ToString ("yyyy-MM-dd HH:mm:ss"));
				}
				else
				{
					DateTime timeRefNow = DateTime.Now - pcTimeOffset;
					if( Math.Abs((m_TimeReference - timeRefNow).TotalSeconds) >= 1.0f){
						m_TimeReference = timeRefNow;
					}
				}

				// NOTE: device restart when new data > current
				m_LatesttimeOffset = pcTimeOffset;
			}
		}

		// Initiate Storage
		public void InitializeReadStatus()
		{
			if (ModelDesc != null)
			{
				// Model file entries take priority; the hard-coded list below is used only when no
				// model description is loaded.
				lstPositionStatus = ModelDesc.GetPositionStatus ();
			}
			else
			{
				// default property. just in case there is no ModelDescFile
				lstPositionStatus = new List<PositionStatus> ();
				lstPositionStatus.Add (new PositionStatus (){ Name = "Cmd Pos", Obj = "OBJ_CUR_POS", Unit="pulse"});
				lstPositionStatus.Add (new PositionStatus (){ Name = "Actual Pos", Obj = "OBJ_ACT_POS", Unit="pulse"});
				lstPositionStatus.Add (new PositionStatus (){ Name = "Actual Pos", Obj = "OBJ_CUR_VEL", Unit="pps"});
				lstPositionStatus.Add (new PositionStatus (){ Name = "Pos Error", Obj = "OBJ_POS_ERR", Unit="pulse"});
			}

			if (m_Network != null)
				m_Network.InitializeReadStatus ();
		}

		// Start Read Status
		public bool StartReadStatus()
		{
			//Start Thread
			if (m_threadReadStatus == null)
			{
				m_threadReadStatus = new Thread (ReadStatus);
				m_threadReadStatus.Name = "threadReadStatus";
				m_threadReadStatus.IsBackground = true;
				m_bRunningThreadReadStatus = true;
				m_threadReadStatus.Start ();
			}
			
			return true;
		}

		// Stop Read Status
		public void StopReadStatus()
		{
			if(m_threadReadStatus != null)
			{
				Thread threadReadStatus = m_threadReadStatus;
				m_bRunningThreadReadStatus = false;
				// Cleared before the join so StartReadStatus can create a new thread even while
				// the old one is still finishing.
				m_threadReadStatus = null;

				const int waitTime = 1000;
				if(!threadReadStatus.Join(waitTime))
				{
					if(threadReadStatus != null)
						threadReadStatus.Abort ();
				}
			}
		}

		// Call Comm. to read status periodically
		private void ReadStatus()
		{
			while (m_bRunningThreadReadStatus)
			{
				// Pausing skips all device reads but keeps the thread alive, so reads resume
				// without a restart.
				if (!m_bPauseReadingStatus)
				{
					// Read Motion Object's watch
					if (m_bUpdateMotionObjectsWatch)
					{
						lock (m_MotionObjectsWatchLock)
							Comm.Command_WatchObjects(m_watchpackMotionObjects);
					}

					// Read Motion Test's watch
					if (m_bUpdateMotionTestWatch)
					{
						// This pack is read without a lock, unlike the motion objects pack.
						Comm.Command_WatchObjects (m_watchpackMotionTest);
					}

					// Read Network's watch
					if (m_Network != null)
						m_Network.ReadStatus ();
				}
				System.Threading.Thread.Sleep (100);
			}
		}
		#endregion Status Read
	}
}
