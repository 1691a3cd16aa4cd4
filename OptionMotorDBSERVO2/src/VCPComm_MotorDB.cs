/*
 * Builds the drive command layer on top of a raw VCPComm_V1 link and one StorageMotorDB that
 * shares it. It also turns motor numbers into display names from an INI file.
 */
using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
    public class VCPComm_MotorDB : IVCPComm_Base
    {

        private readonly VCPComm_V1_DRVCMD m_DriveComm;

        private readonly StorageMotorDB m_storageMotorDB;

        public VCPComm_V1_DRVCMD Comm
        {
            get { return m_DriveComm; }
        }

        public StorageMotorDB MotorDB
        {
            get { return m_storageMotorDB; }
        }

        public VCPComm_MotorDB(VCPComm_V1 comm)
        {
            m_DriveComm = new VCPComm_V1_DRVCMD(comm);

            m_storageMotorDB = new StorageMotorDB(m_DriveComm);

        }

        /// <summary>
        /// Only clears cached data; nothing is reloaded until the storage is queued again.
        /// </summary>
        public void StorageReset()
        {
            m_storageMotorDB.Reset();
        }


        public static string GetMotorName(int motorno)
        {
            IniFile MotorName = new IniFile("", "MotorDefines.ini");
            string motor = MotorName.GetString("MOTOR_NUMBER", motorno.ToString());
            // An empty name becomes "Unknown", so motor 7 with no entry shows as "Unknown (7)".
            return $"{(motor.Length > 0 ? motor : "Unknown")} ({motorno})";
        }
    }

}
