/*
 * Plain data holders for the MotionTest entries of the model description: position readouts, axis
 * displays, user I/O and homing methods. They hold values only, with no checks or logic.
 */
namespace USB_VCP_V1
{
    /// <summary>
    /// 모델 설명 파일의 Function/MotionTest 항목들
    /// </summary>
    public class PositionStatus
    {
        public string Name { get; set; }
        public string Obj { get; set; }
        public string Unit { get; set; }
        public bool Option { get; set; }
    }

    public class AxisStatus
    {
        public string Name { get; set; }
        public int No { get; set; }
        public bool Visible { get; set; }
    }

    public class UserIO
    {
        public int No { get; set; }
        public string Name { get; set; }
    }

    public class HomingMethod
    {
        public int No { get; set; }
        public string Name { get; set; }
    }
}
