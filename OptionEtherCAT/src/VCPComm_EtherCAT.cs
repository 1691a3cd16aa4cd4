/*
 * Gives the application an EtherCAT view of a device reached through a VCPComm_V1 link. It wraps
 * that link in VCPComm_V1_EtherCAT and a StorageEtherCATObjects cache, reads identity and version
 * objects for device info and model matching, and parses a model description XML into bit labels
 * and per-mode monitor lists. Polling runs through ReadStatus, which, while connected, fetches the
 * watch packet and, at most once a second, the port registers. The watch reply sets the ESM state,
 * sync type and current mode of operation, and a mode change swaps the watched objects and raises
 * ModeOfOperationDisplayChanged. InitializeReadStatus creates the port status objects, so it must
 * run before network status polling is switched on.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    public class VCPComm_EtherCAT : IVCPComm_Network
    {
        public const string MY_NETWORK_NAME = "EtherCAT";   //Products on list when create New Project
        public const string MY_NETWORK_TYPE = "ECAT";       //Type of Network from UI
        
        /// <summary>
        /// ESM state codes compared with the low four bits of the watch reply's AL status.
        /// ReadECATMonitorStatus relies on their numeric order in its &gt;= and &lt;= tests: INIT
        /// 1, PREOP 2, BOOT 3, SAFEOP 4, OP 8. Because BOOT is 3, a step from BOOT to SAFEOP does
        /// not count as a rise from PREOP or lower.
        /// </summary>
        public const byte ECM_BOOT = 3;
        public const byte ECM_INIT = 1;
        public const byte ECM_PREOP = 2;
        public const byte ECM_SAFEOP = 4;
        public const byte ECM_OP = 8;

        /// <summary>
        /// Object dictionary indexes used with the cache and with Command_ECAT_ReadObjectBuffer.
        /// The string objects are read at subindex 0, and the identity object at subindex 2, whose
        /// first four bytes GetModelComparator takes as the product code.
        /// </summary>
        public const ushort ECATOBJID_DEVICENAME                    = 0x1008;
        public const ushort ECATOBJID_HARDWAREVERSION               = 0x1009;
        public const ushort ECATOBJID_SOFTWAREVERSION               = 0x100a;
        public const ushort ECATOBJID_STOREPARAMETER                = 0x1010;
        public const ushort ECATOBJID_RESTOREPARAMETER              = 0x1011;
        public const ushort ECATOBJID_IDENTITY                      = 0x1018;

        public const ushort ECATOBJID_RXPDO_ASSIGN                  = 0x1C12;
        public const ushort ECATOBJID_TXPDO_ASSIGN                  = 0x1C13;

        #region Members about EtherCAT network

        public string NETWORK_NAME
        {
            get
            {
                return MY_NETWORK_NAME;
            }
        }
        public string NETWORK_TYPE
        {
            get
            {
                return MY_NETWORK_TYPE;
            }
        }

        /// <summary>
        /// Created once in the constructor and handed to the object cache, so commands sent from
        /// here and from the cache share one VCPComm_V1 link.
        /// </summary>
        private readonly VCPComm_V1_EtherCAT m_ECATComm;
        public VCPComm_V1_EtherCAT Comm
        {
            get
            {
                return m_ECATComm;
            }
        }
        #endregion

        #region Objects
        #region Description Texts
        /// <summary>
        /// Label texts, one entry per Bit node in document order. They stay null until
        /// LoadModelDescription runs with a NetworkFunction node. Their lengths size every mode's
        /// NewControlWord and NewStatusWord arrays.
        /// </summary>
        public string[] ControlWordBase;
        public string[] StatusWordBase;
        public string[] DigitalInputsBase;
        public string[] DigitalOutputsBase;
        #endregion
        #region Ethercat Mode Of Operations
        /// <summary>
        /// One entry per ModeOP node. UpdateModeOfOp looks up the device's reported display mode
        /// here, so mode tracking does nothing while this is null or empty.
        /// </summary>
        public List<ECATModeOP> SupportedECATModeOPList;

        #endregion

        private StorageEtherCATObjects m_storageECATObjects;
        public StorageEtherCATObjects ECATObjects
        {
            get
            {
                return m_storageECATObjects;
            }
        }

        #endregion

        #region Command availability

        /// <summary>
        /// Both availability properties read false until CheckFeatures has queried the device,
        /// because the wrapped flags start false.
        /// </summary>
        public bool isCMD_Available_EtherCATRegister
        {
            get
            {
                if (m_ECATComm == null)
                {
                    return false;
                }
                return m_ECATComm.isCMD_Available_EtherCATRegister;
            }
        }
        public bool isCMD_Available_EtherCATPacketTiming
        {
            get
            {
                if (m_ECATComm == null)
                {
                    return false;
                }
                return m_ECATComm.isCMD_Available_PacketTiming;
            }
        }
        #endregion

        /// <summary>
        /// The cache receives the same EtherCAT wrapper rather than its own, so both send through
        /// the one link passed in here.
        /// </summary>
        public VCPComm_EtherCAT(VCPComm_V1 comm)
        {
            m_ECATComm = new VCPComm_V1_EtherCAT(comm);
            m_storageECATObjects = new StorageEtherCATObjects(m_ECATComm);
        }

        /// <summary>
        /// Returns false if either feature query goes unanswered; the register and timing commands
        /// stay disabled until this has run.
        /// </summary>
        public bool CheckFeatures()
        {
            return m_ECATComm.CheckFeatures();
        }

        #region Load device information
        /// <summary>
        /// Builds the info dictionary from three objects and, when possible, two registers. Once
        /// the cache reports values loaded, the objects come from it; otherwise each one is read
        /// from the device now. An object that is not found leaves its entry out. Device name and
        /// software version go through ToString, and the identity product code through ToHexString.
        /// </summary>
        public Dictionary<string, string> LoadNetworkInfo(bool bRefreshData)
        {
            Dictionary<string, string> productDictionaly = new Dictionary<string, string>();
            string key;
            string value;
            EtherCATObjectBase objDeviceName, objIdentity, objSoftwareVer;

            if (m_storageECATObjects.ValueLoaded)
            {
                objDeviceName = m_storageECATObjects.FindEtherCATObject(ECATOBJID_DEVICENAME);
                objIdentity = m_storageECATObjects.FindEtherCATObject(ECATOBJID_IDENTITY,0x02);
                objSoftwareVer = m_storageECATObjects.FindEtherCATObject(ECATOBJID_SOFTWAREVERSION);
            }
            else
            {
                objDeviceName = m_storageECATObjects.LoadEtherCATObjectfromDevice(ECATOBJID_DEVICENAME, 0x00);
                objIdentity = m_storageECATObjects.LoadEtherCATObjectfromDevice(ECATOBJID_IDENTITY, 0x02);
                objSoftwareVer = m_storageECATObjects.LoadEtherCATObjectfromDevice(ECATOBJID_SOFTWAREVERSION, 0x00);
            }
            if (objDeviceName != null)
            {
                key = Properties.Resources.KEYWORD_INFO_MODELNAME;
                value = objDeviceName.ToString();
                productDictionaly.Add(key, value);
            }

            if (objIdentity != null)
            {
                key = Properties.Resources.KEYWORD_INFO_TYPE;
                value = objIdentity.ToHexString();
                productDictionaly.Add(key, value);
            }

            if (objSoftwareVer != null)
            {
                key = Properties.Resources.KEYWORD_INFO_VERSION;
                value = objSoftwareVer.ToString();
                productDictionaly.Add(key, value);
            }

            // Registers are read only on a live link with the register command enabled. Each
            // two-byte reply is decoded by BitConverter in host byte order, so bytes 0x34 0x12
            // give 4660 on a little-endian machine. A failed read drops only its own entry.
            if (m_ECATComm.IsConnected && m_ECATComm.isCMD_Available_EtherCATRegister)
            {
                byte[] buff;
                if (m_ECATComm.Command_ECAT_ReadECATRegister(0x10, 2, out buff))
                {
                    key = Properties.Resources.KEYWORD_INFO_PHYSICALADDR;
                    value = BitConverter.ToUInt16(buff, 0).ToString();
                    productDictionaly.Add(key, value);
                }
                if (m_ECATComm.Command_ECAT_ReadECATRegister(0x12, 2, out buff))
                {
                    key = Properties.Resources.KEYWORD_INFO_CSA;
                    value = BitConverter.ToUInt16(buff, 0).ToString();
                    productDictionaly.Add(key, value);
                }
            }
            return productDictionaly;
        }

        #endregion

        /// <summary>
        /// Reads the four identity values straight from the device, bypassing the cache. A value
        /// stays empty, or 0 for the product code, unless its read succeeds and reports access 0.
        /// Strings are decoded with Encoding.Default and have every NUL character removed, so a
        /// padded "AB\0\0" becomes "AB".
        /// </summary>
        public ModelDescCompare GetModelComparator()
        {
            string ModelName = "";
            uint ProdCode = 0;
            string HW_Version = "";
            string SW_Version = "";
            byte[] buff;
            ushort access = 0;

            if (m_ECATComm.Command_ECAT_ReadObjectBuffer(ECATOBJID_DEVICENAME, 0, ref access, out buff))
            {
                if (access == 0)
                {
                    ModelName = Encoding.Default.GetString(buff).Replace("\0", string.Empty);
                }
            }

            if (m_ECATComm.Command_ECAT_ReadObjectBuffer(ECATOBJID_IDENTITY, 0x02, ref access, out buff))
            {
                if (access == 0)
                {
                    ProdCode = BitConverter.ToUInt32(buff, 0);
                }
            }

            if (m_ECATComm.Command_ECAT_ReadObjectBuffer(ECATOBJID_HARDWAREVERSION, 0, ref access, out buff))
            {
                if (access == 0)
                {
                    HW_Version = Encoding.Default.GetString(buff).Replace("\0", string.Empty);
                }
            }

            if (m_ECATComm.Command_ECAT_ReadObjectBuffer(ECATOBJID_SOFTWAREVERSION, 0, ref access, out buff))
            {
                if (access == 0)
                {
                    SW_Version = Encoding.Default.GetString(buff).Replace("\0", string.Empty);
                }
            }


            return new ModelDescCompare
            {
                network = MY_NETWORK_NAME,
                devicename = ModelName,
                productcode = ProdCode,
                hwver = HW_Version,
                swver = SW_Version,
            };
        }

        #region Load ModelDescription file functions

        /// <summary>
        /// Returns false only for a null description. A description without a NetworkFunction node
        /// still returns true and leaves the previously loaded labels and mode list in place.
        /// </summary>
        public bool LoadModelDescription(ModelDescription modeldesc)
        {
            if (modeldesc == null)
            {
                return false;
            }

            if (modeldesc.NetworkFunction != null)
            {
                LoadEtherCATDesc(modeldesc.NetworkFunction);
            }

            return true;
        }

        /// <summary>
        /// Parses the ECATMonitoring section. The four Bit lists become label arrays, then each
        /// ModeOP node becomes an ECATModeOP. The base arrays must be filled first because every
        /// mode sizes its override arrays from them.
        /// </summary>
        private void LoadEtherCATDesc(XmlNode nodeNetwork)
        {
            XmlNodeList objCtrlWordBits = nodeNetwork.SelectNodes("ECATMonitoring/ControlWord/Bit");
            ControlWordBase = new string[objCtrlWordBits.Count];
            for (int i = 0; i < objCtrlWordBits.Count; i++)
            {
                ControlWordBase[i] = objCtrlWordBits[i].InnerText;
            }
            XmlNodeList objStatWordBits = nodeNetwork.SelectNodes("ECATMonitoring/StatusWord/Bit");
            StatusWordBase = new string[objStatWordBits.Count];
            for (int i = 0; i < objStatWordBits.Count; i++)
            {
                StatusWordBase[i] = objStatWordBits[i].InnerText;
            }
            XmlNodeList objDIBits = nodeNetwork.SelectNodes("ECATMonitoring/DigitalInputs/Bit");
            DigitalInputsBase = new string[objDIBits.Count];
            for (int i = 0; i < objDIBits.Count; i++)
            {
                DigitalInputsBase[i] = objDIBits[i].InnerText;
            }
            XmlNodeList objDOBits = nodeNetwork.SelectNodes("ECATMonitoring/DigitalOutputs/Bit");
            DigitalOutputsBase = new string[objDOBits.Count];
            for (int i = 0; i < objDOBits.Count; i++)
            {
                DigitalOutputsBase[i] = objDOBits[i].InnerText;
            }

            XmlNodeList objListModeOP = nodeNetwork.SelectNodes("ECATMonitoring/ModeOP");
            SupportedECATModeOPList = new List<ECATModeOP>();
            for (int i = 0; i < objListModeOP.Count; i++)
            {
                ECATModeOP newItem = new ECATModeOP();
                XmlAttribute xa = objListModeOP[i].Attributes["value"];
                // A missing or non-numeric value attribute leaves No at 0. That is also the
                // fallback mode UpdateModeOfOp picks when the reported mode has no match.
                newItem.No = 0;
                if (xa != null)
                {
                    int.TryParse(xa.Value, out newItem.No);
                }
                XmlAttribute xnn = objListModeOP[i].Attributes["name"];
                newItem.Name = "";
                if (xnn != null)
                {
                    newItem.Name = xnn.Value;
                }

                // Override labels are placed by their no attribute. For example, with 16 base
                // control bits, a Bit with no="4" sets entry 4, while no="16", negative or
                // unparsable numbers are ignored. Entries without an override stay null.
                newItem.NewControlWord = new string[ControlWordBase.Length];
                XmlNodeList objCtrlWBits = objListModeOP[i].SelectNodes("ControlWord/Bit");
                if (objCtrlWBits != null)
                {
                    foreach (XmlNode xn in objCtrlWBits)
                    {
                        XmlAttribute xno = xn.Attributes["no"];
                        int nno;
                        if (xno != null && int.TryParse(xno.Value, out nno))
                        {
                            if (nno >= 0 && nno < ControlWordBase.Length)
                            {
                                newItem.NewControlWord[nno] = xn.InnerText;
                            }
                        }
                    }
                }
                newItem.NewStatusWord = new string[StatusWordBase.Length];
                XmlNodeList objStatWBits = objListModeOP[i].SelectNodes("StatusWord/Bit");
                if (objStatWBits != null)
                {
                    foreach (XmlNode xn in objStatWBits)
                    {
                        XmlAttribute xno = xn.Attributes["no"];
                        int nno;
                        if (xno != null && int.TryParse(xno.Value, out nno))
                        {
                            if (nno >= 0 && nno < StatusWordBase.Length)
                            {
                                newItem.NewStatusWord[nno] = xn.InnerText;
                            }
                        }
                    }
                }

                // Each OBJMonitor needs four attributes: index in hex ("1A" gives 26), sub in
                // decimal, and hex and cmd as boolean text such as "true". If any is missing or
                // fails to parse, the exception is caught and that slot stays null, so the array
                // length still equals the node count.
                XmlNodeList objObjMonitor = objListModeOP[i].SelectNodes("OBJMonitor");
                if (objObjMonitor != null)
                {
                    newItem.MonitorObjects = new ECATOBJECT_MONITOR[objObjMonitor.Count];
                    for (int iMon = 0; iMon < objObjMonitor.Count; iMon++)
                    {
                        XmlAttribute xOBJ = objObjMonitor[iMon].Attributes["index"];
                        XmlAttribute xSUB = objObjMonitor[iMon].Attributes["sub"];
                        XmlAttribute xHex = objObjMonitor[iMon].Attributes["hex"];
                        XmlAttribute xCMD = objObjMonitor[iMon].Attributes["cmd"];
                        string sname = objObjMonitor[iMon].InnerText;
                        ushort ObjIndex;
                        byte ObjSubIndex;
                        bool DisplayHex;
                        bool OnlyCommand;
                        try
                        {
                            ObjIndex = Convert.ToUInt16(xOBJ.Value,16);
                            ObjSubIndex = Convert.ToByte(xSUB.Value);
                            DisplayHex = Convert.ToBoolean(xHex.Value);
                            OnlyCommand = Convert.ToBoolean(xCMD.Value);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        newItem.MonitorObjects[iMon] = new ECATOBJECT_MONITOR(ObjIndex, ObjSubIndex, DisplayHex, OnlyCommand,sname);
                    }
                }
                SupportedECATModeOPList.Add(newItem);
            }
        }

        #endregion

        #region StorageInit
        public void StorageReset()
        {
            m_storageECATObjects.Reset();
        }
        #endregion

        #region Monitoring EtherCAT Status

        /// <summary>
        /// Gate for ReadECATMonitorStatus. While false, no watch packet is sent, and the ESM state,
        /// sync type and mode keep their last readings.
        /// </summary>
        private bool m_bUpdateECATMonitorWatchList;
        public bool bUpdateECATMonitorWatchList
        {
            get
            {
                return m_bUpdateECATMonitorWatchList;
            }
            set
            {
                m_bUpdateECATMonitorWatchList = value;
            }
        }

        /// <summary>
        /// Supplies the watched object list sent with each watch request and receives the reply's
        /// values. UpdateModeOfOp replaces its objects when the mode changes.
        /// </summary>
        public ECATMonitorPack MonitorStatus = new ECATMonitorPack();

        public event EventHandler<ECATModeOPArgs> ModeOfOperationDisplayChanged;
        public byte Status_ESM;
        public byte Status_ESM_backup;
        public byte Status_SyncType;
        public ECATModeOP CurrentECATModeOP;
        /// <summary>
        /// Starts at SByte.MaxValue (127), so the first successful watch reply with any other
        /// display mode runs UpdateModeOfOp. For example, a first reply of 8 differs from 127 and
        /// loads mode 8's monitor list.
        /// </summary>
        private sbyte m_Mode_Dp_backup = SByte.MaxValue;
        /// <summary>
        /// True only in SAFEOP or OP. BOOT, INIT, PREOP and any other code read false.
        /// </summary>
        public bool NetworkBusy
        {
            get
            {
                return  (Status_ESM == ECM_SAFEOP) ||
                        (Status_ESM == ECM_OP);
            }
        }
        #endregion

        #region Monitoring Network Status

        /// <summary>
        /// Gate for ReadECATNetworkStatus; while false, the port registers are not read and the
        /// counters and port values keep their last readings.
        /// </summary>
        private bool m_bUpdateECATNetworkStatus;
        public bool bUpdateECATNetworkStatus
        {
            get
            {
                return m_bUpdateECATNetworkStatus;
            }
            set
            {
                m_bUpdateECATNetworkStatus = value;
            }
        }

        /// <summary>
        /// Earliest time of the next register read. ReadECATNetworkStatus skips every call until
        /// DateTime.Now has passed it.
        /// </summary>
        private DateTime m_timeNetworkStatusUpdate;

        /// <summary>
        /// Copied from bytes 12 and 13 of the 20-byte block read at register 0x0300.
        /// </summary>
        private byte m_nEPU_PUEcnt;
        public byte PUEStatus_Error
        {
            get
            {
                return m_nEPU_PUEcnt;
            }
        }
        private byte m_nEPU_PDIErrorcnt;
        public byte PUEStatus_PDI
        {
            get
            {
                return m_nEPU_PDIErrorcnt;
            }
        }

        private ECATPortStatus m_Port0Status;
        public ECATPortStatus Port0Status
        {
            get
            {
                return m_Port0Status;
            }
        }
        private ECATPortStatus m_Port1Status;
        public ECATPortStatus Port1Status
        {
            get
            {
                return m_Port1Status;
            }
        }

        /// <summary>
        /// Sets the next-read time to now, so the first network poll after it is not delayed. It
        /// then zeroes the counters and creates fresh port objects, which ReadECATNetworkStatus
        /// updates in place.
        /// </summary>
        public void InitializeReadStatus()
        {
            m_timeNetworkStatusUpdate = DateTime.Now;
            m_nEPU_PUEcnt = 0;
            m_nEPU_PDIErrorcnt = 0;
            m_Port0Status = new ECATPortStatus();
            m_Port1Status = new ECATPortStatus();
        }

        /// <summary>
        /// Each poll runs the monitor read and then the network read, each behind its own flag.
        /// Nothing is sent while the link is down.
        /// </summary>
        public void ReadStatus()
        {
            if (Comm.IsConnected)
            {
                ReadECATMonitorStatus();
                ReadECATNetworkStatus();
            }
        }
        private void ReadECATMonitorStatus()
        {
            if (!m_bUpdateECATMonitorWatchList)
            {
                return;
            }
            if (Comm.Command_ECAT_WatchObjects(ref MonitorStatus))
            {
                byte esm = (byte)(MonitorStatus.AlStatus & 0x0F);
                // Re-reads object 0x1C32 sub 1 only on the step from INIT/PREOP up to SAFEOP or
                // higher. Staying in SAFEOP/OP does not re-read it. Status_ESM_backup starts at 0,
                // so the first poll that sees SAFEOP also triggers a read. Status_ESM takes the new
                // state only after that read, so the monitor never draws it without its sync type.
                if (esm >= ECM_SAFEOP && Status_ESM_backup <= ECM_PREOP)
                {
                    ushort access = 0;
                    byte[] temp;
                    if (Comm.Command_ECAT_ReadObjectBuffer(0x1C32, 1, ref access, out temp))
                    {
                        Status_SyncType = (byte)BitConverter.ToUInt16(temp, 0);
                    }
                }
                Status_ESM = esm;
                Status_ESM_backup = Status_ESM;
                // Compares with the last display mode seen, so the monitor list is rebuilt and the
                // event raised only when the mode changes, not on every poll.
                if (m_Mode_Dp_backup != MonitorStatus.ModeofDp)
                {
                    m_Mode_Dp_backup = MonitorStatus.ModeofDp;
                    UpdateModeOfOp();
                }
            }

        }

        /// <summary>
        /// Picks the mode whose No equals the reported display mode, else the mode with No 0, else
        /// null. For example, a report of -1 with modes 0, 1 and 8 selects mode 0. The choice
        /// replaces CurrentECATModeOP and the watched object list, and the event fires even when
        /// the choice is null. With no modes loaded, nothing changes.
        /// </summary>
        private void UpdateModeOfOp()
        {
            if (SupportedECATModeOPList != null && SupportedECATModeOPList.Count > 0)
            {
                ECATModeOP newMode = SupportedECATModeOPList.Find(md => (md.No == MonitorStatus.ModeofDp));
                if (newMode == null)
                {
                    newMode = SupportedECATModeOPList.Find(md => (md.No == 0));
                }
                CurrentECATModeOP = newMode;
                if (newMode != null)
                {
                    MonitorStatus.AssignNewObjects(newMode.MonitorObjects);
                }
                else
                {
                    MonitorStatus.AssignNewObjects(null);
                }
                if (ModeOfOperationDisplayChanged != null)
                {
                    ModeOfOperationDisplayChanged(this, new ECATModeOPArgs
                    {
                        mode = newMode
                    });
                }
            }
        }
        /// <summary>
        /// Throttled to one register read per second. The next-read time moves one second ahead
        /// after every attempt, failed or not, so a failed read is retried no sooner than a second
        /// later.
        /// </summary>
        private void ReadECATNetworkStatus()
        {
            if (!m_bUpdateECATNetworkStatus)
            {
                return;
            }
            if (m_timeNetworkStatusUpdate >= DateTime.Now)
            {
                return;
            }
            byte[] reg0_1;
            byte[] reg300_313;
            // Both reads must succeed before anything changes. The two bytes from 0x0110 carry the
            // link, loop and comm bits, and the 20 bytes from 0x0300 carry the counters, so the
            // counters and both ports update together or not at all.
            if (Comm.Command_ECAT_ReadECATRegister(0x0110, 2, out reg0_1) &&
               Comm.Command_ECAT_ReadECATRegister(0x0300, 20, out reg300_313))
            {
                m_nEPU_PUEcnt = reg300_313[12];
                m_nEPU_PDIErrorcnt = reg300_313[13];
                // Only ports 0 and 1 are tracked. Both decode the same two buffers, each at its
                // own bit and byte positions.
                m_Port0Status.Update(0, reg0_1[0], reg0_1[1], reg300_313);
                m_Port1Status.Update(1, reg0_1[0], reg0_1[1], reg300_313);
            }
            m_timeNetworkStatusUpdate = DateTime.Now.AddSeconds(1);
        }
        #endregion
    }
    #region ECAT_MODE_OF_OPERATION FOR UI LIST
    /// <summary>
    /// The label arrays may hold null entries for bits without an override, and MonitorObjects may
    /// hold null slots for OBJMonitor nodes that failed to parse.
    /// </summary>
    public class ECATModeOP
    {
        public int No;
        public string Name;
        public string[] NewControlWord;
        public string[] NewStatusWord;
        public ECATOBJECT_MONITOR[] MonitorObjects;


    }
    public class ECATModeOPArgs : EventArgs
    {
        public ECATModeOP mode;
    }

    #endregion
    #region ECAT_OBJECT and MONITOR
    /// <summary>
    /// Every flag and counter reads false or 0 until the first Update with a port number below 4.
    /// </summary>
    public class ECATPortStatus
    {
        //REGISTER 0
        private bool bLinkStatus;
        public bool Link => bLinkStatus;
        private bool bLoopStatus;
        public bool Loop => bLoopStatus;
        private bool bCommStatus;
        public bool Comm => bCommStatus;

        private byte nErrLinkLost;
        public byte LinkLost => nErrLinkLost;
        private byte nErrInvalid;
        public byte Invalid => nErrInvalid;
        private byte nErrRxError;
        public byte RxError => nErrRxError;
        private byte nErrFowarded;
        public byte Fowarded => nErrFowarded;

        public ECATPortStatus()
        {
            bLinkStatus = bLoopStatus = bCommStatus = false;
            nErrLinkLost = nErrInvalid = nErrRxError = nErrFowarded = 0;
        }

        /// <summary>
        /// Reads port nPortNo (0..3) from two bytes of register 0x0110 and a register block
        /// starting at 0x0300. Link is bit 4+n of the first byte; loop is bit 2n and comm is bit 2n+1
        /// of the second byte, so for port 1 these are bits 5, 2 and 3. Port numbers of 4 and above
        /// leave every value unchanged.
        /// </summary>
        public void Update(byte nPortNo, byte regDLStaMask0, byte regDLStaMask1,byte[] regRxErr)
        {
            // Counter bytes for port n are: invalid at 2n, RX error at 2n+1, forwarded at 8+n and
            // link lost at 0x10+n. Port 1 reads bytes 2, 3, 9 and 17, and port 3 reaches byte 19,
            // the last of the 20-byte block.
            if (nPortNo < 4)
            {
                //UPDATE register0
                bLinkStatus = ((regDLStaMask0 & (1 << (0x04 + nPortNo))) != 0);
                bLoopStatus = ((regDLStaMask1 & (1 << (nPortNo * 2))) != 0);
                bCommStatus = ((regDLStaMask1 & (1 << (0x01 + nPortNo * 2))) != 0);

                //UPDATE register300~313
                nErrLinkLost = regRxErr[0x10 + nPortNo];
                nErrInvalid = regRxErr[nPortNo * 2];
                nErrRxError = regRxErr[1 + nPortNo * 2];
                nErrFowarded = regRxErr[8 + nPortNo];
            }
        }
    }
    #endregion
}
