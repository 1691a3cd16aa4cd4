/*
 * Adds readable annotations to device log messages using an object list. The constructor keeps the
 * list and looks up the objects named OBJ_ERR_CODE and OBJ_WARN_CODE. TranslateMessage picks a
 * branch by the message's prefix, decodes the number after it and appends the matching name or
 * value comment. It then stores the result, together with the packet's time, in TranslatedMessage.
 * The two TranslateErrorCode methods reuse the error-code object to describe single codes.
 */
using System;
using System.Collections.Generic;

namespace USB_VCP_V1
{
    public class VCP_LogTranslator
    {
        List<ObjectInfo> m_ObjectListRef;
        ObjectInfo m_OBJ_ERR_CODE;
        ObjectInfo m_OBJ_WARN_CODE;

        /// <summary>
        /// Each entry's position in the array is the homing level value it describes, so level 0
        /// maps to HOMELEVL_IDLE.
        /// </summary>
        readonly string[] m_sHominglevelDesc
            = new string[] {
                "HOMELEVL_IDLE", "HOMELEVL_START", "HOMELEVL_FINDING_SENSOR", "HOMELEVL_LIMIT_TOUCHED", "HOMELEVL_FINDING_SENSOR_REVERSE",
                "HOMELEVL_SENSOR_TOUCHED", "HOMELEVL_DRAWING_BACK", "HOMELEVL_LEAVING_SENSOR", "HOMELEVL_LEAVING_SENSOR_STOPPING",
                "HOMELEVL_SENSOR_LEAVED", "HOMELEVL_CRAWLING", "HOMELEVL_SENSOR_FOUND", "HOMELEVL_PUSHLEVL_CMD_TORQUE", "HOMELEVL_PUSHLEVL_ACK_TORQUE",
                "HOMELEVL_PUSHLEVL_PUSHING", "HOMELEVL_PUSHLEVL_DETECTING", "HOMELEVL_PUSHLEVL_STOPPED", "HOMELEVL_PUSHLEVL_DRAWINGBACK",
                "HOMELEVL_PUSHLEVL_CMD_RELEASE", "HOMELEVL_PUSHLEVL_ACK_RELEASE", "HOMELEVL_START_Z", "HOMELEVL_PASSING_Z", "HOMELEVL_PASSED_Z", "HOMELEVL_GOING_TO_Z",
                "HOMELEVL_GOING_TO_Z_STOPPING", "HOMELEVL_TARGET_FOUND", "HOMELEVL_OFFSET_MOVING", "HOMELEVL_SETTLE", "HOMELEVL_CLEAR_POSITION", "HOMELEVL_CLEAR_POSITION_1", "HOMELEVL_CLEAR_POSITION_2",
                "HOMELEVL_PUSHLEVL_FAILED", "HOMELEVL_PUSHLEVL_CMD_CANCEL", "HOMELEVL_PUSHLEVL_ACK_CANCEL", "HOMELEVL_FAILED", "HOMELEVL_FINISHED"
            };

        /// <summary>
        /// Each entry's position in the array is the pushing level value it describes, so level 0
        /// maps to PUSHLEVL_IDLE.
        /// </summary>
        readonly string[] m_sPushinglevelDesc
            = new string[] { 
                "PUSHLEVL_IDLE", "PUSHLEVL_CMD_MOVE", "PUSHLEVL_MOVING_BACK", "PUSHLEVL_MOVING", "PUSHLEVL_CMD_TORQUE", "PUSHLEVL_ACK_TORQUE", 
                "PUSHLEVL_PUSHING", "PUSHLEVL_DETECTING", "PUSHLEVL_HOLD", "PUSHLEVL_MOTION_DONE", "PUSHLEVL_STOPPED", "PUSHLEVL_DRAWINGBACK",
                "PUSHLEVL_CMD_RELEASE", "PUSHLEVL_ACK_RELEASE", "PUSHLEVL_PUSH_FAILED", "PUSHLEVL_CMD_CANCEL", "PUSHLEVL_ACK_CANCEL", "PUSHLEVL_FAILED", "PUSHLEVL_FINISHED" 
            };
				
        const string HEADER_OBJ_ID = "[OBJ] ID: ";
        const string HEADER_ERRORCODE = "[BASE] ERROR_CODE:";
        const string HEADER_WARNCODE = "[BASE] WARNING_CODE:";
        const string HEADER_HOMELEVL = "[HOME] Level:";
        const string HEADER_PUSHLEVL = "[PUSH] Level:";

        /// <summary>
        /// Find is called directly on objlist, so it must be non-null. Either lookup yields null
        /// when no entry has that name, and the methods below check for that.
        /// </summary>
        public VCP_LogTranslator(List<ObjectInfo> objlist)
        {
            m_ObjectListRef = objlist;
            m_OBJ_ERR_CODE = objlist.Find((ObjectInfo objinfo) => { return (objinfo.Name == "OBJ_ERR_CODE"); });
            m_OBJ_WARN_CODE = objlist.Find((ObjectInfo objinfo) => { return (objinfo.Name == "OBJ_WARN_CODE"); });
        }

        public void TranslateMessage(PACKET_V1_LOG logpacket)
        {
            string strMessage = logpacket.Message;

            string strComment = null;
            if (strMessage.StartsWith(HEADER_OBJ_ID))
            {
                int objid;
                int startindex = HEADER_OBJ_ID.Length;
                // The ID ends at the first space after the header. A message without such a space
                // gives IndexOf -1 and a negative length, which skips the translation.
                int length = strMessage.IndexOf(' ', startindex) - startindex;
                if (m_ObjectListRef != null && length > 0)
                {
                    // The ID text is parsed as hexadecimal, so "[OBJ] ID: 1A2 ..." looks up ID
                    // 418; text that is not hexadecimal makes Convert.ToInt32 throw a
                    // FormatException.
                    objid = Convert.ToInt32(strMessage.Substring(startindex, length), 16);
                    ObjectInfo objinfo = m_ObjectListRef.Find((ObjectInfo obj) => {return (obj.ID == objid); });
                    if (objinfo != null)
                    {
                        int objvalue;
                        // The value is the last space-separated token. Substring keeps the leading
                        // space, which int.TryParse accepts as whitespace.
                        int lastblank = strMessage.LastIndexOf(' ');
                        if (int.TryParse(strMessage.Substring(lastblank), out objvalue))
                        {
                            strComment = objinfo.GetValueComment(objvalue);
                        }

                        // When there is no value comment, only the object's name is appended.
                        if(strComment != null && strComment.Length > 0)
                            strMessage = String.Format("{0} - ({1}: {2})", strMessage, objinfo.Name, strComment);
                        else
                            strMessage = String.Format("{0} - ({1})", strMessage, objinfo.Name);
                    }
                }
            }
            else if(strMessage.StartsWith(HEADER_ERRORCODE))
            {
                int errcode;
                // The text after the header is parsed as decimal. Surrounding spaces are allowed,
                // so "[BASE] ERROR_CODE: 12" yields 12, while any extra text after the number
                // leaves the message unchanged.
                if (m_OBJ_ERR_CODE != null && int.TryParse(strMessage.Substring(HEADER_ERRORCODE.Length), out errcode))
                {
                    strComment = m_OBJ_ERR_CODE.GetValueComment(errcode);
                    if(strComment != null && strComment.Length > 0)
                        strMessage = String.Format("{0} - \"{1}\"", strMessage, strComment);
                }
            }
            else if (strMessage.StartsWith(HEADER_WARNCODE))
            {
                int errcode;
                if (m_OBJ_WARN_CODE != null && int.TryParse(strMessage.Substring(HEADER_WARNCODE.Length), out errcode))
                {
                    strComment = m_OBJ_WARN_CODE.GetValueComment(errcode);
                            if(strComment != null && strComment.Length > 0)
                        strMessage = String.Format("{0} - \"{1}\"", strMessage, strComment);
                }
            }
            else if (strMessage.StartsWith(HEADER_HOMELEVL))
            {
                int levl;
                if (int.TryParse(strMessage.Substring(HEADER_HOMELEVL.Length), out levl))
                {
                    // Levels at or beyond the table's length get no comment, and the message stays
                    // as it is.
                    if (levl < m_sHominglevelDesc.Length)
                        strComment = m_sHominglevelDesc[levl];
                    if (strComment != null && strComment.Length > 0)
                        strMessage = String.Format("{0} - \"{1}\"", strMessage, strComment);
                }
            }
            else if (strMessage.StartsWith(HEADER_PUSHLEVL))
            {
                int levl;
                if (int.TryParse(strMessage.Substring(HEADER_PUSHLEVL.Length), out levl))
                {
                    if (levl < m_sPushinglevelDesc.Length)
                        strComment = m_sPushinglevelDesc[levl];
                    if (strComment != null && strComment.Length > 0)
                        strMessage = String.Format("{0} - \"{1}\"", strMessage, strComment);
                }
            }

            // Every branch, including messages with no known prefix, ends here, so
            // TranslatedMessage is always set, prefixed with the packet's translated time in
            // brackets.
            logpacket.TranslatedMessage = string.Format("[{0}] {1}", logpacket.TranslatedTime, strMessage);
        }

        /// <summary>
        /// Formats the result as "code: comment"; without the error-code object, only the number is
        /// returned.
        /// </summary>
        public string TranslateErrorCode(int errorcode){
            if (m_OBJ_ERR_CODE != null)
                return String.Format("{0}: {1}", errorcode, m_OBJ_ERR_CODE.GetValueComment(errorcode));
            return errorcode.ToString();
        }

        /// <summary>
        /// Returns the comment alone, or an empty string when OBJ_ERR_CODE was not found in the
        /// list.
        /// </summary>
        public string TranslateErrorCodeMessage(int errorcode)
        {
            if (m_OBJ_ERR_CODE != null)
                return m_OBJ_ERR_CODE.GetValueComment(errorcode);
            return "";
        }
    }
}
