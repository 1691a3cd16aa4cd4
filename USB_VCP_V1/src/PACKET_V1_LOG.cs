/*
 * Wraps a device reply to the log poll command and decodes it into one log entry. The constructor
 * copies the info byte, the millisecond time offset and the message text out of the frame, while
 * Level is read from the frame on each access. TranslatedTime shows the offset as relative time
 * until CalcuratedTime is given a reference clock time, after which it shows absolute time.
 */
using System;

namespace USB_VCP_V1
{
    public class PACKET_V1_LOG : PACKET_V1_BASE
    {
        #region CONST_OFFSET
        protected const byte OFFSET_INFO = 4;
        protected const byte OFFSET_LEVEL = 5;
        protected const byte OFFSET_TIME = 6;
        protected const byte OFFSET_MSG = 10;
        #endregion

        public enum LOGLEVEL { LOGLEVEL_SYSTEM, LOGLEVEL_CRITICAL, LOGLEVEL_WARNING, LOGLEVEL_DEBUG, LOGLEVEL_TRACE,
            INFO = LOGLEVEL_SYSTEM, ERROR = LOGLEVEL_CRITICAL, WARN = LOGLEVEL_WARNING, DEBUG = LOGLEVEL_DEBUG, TRACE = LOGLEVEL_TRACE,
            Critical = LOGLEVEL_CRITICAL, Warning = LOGLEVEL_WARNING, Debug = LOGLEVEL_DEBUG, Trace = LOGLEVEL_TRACE };

        public const byte CMD_LOG = 0x40;               //Read Logmessage (Polling)
        public const byte LOG_INFO_LOG_EXIST = 0x80;    //Log message exist
        public const byte LOG_INFO_LOG_PARTIAL = 0x40;  //Log message Partial(Continue)
        public const byte LOG_INFO_LOG_NO_MASK = 0x0F;  //Log message No (ref.LOG_INFO_LOG_PARTIAL)
        public const byte MAX_INCORRECT_RESPONSE = 20;  //Solve byte over-run problem
        private byte msginfo;
        private TimeSpan timeOffset;
        private string message;

        public PACKET_V1_LOG(PACKET_V1_BASE frame) : base(frame)
        {
            // Info byte bits: 0x80 means an entry is present, 0x40 that it continues in a later
            // packet, and the low four bits carry its number; for example 0xC3 gives Exist true,
            // Continue true, No 3.
            this.msginfo = ReadFrameDataUint8(OFFSET_INFO);
            // The four bytes at offset 6 count milliseconds, so 1500 becomes a span of 1.5
            // seconds.
            this.timeOffset = TimeSpan.FromMilliseconds(ReadFrameDataUint32(OFFSET_TIME));
            this.message = ReadFrameDataString(OFFSET_MSG);
            // MinValue marks that no reference time is set yet, which selects the relative format
            // in TranslatedTime.
            this._TranslatedTime = DateTime.MinValue;
            this.TranslatedMessage = "";
        }

        public bool Exist { get { return (msginfo & LOG_INFO_LOG_EXIST) != 0; } }
        public bool Continue { get { return (msginfo & LOG_INFO_LOG_PARTIAL) != 0; } }
        public byte No { get { return (byte)(msginfo & LOG_INFO_LOG_NO_MASK); } }
        public LOGLEVEL Level { get { return (LOGLEVEL)ReadFrameDataUint8(OFFSET_LEVEL); } }
        public TimeSpan TimeOffset { get { return timeOffset; } }
        public string Message { get { return message; } set { message = value; } }
        private DateTime _TranslatedTime; 
        public string TranslatedTime 
        { 
            get 
            {
                if (_TranslatedTime == DateTime.MinValue)
                    return string.Format(@"+{0:hh\:mm\:ss\.fff}", this.TimeOffset);
                else
                    return string.Format("{0:HH:mm:ss.fff}", _TranslatedTime);
            }
        }
        public string TranslatedMessage;

        public bool bFinalized;

        public void CalcuratedTime(DateTime timeRef)
        {
            this._TranslatedTime = timeRef.Add(this.timeOffset);
        }
    }
}
