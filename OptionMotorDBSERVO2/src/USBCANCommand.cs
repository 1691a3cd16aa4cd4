using USB_VCP_V1;

namespace OptionMotorDBSERVO2
{
    /// <summary>
    /// 캘리브레이션이 OBJ_COMMAND 에 쓰는 명령 값
    /// </summary>
    public enum USBCANCommand
    {
        Servo_Stop = StorageObjectsList.OBJ_COMMAND_CMD_SLOWSTOP,
        Servo_Off = StorageObjectsList.OBJ_COMMAND_CMD_TORQUE_DISABLE,
        Servo_On = StorageObjectsList.OBJ_COMMAND_CMD_TORQUE_ENABLE,
        USERSET2_START = StorageObjectsList.OBJ_COMMAND_CMD_POS_ABS
    }
}
