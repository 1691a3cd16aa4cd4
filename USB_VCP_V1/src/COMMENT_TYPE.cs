namespace USB_VCP_V1
{
    /// <summary>
    /// 값 주석의 종류: 없음, 값, 비트, 비트 필드
    /// </summary>
    public enum COMMENT_TYPE
    {
        CMTTYPE_NONE = 0,
        CMTTYPE_VALUE,
        CMTTYPE_BIT,
        CMTTYPE_BITFIELD,

        COMMENT_VALUE = CMTTYPE_VALUE,
        COMMENT_BIT = CMTTYPE_BIT,

        ctVALUE = CMTTYPE_VALUE,
        ctBIT = CMTTYPE_BIT,
        ctSTR = CMTTYPE_BITFIELD
    }
}
