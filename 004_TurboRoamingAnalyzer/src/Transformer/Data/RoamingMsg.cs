using System;

namespace Transformer.Data
{
    internal class RoamingMsg : MessageRecord
    {
        private int RoamingTimeElapsed = 0;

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
