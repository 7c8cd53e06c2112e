/*
 * An association event message whose text names the destination access point and its new SNR.
 * ReplaceMessage records ap as the access point and ignores fromMac.
 */
using System;

namespace TurboRoamingAnalyzer.Data
{
    internal class AssociateMsg : MessageRecord
    {
        public AssociateMsg(DateTime timeStamp, string identify)
        {
            Init(timeStamp, identify);

            _eventName = "Association";
            _template = "Association to # (* dB)";
        }

        public override void ReplaceMessage(string ap, string fromMac, string toMac)
        {
            AccessPoint = ap;

            Message = _template;
            Message = Message.Replace("#", toMac);
            Message = Message.Replace("*", _newSNR);
        }
    }
}
