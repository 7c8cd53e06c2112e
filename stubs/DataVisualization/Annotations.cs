// Stand-in for the .NET Framework Chart control (System.Windows.Forms.DataVisualization), whose Mono copy does not
// work: line annotations and the chart's view event.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Drawing;

    public abstract class Annotation : ChartNamedElement
    {
        /// <summary>X in AxisX values when AxisX is set, else in percent of the chart width.</summary>
        public double X { get; set; } = double.NaN;

        public double Right { get; set; } = double.NaN;

        public bool Visible { get; set; } = true;

        public Axis AxisX { get; set; }

        public string ClipToChartArea { get; set; } = "NotSet";

        public string ToolTip { get; set; } = string.Empty;
    }

    public class LineAnnotation : Annotation
    {
        public int LineWidth { get; set; } = 1;

        public Color LineColor { get; set; } = Color.Black;

        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;

        /// <summary>The line runs across the whole plot (the only way lines are drawn here).</summary>
        public bool IsInfinitive { get; set; }
    }

    /// <summary>A vertical line across the plot of its axis' area at X.</summary>
    public class VerticalLineAnnotation : LineAnnotation
    {
    }

    public class HorizontalLineAnnotation : LineAnnotation
    {
    }

    public class AnnotationCollection : ChartNamedElementCollection<Annotation>
    {
    }

    /// <summary>Data of Chart.AxisViewChanged: the axis whose view the user changed.</summary>
    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(Axis axis)
        {
            Axis = axis;
        }

        public Axis Axis { get; private set; }
    }
}
