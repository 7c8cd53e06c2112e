using System;

namespace TurboRoamingAnalyzer.Data
{
    /// <summary>
    /// One interval line of an iperf report: its time, bandwidth in Mbits/sec, lost datagrams in
    /// percent and the line as read.
    /// </summary>
    public class IperfLog
    {
        public DateTime Timestamp { get; set; }
        public double Bandwidth { get; set; }
        public double Datagrams { get; set; }
        public string RawData { get; set; }
    }
}
