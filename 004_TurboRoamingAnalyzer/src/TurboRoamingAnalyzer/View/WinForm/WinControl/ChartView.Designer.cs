using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace TurboRoamingAnalyzer.View.WinForm.WinControl
{
    partial class ChartView
    {
        private System.ComponentModel.IContainer components = null;
        public Chart theChart;
        private Timer AutoShift;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            ChartArea chartArea2 = new ChartArea();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            this.theChart = new Chart();
            this.AutoShift = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.theChart)).BeginInit();
            this.SuspendLayout();
            // 
            // theChart
            // 
            this.theChart.AntiAliasing = AntiAliasingStyles.None;
            this.theChart.BackColor = Color.FloralWhite;
            this.theChart.BorderlineColor = Color.FloralWhite;
            this.theChart.CausesValidation = false;
            chartArea1.AlignmentOrientation = AreaAlignmentOrientations.All;
            chartArea1.AxisX.Enabled = AxisEnabled.True;
            chartArea1.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;
            chartArea1.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.TruncatedLabels = true;
            chartArea1.AxisX.LineColor = Color.DimGray;
            chartArea1.AxisX.MajorGrid.Interval = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Seconds;
            chartArea1.AxisX.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.AcrossAxis;
            chartArea1.AxisX.MinorGrid.Interval = 100D;
            chartArea1.AxisX.MinorGrid.IntervalType = DateTimeIntervalType.Milliseconds;
            chartArea1.AxisX.MinorGrid.LineColor = Color.DarkGray;
            chartArea1.AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea1.AxisX.MinorTickMark.Interval = 50D;
            chartArea1.AxisX.MinorTickMark.IntervalType = DateTimeIntervalType.Milliseconds;
            chartArea1.AxisX.MinorTickMark.LineColor = Color.DimGray;
            chartArea1.AxisX.MinorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea1.AxisX.ScaleView.MinSize = 200D;
            chartArea1.AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Milliseconds;
            chartArea1.AxisX.ScaleView.SizeType = DateTimeIntervalType.Milliseconds;
            chartArea1.AxisX.ScaleView.SmallScrollMinSize = 200D;
            chartArea1.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Milliseconds;
            chartArea1.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Milliseconds;
            chartArea1.AxisX.ScrollBar.ButtonColor = Color.LightGray;
            chartArea1.AxisX.ScrollBar.LineColor = Color.FromArgb(64, 64, 64);
            chartArea1.AxisX.ScrollBar.Size = 17D;
            chartArea1.AxisX.Title = "Time";
            chartArea1.AxisX.TitleAlignment = StringAlignment.Near;
            chartArea1.AxisX.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = Color.FromArgb(64, 64, 64);
            chartArea1.AxisX2.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisX2.IntervalType = DateTimeIntervalType.Milliseconds;
            chartArea1.AxisX2.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.Enabled = AxisEnabled.True;
            chartArea1.AxisY.Interval = 20D;
            chartArea1.AxisY.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.IsMarksNextToAxis = false;
            chartArea1.AxisY.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;
            chartArea1.AxisY.LineColor = Color.DimGray;
            chartArea1.AxisY.MajorGrid.LineWidth = 0;
            chartArea1.AxisY.MajorTickMark.Interval = 20D;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea1.AxisY.MinorGrid.Enabled = true;
            chartArea1.AxisY.MinorGrid.Interval = 10D;
            chartArea1.AxisY.MinorGrid.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MinorGrid.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MinorGrid.LineColor = Color.FromArgb(224, 224, 224);
            chartArea1.AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            stripLine1.BackColor = Color.FromArgb(0, 135, 135);
            stripLine1.BackImageAlignment = ChartImageAlignmentStyle.Bottom;
            stripLine1.BackImageTransparentColor = Color.White;
            stripLine1.BackSecondaryColor = Color.FromArgb(0, 135, 135);
            stripLine1.BorderColor = Color.FromArgb(0, 135, 135);
            stripLine1.BorderDashStyle = ChartDashStyle.NotSet;
            stripLine1.BorderWidth = 3;
            stripLine1.Font = new Font("Microsoft JhengHei UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            stripLine1.ForeColor = Color.FromArgb(64, 64, 64);
            stripLine1.StripWidth = 1D;
            stripLine1.Text = "Roaming Threshold";
            stripLine1.TextLineAlignment = StringAlignment.Far;
            chartArea1.AxisY.StripLines.Add(stripLine1);
            chartArea1.AxisY.Title = "dB";
            chartArea1.AxisY.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = Color.FromArgb(64, 64, 64);
            chartArea1.AxisY2.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY2.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.IsMarksNextToAxis = false;
            chartArea1.AxisY2.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;
            chartArea1.AxisY2.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisY2.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea1.AxisY2.Title = "Mbits/Sec";
            chartArea1.AxisY2.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.TitleForeColor = Color.FromArgb(64, 64, 64);
            chartArea1.BackColor = Color.FloralWhite;
            chartArea1.BorderColor = Color.LightGray;
            chartArea1.CursorX.IntervalOffsetType = DateTimeIntervalType.Milliseconds;
            chartArea1.CursorX.IntervalType = DateTimeIntervalType.Milliseconds;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = Color.FromArgb(0, 135, 135);
            chartArea1.CursorX.SelectionColor = SystemColors.Highlight;
            chartArea1.CursorY.AutoScroll = false;
            chartArea1.CursorY.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.CursorY.IntervalType = DateTimeIntervalType.Number;
            chartArea1.CursorY.LineColor = Color.FromArgb(0, 135, 135);
            chartArea1.CursorY.SelectionColor = SystemColors.Highlight;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 86.5116F;
            chartArea1.InnerPlotPosition.Width = 90F;
            chartArea1.InnerPlotPosition.X = 7F;
            chartArea1.InnerPlotPosition.Y = 2.23404F;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 75F;
            chartArea1.Position.Width = 94F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 3F;
            chartArea1.ShadowColor = Color.White;
            chartArea2.AxisX.Enabled = AxisEnabled.False;
            chartArea2.AxisX.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;
            chartArea2.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.LabelStyle.TruncatedLabels = true;
            chartArea2.AxisX.LineColor = Color.DimGray;
            chartArea2.AxisX.MajorGrid.Interval = 0D;
            chartArea2.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea2.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea2.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Seconds;
            chartArea2.AxisX.MajorGrid.LineColor = Color.Gray;
            chartArea2.AxisX.MajorTickMark.Enabled = false;
            chartArea2.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.AcrossAxis;
            chartArea2.AxisX.MinorGrid.Interval = 100D;
            chartArea2.AxisX.MinorGrid.IntervalType = DateTimeIntervalType.Milliseconds;
            chartArea2.AxisX.MinorGrid.LineColor = Color.DarkGray;
            chartArea2.AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea2.AxisX.MinorTickMark.Interval = 50D;
            chartArea2.AxisX.MinorTickMark.IntervalType = DateTimeIntervalType.Milliseconds;
            chartArea2.AxisX.MinorTickMark.LineColor = Color.DimGray;
            chartArea2.AxisX.MinorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea2.AxisX.ScaleView.MinSize = 200D;
            chartArea2.AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Milliseconds;
            chartArea2.AxisX.ScaleView.SizeType = DateTimeIntervalType.Milliseconds;
            chartArea2.AxisX.ScaleView.SmallScrollMinSize = 200D;
            chartArea2.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Milliseconds;
            chartArea2.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Milliseconds;
            chartArea2.AxisX.ScrollBar.ButtonColor = Color.LightGray;
            chartArea2.AxisX.ScrollBar.LineColor = Color.FromArgb(64, 64, 64);
            chartArea2.AxisX.ScrollBar.Size = 17D;
            chartArea2.AxisX.Title = "Time";
            chartArea2.AxisX.TitleAlignment = StringAlignment.Near;
            chartArea2.AxisX.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.TitleForeColor = Color.FromArgb(64, 64, 64);
            chartArea2.AxisY.Enabled = AxisEnabled.True;
            chartArea2.AxisY.Interval = 100D;
            chartArea2.AxisY.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea2.AxisY.IntervalType = DateTimeIntervalType.Number;
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.IsMarksNextToAxis = false;
            chartArea2.AxisY.IsStartedFromZero = false;
            chartArea2.AxisY.LabelAutoFitStyle = LabelAutoFitStyles.IncreaseFont | LabelAutoFitStyles.DecreaseFont;
            chartArea2.AxisY.LineColor = Color.DimGray;
            chartArea2.AxisY.MajorGrid.LineWidth = 0;
            chartArea2.AxisY.MajorTickMark.Interval = 100D;
            chartArea2.AxisY.MajorTickMark.IntervalOffset = 0D;
            chartArea2.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea2.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Number;
            chartArea2.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea2.AxisY.Maximum = 250D;
            chartArea2.AxisY.Minimum = 0D;
            chartArea2.AxisY.MinorGrid.Enabled = true;
            chartArea2.AxisY.MinorGrid.Interval = 50D;
            chartArea2.AxisY.MinorGrid.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea2.AxisY.MinorGrid.IntervalType = DateTimeIntervalType.Number;
            chartArea2.AxisY.MinorGrid.LineColor = Color.FromArgb(224, 224, 224);
            chartArea2.AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            chartArea2.AxisY.Title = "(ms)";
            chartArea2.AxisY.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY.TitleForeColor = Color.FromArgb(64, 64, 64);
            chartArea2.BackColor = Color.FloralWhite;
            chartArea2.BorderColor = Color.LightGray;
            chartArea2.CursorX.IntervalOffsetType = DateTimeIntervalType.Milliseconds;
            chartArea2.CursorX.IntervalType = DateTimeIntervalType.Milliseconds;
            chartArea2.CursorX.IsUserEnabled = true;
            chartArea2.CursorX.LineColor = Color.FromArgb(0, 135, 135);
            chartArea2.CursorX.SelectionColor = SystemColors.Highlight;
            chartArea2.CursorY.AutoScroll = false;
            chartArea2.CursorY.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea2.CursorY.IntervalType = DateTimeIntervalType.Number;
            chartArea2.CursorY.LineColor = Color.FromArgb(0, 135, 135);
            chartArea2.CursorY.SelectionColor = SystemColors.Highlight;
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 90F;
            chartArea2.InnerPlotPosition.Width = 90F;
            chartArea2.InnerPlotPosition.X = 7F;
            chartArea2.InnerPlotPosition.Y = 2.23404F;
            chartArea2.Name = "ChartArea2";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 15F;
            chartArea2.Position.Width = 94F;
            chartArea2.Position.X = 3F;
            chartArea2.Position.Y = 80F;
            chartArea2.ShadowColor = Color.White;
            this.theChart.ChartAreas.Add(chartArea1);
            this.theChart.ChartAreas.Add(chartArea2);
            this.theChart.Cursor = Cursors.Hand;
            this.theChart.Dock = DockStyle.Fill;
            this.theChart.IsSoftShadows = false;
            this.theChart.Location = new Point(0, 0);
            this.theChart.Name = "theChart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Name = "Series1";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.FastPoint;
            series2.Name = "Series2";
            series3.ChartArea = "ChartArea2";
            series3.ChartType = SeriesChartType.FastPoint;
            series3.Font = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            series3.Name = "Series3";
            this.theChart.Series.Add(series1);
            this.theChart.Series.Add(series2);
            this.theChart.Series.Add(series3);
            this.theChart.Size = new Size(1322, 503);
            this.theChart.TabIndex = 3;
            this.theChart.Text = "chart1";
            this.theChart.AxisViewChanged += new System.EventHandler<ViewEventArgs>(this.TheChart_AxisViewChanged);
            this.theChart.MouseMove += new MouseEventHandler(this.TheChart_MouseMove);
            // 
            // AutoShift
            // 
            this.AutoShift.Interval = 200;
            this.AutoShift.Tick += new System.EventHandler(this.AutoShift_Tick);
            // 
            // ChartView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FloralWhite;
            this.Controls.Add(this.theChart);
            this.DoubleBuffered = true;
            this.Name = "ChartView";
            this.Size = new Size(1322, 503);
            ((System.ComponentModel.ISupportInitialize)(this.theChart)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
