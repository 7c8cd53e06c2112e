/*
 * Builds and keeps the chart series for one chart line: an SNR line and a signal line drawn as
 * fast lines, plus point series that mark roaming, association and disconnect events. Each series
 * is created the first time its property is read, through GetOrAddSeries, and the result is stored
 * back in its field. Samples arrive through TryAddPointToSeries and events through
 * TryAddEventToSeries. Time gaps and disconnect samples are turned into empty placeholder points
 * so the drawn line breaks. Delete(passTime) trims old points from the front of each series, so it
 * needs the points in ascending X order.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace Transformer.View.WinForm.WinChart
{
    public class LineSeries
    {
        /// <summary>
        /// The numeric order matters: GetOrAddSeries treats values below 2 (SNR and
        /// SIGNAL_STRANGTH) as line data and all higher values as event markers.
        /// </summary>
        public enum SERIES_DATA_TYPE
        {
            SNR, SIGNAL_STRANGTH, ROAMING, DISCONNECT, ASSOCIATION

        }

        private Series _snrSeries = null;
        private Series _signalSeries = null;
        private Series _roamingSeries = null;
        private Series _disconnectSeries = null;
        private Series _associationSeries = null;
        /// <summary>
        /// Color.Empty means no color has been chosen yet; NewDataSeries then picks one and stores
        /// it here, so the SNR and signal lines end up sharing it.
        /// </summary>
        private Color _lineColor = Color.Empty;

        private String name = String.Empty;
        private String _legendName = String.Empty;
        private Boolean isEnableLegend = true;
        /// <summary>
        /// Set by the first SortSeries call and never cleared here, so the SNR series is sorted at
        /// most once per instance.
        /// </summary>
        private Boolean isSortSNRSeries = false;
        /// <summary>
        /// Set to true whenever AddFakePoint inserts placeholder points.
        /// </summary>
        private Boolean isAddFakePoint = false;
        private int lineIndex = 0;

        public LineSeries(int index)
        {
            lineIndex = index;
        }

        /// <summary>
        /// Disposes any series that exist but leaves the fields pointing at them. Clearing
        /// LegendName goes through the SnrSeries and SignalSeries getters, which create those two
        /// series if they are still null.
        /// </summary>
        public void Delete()
        {
            if (_snrSeries != null) { _snrSeries.Dispose(); }
            if (_signalSeries != null) { _signalSeries.Dispose(); }
            if (_roamingSeries != null) { _roamingSeries.Dispose(); }
            if (_disconnectSeries != null) { _disconnectSeries.Dispose(); }
            if (_associationSeries != null) { _associationSeries.Dispose(); }

            Name = String.Empty;
            LegendName = String.Empty;
        }

        /// <summary>
        /// Drops points older than passTime from every series except the signal series.
        /// </summary>
        public void Delete(Double passTime)
        {
            DeleteSeriesPoint(_snrSeries, passTime);
            DeleteSeriesPoint(_associationSeries, passTime);
            DeleteSeriesPoint(_roamingSeries, passTime);
            DeleteSeriesPoint(_disconnectSeries, passTime);
        }

        /// <summary>
        /// Walks from the front and stops at the first point whose X is at least time, so it only
        /// works if the points are sorted by X. After RemoveAt, s-- makes the loop check the same
        /// index again, which now holds the next point. Example: X values 1, 2, 5 with time 3
        /// remove 1 and 2, then stop at 5.
        /// </summary>
        private void DeleteSeriesPoint(Series theSeries, Double time)
        {
            if (theSeries == null || theSeries.Points.Count <= 0) { return; }
            try
            {
                for (int s = 0; s < theSeries.Points.Count; s++)
                {
                    if (theSeries.Points[s].XValue < time)
                    {
                        theSeries.Points.RemoveAt(s); s--;
                    }
                    else { break; }
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Console.WriteLine("{0} Exception caught.", ex);
            }
        }


        /// <summary>
        /// Each series getter creates its series on first read and stores it in the backing field,
        /// so later reads return the same object.
        /// </summary>
        public Series SnrSeries
        {
            get { return _snrSeries = GetOrAddSeries(_snrSeries, SERIES_DATA_TYPE.SNR); }
            set { _snrSeries = value; }
        }

        public Series SignalSeries
        {
            get { return _signalSeries = GetOrAddSeries(_signalSeries, SERIES_DATA_TYPE.SIGNAL_STRANGTH); }
            set { _signalSeries = value; }
        }

        public Series RoamingSeries
        {
            get { return _roamingSeries = GetOrAddSeries(_roamingSeries, SERIES_DATA_TYPE.ROAMING); }
            set { _roamingSeries = value; }
        }

        public Series DisconnectSeries
        {
            get { return _disconnectSeries = GetOrAddSeries(_disconnectSeries, SERIES_DATA_TYPE.DISCONNECT); }
            set { _disconnectSeries = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public Series AssociationSeries
        {
            get { return _associationSeries = GetOrAddSeries(_associationSeries, SERIES_DATA_TYPE.ASSOCIATION); }
            set { _associationSeries = value; }
        }

        public Color LineColor
        {
            get { return this._lineColor; }
            set { _lineColor = value; }
        }

        /// <summary>
        /// Setting the legend name also writes it as the legend text of the SNR and signal series,
        /// creating them if needed.
        /// </summary>
        public String LegendName
        {
            get
            {
                return _legendName;
            }
            set
            {
                SnrSeries.LegendText = value;
                SignalSeries.LegendText = value;
                _legendName = value;
            }
        }

        public Boolean IsAddFakePoint
        {
            get { return isAddFakePoint; }
            set { isAddFakePoint = value; }
        }

        /// <summary>
        /// Returns an existing series unchanged. A new series is a line for SNR and SIGNAL_STRANGTH
        /// and a marker series for the other types.
        /// </summary>
        private Series GetOrAddSeries(Series theSeries, SERIES_DATA_TYPE type)
        {
            if (theSeries != null) { return theSeries; }
            if ((int)type < 2) { return NewDataSeries(theSeries); }
            return NewEventSeries(theSeries, type);
        }

        /// <summary>
        /// The theSeries argument is always replaced. The new series is named after this
        /// LineSeries.
        /// </summary>
        private Series NewDataSeries(Series theSeries)
        {
            theSeries = new Series()
            {
                BorderWidth = 2,
                ChartType = SeriesChartType.FastLine,
                XValueType = ChartValueType.Time,
                Name = Name
            };

            // Random components fall in 1..254, and the loop rejects a color only when all three
            // exceed 192, which are colors too pale to read. Example: (200, 210, 100) is kept
            // because blue is 100, while (200, 210, 230) is drawn again. Seeding from the hash
            // code makes the pick vary between series.
            if (LineColor == Color.Empty)
            {
                var rnd = new Random(theSeries.GetHashCode());
                do { LineColor = Color.FromArgb(rnd.Next(1, 255), rnd.Next(1, 255), rnd.Next(1, 255)); }
                while (LineColor.R > 192 && LineColor.G > 192 && LineColor.B > 192);
            }
            theSeries.Color = LineColor;
            theSeries.IsVisibleInLegend = isEnableLegend;

            return theSeries;
        }

        /// <summary>
        /// Roaming is switched to a Stock chart so each point can carry four Y values. Each event
        /// type gets its own marker shape, color and legend label, and that label is also used as
        /// the series Name.
        /// </summary>
        private Series NewEventSeries(Series theSeries, SERIES_DATA_TYPE type)
        {
            var borderColor = Color.Empty;
            var legenName = "None";

            theSeries = new Series()
            {
                ChartType = SeriesChartType.FastPoint,
                XValueType = ChartValueType.Time,
                MarkerSize = 8,
                MarkerBorderColor = Color.DarkBlue,
                MarkerBorderWidth = 1
            };

            switch (type)
            {
                case SERIES_DATA_TYPE.ROAMING:
                    theSeries.ChartType = SeriesChartType.Stock;
                    theSeries.MarkerStyle = MarkerStyle.Square;
                    legenName = "Roaming";
                    borderColor = Color.Black;
                    break;

                case SERIES_DATA_TYPE.ASSOCIATION:
                    theSeries.MarkerStyle = MarkerStyle.Circle;
                    legenName = "Association";
                    borderColor = Color.LightBlue;
                    break;

                case SERIES_DATA_TYPE.DISCONNECT:
                    theSeries.MarkerStyle = MarkerStyle.Cross;
                    legenName = "Disconnect";
                    borderColor = Color.DarkBlue;
                    break;
                default:
                    legenName = "None";
                    borderColor = Color.Black;
                    break;
            }

            theSeries.LegendText = legenName;
            theSeries.Name = legenName;
            theSeries.IsVisibleInLegend = true;
            theSeries.Color = borderColor;

            return theSeries;
        }

        /// <summary>
        /// thePoint is used only by the association and disconnect cases; SNR and SIGNAL_STRANGTH
        /// add nothing. Double.Parse throws if a roaming value is not numeric.
        /// </summary>
        public void TryAddEventToSeries(SERIES_DATA_TYPE type, double timestamp, String snrNewValue, String snrOldValue)
        {
            var thePoint = new DataPoint(timestamp, snrNewValue);
            switch (type)
            {
                case SERIES_DATA_TYPE.ROAMING:

                    // Stock Y values are high, low, open, close. Example: new 30 and old 20 give
                    // up {30,20,30,20} and down {20,20,20,20}, so two markers share the same
                    // timestamp.
                    var upPoint = new DataPoint(timestamp, new double[] { Double.Parse(snrNewValue), Double.Parse(snrOldValue), Double.Parse(snrNewValue), Double.Parse(snrOldValue) });
                    var downPoint = new DataPoint(timestamp, new double[] { Double.Parse(snrOldValue), Double.Parse(snrOldValue), Double.Parse(snrOldValue), Double.Parse(snrOldValue) });

                    upPoint.MarkerColor = Color.ForestGreen;
                    downPoint.MarkerColor = Color.OrangeRed;

                    upPoint.BorderDashStyle = ChartDashStyle.Dash;
                    upPoint.BorderWidth = 2;
                    upPoint.BorderColor = Color.LightGoldenrodYellow;

                    RoamingSeries.Points.Add(upPoint);
                    RoamingSeries.Points.Add(downPoint);
                    break;

                case SERIES_DATA_TYPE.ASSOCIATION:
                    thePoint.ToolTip = "Association";
                    AssociationSeries.Points.Add(thePoint);
                    break;

                case SERIES_DATA_TYPE.DISCONNECT:
                    thePoint.ToolTip = "Disconnect";
                    DisconnectSeries.Points.Add(thePoint);
                    break;
            }
        }

        /// <summary>
        /// An SNR value of exactly 100 is handled as a disconnect sample and not plotted at 100.
        /// Int32.Parse throws on non-integer text.
        /// </summary>
        public void TryAddPointToSeries(Double timestamp, String snrValue, String signalStrengthValue)
        {
            if (Int32.Parse(snrValue) == 100)
            {
                MarkDisconnectPoint(SnrSeries, timestamp, snrValue);
            }
            else
            {
                CheckLastPoint(SnrSeries, timestamp, snrValue);
            }
        }

        /// <summary>
        /// AddFakePoint must run before the new point is appended, since it reads the current last
        /// point. Example: last X 10.0 and new X 10.00003 differ by 0.00003, which exceeds 0.00002,
        /// so a break is inserted.
        /// </summary>
        private void CheckLastPoint(Series theSeries, Double timestamp, String value)
        {
            var thePoint = new DataPoint(timestamp, value);

            if (theSeries.Points.Count > 0)
            {
                if (thePoint.XValue - theSeries.Points.Last().XValue > 0.00002)
                {
                    AddFakePoint(theSeries, thePoint);
                }
            }

            theSeries.Points.Add(thePoint);
        }

        /// <summary>
        /// With an empty series nothing is added and the sample is dropped. Otherwise the copy
        /// takes the last point's Y values, so the disconnect sits at the last known SNR level, and
        /// a disconnect event is recorded at that level.
        /// </summary>
        private void MarkDisconnectPoint(Series theSeries, Double timestamp, String value)
        {
            var thePoint = new DataPoint(timestamp, value);

            if (theSeries.Points.Count > 0)
            {
                var lastPoint = theSeries.Points.Last();
                if (lastPoint != null)
                {
                    var marked = thePoint.Clone();

                    marked.YValues = lastPoint.YValues;
                    TryAddEventToSeries(SERIES_DATA_TYPE.DISCONNECT, timestamp, marked.YValues[0] + "", "");

                    theSeries.Points.Add(marked);
                    // Here the marked point is already last, so both placeholders fall within
                    // 1e-10 of it on either side.
                    AddFakePoint(theSeries, marked);
                }
            }
        }

        /// <summary>
        /// Adds two empty points, one just after the current last point and one just before
        /// thePoint. Marked IsEmpty, they act as gaps and are not real -1 readings, so the line is
        /// not joined across them.
        /// </summary>
        private void AddFakePoint(Series theSeries, DataPoint thePoint)
        {
            IsAddFakePoint = true;

            var point = theSeries.Points.Last();
            var addPoint = new DataPoint(point.XValue + 0.0000000001, -1);
            var nextPoint = new DataPoint(thePoint.XValue - 0.0000000001, -1);

            addPoint.IsEmpty = true;
            nextPoint.IsEmpty = true;
            theSeries.Points.Add(addPoint);
            theSeries.Points.Add(nextPoint);
        }

        /// <summary>
        /// Sorts the SNR points by X once; points added after the first call are not re-sorted by
        /// later calls.
        /// </summary>
        public void SortSeries()
        {
            if (!isSortSNRSeries)
            {
                SnrSeries.Sort(PointSortOrder.Ascending, "X");
                isSortSNRSeries = true;
            }
        }

        /// <summary>
        /// DISCONNECT has no case here and, like any other unmatched value, returns null.
        /// </summary>
        public Series GetSeries(SERIES_DATA_TYPE type)
        {
            switch (type)
            {
                case SERIES_DATA_TYPE.SNR: return SnrSeries;
                case SERIES_DATA_TYPE.SIGNAL_STRANGTH: return SignalSeries;
                case SERIES_DATA_TYPE.ROAMING: return RoamingSeries;
                case SERIES_DATA_TYPE.ASSOCIATION: return AssociationSeries;
            }

            return null;
        }
    }
}
