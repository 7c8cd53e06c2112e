/*
 * Keeps the chart series for one device and turns captured packets into chart points. Wireless
 * report packets become SNR and signal-strength lines, roaming bars, association markers and
 * disconnect markers. Ping packets become latency points, and iperf results become a bandwidth
 * line. Each series is made on first use by its property getter through GetOrAddSeries, so reading
 * a property can create a series. CalBreakTime sorts the series, then rebuilds the break-time bars
 * from runs of timed-out pings in the latency series. The static map of last packet times is
 * shared by every instance, so disconnect detection for a source MAC carries over between
 * LineSeries objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.Data.Packets;

namespace TurboRoamingAnalyzer.View.WinForm.WinChart
{ 
    public class LineSeries
    {

        /// <summary>
        /// Device this line belongs to; may be null, in which case no sub-device series are made
        /// and colour changes are not written back.
        /// </summary>
        private DeviceAlias DA;
        /// <summary>
        /// Static and keyed by source MAC, so every LineSeries instance reads and updates the same
        /// last-packet tick count per device when checking for gaps.
        /// </summary>
        public static Dictionary<String, long> deviceLastPackageTime= new Dictionary<string, long>();

        private Series _latencyTimeSeries;
        private Series _breakTimeSeries;
        /// <summary>
        /// Set once the latency series has been sorted; SortSeries never sorts it again, so points
        /// added later stay in arrival order.
        /// </summary>
        private bool isSortLatencySeries = false;

        /// <summary>
        /// One latency series per sub-device, keyed by the sub-device list key; ping packets are
        /// routed here by matching their source address against these keys.
        /// </summary>
        private Dictionary<String, Series> _subLatencySeriesList = new Dictionary<string, Series>();



        private Series _snrSeries;
        private Series _signalSeries;
        private Series _roamingSeries;
        private Series _disconnectSeries;
        private Series _associationSeries;
        private Series _iperfBandwidth;

        private bool isSortSNRSeries = false;
        private bool isSortSignalSeries = false;
        

        /// <summary>
        /// Colours for sub-device latency series, taken in the order the sub-devices are listed.
        /// </summary>
        readonly Color[] colors = { Color.Orange, Color.CadetBlue, Color.Brown };
        /// <summary>
        /// ARGB value for the data lines; -1 means no colour has been chosen yet, which makes
        /// NewDataSeries pick a random one.
        /// </summary>
        int _preferColor = -1;
        /// <summary>
        /// Color.Empty means the line colour is not yet fixed; NewDataSeries fills it in from
        /// PreferColor or at random.
        /// </summary>
        Color _lineColor = Color.Empty;

        private string name = string.Empty;
        private string _legendName = string.Empty;
        private Boolean isAddFakePoint = false;

        private int lineIndex;

        /// <summary>
        /// Chooses a series in GetOrAddSeries and GetSeries. SNR and SIGNAL_STRANGTH get line
        /// series; every other value gets a point or stock series from NewEventSeries.
        /// </summary>
        public enum SERIES_DATA_TYPE
        {
            SNR,
            SIGNAL_STRANGTH,
            ROAMING,
            DISCONNECT,
            ASSOCIATION,
            IPERF_BANDWIDTH,
            LATENCY,
            BREAKTIME,
            NONE
        }

        /// <summary>
        /// Takes the device colour as PreferColor, which the setter writes straight back into DA.
        /// Then it makes a latency series for each sub-device and finally the device's own latency
        /// series, which is created by the LatencySeries getter.
        /// </summary>
        public LineSeries(int index, DeviceAlias tmpDA)
        {
            lineIndex = index;
            DA = tmpDA;
            if (DA != null)
            {
                PreferColor = DA.Color;

                int j = 0;
                foreach (KeyValuePair<string, DeviceAlias> entry in DA.SubDeviceList)
                {
                    Series tmpLaSeries = null;
                    // Passing null always makes GetOrAddSeries build a new series. For LATENCY it
                    // gets a random numeric name suffix, which keeps the names of several latency
                    // series apart in most cases.
                    tmpLaSeries = GetOrAddSeries(tmpLaSeries, SERIES_DATA_TYPE.LATENCY);
                    tmpLaSeries.Color = colors[j];
                    tmpLaSeries.MarkerSize = 6;
                    tmpLaSeries.MarkerStyle = MarkerStyle.Circle;
                    tmpLaSeries.LegendText = entry.Value.Alias;
                    tmpLaSeries.LegendToolTip = entry.Value.IP;

                    _subLatencySeriesList.Add(entry.Key, tmpLaSeries);
                    j += 1;
                }

                LatencySeries.LegendText = DA.Alias;
                LatencySeries.LegendToolTip= DA.IP;

            }
        }

        /// <summary>
        /// Disposes the SNR, signal, roaming, disconnect and association series. The latency series
        /// reference is only dropped, and the sub-device series are only removed from the map.
        /// </summary>
        public void Delete()
        {
            _snrSeries?.Dispose();
            _signalSeries?.Dispose();
            _roamingSeries?.Dispose();
            _disconnectSeries?.Dispose();
            _associationSeries?.Dispose();
            if (_latencyTimeSeries != null)
                _latencyTimeSeries = null;

            _subLatencySeriesList?.Clear();

            // Clearing LegendName goes through its setter, which also writes the empty text into
            // the SNR and signal series.
            Name = string.Empty;
            LegendName = string.Empty;
        }

        /// <summary>
        /// Trims old history by removing, from each series listed here, the points whose X value
        /// (an OLE Automation date) is before passTime. The break-time and iperf series are left
        /// untouched.
        /// </summary>
        public void Delete(double passTime)
        {
            DeleteSeriesPoint(_snrSeries, passTime);
            DeleteSeriesPoint(_signalSeries, passTime);
            DeleteSeriesPoint(_associationSeries, passTime);
            DeleteSeriesPoint(_roamingSeries, passTime);
            DeleteSeriesPoint(_disconnectSeries, passTime);
            DeleteSeriesPoint(_latencyTimeSeries, passTime);
            foreach (var tSeries in _subLatencySeriesList.Values)
            {
                DeleteSeriesPoint(tSeries, passTime);
            }
        }

        private void DeleteSeriesPoint(Series theSeries, double time)
        {
            if (theSeries != null && theSeries.Points.Count > 0)
            {
                try
                {
                    // The points are copied to a list first, because removing points while
                    // enumerating the live collection would invalidate the enumeration.
                    var pointsToDelete = theSeries.Points.Where(x => x.XValue < time).ToList();
                    foreach (var item in pointsToDelete)
                    {
                        theSeries.Points.Remove(item);
                    }
                }
                catch (ArgumentOutOfRangeException exce)
                {
                    System.Console.WriteLine("{0} Exception caught.", exce);
                }

            }
        }

        public Series SnrSeries
        {
            get
            {
                // The getter stores what GetOrAddSeries returns, so the first read creates the
                // series and later reads return the same object.
                return _snrSeries = GetOrAddSeries(_snrSeries, SERIES_DATA_TYPE.SNR);
            }
            set
            {
                _snrSeries = value;
            }
        }

        public Series SignalSeries
        {
            get
            {
                return _signalSeries = GetOrAddSeries(_signalSeries, SERIES_DATA_TYPE.SIGNAL_STRANGTH);
            }
            set
            {
                _signalSeries = value;
            }
        }

        /// <summary>
        /// Both _snrSeries and _signalSeries must already exist, because the fields are used
        /// directly rather than through the getters. The new colour also becomes PreferColor, and
        /// that setter copies it to the device.
        /// </summary>
        public void UpdateColor(Color color)
        {
            _snrSeries.Color = color;
            _signalSeries.Color = color;
            LineColor = color;
            PreferColor = color.ToArgb();
        }

        public Series RoamingSeries
        {
            get
            {
                return _roamingSeries = GetOrAddSeries(_roamingSeries, SERIES_DATA_TYPE.ROAMING);
            }
            set
            {
                _roamingSeries = value;
            }
        }

        public Series IperBandwitdhSeries
        {
            get
            {
                return _iperfBandwidth = GetOrAddSeries(_iperfBandwidth, SERIES_DATA_TYPE.IPERF_BANDWIDTH);
            }
            set
            {
                _iperfBandwidth = value;
            }
        }

        public Series DisconnectSeries
        {
            get
            {
                return _disconnectSeries = GetOrAddSeries(_disconnectSeries, SERIES_DATA_TYPE.DISCONNECT);
            }
            set
            {
                _disconnectSeries = value;
            }
        }

        public Series LatencySeries
        {
            get
            {
                return _latencyTimeSeries = GetOrAddSeries(_latencyTimeSeries, SERIES_DATA_TYPE.LATENCY);
            }
            set
            {
                _latencyTimeSeries = value;
            }
        }


        public Series BreaktimeSeries
        {

            get
            {
                return _breakTimeSeries = GetOrAddSeries(_breakTimeSeries, SERIES_DATA_TYPE.BREAKTIME);
            }
            set
            {
                _breakTimeSeries = value;
            }
        }


        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public Series AssociationSeries
        {
            get
            {
                return _associationSeries = GetOrAddSeries(_associationSeries, SERIES_DATA_TYPE.ASSOCIATION);
            }
            set
            {
                _associationSeries = value;
            }
        }

        public Color LineColor
        {
            get
            {
                return _lineColor;
            }
            set
            {
                _lineColor = value;
            }
        }

        public string LegendName
        {
            get
            {
                return _legendName;
            }
            set
            {
                // Setting a legend name goes through the getters, so it creates the SNR and signal
                // series if they do not exist yet.
                SnrSeries.LegendText = value;
                SignalSeries.LegendText = value;
                _legendName = value;
            }
        }

        public bool IsAddFakePoint
        {
            get
            {
                return isAddFakePoint;
            }
            set
            {
                isAddFakePoint = value;
            }
        }

        /// <summary>
        /// The setter also copies the value into DA.Color when a device is attached, which keeps
        /// the device colour in step with this line.
        /// </summary>
        public int PreferColor
        {
            get
            {
                return _preferColor;
            }
            set
            {
                if (DA != null)
                    DA.Color = value;

                _preferColor = value;
            }
        }

        public Dictionary<string, Series> SubLatencySeriesList
        {
            get
            {
                return _subLatencySeriesList;
            }
            set
            {
                _subLatencySeriesList= value;
            }
        }

        /// <summary>
        /// Returns the given series when it is not null. Otherwise it builds a new one: a line
        /// series for SNR and signal strength, and an event series for every other type. The caller
        /// must store the result, because only the parameter is replaced.
        /// </summary>
        private Series GetOrAddSeries(Series theSeries, SERIES_DATA_TYPE type)
        {
            if (theSeries == null)
            {
                //Create

                switch (type)
                {
                    case SERIES_DATA_TYPE.SNR:
                        return NewDataSeries(theSeries);
                    case SERIES_DATA_TYPE.SIGNAL_STRANGTH:
                        return NewDataSeries(theSeries);
                    default:
                        return NewEventSeries(theSeries, type);
                }
            }
            else
            {
                return theSeries;
            }
        }

        /// <summary>
        /// Data series take this line's Name and LineColor, so the SNR and signal series get the
        /// same name and colour.
        /// </summary>
        private Series NewDataSeries(Series theSeries)
        {
            theSeries = new Series
            {
                BorderWidth = 2,
                ChartType = SeriesChartType.FastLine,
                XValueType = ChartValueType.Time, //tell the Series these are times
                Name = this.Name,
                ToolTip="N/A"
            };

            if (LineColor == Color.Empty)
            {
                // With no preferred colour, it draws random RGB values seeded from the new series'
                // hash code. A colour is redrawn while all three channels are above 192; for
                // example (200, 230, 210) is rejected and (200, 100, 210) is kept, so near-white
                // lines are avoided. The result is stored as PreferColor and therefore also in
                // DA.Color.
                if (PreferColor == -1)
                {
                    Random rnd;
                    rnd = new Random(theSeries.GetHashCode());
                    do
                    {
                        LineColor = Color.FromArgb(rnd.Next(1, 255), rnd.Next(1, 255), rnd.Next(1, 255));
                    }
                    while (LineColor.R > 192 && LineColor.G > 192 && LineColor.B > 192);

                    PreferColor = LineColor.ToArgb();
                }
                else
                {
                    LineColor = Color.FromArgb(PreferColor);
                }

            }

            theSeries.Color = LineColor;

            return theSeries;
        }

        /// <summary>
        /// Builds a point-style series with shared label, font and marker settings, then changes
        /// chart type, marker and colour by type. The legend text is the plain type name; the
        /// series name may also carry a suffix.
        /// </summary>
        private Series NewEventSeries(Series theSeries, SERIES_DATA_TYPE type)
        {
            Color tmpColor = Color.Empty;
            String tmpName = "None";
            String extname = String.Empty;

            theSeries = new Series
            {
                ChartType = SeriesChartType.FastPoint,
                XValueType = ChartValueType.Time, //tell the Series these are times
                LabelBackColor = Color.FloralWhite,
                LabelForeColor = Color.DimGray,
                Font = new Font("Microsoft JhengHei UI", 8.5f, FontStyle.Regular),
                MarkerSize = 8,
                MarkerBorderColor = Color.DarkBlue,
                MarkerBorderWidth = 1
            };


            switch (type)
            {
                case SERIES_DATA_TYPE.ROAMING:
                    // A stock chart draws each point as a vertical bar between its first two Y
                    // values, which the roaming and break-time points use to draw tall markers.
                    theSeries.ChartType= SeriesChartType.Stock;
                    theSeries.MarkerStyle = MarkerStyle.Square;
                    tmpName = "Roaming";
                    tmpColor = Color.DarkGray;
                    break;
                case SERIES_DATA_TYPE.BREAKTIME:
                    theSeries.LabelForeColor = Color.PaleVioletRed;
                    theSeries.MarkerSize = 6;
                    theSeries.ChartType = SeriesChartType.Stock;
                    theSeries.MarkerStyle = MarkerStyle.None;
                    theSeries.BorderDashStyle = ChartDashStyle.Solid;
                    theSeries.BorderWidth = 2;
                    theSeries.BorderColor = Color.LightGoldenrodYellow;
                    tmpName = "BreakTime";
                    tmpColor = Color.PaleVioletRed;
                    break;
                case SERIES_DATA_TYPE.ASSOCIATION:
                    theSeries.MarkerStyle = MarkerStyle.Circle;
                    tmpName = "Association";
                    tmpColor = Color.LightBlue;
                    break;
                case SERIES_DATA_TYPE.DISCONNECT:
                    theSeries.MarkerStyle = MarkerStyle.Cross;
                    tmpName = "Disappear";
                    tmpColor = Color.DarkBlue;
                    break;
                case SERIES_DATA_TYPE.IPERF_BANDWIDTH:
                    theSeries.ChartType = SeriesChartType.FastLine;
                    theSeries.BorderWidth = 3;
                    theSeries.BorderDashStyle = ChartDashStyle.Dash;
                    // Bandwidth is drawn against the secondary Y axis, so it does not share a
                    // scale with the SNR and signal values.
                    theSeries.YAxisType = AxisType.Secondary;
                    tmpName = "IperfBandwidth";
                    tmpColor = Color.Orange;
                    break;
                case SERIES_DATA_TYPE.LATENCY:
                    theSeries.MarkerSize = 6;
                    theSeries.MarkerStyle = MarkerStyle.Square;
                    tmpName = "Latency";
                    tmpColor = Color.Green;

                    // Only latency series get a random numeric suffix, seeded from the series'
                    // hash code, so the latency series of several sub-devices are unlikely to
                    // share a series name.
                    var seed = theSeries.GetHashCode();
                    Random rnd;
                    rnd = new Random(seed);
                    int rint = rnd.Next(1, 65535);
                    extname = rint.ToString();
                    break;
                default:
                    tmpName = "None";
                    tmpColor = Color.Black;
                    break;

            }

            theSeries.LegendText = tmpName;
            theSeries.Name = tmpName + extname;
            theSeries.Color = tmpColor;

            return theSeries;
        }

        /// <summary>
        /// Adds one break-time bar at the X of the first point answered after a run of timeouts.
        /// The bar spans Y 250 down to 50. The length comes from the tick counts stored in the two
        /// points' Tag values; for example, a tick difference of 15,000,000 gives 1500 ms and the
        /// label "1500ms". The labels of startPoint and lastPoint hold ping sequence numbers, which
        /// are shown as the lost range.
        /// </summary>
        private void TryAddEventToSeries(DataPoint startPoint, DataPoint lastPoint, int packetLost)
        {
            DataPoint tmpPt = new DataPoint(lastPoint.XValue, new double[] { 250, 50, 0, 0 });
            double breakTimeNumber = new TimeSpan( (long)lastPoint.Tag- (long)startPoint.Tag).TotalMilliseconds;
            tmpPt.LabelBackColor = Color.FloralWhite;
            tmpPt.Label = Math.Floor(breakTimeNumber) + "ms";
            tmpPt.LabelToolTip = String.Format("Timestamp: {0}\nSequence number: {1}~{2}\nPacket lost: {3}\nBreak time: {4}\n", DateTime.FromOADate(lastPoint.XValue).ToString("yyyy/MM/dd HH:mm:ss.ffff"), startPoint.Label, lastPoint.Label, packetLost, breakTimeNumber + "ms");

            BreaktimeSeries.Points.Add(tmpPt);

        }

        /// <summary>
        /// Only IPERF_BANDWIDTH is handled; any other type builds a point and discards it. Y is the
        /// bandwidth, and the label also shows the datagram percentage.
        /// </summary>
        public void TryAddEventToSeries(SERIES_DATA_TYPE type, Double timestamp, Double bandwidth, Double datagram, string rawdata)
        {
            DataPoint tmpPoint = new DataPoint(timestamp, bandwidth);
            switch (type)
            {
                case SERIES_DATA_TYPE.IPERF_BANDWIDTH:
                    tmpPoint.Label = bandwidth + "Mbits/sec  (" + datagram + "%)";
                    tmpPoint.ToolTip = rawdata;
                    IperBandwitdhSeries.Points.Add(tmpPoint);
                    break;

            }
        }
        public void TryAddEventToSeries(SERIES_DATA_TYPE type, IWReportPacket packet)
        {
            // This point is used only for ASSOCIATION. Its Y value is parsed from the new SNR
            // string through DataPoint's string-values constructor.
            DataPoint tmpPoint = new DataPoint(packet.CapturedTime.ToOADate(), packet.RoamingNewSNRValve);
            switch (type)
            {
                case SERIES_DATA_TYPE.ROAMING:
                    // A roaming event draws two bars. One sits in the SNR range (Y from 115 down
                    // to 5) and one in the signal range (Y from -5 down to -115). The values are
                    // parsed with int.Parse, which throws if the strings are not numeric.
                    _createRoamingPoint(int.Parse(packet.RoamingOldSNRValve), int.Parse(packet.RoamingNewSNRValve), packet, 115, 5);
                    _createRoamingPoint(int.Parse(packet.RoamingOldSignalValue), int.Parse(packet.RoamingNewSignalValue), packet, -5, -115);

                    break;
                case SERIES_DATA_TYPE.ASSOCIATION:
                    tmpPoint.ToolTip = "Association";
                    AssociationSeries.Points.Add(tmpPoint);
                    break;
            }
        }

        /// <summary>
        /// Adds two stock points at the capture time. The first spans y1 to y2 and carries the
        /// transition label. The second spans y1 - 110 to y2, and it carries the clock-time label.
        /// For SNR that is 115..5 and then 5..5, so the second point is a flat bar at the bottom.
        /// Both points are orange-red when the value fell and forest green when it stayed the same
        /// or rose.
        /// </summary>
        private void _createRoamingPoint(int OldValue, int NewValue, IWReportPacket packet, double y1, double y2)
        {
            DataPoint tmpPoint1 = new DataPoint(packet.CapturedTime.ToOADate(), new double[] { y1, y2, 0, 0 });
            DataPoint tmpPoint2 = new DataPoint(packet.CapturedTime.ToOADate(), new double[] { y1 - 110, y2, 0, 0 });

            if (OldValue > NewValue)
            {
                tmpPoint1.MarkerColor = Color.OrangeRed;
                tmpPoint2.MarkerColor = Color.OrangeRed;
            }
            else
            {
                tmpPoint1.MarkerColor = Color.ForestGreen;
                tmpPoint2.MarkerColor = Color.ForestGreen;
            }

            tmpPoint1.ToolTip = NewValue.ToString();
            tmpPoint1.Label = string.Format("{0} to {1}, Diff: {2}", OldValue.ToString(), NewValue.ToString(), Math.Abs(NewValue - OldValue));
            tmpPoint1.LabelToolTip = string.Format("Timestamp      : {0}\nRoaming from: {1}({2})\nRoaming to     : {3}({4})\nRoaming difference: {5}", packet.CapturedTime.ToString("yyyy/MM/dd HH:mm:ss.ffff"), packet.OldBSSID, OldValue, packet.NewBSSID, NewValue, Math.Abs(NewValue - OldValue));

            tmpPoint1.BorderDashStyle = ChartDashStyle.Dash;
            tmpPoint1.BorderWidth = 2;
            tmpPoint1.BorderColor = Color.LightGoldenrodYellow;


            tmpPoint2.ToolTip = OldValue.ToString();
            tmpPoint2.Label= packet.CapturedTime.ToString("HH:mm:ss.ff");


            RoamingSeries.Points.Add(tmpPoint1);
            RoamingSeries.Points.Add(tmpPoint2);
        }

        /// <summary>
        /// Decides between a normal sample and a disconnect. On the first packet from a MAC, the
        /// stored time is the packet's own time, so the gap is 0. SNR of 100 or more, SNR of 0, or
        /// a gap of more than 10 whole seconds counts as a disconnect. For example, packets at
        /// 12:00:00 and 12:00:15 give a gap of 15 s and mark a disconnect. The stored time is
        /// updated before the gap is computed from the earlier value.
        /// </summary>
        public void TryAddPointToSeries(IWReportPacket packet)
        {
            long tmpLastPackagetTimeStamp=0;
            if (!deviceLastPackageTime.TryGetValue(packet.SourceMAC, out tmpLastPackagetTimeStamp))
            {
                tmpLastPackagetTimeStamp = packet.CapturedTime.Ticks;
                deviceLastPackageTime.Add(packet.SourceMAC, tmpLastPackagetTimeStamp);
            }

            deviceLastPackageTime[packet.SourceMAC] = packet.CapturedTime.Ticks;
            TimeSpan passedsec = new TimeSpan(packet.CapturedTime.Ticks - tmpLastPackagetTimeStamp);        
            // The cast drops the fraction, so a gap of 10.9 s gives 10 and does not trigger a
            // disconnect.
            int passedsecInt = (Int32)(passedsec.TotalSeconds);

            if (int.Parse(packet.SNRValue) >= 100 || int.Parse(packet.SNRValue) == 0 || passedsecInt>10)
            {
                MarkDisconnectPoint(SnrSeries, packet.CapturedTime.ToLocalTime().ToOADate(), packet.SNRValue);
                MarkDisconnectPoint(SignalSeries, packet.CapturedTime.ToLocalTime().ToOADate(), packet.SignalStrengthValve);
            }
            else
            {
                CheckLastPoint(SnrSeries, packet.CapturedTime.ToLocalTime().ToOADate(), packet.SNRValue, packet);
                CheckLastPoint(SignalSeries, packet.CapturedTime.ToLocalTime().ToOADate(), packet.SignalStrengthValve, packet);
            }
        }

        public void TryAddPointToSeries(PingPacket packet)
        {
            DataPoint tmpPoint = null;
            if (packet.Timeout)
            {
                // A timeout is plotted at Y 5000 and coloured red. CalBreakTime relies on the red
                // colour to find lost pings.
                tmpPoint = new DataPoint(packet.CapturedTime.ToLocalTime().ToOADate(), "5000");
                tmpPoint.Color = Color.Red;
            }
            else
            {
                tmpPoint = new DataPoint(packet.CapturedTime.ToLocalTime().ToOADate(), packet.ResponseTime);
            }


            // The tick count in Tag is what the break-time calculation subtracts. The sequence
            // number goes in Label and the id in LabelToolTip, because CalBreakTime groups points
            // by id and orders them by sequence.
            tmpPoint.Tag = packet.CapturedTime.ToLocalTime().Ticks;
            tmpPoint.Label = packet.Sequence.ToString();
            tmpPoint.LabelToolTip = packet.Id.ToString();
            tmpPoint.ToolTip = packet.Message;

            if (SubLatencySeriesList.TryGetValue(packet.SourceAddress, out Series lSeries))
            {
                // For a sub-device, the point takes that series' marker border colour, replacing
                // the red set for a timeout.
                tmpPoint.Color = lSeries.MarkerBorderColor;
                lSeries.Points.Add(tmpPoint);
            }
            else
            {
                LatencySeries.Points.Add(tmpPoint);
            }
        }

        /// <summary>
        /// X values are OLE Automation dates, measured in days, so 0.00002 is about 1.7 seconds. If
        /// the new sample is more than that after the last point, empty points are inserted first,
        /// so the line breaks over the gap instead of joining across it. The noise floor is kept in
        /// Tag.
        /// </summary>
        private void CheckLastPoint(Series theSeries, double timestamp, string value, IWReportPacket packet)
        {
            DataPoint tmpPoint = new DataPoint(timestamp, value);
            tmpPoint.ToolTip= string.Format("Timestamp  : {0}\nAccess Point: {1}\nValue: {2}\nNoise floor: {3}", packet.CapturedTime.ToString("yyyy/MM/dd HH:mm:ss.ffff"), packet.AccessPointMAC, value, packet.NoiseFloor);
            tmpPoint.Tag = packet.NoiseFloor;

            if (theSeries.Points.Count > 0 && tmpPoint.XValue - theSeries.Points.Last().XValue > 0.00002)
            {
                AddFakePoint(theSeries, tmpPoint);
            }
            theSeries.Points.Add(tmpPoint);
        }

        /// <summary>
        /// Does nothing when the series has no points yet. Otherwise it makes a point at the
        /// disconnect time with the last point's Y values and adds it to the disconnect series. It
        /// also adds the point to the data series between two empty points placed about 8.6
        /// microseconds (1e-10 day) on either side, so that this point is not connected to its
        /// neighbours.
        /// </summary>
        private void MarkDisconnectPoint(Series theSeries, double timestamp, string value)
        {
            DataPoint tmpPoint = new DataPoint(timestamp, value);

            if (theSeries.Points.Count > 0)
            {
                DataPoint lastPoint = theSeries.Points.Last();
                if (lastPoint != null)
                {
                    DataPoint tmpPoint_2 = tmpPoint.Clone();
                    tmpPoint_2.YValues = lastPoint.YValues;
                    tmpPoint_2.ToolTip = "Disappear";

                    DisconnectSeries.Points.Add(tmpPoint_2);
                    IsAddFakePoint = true;
                    DataPoint tmpPoint_3 = theSeries.Points.Last();

                    DataPoint tmpPoint_4 = new DataPoint(tmpPoint_2.XValue - 0.0000000001, -1);
                    DataPoint tmpPoint_5 = new DataPoint(tmpPoint_2.XValue + 0.0000000001, -1);
                    tmpPoint_4.IsEmpty = true;
                    tmpPoint_5.IsEmpty = true;

                    theSeries.Points.Add(tmpPoint_4);
                    theSeries.Points.Add(tmpPoint_2);
                    theSeries.Points.Add(tmpPoint_5);
                }
            }

        }

        /// <summary>
        /// Places one empty point just after the previous last point and one just before the new
        /// point. The empty points cut the FastLine between the two real samples.
        /// </summary>
        private void AddFakePoint(Series theSeries, DataPoint thePoint)
        {
            IsAddFakePoint = true;
            DataPoint tmpPoint1 = new DataPoint(theSeries.Points.Last().XValue + 0.0000000001, -1);
            DataPoint tmpPoint2 = new DataPoint(thePoint.XValue - 0.0000000001, -1);
            tmpPoint1.IsEmpty = true;
            tmpPoint2.IsEmpty = true;

            theSeries.Points.Add(tmpPoint1);
            theSeries.Points.Add(tmpPoint2);
        }

        /// <summary>
        /// Each series is sorted by X only once per instance; later calls skip it. The SNR and
        /// signal getters create those series if needed, while latency is sorted only if it already
        /// exists.
        /// </summary>
        public void SortSeries()
        {
            if (!isSortSNRSeries)
            {
                SnrSeries.Sort(PointSortOrder.Ascending, "X");
                isSortSNRSeries = true;
            }

            if (!isSortSignalSeries)
            {
                SignalSeries.Sort(PointSortOrder.Ascending, "X");
                isSortSignalSeries = true;
            }

            if (_latencyTimeSeries != null && !isSortLatencySeries && LatencySeries.Points != null)
            {
                LatencySeries.Sort(PointSortOrder.Ascending, "X");
                isSortLatencySeries = true;
            }

        }

        /// <summary>
        /// Sorts first, so the latency points are in time order. It then clears and rebuilds every
        /// break-time bar from the main latency series only; points in the sub-device series are
        /// not read.
        /// </summary>
        public void CalBreakTime()
        {
            SortSeries();

            BreaktimeSeries.Points.Clear();

            //Break by ID , for each ip
            foreach (var dList in _initIDSequeceList().Values)
            {
                var stageSeqList = _initStageSeqList(dList);
                _serBreakTime(stageSeqList);

            }

        }

        /// <summary>
        /// Groups the latency points by the ping id stored in LabelToolTip, keeping each group in
        /// series order.
        /// </summary>
        private Dictionary<string, CustomSortableList<DataPoint>> _initIDSequeceList()
        {
            var idSeqList = new Dictionary<string, CustomSortableList<DataPoint>>();
            idSeqList.Clear();
            foreach (DataPoint item in LatencySeries.Points)
            {
                string key = item.LabelToolTip;
                if (!idSeqList.TryGetValue(key, out CustomSortableList<DataPoint> list))
                {
                    list = new CustomSortableList<DataPoint>();
                    idSeqList.Add(key, list);
                }
                list.Add(item);
            }

            return idSeqList;
        }

        /// <summary>
        /// Splits one id's points into stages each time the sequence number restarts. A new stage
        /// begins at the first point, and whenever the previous number minus 50 is greater than the
        /// current one. For example, 120 followed by 3 starts a new stage (70 &gt; 3), but 60
        /// followed by 15 does not (10 &gt; 15 is false). Labels must parse as integers.
        /// </summary>
        private Dictionary<int, CustomSortableList<DataPoint>> _initStageSeqList(CustomSortableList<DataPoint> list)
        {
            int stage = 0;
            int lastNumber = -1;

            var stageSeqList = new Dictionary<int, CustomSortableList<DataPoint>>();
            stageSeqList.Clear();
            foreach (DataPoint item in list)
            {
                if (lastNumber == -1 || lastNumber - 50 > int.Parse(item.Label))
                    stage++;

                lastNumber = int.Parse(item.Label);

                if (!stageSeqList.TryGetValue(stage, out CustomSortableList<DataPoint> list2))
                {
                    list2 = new CustomSortableList<DataPoint>();
                    stageSeqList.Add(stage, list2);
                }

                list2.Add(item);
            }

            return stageSeqList;
        }

        /// <summary>
        /// Within each stage, sorted by sequence label, a run of red timeout points starts at the
        /// point just before the first red one. The run ends at the next point that is not red, and
        /// that point becomes lastPoint. For example, sequences 1 ok, 2 red, 3 red, 4 ok give start
        /// 1, last 4 and 2 packets lost. A run still open at the end of the stage adds no bar, and
        /// the loop starts at index 1, so a red first point is not counted.
        /// </summary>
        private void _serBreakTime( Dictionary<int, CustomSortableList<DataPoint>> stageSeqList)
        {
            
            foreach (var specList in stageSeqList.Values)
            {
                int packetLost = 0;
                DataPoint startPoint = null;
                DataPoint lastPoint = null;
                specList.Sort("Label", ListSortDirection.Ascending);
                for (int k = 1; k < specList.Count; k++)
                {
                    //regular break time
                    if (specList[k].Color == Color.Red)
                    {
                        if (startPoint == null && k - 1 >= 0)
                        {
                            startPoint = specList[k - 1];
                        }

                        packetLost += 1;
                    }
                    else
                    {
                        if (startPoint != null)
                        {
                            lastPoint = specList[k];
                            TryAddEventToSeries(startPoint, lastPoint, packetLost);

                            startPoint = null;
                            lastPoint = null;
                            packetLost = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Goes through the property getters, so asking for a type creates its series if needed.
        /// DISCONNECT and NONE are not handled here and return null.
        /// </summary>
        public Series GetSeries(SERIES_DATA_TYPE type)
        {
            switch (type)
            {
                case SERIES_DATA_TYPE.SNR:
                    return SnrSeries;
                case SERIES_DATA_TYPE.SIGNAL_STRANGTH:
                    return SignalSeries;
                case SERIES_DATA_TYPE.ROAMING:
                    return RoamingSeries;
                case SERIES_DATA_TYPE.ASSOCIATION:
                    return AssociationSeries;
                case SERIES_DATA_TYPE.IPERF_BANDWIDTH:
                    return IperBandwitdhSeries;
                case SERIES_DATA_TYPE.LATENCY:
                    return LatencySeries;
                case SERIES_DATA_TYPE.BREAKTIME:
                    return BreaktimeSeries;
                default:
                    return null;
            }
        }

       

    }
}
