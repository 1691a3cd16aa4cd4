namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// 기구 타입 (드라이브 주소 1000): 회전형, 리니어(피치 x1000), 사각(피치 x50000)
    /// </summary>
    public enum MECHTYPE
    {
        ROTARY = 0,
        LINEAR = 1,
        RECTANGULAR = 2
    }
}
