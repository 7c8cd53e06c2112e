#region

using System;
using System.Collections.Generic;
using System.Linq;
using PacketDotNet;
using SharpPcap;
using TurboRoamingAnalyzer.Data.Packets;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{
    /// <summary>
    /// Turns captured frames into report and ping records: UDP/TCP payloads are read as RSSI
    /// reports, ICMP echo requests wait for their reply.
    /// </summary>
    internal class DataTask
    {
        /// <summary>
        /// Echo requests still waiting for a reply, keyed by destination, id and sequence.
        /// </summary>
        private Dictionary<string, RawCapture> _icmpRequestList = new Dictionary<string, RawCapture>();
        private int _rssiReportCount = 0;

        /// <summary>
        /// Reports read since the last Reset.
        /// </summary>
        public int RSSIReportCount
        {
            get { return _rssiReportCount; }
            set { _rssiReportCount = value; }
        }

        /// <summary>
        /// Returns null for frames that give no record: requests, unanswered replies, dropped or
        /// unknown reports.
        /// </summary>
        public PcapPacket GetPacket(RawCapture rawPacket)
        {
            Packet packet = Packet.ParsePacket(rawPacket.LinkLayerType, rawPacket.Data);

            EthernetPacket ethPacket = packet.Extract<EthernetPacket>();
            IPPacket ipPacket = packet.Extract<IPPacket>();
            if (ethPacket == null || ipPacket == null)
                return null;

            DateTime time = rawPacket.Timeval.Date.ToLocalTime();

            IcmpV4Packet icmpPacket = packet.Extract<IcmpV4Packet>();
            if (icmpPacket != null)
            {
                lock (_icmpRequestList)
                {
                    if (icmpPacket.TypeCode == IcmpV4TypeCode.EchoRequest)
                    {
                        _icmpRequestList[IcmpKey(ipPacket.DestinationAddress.ToString(), icmpPacket)] = rawPacket;
                        return null;
                    }
                    if (icmpPacket.TypeCode == IcmpV4TypeCode.EchoReply)
                    {
                        string key = IcmpKey(ipPacket.SourceAddress.ToString(), icmpPacket);
                        if (_icmpRequestList.TryGetValue(key, out RawCapture request))
                        {
                            _icmpRequestList.Remove(key);
                            return new PingPacket(time, icmpPacket, rawPacket, request);
                        }
                    }
                }
                return null;
            }

            byte[] payload = null;
            TcpPacket tcpPacket = packet.Extract<TcpPacket>();
            UdpPacket udpPacket = packet.Extract<UdpPacket>();
            if (tcpPacket != null)
                payload = tcpPacket.PayloadData;
            else if (udpPacket != null)
                payload = udpPacket.PayloadData;
            if (payload == null)
                return null;

            IWReportPacket report = new IWReportPacket(time, ethPacket.SourceHardwareAddress.ToString(), ipPacket.SourceAddress.ToString(), payload);
            if (!report.IsValidPacket || !report.NewComing)
                return null;

            _rssiReportCount++;
            return report;
        }

        /// <summary>
        /// Every request still unanswered becomes a timeout record, stamped with its own time.
        /// </summary>
        public List<PcapPacket> CheckIcmpPacketTimeout()
        {
            List<PcapPacket> timeouts = new List<PcapPacket>();
            lock (_icmpRequestList)
            {
                foreach (RawCapture request in _icmpRequestList.Values)
                {
                    Packet packet = Packet.ParsePacket(request.LinkLayerType, request.Data);
                    timeouts.Add(new PingPacket(request.Timeval.Date.ToLocalTime(), packet.Extract<IcmpV4Packet>(), request));
                }
                _icmpRequestList.Clear();
            }
            return timeouts;
        }

        /// <summary>
        /// Drops requests captured before the given time.
        /// </summary>
        public void ClearSyslogList(DateTime time)
        {
            lock (_icmpRequestList)
            {
                foreach (var key in _icmpRequestList.Where(x => x.Value.Timeval.Date.ToLocalTime() < time).Select(x => x.Key).ToList())
                {
                    _icmpRequestList.Remove(key);
                }
            }
        }

        public void Reset()
        {
            lock (_icmpRequestList)
            {
                _icmpRequestList.Clear();
            }
            _rssiReportCount = 0;
        }

        private static string IcmpKey(string address, IcmpV4Packet icmpPacket)
        {
            return address + "|" + icmpPacket.Id + "|" + icmpPacket.Sequence;
        }
    }
}
