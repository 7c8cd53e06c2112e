/*
 * A warning message for a roaming step whose SNR difference is out of scope. It uses the default
 * template or one the caller supplies.
 */
using System;

namespace TurboRoamingAnalyzer.Data
{
    internal class WarningMsg : MessageRecord
    {
        public WarningMsg(DateTime timeStamp, string identify)
        {
            Init(timeStamp, identify);

            _eventName = "Warning";
            _template = "[Roaming differece not in scope] Roaming from @ (! dB) to # (* dB) with difference +.";
        }

        public WarningMsg(DateTime timeStamp, string identify, string customTemplate)
        {
            Init(timeStamp, identify);

            _eventName = "Warning";
            _template = customTemplate;
        }

        public override void ReplaceMessage(string ap, string fromMac, string toMac)
        {
            Message = _template;

            Message = Message.Replace("@", fromMac);
            Message = Message.Replace("#", toMac);
            Message = Message.Replace("!", _oldSNR);
            Message = Message.Replace("*", _newSNR);
            // The + placeholder gets the absolute SNR difference, e.g. old "20" and new "35" give
            // "15". Both SNRs are parsed even when a custom template has no +, so non-numeric
            // values throw.
            Message = Message.Replace("+", Math.Abs(Int32.Parse(_newSNR) - Int32.Parse(_oldSNR)).ToString());

            AccessPoint = toMac;
        }
    }
}
