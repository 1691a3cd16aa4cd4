/*
 * Turns three raw axis status words into named true/false flags through caller-supplied bit masks.
 * The public mask fields decide which bits each flag tests. SetAxisStatusValue stores the status
 * words. Each property ANDs one stored word with its mask. Masks and values are independent: masks
 * can be set at any time, and every property re-reads the current stored word on each access.
 */
namespace USBTools
{
    public class AxisStatusMask
    {
        /// <summary>
        /// Each mask picks the bits its property tests. Masks start at zero, so a property stays
        /// false until its mask is set. A mask with several bits reads true if any one of them is
        /// set in the word.
        /// </summary>
        public uint m_bitmaskErrorAll;
        public uint m_bitmaskHWPLimit;
        public uint m_bitmaskHWNLimit;
        public uint m_bitmaskSWPLimit;
        public uint m_bitmaskSWNLimit;
        public uint m_bitmaskOrigin;
        public uint m_bitmaskZPulse;
        public uint m_bitmaskBrake;
        public uint m_bitmaskServoOn;
        public uint m_bitmaskInposition;
        public uint m_bitmaskMotionDir;
        public uint m_bitmaskMotioning;
        public uint m_bitmaskMotionAccel;
        public uint m_bitmaskMotionDecel;
        public uint m_bitmaskMotionConst;
        public uint m_bitmaskSafetyActivated;
        public uint m_bitmaskOrgReturning;
        public uint m_bitmaskOrgRetOK;
        public uint m_bitmaskPushBusy;
        public uint m_bitmaskPushDetect;

        /// <summary>
        /// Latest words stored by SetAxisStatusValue, all zero until the first change. The sixteen
        /// properties from ErrorAll to SafetyAct read OBJ_STATUS, the two origin-return properties
        /// read HP_STATUS, and the two push properties read PP_STATUS.
        /// </summary>
        private uint m_valueOBJ_STATUS;
        private uint m_valueOBJ_HP_STATUS;
        private uint m_valueOBJ_PP_STATUS;

        /// <summary>
        /// Replaces all three words together and returns true only if at least one differed, so
        /// callers can skip redraws when nothing changed. With stored (5,0,0), calling with (5,0,1)
        /// returns true, and repeating that call returns false. Because the stored words start at
        /// zero, a first call of (0,0,0) returns false.
        /// </summary>
        public bool SetAxisStatusValue(uint status, uint hpstatus, uint ppstatus)
        {
            bool bRet = false;
            if (m_valueOBJ_STATUS != status || m_valueOBJ_HP_STATUS != hpstatus || m_valueOBJ_PP_STATUS != ppstatus)
            {
                m_valueOBJ_STATUS = status;
                m_valueOBJ_HP_STATUS = hpstatus;
                m_valueOBJ_PP_STATUS = ppstatus;

                bRet = true;
            }
            return bRet;
        }

        public AxisStatusMask()
        {
        }

        public bool ErrorAll
        {
            // With a mask of 0x4 and a status of 0x6, the AND gives 0x4, which is non-zero, so
            // this is true.
            get { return (m_valueOBJ_STATUS & m_bitmaskErrorAll) != 0; }
        }
        public bool HWPLimit
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskHWPLimit) != 0; }
        }
        public bool HWNLimit
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskHWNLimit) != 0; }
        }
        public bool SWPLimit
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskSWPLimit) != 0; }
        }
        public bool SWNLimit
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskSWNLimit) != 0; }
        }
        public bool Origin
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskOrigin) != 0; }
        }
        public bool ZPulse
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskZPulse) != 0; }
        }
        public bool Brake
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskBrake) != 0; }
        }
        public bool ServoOn
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskServoOn) != 0; }
        }
        public bool Inposition
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskInposition) != 0; }
        }
        public bool MotionDir
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskMotionDir) != 0; }
        }
        public bool Motioning
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskMotioning) != 0; }
        }
        public bool MotionAccel
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskMotionAccel) != 0; }
        }
        public bool MotionDecel
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskMotionDecel) != 0; }
        }
        public bool MotionConst
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskMotionConst) != 0; }
        }
        public bool SafetyAct
        {
            get { return (m_valueOBJ_STATUS & m_bitmaskSafetyActivated) != 0; }
        }

        /// <summary>
        /// Reads the HP status word, not the main status word.
        /// </summary>
        public bool OrgReturning
        {
            get { return (m_valueOBJ_HP_STATUS & m_bitmaskOrgReturning) != 0; }
        }
        public bool OrgRetOK
        {
            get { return (m_valueOBJ_HP_STATUS & m_bitmaskOrgRetOK) != 0; }
        }

        /// <summary>
        /// Reports the busy mask bit of the PP status word.
        /// </summary>
        public bool PushState
        {
            get { return (m_valueOBJ_PP_STATUS & m_bitmaskPushBusy) != 0; }
        }

        public bool PushDetect
        {
            get { return (m_valueOBJ_PP_STATUS & m_bitmaskPushDetect) != 0; }
        }

    }
}
