/*
 * Pushes motor parameters to a servo drive over the drive command channel, checks them, and keeps
 * a small local copy of three encoder-related parameters. DownloadFromFile runs a fixed chain:
 * load the file, download it, read each address back, then save drive parameters, verify and save
 * motor parameters. It stops at the first failure. LoadFromDevice fills the instance dictionary
 * from the drive, and the Param_ properties read and edit it. SaveToDevice writes it back.
 * LoadFromDevice must therefore succeed first, or the setters do nothing and SaveToDevice returns
 * RESULT_NOTLOADED.
 */
using System.Collections.Generic;
using NLog;

namespace OptionMotorDBSERVO2
{
    public class MotorDBSERVO2
    {

        /// <summary>
        /// Kept apart from the other addresses: it is written with a dedicated encoder-resolution
        /// command and, on load, may be converted using the mechanism type and pitch.
        /// </summary>
        private const ushort ADDR_ENCRES = 55;
        /// <summary>
        /// Read straight from the drive by LoadFBStepSizeFromDevice and never cached in
        /// m_dictParam.
        /// </summary>
        private const ushort ADDR_FB_STEPSIZE = 56;

        // Encoder parameter checking
        private const ushort ADDR_MECHTYPE = 1000;
        private const ushort ADDR_PITCHSIZE = 1001;

        //dictionary param have address and it's value 
        private Dictionary<ushort, int> m_dictParam = new Dictionary<ushort, int>();

        //constructor  
        public MotorDBSERVO2()
        {
        }

        /// <summary>
        /// Returns RESULT_FILEOPEN if the file cannot be loaded. Returns any non-OK result from
        /// ReadAndDownload unchanged. Otherwise returns the first failure of the read-back check or
        /// the three save and verify commands, or RESULT_OK.
        /// </summary>
        public static DOWNLOAD_RESULT DownloadFromFile(VCPComm_V1_DRVCMD comm, string file)
        {
            MotorDBSERVO2File motorDBFile = new MotorDBSERVO2File();
            Dictionary<ushort, int> FileParam = new Dictionary<ushort, int>();

            // MOTOR DB 파일 Load
            if (motorDBFile.Load(file) == false)
            {
                return DOWNLOAD_RESULT.RESULT_FILEOPEN;
            }

            // Motor DB Download, FileParam Load
            DOWNLOAD_RESULT result = motorDBFile.ReadAndDownload(FileParam, comm);


            if (result == DOWNLOAD_RESULT.RESULT_OK)
            {
                result = CompareWithDictionary(comm, FileParam);
                if (result != DOWNLOAD_RESULT.RESULT_OK)
                {
                    return result;
                }

                // Drive parameters are saved before motor parameters are verified and saved. The
                // chain stops at the first command that fails, so later steps never run.
                if (comm.CmdEx_MotorDBSaveDriveParam() == false)
                {
                    return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                }

                if (comm.CmdEx_MotorDBVerifyMotorParam() == false)
                {
                    return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                }

                if (comm.CmdEx_MotorDBSaveMotorParam() == false)
                {
                    return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                }
            }

            return result;
        }


        /// <summary>
        /// Only checks that each address can be read back; a failed read counts only for some
        /// addresses. An empty dictionary gives RESULT_NOTLOADED.
        /// </summary>
        private static DOWNLOAD_RESULT CompareWithDictionary(VCPComm_V1_DRVCMD comm, Dictionary<ushort, int> dictParam)
        {
            if (dictParam.Count <= 0)
            {
                return DOWNLOAD_RESULT.RESULT_NOTLOADED;
            }

            foreach (KeyValuePair<ushort, int> iter in dictParam)
            {
                int lValue;
                if (comm.CmdEx_MotorDBReadParam(iter.Key, out lValue) == false)
                {
                    // && binds tighter than ||, so this means key <= 32, or 40..90. A failed read
                    // at 35 or 100 is passed over, while a failed read at 10 or 50 returns
                    // RESULT_CMDFAILED.
                    if ((iter.Key <= 32) || (iter.Key >= 40) && (iter.Key <= 90))
                    {
                        return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                    }
                }
            }

            return DOWNLOAD_RESULT.RESULT_OK;
        }


        //encres 계산
        public static bool IsEncoderResolutionAvailable(byte mechtype, uint pitchsize, uint encres)
        {
            // Checks the derived resolution against a limit of 12500. Unknown mechanism types
            // return false.
            switch (mechtype)
            {
                case 0: // Rotary motor
                    return encres <= 12500;

                // For these types the checked figure is pitchsize * 1000 / encres in unsigned
                // integer division. Pitch 20 with encres 2 gives 10000 and passes; encres 1 gives
                // 20000 and fails.
                case 1:
                    // For a uint this only catches zero, which would otherwise divide by zero.
                    if (encres <= 0)
                        return false;

                    if ((pitchsize * 1000 / encres) > 12500)
                        return false;
                    return true;

                case 2:
                    if (encres <= 0)
                        return false;

                    // Same as above with a factor of 50000. Pitch 1 with encres 4 gives exactly
                    // 12500 and passes; encres 3 gives 16666 and fails.
                    if ((pitchsize * 50000 / encres) > 12500)
                        return false;
                    return true;
            }
            return false;
        }

        //fbsteptsize를 loading 하는 함수.
        public static DOWNLOAD_RESULT LoadFBStepSizeFromDevice(VCPComm_V1_DRVCMD comm, out int fbstepsize)
        {
            if (comm.CmdEx_MotorDBReadParam(ADDR_FB_STEPSIZE, out fbstepsize) == false)
            {
                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
            }

            return DOWNLOAD_RESULT.RESULT_OK;
        }

        // Motor DB Loading (Device -> PC) 
        public DOWNLOAD_RESULT LoadFromDevice(VCPComm_V1_DRVCMD comm)
        {
            // Cleared first, so a failed read below leaves the cache empty. After that the setters
            // do nothing and SaveToDevice returns RESULT_NOTLOADED.
            m_dictParam.Clear();

            //param 로딩 
            int MechType;
            if (!comm.CmdEx_MotorDBReadParam(ADDR_MECHTYPE, out MechType))
            {
                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
            }
            int PitchSize;
            if (!comm.CmdEx_MotorDBReadParam(ADDR_PITCHSIZE, out PitchSize))
            {
                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
            }
            int EncoderRes;
            if (!comm.CmdEx_MotorDBReadParam(ADDR_ENCRES, out EncoderRes))
            {
                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
            }

            //param 변환 
            if (EncoderRes != 0)
            {
                // The raw value is replaced by the same ratio IsEncoderResolutionAvailable tests.
                // Pitch 20 with raw 2 becomes 10000. A raw value of 0, or any other mechanism
                // type, is kept as read.
                if (MechType == (int)MECHTYPE.LINEAR)
                {
                    EncoderRes = PitchSize * 1000 / EncoderRes;
                }
                else if (MechType == (int)MECHTYPE.RECTANGULAR)
                {
                    EncoderRes = PitchSize * 50000 / EncoderRes;
                }
            }

            //param 항목별로 dictionary에 넣음
            m_dictParam[ADDR_MECHTYPE] = MechType;
            m_dictParam[ADDR_PITCHSIZE] = PitchSize;
            m_dictParam[ADDR_ENCRES] = EncoderRes;

            return DOWNLOAD_RESULT.RESULT_OK;
        }

        // Motor DB Download (PC -> Device) 
        public DOWNLOAD_RESULT SaveToDevice(VCPComm_V1_DRVCMD comm)
        {
            if (m_dictParam.Count <= 0)
            {
                return DOWNLOAD_RESULT.RESULT_NOTLOADED;
            }

            foreach (KeyValuePair<ushort, int> iter in m_dictParam)
            {

                // Every key but the encoder resolution is sent with the generic write. The
                // resolution is sent afterwards through its own command, so mechanism type and
                // pitch are already on the drive.
                if ((iter.Key == ADDR_ENCRES) == false)
                {
                    if (!comm.CmdEx_MotorDBWriteParam(iter.Key, iter.Value))
                    {
                        return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                    }
                }
            }
            if (m_dictParam.ContainsKey(ADDR_ENCRES))
            {
                // Sends the cached value as it is, which may be the converted figure from
                // LoadFromDevice rather than the raw one.
                if (!comm.CmdEx_MotorDBEncoderResolution(m_dictParam[ADDR_ENCRES]))
                {
                    return DOWNLOAD_RESULT.RESULT_CMDFAILED;
                }
            }

            // The result of the read-back below is ignored, so this method returns OK even if it
            // fails.
            if (!comm.CmdEx_MotorDBSaveDriveParam())
            {
                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
            }
            if (!comm.CmdEx_MotorDBSaveMotorParam())
            {
                return DOWNLOAD_RESULT.RESULT_CMDFAILED;
            }

            int value;
            comm.CmdEx_MotorDBReadParam(ADDR_ENCRES, out value);

            return DOWNLOAD_RESULT.RESULT_OK;
        }

        //int getparameter function (dictionary)
        private int GetParameter(ushort index)
        {
            int l = 0;
            // An address that is not cached yields 0, because TryGetValue sets the out value to
            // default on a miss.
            m_dictParam.TryGetValue(index, out l);

            return l;
        }

        //setparameter function (dictionary)
        private void SetParameter(ushort index, int lValue)
        {
            // Only updates addresses that LoadFromDevice has already cached, so setting a property
            // before a load is ignored.
            if (m_dictParam.ContainsKey(index))
            {
                m_dictParam[index] = lValue;
            }
        }

        //param items definition
        public int Param_EncoderResolution
        {
            get { return GetParameter(ADDR_ENCRES); }
            set { SetParameter(ADDR_ENCRES, value); }
        }

        public int Param_MechType
        {
            get { return GetParameter(ADDR_MECHTYPE); }
            set { SetParameter(ADDR_MECHTYPE, value); }
        }

        public int Param_PitchSize
        {
            get { return GetParameter(ADDR_PITCHSIZE); }
            set { SetParameter(ADDR_PITCHSIZE, value); }
        }
    }
}
