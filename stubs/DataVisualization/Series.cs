// Stand-in for the .NET Framework Chart control (System.Windows.Forms.DataVisualization), whose Mono copy does not
// work: series, data points and the named collections that hold the chart's elements.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;

    /// <summary>A chart element known by name in its collection.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = string.Empty;
    }

    /// <summary>Elements with unique names: an unnamed element gets the next free name, a taken name throws.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        internal Chart Chart;

        public T this[string name]
        {
            get
            {
                T item = FindByName(name);
                if (item == null)
                {
                    throw new ArgumentException(string.Format("A chart element with the name '{0}' could not be found in the '{1}'.", name, GetType().Name));
                }
                return item;
            }
        }

        public T FindByName(string name)
        {
            return Items.FirstOrDefault(i => i.Name == name);
        }

        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = Count + 1;
                while (FindByName(typeof(T).Name + n) != null)
                {
                    n++;
                }
                item.Name = typeof(T).Name + n;
            }
            else if (FindByName(item.Name) != null)
            {
                throw new ArgumentException(string.Format("A chart element with the name '{0}' already exists in the '{1}'.", item.Name, GetType().Name));
            }
            base.InsertItem(index, item);
            Chart?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Chart?.Invalidate();
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
    }

    /// <summary>One point: an X value and its Y values; what it does not set itself comes from its series.</summary>
    public class DataPoint
    {
        internal Series Series;
        private Color? _color, _labelBackColor;
        private int? _markerSize, _borderWidth;
        private ChartDashStyle? _borderDashStyle;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public DataPoint(double xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        /// <summary>Y values given as text, separated by commas.</summary>
        public DataPoint(double xValue, string yValues)
        {
            XValue = xValue;
            YValues = yValues.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        public double XValue { get; set; }

        public double[] YValues { get; set; }

        public bool IsEmpty { get; set; }

        public object Tag { get; set; }

        public string Label { get; set; } = string.Empty;

        public string LabelToolTip { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;

        /// <summary>
        /// MarkerColor, BorderColor, Label and the tooltips are read only from the point here,
        /// unlike the .NET Chart, where a point that does not set them shows its series' values.
        /// </summary>
        public Color MarkerColor { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Empty;

        public Color Color
        {
            get { return _color ?? (Series != null ? Series.Color : Color.Empty); }
            set { _color = value; }
        }

        public Color LabelBackColor
        {
            get { return _labelBackColor ?? (Series != null ? Series.LabelBackColor : Color.Empty); }
            set { _labelBackColor = value; }
        }

        public int MarkerSize
        {
            get { return _markerSize ?? (Series != null ? Series.MarkerSize : 5); }
            set { _markerSize = value; }
        }

        public int BorderWidth
        {
            get { return _borderWidth ?? (Series != null ? Series.BorderWidth : 1); }
            set { _borderWidth = value; }
        }

        public ChartDashStyle BorderDashStyle
        {
            get { return _borderDashStyle ?? (Series != null ? Series.BorderDashStyle : ChartDashStyle.Solid); }
            set { _borderDashStyle = value; }
        }

        public DataPoint Clone()
        {
            DataPoint copy = (DataPoint)MemberwiseClone();
            copy.YValues = (double[])YValues.Clone();
            copy.Series = null;
            return copy;
        }

        /// <summary>The value named "X", "Y" (first Y value) or "Y2".."Yn".</summary>
        internal double GetValueByName(string valueName)
        {
            string name = valueName.Trim().ToUpperInvariant();
            if (name == "X")
            {
                return XValue;
            }
            if (name == "Y")
            {
                return YValues[0];
            }
            int index;
            if (name.StartsWith("Y") && int.TryParse(name.Substring(1), out index) && index >= 1 && index <= YValues.Length)
            {
                return YValues[index - 1];
            }
            throw new ArgumentException("Value name '" + valueName + "' is not valid.", "valueName");
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;

        internal DataPointCollection(Series series)
        {
            _series = series;
        }

        /// <summary>The first point whose named value equals the given value, or null.</summary>
        public DataPoint FindByValue(double valueToFind, string useValue)
        {
            return Items.FirstOrDefault(p => p.GetValueByName(useValue) == valueToFind);
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.Series = _series;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, DataPoint item)
        {
            item.Series = _series;
            base.SetItem(index, item);
        }

        internal void Reorder(IEnumerable<DataPoint> points)
        {
            List<DataPoint> list = points.ToList();
            Items.Clear();
            list.ForEach(Items.Add);
        }
    }

    /// <summary>A series of points drawn in one chart area.</summary>
    public class Series : ChartNamedElement, IDisposable
    {
        private static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8F);

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public DataPointCollection Points { get; private set; }

        public string ChartArea { get; set; } = string.Empty;

        public SeriesChartType ChartType { get; set; }

        public AxisType YAxisType { get; set; }

        public ChartValueType XValueType { get; set; }

        public bool Enabled { get; set; } = true;

        public bool IsValueShownAsLabel { get; set; }

        public string LegendText { get; set; } = string.Empty;

        public string LegendToolTip { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;

        public Color Color { get; set; } = Color.Empty;

        public Color BorderColor { get; set; } = Color.Empty;

        public int BorderWidth { get; set; } = 1;

        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;

        public Font Font { get; set; } = DefaultFont;

        public Color LabelBackColor { get; set; } = Color.Empty;

        public Color LabelForeColor { get; set; } = Color.Black;

        public int MarkerSize { get; set; } = 5;

        public MarkerStyle MarkerStyle { get; set; }

        public Color MarkerBorderColor { get; set; } = Color.Empty;

        public int MarkerBorderWidth { get; set; } = 1;

        /// <summary>Stable sort of the points by the named value ("X", "Y", "Y2"...).</summary>
        public void Sort(PointSortOrder pointSortOrder, string sortBy)
        {
            Points.Reorder(Points.OrderBy(p => p.GetValueByName(sortBy)));
        }

        /// <summary>Releases the points; the series keeps an empty collection.</summary>
        public void Dispose()
        {
            Points.Clear();
        }
    }
}
