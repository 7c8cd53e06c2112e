/*
 * Turns one syslog-style report from a wireless device into a typed packet. The constructor
 * decodes the payload as ASCII, discards empty, 'INFO:' and too-close packets, splits the rest on
 * '|', maps the device timestamp onto capture time, then calls ParsePacket to fill the fields for
 * a TS, Handoff or BT report. Per-sender state lives in static dictionaries keyed by sender MAC
 * and shared by every instance; the roaming SNR setters read the noise floor stored by earlier TS
 * reports from the same sender, and Reset wipes all of it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TurboRoamingAnalyzer.Data.Packets
{
    /// <summary>
    /// Field positions of a TS report after splitting on '|'; ParsePacket reads the client MAC from
    /// position 2, the access point MAC from 3, the SNR from 4 and the noise floor from 5.
    /// </summary>
    public enum StationTimeStampIndex
    {
        Identity = 0,
        Time = 1,
        AccessPointMAC = 2,
        FixedString = 3,
        SNR = 4,
    }
    /// <summary>
    /// Field positions of a Handoff report; ParsePacket reads the client MAC from position 2, the
    /// BSSIDs from 3 and 4, the two SNR values from 5 and 6 and the elapsed time from 7.
    /// </summary>
    public enum StationHandoffIndex
    {
        Identity = 0,
        RoamingType = 1,
        RoamingID = 2,
        OldBSSID = 3,
        NewBSSID = 4,
        NewSNR = 5,
        RoamingTime = 6
    }
    public enum TimeStampIndex
    {
        Identity = 0,
        StartupTime = 1,
        ClientMAC = 2,
        AccessPointMAC = 3,
        SNR = 4,
        NoiseLevel = 5,
    }
    public enum HandoffIndex
    {
        Identity = 0,
        RoamingID = 1,
        ClientMAC = 2,
        OldAPMAC = 3,
        NewAPMAC = 4,
        OldSNR = 5,
        NewSNR = 6,
        RoamingTime = 7,
        Preserved = 8
    }
    /// <summary>
    /// Field positions of a BT report, read directly by ParsePacket.
    /// </summary>
    public enum BreakTimeIndex
    {
        Identity = 0,
        PacketID = 1,
        BreakTime = 2,
        LostPackets = 3,
    }
    public class IWReportPacket : PcapPacket
    {
        private string _message;

        /// <summary>
        /// 報表訊息
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        private string[] _payloadArr;

        /// <summary>
        /// 報表欄位陣列
        /// </summary>
        public string[] PayloadArr
        {
            get
            {
                return _payloadArr;
            }
            set
            {
                _payloadArr = value;
            }
        }
        /// <summary>
        /// Starts true; the constructor clears it for empty, 'INFO:', too-close or short reports.
        /// </summary>
        private bool isValidPacket = true;

        /// <summary>
        /// 是否為有效封包
        /// </summary>
        public bool IsValidPacket
        {
            get
            {
                return isValidPacket;
            }
            set
            {
                isValidPacket = value;
            }
        }
        /// <summary>
        /// Set together with IsValidPacket = false when a packet is discarded as an 'INFO:' line or
        /// for arriving within 30 ms of the sender's reference time.
        /// </summary>
        private bool isContainRawSyslogInfo;
        public bool IsContainRawSyslogInfo
        {
            get
            {
                return isContainRawSyslogInfo;
            }
            set
            {
                isContainRawSyslogInfo = value;
            }
        }
        /// <summary>
        /// Per-sender state shared by all instances and keyed by SourceMAC: reference arrival
        /// ticks, last device timestamp ticks, last noise floor text, and the device clock minus
        /// capture clock offset. Reset and the constructor guard all four with the lock on
        /// deviceFirstPackageTime.
        /// </summary>
        private static Dictionary<string, long> deviceFirstPackageTime = new Dictionary<string, long>();
        private static Dictionary<string, long> deviceLastPackageTime = new Dictionary<string, long>();
        private static Dictionary<string, string> deviceLastNoiseFloor = new Dictionary<string, string>();
        private static Dictionary<string, long> deviceTimeDiff = new Dictionary<string, long>();

        private string _accessPointMAC = string.Empty;
        private string _clientMAC = string.Empty;
        private string _snrValue = string.Empty;
        private string _oldBSSID = string.Empty;
        private string _newBSSID = string.Empty;
        private string _roamingTimeElapsed = string.Empty;
        private string _signalStrengthValve = string.Empty;

        private string _roamingOldSignalValue = string.Empty;
        private string _roamingNewSignalValue = string.Empty;

        private string _noiseFloor = string.Empty;

        private string _packetID = string.Empty;
        private string _breakTime = string.Empty;

        private string _lostPacket = string.Empty;
        private string _roamingOldSNRValve = string.Empty;
        private string _roamingNewSNRValve = string.Empty;

        /// <summary>
        /// Forgets every sender's timing and noise-floor state, so the next packet from each sender
        /// is handled as its first.
        /// </summary>
        public static void Reset()
        {
            lock (deviceFirstPackageTime)
            {
                deviceTimeDiff.Clear();
                deviceFirstPackageTime.Clear();
                deviceLastPackageTime.Clear();
                deviceLastNoiseFloor.Clear();
            }
        }


        /// <summary>
        /// Everything after the empty-payload check runs under the shared lock, so concurrent
        /// packets update per-sender state one at a time. An empty payload returns before any
        /// field, including CapturedTime, is set.
        /// </summary>
        public IWReportPacket(DateTime time, string mac, string ip, byte[] payloadData)
        {
            string converterVessel = Encoding.ASCII.GetString(payloadData);
            if (converterVessel == System.String.Empty)
            {
                IsValidPacket = false;
                return;
            }

            CapturedTime = time;
            SourceMAC = mac;
            SourceAddress = ip;
            Message = converterVessel;

            long tmpTimeValues = 0;
            lock (deviceFirstPackageTime)
            {
                // The first packet seen from a sender records its arrival as the reference, so its
                // own difference is 0.
                if (!deviceFirstPackageTime.TryGetValue(SourceMAC, out tmpTimeValues))
                {
                    tmpTimeValues = time.Ticks;
                    deviceFirstPackageTime.Add(SourceMAC, time.Ticks);
                }

                TimeSpan diffTimeSpan = new TimeSpan(time.Ticks - tmpTimeValues);
                int diffTMP = (int)diffTimeSpan.TotalMilliseconds;

                // 'INFO:' lines are rejected before the timing check, so they never move the
                // reference time.
                if (checkIsContainSyslogInfo())
                {
                    IsValidPacket = false;
                    IsContainRawSyslogInfo = true;
                    return;
                }

                // A packet within 30 ms of the reference is discarded and becomes the new
                // reference. A sender's first packet, unless it is an 'INFO:' line, has difference
                // 0 and is dropped here. Example: arrivals at 0, 20 and 100 ms give differences 0,
                // 20 and 80, so the first two are dropped and the third is kept.
                if (diffTMP < 30)
                {
                    IsValidPacket = false;
                    IsContainRawSyslogInfo = true;
                    deviceFirstPackageTime[SourceMAC] = time.Ticks;
                    return;
                }
                try
                {
                    PayloadArr = Message.Split('|');
                    // Looks for an ISO 8601 timestamp with fractional seconds and a +hh:mm offset
                    // in the first field; without one, CapturedTime keeps the arrival time.
                    Regex r = new Regex(@"[0-9]{4}-[0-9]{2}-[0-9]{2}T[0-9]{2}:[0-9]{2}:[0-9]{2}.[0-9]+\+[0-9]{2}:[0-9]{2}");
                    Match m = r.Match(PayloadArr[0]);
                    if (m.Success)
                    {
                        DateTime packageTime = DateTime.Parse(m.Value);
                        long deviceTimeDiffValue = 0;
                            
                        // The first timestamped packet from a sender fixes the offset between its
                        // clock and the capture clock.
                        if (!deviceTimeDiff.TryGetValue(SourceMAC, out deviceTimeDiffValue))
                        {
                            deviceTimeDiffValue = packageTime.Ticks - time.Ticks;
                            deviceTimeDiff.Add(SourceMAC, deviceTimeDiffValue);
                        }
                        long deviceLastPackageTimeValue = 0;
                        if (!deviceLastPackageTime.TryGetValue(SourceMAC, out deviceLastPackageTimeValue))
                        {
                            deviceLastPackageTimeValue = packageTime.Ticks;
                            deviceLastPackageTime.Add(SourceMAC, deviceLastPackageTimeValue);
                        }
                        TimeSpan span = new TimeSpan(packageTime.Ticks - deviceLastPackageTimeValue);
                        // A jump of more than 60 whole seconds from the sender's previous
                        // timestamp is folded into the offset. Example: offset 5 s, then the
                        // device clock jumps forward 3600 s; the offset becomes 3605 s, so the new
                        // CapturedTime equals the previous one instead of landing an hour later.
                        // Gaps under 61 s truncate to at most 60 and count as normal.
                        if (Math.Abs(((int)span.TotalSeconds)) > 60)
                        {
                            deviceTimeDiffValue += span.Ticks;
                            deviceTimeDiff[SourceMAC] = deviceTimeDiffValue;
                        }


                        deviceLastPackageTime[SourceMAC] = packageTime.Ticks;
                        // Maps the device timestamp back onto the capture clock by subtracting the
                        // offset.
                        CapturedTime = packageTime.AddTicks(-deviceTimeDiffValue);

                    }
                    // Enum.GetValues gives 5 names, so fewer than 4 fields marks the packet
                    // invalid; ParsePacket still runs, and an index error it raises lands in the
                    // catch below.
                    if (PayloadArr == null || PayloadArr.Length < Enum.GetValues(typeof(StationTimeStampIndex)).Length - 1)
                    {
                        IsValidPacket = false;
                    }
                    ParsePacket();
                }
                catch (Exception e)
                {
                    // A parse failure replaces the whole content of syslog.log with this one error
                    // and its time; the packet keeps whatever fields were set before the failure.
                    System.IO.File.WriteAllText("syslog.log", string.Format("{0:yyyyMMddTHH:mm:ss} {1} \n", DateTime.Now, e.ToString()));
                    Console.Out.WriteLine();
                }
                string info;
                info = NoiseFloor;
                // Remembers the latest non-empty noise floor per sender for the roaming SNR
                // setters of later Handoff reports.
                if (NoiseFloor != string.Empty)
                {
                    if (deviceLastNoiseFloor.TryGetValue(SourceMAC, out info))
                    {
                        deviceLastNoiseFloor[SourceMAC] =  NoiseFloor;
                    }
                    else
                    {
                        deviceLastNoiseFloor.Add(SourceMAC, NoiseFloor);
                    }
                }
            }
        }

        private bool checkIsContainSyslogInfo()
        {
            if (Message.Contains("INFO:"))
                return true;
            
            return false;
        }

        /// <summary>
        /// Chooses the report kind by substring of the first field, checking TS, then Handoff, then
        /// BT, so the first match wins. NewComing stays true for a recognised kind and is set false
        /// otherwise, leaving Type and the fields unchanged.
        /// </summary>
        public void ParsePacket()
        {
            String reportType = PayloadArr[0];
            this.NewComing = true;
            if (reportType.Contains("TS"))
            {
                this.Type = PacketType.RSSI_REPORT;
                this.ClientMAC = PayloadArr[(int)StationTimeStampIndex.AccessPointMAC];
                this.AccessPointMAC = PayloadArr[(int)StationTimeStampIndex.FixedString];
                this.SNRValue = PayloadArr[(int)StationTimeStampIndex.SNR];
                // Signal strength is the SNR plus the noise floor in the next field. Example: SNR
                // 30 and noise floor -95 give -65.
                this.SignalStrengthValve = ((int.Parse(PayloadArr[(int)StationTimeStampIndex.SNR]) + int.Parse(PayloadArr[(int)StationTimeStampIndex.SNR + 1]))).ToString();
                if (PayloadArr[(int)StationTimeStampIndex.SNR+1] != null)
                {
                    NoiseFloor = PayloadArr[(int)StationTimeStampIndex.SNR + 1];
                }
                else
                {
                    NoiseFloor = "-95";
                }
                return;
            }

            if (reportType.Contains("Handoff"))
            {
                this.Type = PacketType.ROAMING_EVENT;
                this.ClientMAC = PayloadArr[(int)StationHandoffIndex.RoamingID];
                // An all-zero client MAC is replaced with the sending device's MAC.
                if (ClientMAC.Equals("00:00:00:00:00:00")) {
                    ClientMAC = SourceMAC;
                }
                this.OldBSSID = PayloadArr[(int)StationHandoffIndex.OldBSSID];
                this.NewBSSID = PayloadArr[(int)StationHandoffIndex.NewBSSID];
                // These setters also derive the matching roaming signal values from the sender's
                // stored noise floor.
                this.RoamingOldSNRValve = PayloadArr[(int)StationHandoffIndex.NewSNR];
                this.RoamingNewSNRValve = PayloadArr[(int)StationHandoffIndex.NewSNR + 1];
                this.RoamingTimeElapsed = PayloadArr[(int)StationHandoffIndex.RoamingTime + 1];

                return;
            }

            if (reportType.Contains("BT"))
            {
                this.Type = PacketType.LAN_BREAKTIME;
                this.BreakTime = PayloadArr[(int)BreakTimeIndex.BreakTime];
                this.LostPacket = PayloadArr[(int)BreakTimeIndex.LostPackets];
                this.PacketID = PayloadArr[(int)BreakTimeIndex.PacketID];
                return;
            }
            this.NewComing = false;
        }

        public string AccessPointMAC
        {
            get
            {
                return _accessPointMAC;
            }
            set
            {
                _accessPointMAC = value;
            }
        }

        public string ClientMAC
        {
            get
            {
                return _clientMAC;
            }
            set
            {
                _clientMAC = value;
            }
        }

        public string SNRValue
        {
            get
            {
                return _snrValue;
            }
            set
            {
                _snrValue = value;
            }
        }

        public string OldBSSID
        {
            get
            {
                return _oldBSSID;
            }
            set
            {
                _oldBSSID = value;
            }
        }

        public string NewBSSID
        {
            get
            {
                return _newBSSID;
            }
            set
            {
                _newBSSID = value;
            }
        }

        public string RoamingTimeElapsed
        {
            get
            {
                return _roamingTimeElapsed;
            }
            set
            {
                _roamingTimeElapsed = value;
            }
        }

        public string SignalStrengthValve
        {
            get
            {
                return _signalStrengthValve;
            }
            set
            {
                _signalStrengthValve = value;
            }
        }

        public string RoamingOldSignalValue
        {
            get
            {
                return _roamingOldSignalValue;
            }
            set
            {
                _roamingOldSignalValue = value;
            }
        }

        public string RoamingNewSignalValue
        {
            get
            {
                return _roamingNewSignalValue;
            }
            set
            {
                _roamingNewSignalValue = value;
            }
        }

        /// <summary>
        /// Setting this also derives RoamingOldSignalValue as SNR plus the sender's last noise
        /// floor, or SNR minus 95 when none is stored. Example: '25' with stored '-90' gives '-65';
        /// with nothing stored it gives '-70'. A non-numeric value makes int.Parse throw.
        /// </summary>
        public string RoamingOldSNRValve
        {
            get
            {
                return _roamingOldSNRValve;
            }
            set
            {
                _roamingOldSNRValve = value;
                string tmpNoiseFloor = "-95";
                if (deviceLastNoiseFloor.TryGetValue(SourceMAC, out tmpNoiseFloor) && tmpNoiseFloor != null)
                {
                    _roamingOldSignalValue = (int.Parse(value) + int.Parse(tmpNoiseFloor)).ToString();
                    
                }
                else
                {
                    _roamingOldSignalValue = (int.Parse(value) - 95).ToString();
                }
            }
        }

        /// <summary>
        /// Same derivation as RoamingOldSNRValve, writing RoamingNewSignalValue instead.
        /// </summary>
        public string RoamingNewSNRValve
        {
            get
            {
                return _roamingNewSNRValve;
            }
            set
            {
                _roamingNewSNRValve = value;
                string tmpNoiseFloor = "-95";
                if (deviceLastNoiseFloor.TryGetValue(SourceMAC, out tmpNoiseFloor) && tmpNoiseFloor != null)
                {
                    _roamingNewSignalValue = (int.Parse(value) + int.Parse(tmpNoiseFloor)).ToString();
                    
                }
                else
                {
                    _roamingNewSignalValue = (int.Parse(value) - 95).ToString();
                }
            }
        }

        public string PacketID
        {
            get
            {
                return _packetID;
            }
            set
            {
                _packetID = value;
            }
        }

        public string BreakTime
        {
            get
            {
                return _breakTime;
            }
            set
            {
                _breakTime = value;
            }
        }

        public string LostPacket
        {
            get
            {
                return _lostPacket;
            }
            set
            {
                _lostPacket = value;
            }
        }

        /// <summary>
        /// Filled from TS reports and copied into the per-sender noise-floor table by the
        /// constructor.
        /// </summary>
        public string NoiseFloor
        {
            get
            {
                return _noiseFloor;
            }
            set
            {
                _noiseFloor = value;
            }
        }
    }
}
