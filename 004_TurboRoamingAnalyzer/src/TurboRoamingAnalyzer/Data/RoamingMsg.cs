using System;

namespace TurboRoamingAnalyzer.Data
{
    internal class RoamingMsg : MessageRecord
    {
        private int RoamingTimeElapsed = 0;
        private DeviceAlias _reporter = null;

        /// <summary>
        /// A null or non-numeric roaming time leaves the elapsed time at zero.
        /// </summary>
        public RoamingMsg(DateTime timeStamp, string identify, string roamingTime)
        {
            Init(timeStamp, identify);

            _eventName = "Roaming";
            // "@" and "#" are the old and new MAC, "!" and "*" the old and new SNR.
            _template = "Roaming from @ (! dB) to # (* dB)";
            if (roamingTime != null)
            {
                if (!int.TryParse(roamingTime, out RoamingTimeElapsed))
                {
                    RoamingTimeElapsed = 0;
                }
            }
        }

        /// <summary>
        /// reporter is the alias of the device that sent the report, null when it has none.
        /// </summary>
        public RoamingMsg(DateTime timeStamp, string identify, string roamingTime, DeviceAlias reporter)
            : this(timeStamp, identify, roamingTime)
        {
            _reporter = reporter;
        }

        /// <summary>
        /// Names the reporting device by the chosen display field, or by its identify when it has
        /// no alias.
        /// </summary>
        public void ReplaceMessage(DeviceAlias.DISPLAY_FIELD field, string fromMac, string toMac)
        {
            ReplaceMessage(_reporter != null ? _reporter.GetDisplayAttribute(field) : GetIdentify(), fromMac, toMac);
        }

        public override void ReplaceMessage(string ap, string fromMac, string toMac)
        {
            Message = _template;

            Message = Message.Replace("@", fromMac);
            Message = Message.Replace("#", toMac);
            Message = Message.Replace("!", _oldSNR);
            Message = Message.Replace("*", _newSNR);

            // After roaming, the record belongs to the access point the client moved to.
            AccessPoint = toMac;
        }
    }
}
