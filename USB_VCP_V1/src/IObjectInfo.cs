/*
 * Declares the read-only view of one device object: its ID and names, data type, value comments
 * and key lookup, bit comments, and attribute flags.
 */
using System;
using System.Collections.Generic;

namespace USB_VCP_V1
{
    public interface IObjectInfo
    {
        UInt16 ID { get; }
        string Name { get; }
        string DetailName { get; }
        OBJ_DATA_TYPE DataType { get; }
        string ToString();
        COMMENT_TYPE CommentType { get; }
        string GetValueComment();
        string GetValueComment(int value);
        List<int> GetKeyList();
        /// <summary>
        /// Returns whether the lookup succeeded and passes the key back through the out parameter.
        /// </summary>
        bool GetKey(string value, out int key);
        List<COMMENT_BIT> BitsComment { get; }
        bool IsExist { get; }
        bool IsEditable { get; }
        bool IsSaving { get; }
        bool IsFixed { get; }
    }
}
