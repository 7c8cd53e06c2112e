// Stand-in for the .NET Framework Chart control (System.Windows.Forms.DataVisualization), whose Mono copy does not
// work: the enumerations the program sets.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AntiAliasingStyles { None = 0, Graphics = 2, All = 3 }

    [Flags]
    public enum AreaAlignmentOrientations { None = 0, Vertical = 1, All = 3 }

    public enum AxisEnabled { Auto, True, False }

    public enum AxisType { Primary, Secondary }

    [Flags]
    public enum LabelAutoFitStyles { None = 0, IncreaseFont = 1, DecreaseFont = 2 }

    /// <summary>
    /// Days is missing, so Hours and every later member has a lower numeric value than in the .NET
    /// enumeration.
    /// </summary>
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Hours, Minutes, Seconds, Milliseconds, NotSet }

    public enum TickMarkStyle { OutsideArea, InsideArea, AcrossAxis }

    public enum ChartDashStyle { NotSet, Dash, Solid }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    [Flags]
    public enum ScrollBarButtonStyles { None = 0, SmallScroll = 1, All = 3 }

    public enum ChartImageAlignmentStyle { Bottom }

    public enum SeriesChartType { FastPoint, Line, FastLine, Stock }

    public enum ChartValueType { Auto, Time }

    public enum MarkerStyle { None, Square, Circle, Cross }

    public enum PointSortOrder { Ascending }
}
