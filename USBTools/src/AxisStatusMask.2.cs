/*
 * Caches three raw status words for a motion axis and exposes individual flags by testing them
 * against configurable bitmasks. Callers first assign the public mask fields, then pass each new
 * status triple to SetAxisStatusValue. The flag properties read the cached words. Sixteen flags
 * test m_valueOBJ_STATUS, two test m_valueOBJ_HP_STATUS and two test m_valueOBJ_PP_STATUS.
 */
namespace USBTools
{
    public class AxisStatusMask
    {
        /// <summary>
        /// All words and masks start at zero, so every flag reads false until masks are assigned
        /// and a status is set.
        /// </summary>
        public AxisStatusMask()
        {
        }

        /// <summary>
        /// Returns true only when the new triple differs from the cached one, so a caller can skip
        /// refreshing when nothing changed.
        /// </summary>
        public bool SetAxisStatusValue(uint status, uint hpstatus, uint ppstatus)
        {
            // Example: with (5,0,0) cached, passing (5,0,1) stores all three and returns true;
            // passing (5,0,1) again returns false.
            if (m_valueOBJ_STATUS != status || m_valueOBJ_HP_STATUS != hpstatus || m_valueOBJ_PP_STATUS != ppstatus)
            {
                m_valueOBJ_STATUS = status;
                m_valueOBJ_HP_STATUS = hpstatus;
                m_valueOBJ_PP_STATUS = ppstatus;
                return true;
            }
            return false;
        }

        public bool ErrorAll
        {
            // A mask with several bits reads true if any one of them is set in the word, and a
            // zero mask always reads false.
            get { return ((m_valueOBJ_STATUS & m_bitmaskErrorAll) != 0); }
        }

        public bool HWPLimit
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskHWPLimit) != 0); }
        }

        public bool HWNLimit
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskHWNLimit) != 0); }
        }

        public bool SWPLimit
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskSWPLimit) != 0); }
        }

        public bool SWNLimit
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskSWNLimit) != 0); }
        }

        public bool Origin
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskOrigin) != 0); }
        }

        public bool ZPulse
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskZPulse) != 0); }
        }

        public bool ServoOn
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskServoOn) != 0); }
        }

        public bool Inposition
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskInposition) != 0); }
        }

        public bool MotionDir
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskMotionDir) != 0); }
        }

        public bool Motioning
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskMotioning) != 0); }
        }

        public bool MotionAccel
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskMotionAccel) != 0); }
        }

        public bool MotionDecel
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskMotionDecel) != 0); }
        }

        public bool MotionConst
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskMotionConst) != 0); }
        }

        public bool SafetyAct
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskSafetyActivated) != 0); }
        }

        public bool ExtReady
        {
            get { return ((m_valueOBJ_STATUS & m_bitmaskExtReady) != 0); }
        }

        public bool OrgReturning
        {
            // Tests m_valueOBJ_HP_STATUS, the hpstatus argument, rather than the main status word.
            get { return ((m_valueOBJ_HP_STATUS & m_bitmaskOrgReturning) != 0); }
        }

        public bool OrgRetOK
        {
            get { return ((m_valueOBJ_HP_STATUS & m_bitmaskOrgRetOK) != 0); }
        }

        public bool PushState
        {
            // Uses m_bitmaskPushBusy against the ppstatus word, despite the property's different
            // name.
            get { return ((m_valueOBJ_PP_STATUS & m_bitmaskPushBusy) != 0); }
        }

        public bool PushDetect
        {
            get { return ((m_valueOBJ_PP_STATUS & m_bitmaskPushDetect) != 0); }
        }

        /// <summary>
        /// Written only by SetAxisStatusValue.
        /// </summary>
        uint m_valueOBJ_STATUS;
        uint m_valueOBJ_HP_STATUS;
        uint m_valueOBJ_PP_STATUS;

        /// <summary>
        /// Masks are public and unchecked, and each property tests its own mask independently, so
        /// overlapping masks are allowed.
        /// </summary>
        public uint m_bitmaskErrorAll;
        public uint m_bitmaskHWPLimit;
        public uint m_bitmaskHWNLimit;
        public uint m_bitmaskSWPLimit;
        public uint m_bitmaskSWNLimit;
        public uint m_bitmaskOrigin;
        public uint m_bitmaskZPulse;
        public uint m_bitmaskServoOn;
        public uint m_bitmaskInposition;
        public uint m_bitmaskMotionDir;
        public uint m_bitmaskMotioning;
        public uint m_bitmaskMotionAccel;
        public uint m_bitmaskMotionDecel;
        public uint m_bitmaskMotionConst;
        public uint m_bitmaskSafetyActivated;
        public uint m_bitmaskExtReady;
        public uint m_bitmaskOrgReturning;
        public uint m_bitmaskOrgRetOK;
        public uint m_bitmaskPushBusy;
        public uint m_bitmaskPushDetect;
    }
}
