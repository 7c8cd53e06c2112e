/*
 * Defines the packet records produced from captures. An abstract base holds the fields every
 * record shares: source IP and MAC, type and capture time. Setting SourceMAC reformats the text
 * into colon-separated pairs. A PingPacket is built either from a reply plus the request it
 * answers, giving a measured response time, or from an unanswered request alone, which marks it
 * timed out. Both constructors fill the addresses first and then share InitPingPacket, which
 * builds the summary Message from them.
 */
namespace TurboRoamingAnalyzer.Data.Packets
{
    using System;
    using PacketDotNet;
    using SharpPcap;
    using System.Windows.Forms;

    public abstract class PcapPacket
    {

        public enum PacketType
        {
            RSSI_REPORT, ROAMING_EVENT, SYSLOG_MSG, LAN_BREAKTIME, PING_REPORT
        }
        private string _sourceAddress;
        private string _sourceMAC;
        private bool _newComing;
        private PacketType _type;
        private DateTime _capturedTime;

        #region property method
        public string SourceAddress
        {
            get { return _sourceAddress; }
            set { _sourceAddress = value; }
        }

        public string SourceMAC
        {
            get { return _sourceMAC; }
            set { _sourceMAC = ConvertMACFormatString(value); }
        }

        public bool NewComing
        {
            get { return _newComing; }
            set { _newComing = value; }
        }

        public PacketType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public DateTime CapturedTime
        {
            get { return _capturedTime; }
            set { _capturedTime = value; }
        }
        #endregion

        /// <summary>
        /// Inserts a colon after every two characters except the last pair, so "AABBCC" becomes
        /// "AA:BB:CC". An odd length makes Substring throw, and a null input also throws; both end
        /// in the catch and return an empty string.
        /// </summary>
        private string ConvertMACFormatString(string macString)
        {
            string macFormat = string.Empty;
            try
            {
                for (int i = 0; i < macString.Length; i = i + 2)
                {
                    macFormat += macString.Substring(i, 2);
                    if (i < macString.Length - 2)
                    {
                        macFormat += ":";
                    }
                }
            }
            catch
            {
                macFormat = string.Empty;
            }
            return macFormat;
        }
    }

    public class PingPacket : PcapPacket
    {
        private string _message;
        private string[] _payloadArr;
        private string _responseTime;
        private ushort _sequence;
        private string _status;
        private ushort _id;
        private IcmpV4TypeCode _typeCode;
        private bool _timeout;

        //public getter properties
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public string[] PayloadArr
        {
            get { return _payloadArr; }
            set { _payloadArr = value; }
        }

        public string ResponseTime
        {
            get { return _responseTime; }
            set { _responseTime = value; }
        }

        public ushort Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        public string Status
        {
            get { return _status; }
        }

        public bool Timeout
        {
            get { return _timeout; }
        }

        public IcmpV4TypeCode TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; }
        }

        public ushort Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Reply case: addresses come from the reply's Ethernet and IP source. ResponseTime is the
        /// gap between the request and reply capture timestamps in milliseconds, as text; captures
        /// 12.5 ms apart give "12.5".
        /// </summary>
        public PingPacket(DateTime time, IcmpV4Packet icmpPacket, RawCapture newRawPacket, RawCapture oldRawPacket)
        {
            //Packet Receive
            var packet = PacketDotNet.Packet.ParsePacket(newRawPacket.LinkLayerType, newRawPacket.Data);
            var ethernetPacket = packet.Extract<EthernetPacket>();
            var ipPacket = packet.Extract<IPPacket>();
            SourceMAC = ethernetPacket.SourceHardwareAddress.ToString(); //MAC;
            SourceAddress = ipPacket.SourceAddress.ToString();

            ResponseTime = new TimeSpan(newRawPacket.Timeval.Date.ToLocalTime().Ticks - oldRawPacket.Timeval.Date.ToLocalTime().Ticks).TotalMilliseconds.ToString();
            _timeout = false;
            InitPingPacket(time, icmpPacket, newRawPacket);
        }
        /// <summary>
        /// Timeout case: only the request exists, so the pinged device comes from the request's
        /// destination MAC and IP, and ResponseTime is fixed text instead of a number.
        /// </summary>
        public PingPacket(DateTime time, IcmpV4Packet icmpPacket, RawCapture oldRawPacket)
        {
            //Timeout
            var oldPacket = PacketDotNet.Packet.ParsePacket(oldRawPacket.LinkLayerType, oldRawPacket.Data);
            var ethernetPacket = oldPacket.Extract<EthernetPacket>();
            var ipPacket = oldPacket.Extract<IPPacket>();

            //now device to MAC, time out
            SourceMAC = ethernetPacket.DestinationHardwareAddress.ToString(); //MAC;
            SourceAddress = ipPacket.DestinationAddress.ToString();
            ResponseTime = "Over timeout: " + 5000 + "ms";
            _timeout = true;
            InitPingPacket(time, icmpPacket, oldRawPacket);
        }

        /// <summary>
        /// Must run after SourceAddress and ResponseTime are set, because Message is built from
        /// them; Status is the ICMP type code's name.
        /// </summary>
        private void InitPingPacket(DateTime time, IcmpV4Packet icmpPacket, RawCapture newRawPacket)
        {
            Type = PcapPacket.PacketType.PING_REPORT;
            CapturedTime = time;
            Sequence = icmpPacket.Sequence;
            Id = icmpPacket.Id;
            _typeCode = icmpPacket.TypeCode;
            _status = icmpPacket.TypeCode.ToString();
            Message = "Timestamp: " + CapturedTime.ToString("yyyy-MM-dd HH:mm:ss:ffff") +
                      "\nDestination: " + SourceAddress +
                      "\nResponse time: " + ResponseTime +
                      "\nSequence number: " + Sequence;
        }
    }
}
