/*
 * Holds the data types of objects from two families in one enum. Values are implicit, so
 * OBJTYPE_INT is 0, TYPE_DEFAULT is 11 and TYPE_UNSIGNED32_HEX is 22. Inserting a member shifts
 * every later value.
 */
namespace USB_VCP_V1
{
    /// <summary>
    /// 오브젝트 데이타 타입: OBJTYPE_* (모션 오브젝트), TYPE_* (EtherCAT 오브젝트)
    /// </summary>
    public enum OBJ_DATA_TYPE
    {
        OBJTYPE_INT,
        OBJTYPE_UINT,
        OBJTYPE_HEX,
        OBJTYPE_BOOL,
        OBJTYPE_STRING,
        OBJTYPE_INT8,
        OBJTYPE_INT16,
        OBJTYPE_UINT8,
        OBJTYPE_UINT16,
        OBJTYPE_HEX8,
        OBJTYPE_HEX16,

        TYPE_DEFAULT,
        TYPE_BOOLEAN,
        TYPE_SIGNED8,
        TYPE_SIGNED16,
        TYPE_SIGNED32,
        TYPE_UNSIGNED8,
        TYPE_UNSIGNED16,
        TYPE_UNSIGNED32,
        TYPE_VISIBLE_STRING,
        TYPE_UNSIGNED8_HEX,
        TYPE_UNSIGNED16_HEX,
        TYPE_UNSIGNED32_HEX
    }
}
