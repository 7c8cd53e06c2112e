// Stand-in for the .NET Framework Chart control (System.Windows.Forms.DataVisualization), whose Mono copy does not
// work: chart areas, their cursors and positions.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        protected override void InsertItem(int index, ChartArea item)
        {
            item.Chart = Chart;
            base.InsertItem(index, item);
        }
    }

    /// <summary>Position of an element in percent of its container.</summary>
    public class ElementPosition
    {
        internal ChartArea Area;
        private float _height;

        public bool Auto { get; set; } = true;

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height
        {
            get { return _height; }
            set { _height = value; Area?.Chart?.Invalidate(); }
        }

        internal RectangleF Of(RectangleF r)
        {
            return new RectangleF(r.X + r.Width * X / 100, r.Y + r.Height * Y / 100, r.Width * Width / 100, r.Height * Height / 100);
        }
    }

    /// <summary>The cursor line of an axis, placed by code or by a click.</summary>
    public class Cursor
    {
        private readonly ChartArea _area;

        internal Cursor(ChartArea area)
        {
            _area = area;
        }

        internal double Position = double.NaN;

        public DateTimeIntervalType IntervalType { get; set; }

        public DateTimeIntervalType IntervalOffsetType { get; set; }

        public bool IsUserEnabled { get; set; }

        public bool IsUserSelectionEnabled { get; set; }

        public bool AutoScroll { get; set; } = true;

        public Color LineColor { get; set; } = Color.Red;

        public Color SelectionColor { get; set; } = Color.LightGray;

        public void SetCursorPosition(double newPosition)
        {
            Position = newPosition;
            _area.Chart?.Invalidate();
        }
    }

    /// <summary>A plotting area with four axes; series name it by its Name.</summary>
    public class ChartArea : ChartNamedElement
    {
        private bool _visible = true;

        public ChartArea()
        {
            AxisX = new Axis(this, false, false);
            AxisY = new Axis(this, true, false);
            AxisX2 = new Axis(this, false, true);
            AxisY2 = new Axis(this, true, true);
            CursorX = new Cursor(this);
            CursorY = new Cursor(this);
            Position = new ElementPosition { Area = this };
        }

        internal Chart Chart;

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        public Axis AxisX2 { get; private set; }

        public Axis AxisY2 { get; private set; }

        public Cursor CursorX { get; private set; }

        public Cursor CursorY { get; private set; }

        public ElementPosition Position { get; private set; }

        public ElementPosition InnerPlotPosition { get; private set; } = new ElementPosition();

        public AreaAlignmentOrientations AlignmentOrientation { get; set; } = AreaAlignmentOrientations.Vertical;

        public Color BackColor { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Black;

        public Color ShadowColor { get; set; } = Color.FromArgb(128, 0, 0, 0);

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Chart?.Invalidate(); }
        }

        /// <summary>The series drawn in this area: those naming it, and those naming no area when it is the first.</summary>
        internal List<Series> AreaSeries(bool enabledOnly)
        {
            List<Series> list = new List<Series>();
            if (Chart == null)
            {
                return list;
            }
            for (int i = 0; i < Chart.Series.Count; i++)
            {
                Series s = Chart.Series[i];
                if ((s.Enabled || !enabledOnly) && (s.ChartArea == Name || (s.ChartArea.Length == 0 && Chart.ChartAreas.IndexOf(this) == 0)))
                {
                    list.Add(s);
                }
            }
            return list;
        }

        /// <summary>The area's rectangle in the chart: its Position, or an equal share of the height when automatic.</summary>
        internal RectangleF AreaRect()
        {
            RectangleF client = Chart == null ? RectangleF.Empty : (RectangleF)Chart.ClientRectangle;
            if (!Position.Auto)
            {
                return Position.Of(client);
            }
            List<ChartArea> shown = Chart.ChartAreas.Where(a => a.Visible).ToList();
            float h = client.Height / Math.Max(1, shown.Count);
            return new RectangleF(client.X, client.Y + h * Math.Max(0, shown.IndexOf(this)), client.Width, h);
        }

        /// <summary>The plot rectangle inside the area, in chart pixels.</summary>
        internal RectangleF PlotRect()
        {
            RectangleF a = AreaRect();
            if (!InnerPlotPosition.Auto)
            {
                return InnerPlotPosition.Of(a);
            }
            return RectangleF.FromLTRB(a.Left + 50, a.Top + 8, a.Right - 50, a.Bottom - 36);
        }
    }
}
