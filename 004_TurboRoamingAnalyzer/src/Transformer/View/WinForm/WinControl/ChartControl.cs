/*
 * Hosts a chart that plots, for the client device selected in the shared combo box, one line
 * series per child node plus roaming, association and disconnect event series. State shared with
 * other panels goes through the SharedManager singleton: the selected client, the capture time
 * range, the server run state, the list of series currently in view, and the message and filter
 * controls. During live capture a 200 ms timer slides the X axis to a window that ends at the
 * current time. Once per wall-clock minute it can screenshot the main window, and it purges data
 * older than a trailing cutoff. Every rebuild and every user zoom or scroll recomputes which line
 * series have points in view, and when that set changes the message and filter controls
 * recalculate. Reset clears nodes, series, annotations and zoom, and re-arms the timer's
 * first-tick setup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar.SuperGrid;
using Transformer.Data;
using Transformer.View.WinForm.WinChart;
using ScreenShotDemo;
using Transformer.View.WinForm;

namespace Transformer.View.WinForm.WinControl
{
    public class ChartControl : UserControl
    {
        /// <summary>
        /// Singleton that holds the shared state; it is assigned in the constructor before Initial
        /// and Reset, which both depend on it.
        /// </summary>
        private SharedManager _manager = null;
        /// <summary>
        /// Counts how many times CalculateAppear has undone a zoom level because no series was in
        /// view. Only Reset sets it back to zero.
        /// </summary>
        private int reZoomCount = 0;
        /// <summary>
        /// Wall-clock minute of the last purge. Starting at -1 makes the first tick always run the
        /// per-minute work.
        /// </summary>
        private int recordMinute = -1;
        /// <summary>
        /// Purge cutoff: AutoShift_Tick deletes node data older than this time and then moves it
        /// forward one minute.
        /// </summary>
        private DateTime recordEaresTime;
        /// <summary>
        /// True until the first tick anchors recordEaresTime. Reset sets it again.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// OADate bounds of the live X-axis window. AutoShift_Tick sets them and RefreshChart reads
        /// them while the server is running.
        /// </summary>
        private double RealtimeCaptureStart = 0;
        private double RealtimeCaptureEnd = 0;

        public Chart theChart;
        private TableLayoutPanel tableLayoutPanel1;
        private Timer AutoShift;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because Initial and Reset use theChart. Reset also
        /// removes the two placeholder series the designer adds.
        /// </summary>
        public ChartControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            _manager = SharedManager.Instance;
            Initial();
            Reset();
        }

        private void Initial()
        {
            theChart.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
            theChart.ChartAreas[0].AxisX.Enabled = AxisEnabled.True;
            theChart.ChartAreas[0].AxisY.Enabled = AxisEnabled.True;
            // DoubleBuffered is protected on Control and can't be set on the chart from outside.
            // The property is looked up by reflection on this control's type and then set on the
            // chart instance, which is also a Control.
            PropertyInfo prop = this.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            prop.SetValue(theChart, true, null);
        }

        /// <summary>
        /// Writes a PNG of the main window's table layout into a per-client folder. The folder is
        /// CaptureDirPath with "CaptureImage_" appended directly, so the base path is expected to
        /// end with a separator. Only IOException is caught, and it is shown as a warning box.
        /// </summary>
        public void SaveToImage(string mac, DateTime timestamp)
        {
            try
            {
                string folderPath = _manager.CaptureDirPath;
                // Colons are not valid in Windows folder names, so "aa:bb" becomes
                // "CaptureImage_aa_bb".
                folderPath += "CaptureImage_" + mac.Replace(':', '_');
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                ScreenCapture sc = new ScreenCapture();
                folderPath = folderPath + "\\" + timestamp.ToString("MM_dd_yyyy HH_mm_ss") + ".png";
                sc.CaptureWindowToFile(_manager.Main.GetMainTableLayoutHandle(), folderPath, ImageFormat.Png);

                sc = null;
            }
            catch (IOException e)
            {
                MessageBox.Show(e.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Rebuilds the chart from scratch for the selected client. It returns early when there is
        /// no combo box, no selection, or the "None" entry. Otherwise it sets the X range, adds the
        /// child series and then the three event series, pushes the client's messages to the
        /// message control, and recalculates what is in view.
        /// </summary>
        public void RefreshChart()
        {
            if (_manager.ClientComboBox == null) return;
            if (_manager.ClientComboBox.SelectedItem == null) return;
            if (_manager.ClientComboBox.SelectedItem.ToString().Equals("None")) return;
            _manager.ClientNode = (DeviceNode)_manager.ClientComboBox.SelectedItem;
            this.theChart.Series.Clear();

            // A live capture uses the sliding window computed by the timer. Otherwise the whole
            // range of the loaded capture file is shown.
            if (_manager.ServerState == RunState.Start)
            {
                SetChartAxisXValue(RealtimeCaptureStart, RealtimeCaptureEnd);
            }
            else
            {
                SetChartAxisXValue(_manager.CaptureFileStartTime, _manager.CaptureFileEndTime);
            }

            foreach(DeviceNode node in _manager.ClientNode.ChildList.Values)
            {
                AddSeriesToRSSIChart(node.LineSeriesObj.IsAddFakePoint, node.GetLineSeries(_manager.DisplayControl.DisplayData));
            }
            AddSeriesToRSSIChart(false, _manager.ClientNode.GetLineSeries(LineSeries.SERIES_DATA_TYPE.ROAMING));
            AddSeriesToRSSIChart(false, _manager.ClientNode.GetLineSeries(LineSeries.SERIES_DATA_TYPE.ASSOCIATION));
            AddSeriesToRSSIChart(false, _manager.ClientNode.GetDisconnectEventSeries());

            _manager.MessageControl.AddData(_manager.ClientNode.GetMessage());

            CalculateAppearData();
        }

        /// <summary>
        /// Applies only to the series named "Roaming". It first gives every point a tooltip with
        /// its Y value and clears all labels. When roaming time is enabled, the extra i++ means
        /// only odd-indexed points get an HH:mm:ss label. With 5 points, indices 1 and 3 are
        /// labelled.
        /// </summary>
        private void CheckEnableRoamingTime(Series roamingSeries)
        {
            if (roamingSeries.Name.Equals("Roaming"))
            {
                roamingSeries.LabelBackColor = Color.Empty;
                roamingSeries.LabelForeColor = Color.Empty;
                for (int i = 0; i < roamingSeries.Points.Count; i++)
                {
                    roamingSeries.Points[i].ToolTip = roamingSeries.Points[i].YValues[0].ToString();
                    roamingSeries.Points[i].Label = "";
                }
                if (_manager.EnableRoamingTimeInChart)
                {
                    roamingSeries.LabelBackColor = Color.FloralWhite;
                    roamingSeries.LabelForeColor = Color.DimGray;
                    for (int i = 0; i < roamingSeries.Points.Count; i++)
                    {
                        i ++;
                        if (i >= roamingSeries.Points.Count) break;
                        roamingSeries.Points[i].Label = DateTime.FromOADate(roamingSeries.Points[i].XValue).ToString("HH:mm:ss");
                    }
                }
            }


        }

        /// <summary>
        /// Association and Disconnect series are drawn as separate markers when the server is
        /// stopped. A series already in the chart is not added a second time.
        /// </summary>
        private void AddSeriesToRSSIChart(bool isAddFakePoint, Series theSeries)
        {
            if(_manager.ServerState == RunState.Stop)
            {
                if (theSeries.Name.Equals("Association") || theSeries.Name.Equals("Disconnect"))
                {
                    theSeries.ChartType = SeriesChartType.Point;
                }
                
            }

            if(!this.theChart.Series.Contains(theSeries))
            {
                // Going through EnableSeries with the series' own Enabled value refreshes the
                // roaming labels and keeps the filter control's event checkboxes in step before
                // the series is added.
                EnableSeries(theSeries, theSeries.Enabled);
                this.theChart.Series.Add(theSeries);
            }
        }

        public void SetChartAxisXValue(double minValue, double maxValue)
        {
            theChart.ChartAreas[0].AxisX.Minimum = minValue;
            theChart.ChartAreas[0].AxisX.Maximum = maxValue;
        }

        /// <summary>
        /// Shows or hides a series together with its legend entry. For the three event series it
        /// also mirrors the state into the filter control.
        /// </summary>
        public void EnableSeries(Series theSeries, bool enable)
        {
            CheckEnableRoamingTime(theSeries);
            if (theSeries.Name.Equals("Roaming") || theSeries.Name.Equals("Association") || theSeries.Name.Equals("Disconnect"))
            {
                theSeries.IsVisibleInLegend = enable;
                theSeries.Enabled = enable;
                _manager.FilterControl.SetEventSelect(theSeries.Name, enable);
            }
            else
            {
                theSeries.IsVisibleInLegend = enable;
                theSeries.Enabled = enable;
            }
        }
        /// <summary>
        /// The message and filter controls recalculate only when CalculateAppear reports a change.
        /// When the server is stopped, the message control recalculates on every call. The chart is
        /// always invalidated at the end.
        /// </summary>
        private void CalculateAppearData()
        {
            bool refresh = CalculateAppear();
            if (refresh)
            {
                _manager.MessageControl.CalculateAppear();
                _manager.FilterControl.CalculateAppear();
            }
            if (_manager.ServerState == RunState.Stop)
            {
                _manager.MessageControl.CalculateAppear();
            }

            RefreshUI();
        }
        /// <summary>
        /// Returns true when the set of non-event series visible in the current view differs from
        /// the manager's PresentSeriesList, after replacing that list sorted by legend text. When
        /// zoomed, a series counts only if at least one point lies within
        /// ViewXAxisMin..ViewXAxisMax.
        /// </summary>
        private bool CalculateAppear()
        {
            SortableBindingList<Series> presentSerires = new SortableBindingList<Series>();
            presentSerires.Clear();

            foreach (Series s in theChart.Series)
            {
                if (s.Name.Equals("Roaming") || s.Name.Equals("Association") || s.Name.Equals("Disconnect"))
                {
                    continue;
                }
                if (theChart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        if (s.Points[i].XValue >= _manager.ViewXAxisMin && s.Points[i].XValue <= _manager.ViewXAxisMax)
                        {
                            presentSerires.Add(s);
                            break;
                        }
                    }
                }
                else
                {
                    presentSerires.Add(s);
                }
            }

            // While capture is not stopped, an empty view undoes one zoom level per call. Counts 0
            // through 5 each trigger a ZoomReset(1), and once the count reaches 6 the method
            // returns true instead.
            if (presentSerires.Count <= 0 && _manager.ServerState != RunState.Stop)
            {
                if (reZoomCount > 5)
                {
                    return true;
                }
                else
                {
                    reZoomCount++;
                    this.theChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(1);
                    return false;
                }
            }

            if (_manager.PresentSeriesList.Count == 0 || !_manager.CompareTwoList(presentSerires, _manager.PresentSeriesList))
            {
                // An empty result never replaces a non-empty shared list.
                if (presentSerires.Count == 0)
                {
                    return false;
                }
                List<Series> list = presentSerires.OrderBy(s => s.LegendText).ToList();
                // The old list is cleared before the new one is assigned, so anything still
                // holding the previous reference sees it empty.
                _manager.PresentSeriesList.Clear();
                _manager.PresentSeriesList = new SortableBindingList<Series>(list);
                presentSerires = null;
                list = null;
                return true;
            }
            presentSerires = null;
            return false;
        }

        /// <summary>
        /// Deletes every client node and then the root, and clears the shared client and
        /// present-series state. It also removes all series and annotations, resets every zoom
        /// level, and rearms the per-minute purge so the next tick sets a fresh cutoff.
        /// </summary>
        public void Reset()
        {
            _manager.CaptureFileStartTime = 0;
            _manager.CaptureFileEndTime = 0;
            if (_manager.RootDeviceNode != null)
            {
                foreach (DeviceNode clientNode in _manager.RootDeviceNode.ChildList.Values)
                {
                    clientNode.Delete();
                }
            }
            _manager.RootDeviceNode.Delete();
            _manager.ClientNode = null;
            _manager.PresentSeriesList.Clear();
            this.theChart.Series.Clear();
            this.theChart.Annotations.Clear();
            this.theChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            reZoomCount = 0;
            recordMinute = -1;
            firstTime = true;
            GC.Collect();
        }

        /// <summary>
        /// Raised when the user zooms or scrolls, so the panels track the series now in view.
        /// </summary>
        private void TheChart_AxisViewChanged(object sender, ViewEventArgs e)
        {
            CalculateAppearData();
        }

        public void RefreshUI()
        {
            this.theChart.Invalidate(true);
        }

        /// <summary>
        /// Moves the designer's "Roaming Threshold" strip line, the first strip line on the Y axis,
        /// to the given value. It is drawn as a band one unit wide.
        /// </summary>
        public void SetThreshold(int value)
        {
            theChart.ChartAreas[0].AxisY.StripLines[0].IntervalOffset = value;
        }

        public void SetAxisY(string unit, int max, int min)
        {
            theChart.ChartAreas[0].AxisY.Title = unit;
            theChart.ChartAreas[0].AxisY.Minimum = min;
            theChart.ChartAreas[0].AxisY.Maximum = max;
        }

        /// <summary>
        /// The timer is disabled for the whole handler so ticks cannot overlap while the work, or a
        /// warning box from SaveToImage, is running.
        /// </summary>
        private void AutoShift_Tick(object sender, EventArgs e)
        {
            AutoShift.Enabled = false;
            if (firstTime)
            {
                
                // On the first tick the cutoff becomes five minutes ago with its seconds dropped.
                // For example, 10:12:37 becomes 10:07:00 plus the leftover milliseconds.
                recordEaresTime = DateTime.Now;
                recordEaresTime = recordEaresTime.AddMinutes(-5);
                recordEaresTime = recordEaresTime.AddSeconds(-recordEaresTime.Second);
                firstTime = false;
            }
            // This runs once per change of the wall-clock minute. The cutoff advances one minute
            // each time, which keeps roughly the last five minutes of data.
            if(recordMinute != DateTime.Now.Minute)
            {
                if(_manager.EnableSaveImage && _manager.ClientComboBox.SelectedItem != null)
                {
                    SaveToImage(_manager.ClientComboBox.SelectedItem.ToString(), DateTime.Now);
                }
                if(_manager.RootDeviceNode != null)
                {
                    foreach (DeviceNode d in _manager.RootDeviceNode.ChildList.Values)
                    {
                        d.Delete(recordEaresTime.ToOADate());
                        d.DeleteMessage();
                    }
                    GC.Collect();
                }

                
                recordMinute = DateTime.Now.Minute;
                recordEaresTime = recordEaresTime.AddMinutes(1);
            }
            // OADate is measured in days. 0.00067 days is about 58 seconds, so each ChartInterval
            // unit widens the live window by roughly that much.
            RealtimeCaptureStart = DateTime.Now.ToOADate() - 0.00067 * _manager.ChartInterval;
            RealtimeCaptureEnd = DateTime.Now.ToOADate();
            RefreshChart();
            AutoShift.Enabled = true;
        }

        public void SetAutoShift(bool value)
        {
            AutoShift.Enabled = value;
        }

        #region display line on chart
        /// <summary>
        /// Draws a dashed red line across the whole chart height at X = time. It is named by
        /// time.ToString() so that DeleteVerticalLine can find it from the same value.
        /// </summary>
        public void CreateVerticalLine(double time)
        {
            VerticalLineAnnotation vLine = new VerticalLineAnnotation
            {
                AxisX = theChart.ChartAreas[0].AxisX,
                IsInfinitive = true,
                ClipToChartArea = theChart.ChartAreas[0].Name,
                LineColor = Color.Red,
                LineDashStyle = ChartDashStyle.Dash,
                LineWidth = 2,
                X = time,
                Name = time.ToString()
            };

            theChart.Annotations.Add(vLine);
        }

        /// <summary>
        /// Looks up the line by the same string form of the time. Nothing happens when no line has
        /// that name.
        /// </summary>
        public void DeleteVerticalLine(double time)
        {
            Annotation aLine = theChart.Annotations.FindByName(time.ToString());

            if (aLine != null)
            {
                theChart.Annotations.Remove(aLine);
            }

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a one-cell table holding the chart, a chart area with a seconds-based X
        /// cursor and zoom, the threshold strip line, two placeholder series, and a 200 ms
        /// AutoShift timer. It also wires the AxisViewChanged and Tick handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            Series series1 = new Series();
            Series series2 = new Series();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.theChart = new Chart();
            this.AutoShift = new Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.theChart)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.FloralWhite;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.theChart, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(0, 0, 0, 1);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(1322, 503);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // theChart
            // 
            this.theChart.AntiAliasing = AntiAliasingStyles.None;
            this.theChart.BackColor = Color.FloralWhite;
            this.theChart.BorderlineColor = Color.FloralWhite;
            this.theChart.CausesValidation = false;
            chartArea1.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.TruncatedLabels = true;
            chartArea1.AxisX.LineColor = Color.DimGray;
            chartArea1.AxisX.MajorGrid.LineColor = Color.DarkGray;
            chartArea1.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.AcrossAxis;
            chartArea1.AxisX.ScaleView.MinSize = 2D;
            chartArea1.AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Seconds;
            chartArea1.AxisX.ScaleView.SizeType = DateTimeIntervalType.Seconds;
            chartArea1.AxisX.ScaleView.SmallScrollMinSize = 2D;
            chartArea1.AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Seconds;
            chartArea1.AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Seconds;
            chartArea1.AxisX.ScrollBar.ButtonColor = Color.LightGray;
            chartArea1.AxisX.ScrollBar.LineColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisX.ScrollBar.Size = 17D;
            chartArea1.AxisX.Title = "Time";
            chartArea1.AxisX.TitleAlignment = StringAlignment.Near;
            chartArea1.AxisX.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisX2.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.Interval = 5D;
            chartArea1.AxisY.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.IsMarksNextToAxis = false;
            chartArea1.AxisY.LineColor = Color.DimGray;
            chartArea1.AxisY.MajorGrid.LineWidth = 0;
            chartArea1.AxisY.MajorTickMark.Interval = 5D;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea1.AxisY.MinorGrid.Enabled = true;
            chartArea1.AxisY.MinorGrid.Interval = 5D;
            chartArea1.AxisY.MinorGrid.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MinorGrid.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY.MinorGrid.LineColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            chartArea1.AxisY.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            stripLine1.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            stripLine1.BackImageAlignment = ChartImageAlignmentStyle.Bottom;
            stripLine1.BackImageTransparentColor = Color.White;
            stripLine1.BackSecondaryColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            stripLine1.BorderColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            stripLine1.BorderDashStyle = ChartDashStyle.NotSet;
            stripLine1.BorderWidth = 0;
            stripLine1.Font = new Font("Microsoft JhengHei UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            stripLine1.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            stripLine1.StripWidth = 1D;
            stripLine1.Text = "Roaming Threshold";
            stripLine1.TextLineAlignment = StringAlignment.Far;
            chartArea1.AxisY.StripLines.Add(stripLine1);
            chartArea1.AxisY.Title = "dB";
            chartArea1.AxisY.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.TitleForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisY2.Enabled = AxisEnabled.False;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.MajorGrid.LineColor = Color.Gray;
            chartArea1.AxisY2.TitleFont = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea1.BackColor = Color.FloralWhite;
            chartArea1.BorderColor = Color.LightGray;
            chartArea1.CursorX.IntervalOffsetType = DateTimeIntervalType.Seconds;
            chartArea1.CursorX.IntervalType = DateTimeIntervalType.Seconds;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            chartArea1.CursorX.SelectionColor = SystemColors.Highlight;
            chartArea1.CursorY.AutoScroll = false;
            chartArea1.CursorY.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.CursorY.IntervalType = DateTimeIntervalType.Number;
            chartArea1.CursorY.LineColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            chartArea1.CursorY.SelectionColor = SystemColors.Highlight;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 86.5116F;
            chartArea1.InnerPlotPosition.Width = 89.06206F;
            chartArea1.InnerPlotPosition.X = 9.62543F;
            chartArea1.InnerPlotPosition.Y = 2.23404F;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 97F;
            chartArea1.Position.Width = 97F;
            chartArea1.Position.Y = 3F;
            chartArea1.ShadowColor = Color.White;
            this.theChart.ChartAreas.Add(chartArea1);
            this.theChart.Cursor = Cursors.Hand;
            this.theChart.Dock = DockStyle.Fill;
            this.theChart.IsSoftShadows = false;
            this.theChart.Location = new Point(3, 3);
            this.theChart.Name = "theChart";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.FastLine;
            series1.Font = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            series1.Name = "Series1";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Line;
            series2.Font = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            series2.Name = "Series2";
            this.theChart.Series.Add(series1);
            this.theChart.Series.Add(series2);
            this.theChart.Size = new Size(1316, 496);
            this.theChart.TabIndex = 3;
            this.theChart.Text = "chart1";
            this.theChart.AxisViewChanged += new EventHandler<ViewEventArgs>(this.TheChart_AxisViewChanged);
            // 
            // AutoShift
            // 
            this.AutoShift.Interval = 200;
            this.AutoShift.Tick += new EventHandler(this.AutoShift_Tick);
            // 
            // ChartControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FloralWhite;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ChartControl";
            this.Size = new Size(1322, 503);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.theChart)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
