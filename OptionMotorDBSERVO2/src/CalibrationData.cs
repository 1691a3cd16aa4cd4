/*
 * Holds one shared, mutable set of calibration values (positions, move speed, acceleration time,
 * result fields) that any code reaching Instance reads and writes.
 */
namespace OptionMotorDBSERVO2
{
    public class CalibrationData
    {
        static private CalibrationData _instance = null;
        /// <summary>
        /// Created on first access; every later call returns that same object.
        /// </summary>
        public static CalibrationData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CalibrationData();
                }
                return _instance;
            }
        }
        protected CalibrationData() {}
        public int  StartPosition = 0;
        public int  EndPosition = 0;
        public uint MoveSpeed = 10000;
        public ushort AccTime = 100;
        public bool Result = false;
        public float FBStepSize_Result = 0.0f;
        public int bUseEncCnt = 0;
    }
}
