/*
 * A disappearance event message whose text names the access point passed as ap, which also becomes
 * AccessPoint. The MAC arguments are ignored.
 */
using System;

namespace TurboRoamingAnalyzer.Data
{
    internal class DissconnectMsg : MessageRecord
    {
        public DissconnectMsg(DateTime timeStamp, string identify)
        {
            Init(timeStamp, identify);

            _eventName = "Disappear";
            _template = "Disappear from @";
        }

        public override void ReplaceMessage(string ap, string fromMac, string toMac)
        {
            AccessPoint = ap;

            Message = _template;
            Message = Message.Replace("@", ap);
        }
    }
}
