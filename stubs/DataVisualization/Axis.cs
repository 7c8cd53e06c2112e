// Stand-in for the .NET Framework Chart control (System.Windows.Forms.DataVisualization), whose Mono copy does not
// work: axes, their view (zoom), grids, labels and strip lines.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// The axes in this stub work out their own range, zoom view, pixel mapping and label step from
    /// the data of the series on them. The style classes (LabelStyle, Grid, TickMark,
    /// AxisScrollBar) only store their values, and setting one does not repaint the chart, whereas
    /// the Chart control repaints after such a change.
    /// </summary>
    public class LabelStyle
    {
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8F);

        public bool TruncatedLabels { get; set; }

        public string Format { get; set; } = string.Empty;

        public Color ForeColor { get; set; } = Color.Black;
    }

    /// <summary>Grid lines; an Interval of 0 or NaN follows the axis labels.</summary>
    public class Grid
    {
        public bool Enabled { get; set; } = true;

        public double Interval { get; set; } = double.NaN;

        public double IntervalOffset { get; set; } = double.NaN;

        public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.NotSet;

        public DateTimeIntervalType IntervalOffsetType { get; set; } = DateTimeIntervalType.NotSet;

        public Color LineColor { get; set; } = Color.Black;

        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

        public int LineWidth { get; set; } = 1;
    }

    public class TickMark : Grid
    {
        public TickMarkStyle TickMarkStyle { get; set; } = TickMarkStyle.OutsideArea;
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;

        public Color ButtonColor { get; set; } = Color.Empty;

        public Color LineColor { get; set; } = Color.Empty;

        public double Size { get; set; } = 14;

        public ScrollBarButtonStyles ButtonStyle { get; set; } = ScrollBarButtonStyles.All;
    }

    /// <summary>A strip across the plot from IntervalOffset, StripWidth wide, with a text.</summary>
    public class StripLine
    {
        internal Axis Axis;
        private double _intervalOffset;

        public double IntervalOffset
        {
            get { return _intervalOffset; }
            // Of the strip line's properties, only IntervalOffset repaints the chart in this stub.
            // The Chart control repaints when any strip line property changes, so in this stub a
            // change to the width, colours or text shows only at the next paint from some other
            // cause.
            set { _intervalOffset = value; Axis?.Area.Chart?.Invalidate(); }
        }

        public double StripWidth { get; set; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color BackSecondaryColor { get; set; } = Color.Empty;

        public ChartImageAlignmentStyle BackImageAlignment { get; set; }

        public Color BackImageTransparentColor { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Empty;

        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

        public int BorderWidth { get; set; } = 1;

        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8F);

        public Color ForeColor { get; set; } = Color.Black;

        public string Text { get; set; } = string.Empty;

        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Near;
    }

    public class StripLinesCollection : Collection<StripLine>
    {
        internal Axis Axis;

        protected override void InsertItem(int index, StripLine item)
        {
            item.Axis = Axis;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The visible part of an axis: the whole data range, or a zoomed view with saved states to go back to.</summary>
    public class AxisScaleView
    {
        private readonly Axis _axis;
        private readonly List<Tuple<double, double, DateTimeIntervalType>> _states = new List<Tuple<double, double, DateTimeIntervalType>>();
        private double _position = double.NaN;
        private double _size = double.NaN;

        internal AxisScaleView(Axis axis)
        {
            _axis = axis;
        }

        public bool Zoomable { get; set; } = true;

        public double MinSize { get; set; } = double.NaN;

        public DateTimeIntervalType MinSizeType { get; set; } = DateTimeIntervalType.Auto;

        public DateTimeIntervalType SizeType { get; set; } = DateTimeIntervalType.Auto;

        public double SmallScrollMinSize { get; set; } = 1;

        public DateTimeIntervalType SmallScrollMinSizeType { get; set; } = DateTimeIntervalType.Auto;

        public DateTimeIntervalType SmallScrollSizeType { get; set; } = DateTimeIntervalType.Auto;

        public bool IsZoomed
        {
            get { return !double.IsNaN(_size) && _size != 0 && !double.IsNaN(_position); }
        }

        public double ViewMinimum
        {
            get
            {
                double min, max;
                _axis.GetRange(out min, out max);
                return IsZoomed ? Math.Min(Math.Max(_position, min), max) : min;
            }
        }

        public double ViewMaximum
        {
            get
            {
                double min, max;
                _axis.GetRange(out min, out max);
                return IsZoomed ? Math.Min(Math.Max(_position + Axis.ToAxisUnits(_size, SizeType), min), max) : max;
            }
        }

        public void Zoom(double viewStart, double viewEnd)
        {
            Zoom(viewStart, viewEnd - viewStart, DateTimeIntervalType.Number, false);
        }

        public void Zoom(double viewPosition, double viewSize, DateTimeIntervalType viewSizeType, bool saveState)
        {
            if (saveState)
            {
                _states.Add(Tuple.Create(_position, _size, SizeType));
            }
            _position = viewPosition;
            _size = viewSize;
            SizeType = viewSizeType;
            _axis.Area.Chart?.Invalidate();
        }

        /// <summary>Goes back the given number of saved views (0: to the first); with none saved, shows the whole axis.</summary>
        public void ZoomReset(int numberOfViews)
        {
            if (numberOfViews < 0)
            {
                throw new ArgumentOutOfRangeException("numberOfViews");
            }
            if (_states.Count > 0)
            {
                int index = numberOfViews > 0 ? Math.Max(0, _states.Count - numberOfViews) : 0;
                _position = _states[index].Item1;
                _size = _states[index].Item2;
                SizeType = _states[index].Item3;
                _states.RemoveRange(index, _states.Count - index);
            }
            else
            {
                _position = double.NaN;
                _size = double.NaN;
            }
            _axis.Area.Chart?.Invalidate();
        }
    }

    /// <summary>An axis of a chart area. Unset Minimum/Maximum come from the data of the series on it.</summary>
    public class Axis
    {
        private double _minimum = double.NaN;
        private double _maximum = double.NaN;

        internal Axis(ChartArea area, bool vertical, bool secondary)
        {
            Area = area;
            Vertical = vertical;
            Secondary = secondary;
            ScaleView = new AxisScaleView(this);
            StripLines = new StripLinesCollection { Axis = this };
        }

        internal readonly ChartArea Area;
        internal readonly bool Vertical;
        internal readonly bool Secondary;

        public AxisEnabled Enabled { get; set; }

        public double Interval { get; set; }

        public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;

        public DateTimeIntervalType IntervalOffsetType { get; set; } = DateTimeIntervalType.Auto;

        public IntervalAutoMode IntervalAutoMode { get; set; }

        public bool IsStartedFromZero { get; set; } = true;

        public bool IsLabelAutoFit { get; set; } = true;

        public bool IsMarksNextToAxis { get; set; } = true;

        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }

        public LabelStyle LabelStyle { get; private set; } = new LabelStyle();

        public Color LineColor { get; set; } = Color.Black;

        public Grid MajorGrid { get; private set; } = new Grid();

        public Grid MinorGrid { get; private set; } = new Grid { Enabled = false };

        public TickMark MajorTickMark { get; private set; } = new TickMark();

        public TickMark MinorTickMark { get; private set; } = new TickMark { Enabled = false };

        public AxisScaleView ScaleView { get; private set; }

        public AxisScrollBar ScrollBar { get; private set; } = new AxisScrollBar();

        public StripLinesCollection StripLines { get; private set; }

        public string Title { get; set; } = string.Empty;

        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;

        public Font TitleFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8F);

        public Color TitleForeColor { get; set; } = Color.Black;

        public double Minimum
        {
            get { double min, max; GetRange(out min, out max); return min; }
            // Setting Minimum or Maximum here does not repaint the chart, unlike the Chart
            // control, which repaints after such a change.
            set { _minimum = value; }
        }

        public double Maximum
        {
            get { double min, max; GetRange(out min, out max); return max; }
            set { _maximum = value; }
        }

        /// <summary>The axis value at a pixel position of the chart (X for horizontal axes, Y for vertical ones).</summary>
        public double PixelPositionToValue(double position)
        {
            RectangleF r;
            double min, max;
            GetView(out r, out min, out max);
            return Vertical ? min + (r.Bottom - position) / r.Height * (max - min) : min + (position - r.Left) / r.Width * (max - min);
        }

        internal float ValueToPixel(double value)
        {
            RectangleF r;
            double min, max;
            GetView(out r, out min, out max);
            double p = Vertical ? r.Bottom - (value - min) / (max - min) * r.Height : r.Left + (value - min) / (max - min) * r.Width;
            return (float)Math.Max(-1e5, Math.Min(1e5, p));
        }

        /// <summary>While frozen (one paint or hit test), the plot rectangle and view are taken once, not per point.</summary>
        internal void Freeze(bool frozen)
        {
            _frozen = false;
            if (frozen)
            {
                GetView(out _frozenPlot, out _frozenMin, out _frozenMax);
                _frozen = true;
            }
        }

        private bool _frozen;
        private RectangleF _frozenPlot;
        private double _frozenMin, _frozenMax;

        private void GetView(out RectangleF plot, out double min, out double max)
        {
            if (_frozen)
            {
                plot = _frozenPlot;
                min = _frozenMin;
                max = _frozenMax;
                return;
            }
            plot = Area.PlotRect();
            min = ScaleView.ViewMinimum;
            max = ScaleView.ViewMaximum;
        }

        /// <summary>The series plotted against this axis; X axes take all of the area's, Y axes those of their type.</summary>
        internal IEnumerable<Series> AxisSeries(bool enabledOnly)
        {
            return Area.AreaSeries(enabledOnly).Where(s => Vertical ? (s.YAxisType == AxisType.Secondary) == Secondary : !Secondary);
        }

        internal bool IsDate()
        {
            return !Vertical && AxisSeries(false).Any(s => s.XValueType == ChartValueType.Time);
        }

        internal void GetRange(out double min, out double max)
        {
            if (!double.IsNaN(_minimum) && !double.IsNaN(_maximum))
            {
                min = _minimum;
                max = Math.Max(_maximum, _minimum + 1e-9);
                return;
            }
            double dataMin = double.MaxValue, dataMax = double.MinValue;
            foreach (Series s in AxisSeries(true))
            {
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (p == null || p.IsEmpty)
                    {
                        continue;
                    }
                    IEnumerable<double> values = !Vertical ? new[] { p.XValue } : s.ChartType == SeriesChartType.Stock ? p.YValues : p.YValues.Take(1);
                    foreach (double v in values)
                    {
                        dataMin = Math.Min(dataMin, v);
                        dataMax = Math.Max(dataMax, v);
                    }
                }
            }
            if (dataMin > dataMax)
            {
                dataMin = 0;
                dataMax = Vertical ? 100 : 1;
            }
            if (Vertical && IsStartedFromZero)
            {
                dataMin = Math.Min(dataMin, 0);
                dataMax = Math.Max(dataMax, 0);
            }
            if (dataMin == dataMax)
            {
                dataMin -= 1;
                dataMax += 1;
            }
            if (Vertical)
            {
                double step = Interval > 0 ? Interval : NiceStep(dataMax - dataMin, false);
                dataMin = Math.Floor(dataMin / step) * step;
                dataMax = Math.Ceiling(dataMax / step) * step;
            }
            min = double.IsNaN(_minimum) ? dataMin : _minimum;
            max = double.IsNaN(_maximum) ? dataMax : _maximum;
            if (max <= min)
            {
                max = min + 1;
            }
        }

        /// <summary>Distance between labels: the Interval (in IntervalType units), or a round step giving a few labels.</summary>
        internal double LabelStep(double min, double max)
        {
            bool date = IsDate();
            if (Interval > 0)
            {
                double step = date ? ToAxisUnits(Interval, IntervalType) : Interval;
                if ((max - min) / step <= 100)
                {
                    return step;
                }
            }
            return NiceStep(max - min, date);
        }

        internal static double NiceStep(double span, bool date)
        {
            if (date)
            {
                double seconds = span * 86400;
                foreach (double c in new[] { 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 21600, 43200, 86400 })
                {
                    if (seconds / c <= 8 + 1e-6)
                    {
                        return c / 86400;
                    }
                }
                return Math.Ceiling(span / 8);
            }
            // The step aims at about eight labels for the value span alone, so resizing the chart
            // never changes it. The Chart control's automatic interval also depends on the axis
            // length in pixels. For example, a span of 130 gives raw 16.25 and magnitude 10, so
            // the step is 20.
            double raw = span / 8;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double m in new[] { 1.0, 2, 5, 10 })
            {
                if (m * magnitude >= raw)
                {
                    return m * magnitude;
                }
            }
            return 10 * magnitude;
        }

        /// <summary>A length given in interval units, in axis units (days for date and time axes).</summary>
        internal static double ToAxisUnits(double value, DateTimeIntervalType type)
        {
            switch (type)
            {
                case DateTimeIntervalType.Milliseconds: return value / 86400000;
                case DateTimeIntervalType.Seconds: return value / 86400;
                case DateTimeIntervalType.Minutes: return value / 1440;
                case DateTimeIntervalType.Hours: return value / 24;
                case DateTimeIntervalType.Weeks: return value * 7;
                // Months count as a fixed 30 days and years as 365 days. The Chart control steps
                // through calendar months and years, so here month and year intervals and zoom
                // sizes drift from calendar boundaries.
                case DateTimeIntervalType.Months: return value * 30;
                case DateTimeIntervalType.Years: return value * 365;
                default: return value;
            }
        }

        internal string FormatLabel(double value, bool date)
        {
            if (date)
            {
                try
                {
                    return DateTime.FromOADate(value).ToString(LabelStyle.Format.Length > 0 ? LabelStyle.Format : "HH:mm:ss");
                }
                catch (ArgumentException)
                {
                    return string.Empty;
                }
            }
            return Math.Round(value, 10).ToString(LabelStyle.Format);
        }
    }
}
