namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// OBJ_MODE_OP 값: MO = 위치 운전
    /// </summary>
    public enum Servo2Mode
    {
        MO = 1
    }
}
