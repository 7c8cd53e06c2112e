/*
 * Abstract base for one parsed log event. It holds a timestamp, an identifier, an access point,
 * old and new BSSID and SNR strings, an event name, a message text and a free mark. A subclass
 * calls Init before SetAttribute, because Init resets the access point to the identifier and would
 * overwrite the one SetAttribute stored. Each subclass supplies ReplaceMessage.
 */
using System;

namespace TurboRoamingAnalyzer.Data
{
    public abstract class MessageRecord
    {
        public enum MESSAGE_TYPE
        {
            /// <summary>
            /// ROAMING is 0, and the other kinds follow as 1, 2 and 3.
            /// </summary>
            ROAMING = 0,
            DISSCONNECT,
            ASSOCIATION,
            WARNING
        }

        private string mark;
        protected string _eventName;
        protected string _template;
        private string _message;
        private string _identify;
        private string _accessPoint;

        /// <summary>
        /// The BSSID and SNR fields start as empty strings, so their getters return empty rather
        /// than null before SetAttribute runs.
        /// </summary>
        private string _oldBSSID = String.Empty;
        private string _newBSSID = String.Empty;
        protected string _oldSNR = String.Empty;
        protected string _newSNR = String.Empty;

        private DateTime _recordTime;
        

        protected MessageRecord() 
        {
        }

        public abstract void ReplaceMessage(string ap, string fromMac, string toMac);

        public string GetIdentify()
        {
            return _identify;
        }

        public string GetOldBSSID()
        {
            return _oldBSSID;
        }

        public string GetNewBSSID()
        {
            return _newBSSID;
        }

        public string GetNewSNR()
        {
            return _newSNR;
        }

        public string GetOldSNR()
        {
            return _oldSNR;
        }

        protected void Init(DateTime timeStamp, string identify)
        {
            RecordTime = timeStamp;
            _identify = identify;

            _accessPoint = identify;
            // Mark is reset to empty, not null, so callers can read it straight after Init.
            mark = String.Empty;

        }

        /// <summary>
        /// Overwrites all five values at once, including any access point Init copied from the
        /// identifier.
        /// </summary>
        public void SetAttribute(string ap, string fromMac, string toMac,
            string oldSNR, string newSNR)
        {
            _accessPoint = ap;

            _oldBSSID = fromMac;
            _newBSSID = toMac;

            _oldSNR = oldSNR;
            _newSNR = newSNR;

        }

        public string Mark
        {
            get { return mark; }
            set { mark = value; }
        }

        public DateTime RecordTime
        {
            get { return _recordTime; }
            set { _recordTime = value; }
        }

        public string EventName
        {
            get
            {
                return _eventName;
            }
            set
            {
                this._eventName = value;
            }
        }

        public string AccessPoint
        {
            get { return _accessPoint; }
            set { _accessPoint = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        
    }
}
