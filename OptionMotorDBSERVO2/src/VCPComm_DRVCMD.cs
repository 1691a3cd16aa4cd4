/*
 * Wraps a VCPComm_V1 link in a VCPComm_V1_DRVCMD layer and a StorageMotorDB bound to it, and
 * exposes a static lookup of motor display names from MotorDefines.ini.
 */
using System.Text;
using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
    public class VCPComm_DRVCMD : IVCPComm_Base
    {
        private readonly VCPComm_V1_DRVCMD m_DriveComm;
        public VCPComm_V1_DRVCMD Comm
        {
            get { return m_DriveComm; }
        }

        private readonly StorageMotorDB m_storageMotorDB;
        public StorageMotorDB MotorDB
        {
            get { return m_storageMotorDB; }
        }
        public VCPComm_DRVCMD(VCPComm_V1 comm)
        {
            m_DriveComm = new VCPComm_V1_DRVCMD(comm);
            // Created after the drive layer, since it is built on m_DriveComm.
            m_storageMotorDB = new StorageMotorDB(m_DriveComm);
        }

        public void StorageReset()
        {
            m_storageMotorDB.Reset();
        }

        public static string GetMotorName(int motorno)
        {
            IniFile iniFile = new IniFile("", "MotorDefines.ini");

            string motorName = iniFile.GetString("MOTOR_NUMBER", motorno.ToString());

            // A missing entry gives an empty string, so motor 3 without a name becomes "Unknown
            // (3)".
            return string.Format("{0} ({1})", motorName.Length > 0 ? motorName : "Unknown", motorno);
        }
    }
}
