/*
 * Plots per-device signal series for the client picked in the shared combo box, along with that
 * client's event series, in an upper chart area, and latency series in a lower area, all fed from
 * the SharedManager singleton. In real-time mode the AutoShift timer drives each update: it trims
 * data older than a moving erase time, computes a sliding X window and calls CustomRefresh.
 * CustomRefresh syncs the selected client, sets the X range, adds series and ends in
 * CalculateAppearData. Zooming by wheel, by ChartZoom or by the chart's own view change goes
 * through CalculateAxis, which recomputes which series are in view, adjusts the label format and
 * copies the upper area's view range to the lower area. When capture is stopped, mouse moves snap
 * the cursor to a nearby data point and write its values into series tooltips for the filter list.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using TurboRoamingAnalyzer.Data;
using static TurboRoamingAnalyzer.View.WinForm.WinChart.LineSeries;

namespace TurboRoamingAnalyzer.View.WinForm.WinControl
{
    public partial class ChartView : UserControl
    {
        /// <summary>
        /// Singleton shared with the filter, message and display controls; holds device data, run
        /// state and the list of series currently in view.
        /// </summary>
        private SharedManager _manager;
        /// <summary>
        /// Number of automatic one-level zoom-outs done by CalculateAppear when no series is in
        /// view; only Reset sets it back to zero.
        /// </summary>
        private int reZoomCount = 0;
        /// <summary>
        /// Display type used at the last CustomRefresh; a different value from the display control
        /// makes CustomRefresh clear all series and annotations.
        /// </summary>
        private SERIES_DATA_TYPE perDisplayData;
        /// <summary>
        /// Last seen state of the connect checkbox; CheckVerticalLine only touches annotations when
        /// the checkbox differs from this.
        /// </summary>
        private Boolean preConnectVerticalLine;
        private Boolean preTunnelVerticalLine;
        /// <summary>
        /// Sliding X window in OLE Automation date units (days), set by AutoShift_Tick and used by
        /// CustomRefresh in real-time mode.
        /// </summary>
        private double RealtimeCaptureStart;
        private double RealtimeCaptureEnd;

        /// <summary>
        /// Clock minute of the last cleanup pass; -1 makes the first tick always run cleanup.
        /// </summary>
        private int recordMinute = -1;
        private Boolean firstTime = true;
        /// <summary>
        /// Cutoff before which annotations, device data and syslog data are erased; starts five
        /// minutes before the current whole minute and advances one minute per cleanup.
        /// </summary>
        private DateTime recordEaresTime;

        /// <summary>
        /// X value of the point last marked by the mouse, 0 when none; its tooltips are reset
        /// before the next point is marked.
        /// </summary>
        private double preCursorX;
        /// <summary>
        /// Pixel X of the last handled mouse move, used to ignore moves of 10 pixels or less.
        /// </summary>
        private int preMouseX;

        /// <summary>
        /// InitializeComponent must come first, since Initial indexes the designer's series and
        /// chart areas; Reset then clears the chart's series and annotations and puts all counters
        /// in their starting state.
        /// </summary>
        public ChartView()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            _manager = SharedManager.Instance;
            perDisplayData = SERIES_DATA_TYPE.NONE;
            Initial();
            Reset();
        }
        /// <summary>
        /// Configures the secondary Y axis, hooks the wheel handler, shows the lower area and turns
        /// on double buffering for the chart itself; DoubleBuffered is protected on Control, so it
        /// is set through reflection on the chart instance.
        /// </summary>
        private void Initial()
        {
            // Series 0 plots on the dB axis and series 1 on the secondary Mbits/Sec axis.
            theChart.Series[0].YAxisType = AxisType.Primary;
            theChart.Series[1].YAxisType = AxisType.Secondary;
            //Add Second Y Axis Context Setting
            theChart.ChartAreas[0].AxisY2.LineColor = Color.Transparent;
            theChart.ChartAreas[0].AxisY2.Title = "(Mbits/Sec)";
            theChart.ChartAreas[0].AxisY2.MajorGrid.Enabled = false;
            // The secondary axis copies the primary axis's zero-start setting so both scales start
            // alike.
            theChart.ChartAreas[0].AxisY2.IsStartedFromZero = theChart.ChartAreas[0].AxisY.IsStartedFromZero;
            //Mouse Evnet
            theChart.MouseWheel += new MouseEventHandler(TheChart_MouseWheel);
            // Starts with the lower latency area visible at 15% height under a 75% upper area.
            SetSubView(true);
            
            //Enable Chart DoubleBuffered
            this.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.theChart, true, null);
        }
        /// <summary>
        /// Wheel zoom, active only while capture is stopped and a client node is set.
        /// </summary>
        private void TheChart_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if((_manager.ServerState == RunState.OnlineStop || _manager.ServerState == RunState.OfflineStop)){
                if (_manager.DeviceTask.ClientNode != null)
                {
                    // Detached while zooming and re-attached in finally, so the handler never runs
                    // nested and is restored even if the zoom throws.
                    theChart.MouseWheel -= TheChart_MouseWheel;
                    theChart.Focus();
                    ChartArea theArea = ((Chart)sender).ChartAreas[0];
                    Axis theAxis = theArea.AxisX;

                    try
                    {
                        if (e.Delta < 0)
                        {
                            // Scrolling down undoes one saved zoom level.
                            theAxis.ScaleView.ZoomReset(1);
                        }
                        else if (e.Delta > 0)
                        {
                            double tStart = theAxis.ScaleView.ViewMinimum;
                            double tEnd = theAxis.ScaleView.ViewMaximum;
                            // Scrolling up halves the view around its centre: for a view of 0 to
                            // 8, tPos is (0 + 8) / 4 = 2 and the size is 4, giving 2 to 6.
                            // saveState true keeps the old view so ZoomReset(1) can return to it.
                            double tPos = (3 * tStart + tEnd) / 4;
                            theAxis.ScaleView.Zoom(tPos, (tEnd - tStart) / 2, DateTimeIntervalType.Auto, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        _manager.LogExeception(this.ToString(), ex);
                    }
                    finally
                    {
                        // Runs even after a failed zoom so labels, the in-view series list and the
                        // lower area stay in step with the view.
                        CalculateAxis();
                        theChart.MouseWheel += TheChart_MouseWheel;
                    }
                }
            }
        }
        /// <summary>
        /// Captures the main table layout window, not just the chart, into a PNG in a per-MAC
        /// folder under the capture directory. The folder name is appended directly, so
        /// CaptureDirPath must end with a separator. Only IOException is caught and shown; other
        /// exceptions reach the caller.
        /// </summary>
        public void SaveToImage(string mac, DateTime timestamp)
        {
            try
            {
                String path = _manager.IOTask.CaptureDirPath;
                // Colons in the MAC become underscores, e.g. 00:11:22 becomes 00_11_22, since
                // Windows does not allow colons in folder names; the timestamp format avoids them
                // for the same reason.
                path = path + "CaptureImage_" + mac.Replace(':', '_');
                if (!System.IO.Directory.Exists(path))
                {
                    //Create a new directory
                    System.IO.Directory.CreateDirectory(path);
                }
                //Call ScreenCapture class
                ScreenShotDemo.ScreenCapture sc = new ScreenShotDemo.ScreenCapture();
                //Choose image type to write in the file. here png image is selected
                path = path + "\\" + timestamp.ToString("MM_dd_yyyy HH_mm_ss") + ".png";
                sc.CaptureWindowToFile(_manager.Main.GetMainTableLayoutHandle(), path, ImageFormat.Png);
            }
            catch (System.IO.IOException ioex)
            {
                _manager.LogExeception(this.ToString(), ioex);
                MessageBox.Show(ioex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Does nothing until a real client is selected. Otherwise it syncs the selected node and
        /// display type, picks the X range, adds or re-adds series, passes client messages on, and
        /// then recomputes which series are in view and repaints.
        /// </summary>
        public void CustomRefresh()
        {
            if (_manager.ClientComboBox == null)
            {
                return;
            }
            if(_manager.ClientComboBox.SelectedItem == null)
            {
                return;
            }
            if (_manager.ClientComboBox.SelectedItem.ToString().Equals("None"))
            {
                return;
            }
            Boolean isChange = false;
            // A new client or display type clears every series and annotation; isChange then makes
            // the message control refresh its list.
            if (_manager.DeviceTask.ClientNode != ((DeviceNode)_manager.ClientComboBox.SelectedItem) || perDisplayData != _manager.DisplayControl.DisplayData)
            {
                //Use to Identify Each Node Serial
                _manager.DeviceTask.ClientNode = ((DeviceNode)_manager.ClientComboBox.SelectedItem);
                //Use to Identify displayData
                perDisplayData = _manager.DisplayControl.DisplayData;
                theChart.Series.Clear();
                theChart.Annotations.Clear();
                isChange = true;
            }
            CheckVerticalLine();


            // Uses the real-time window while online capture runs or when no capture file start
            // time is set; otherwise the full span of the capture file.
            if (_manager.ServerState == RunState.OnlineStart || _manager.IOTask.CaptureFileStartTime == DateTime.MinValue)
            {
                _setAllChartAreaAxisXValue(theChart, RealtimeCaptureStart, RealtimeCaptureEnd);
            }
            else
            {
                _setAllChartAreaAxisXValue(theChart, _manager.IOTask.CaptureFileStartTime.ToOADate(), _manager.IOTask.CaptureFileEndTime.ToOADate());
            }
            //AddSeriesToChart Client, all the breaktime/latency/roaming type of series
            foreach (DeviceNode deviceNode in _manager.DeviceTask.GetClientChildList())
            {
                // Each child node contributes its series of the currently chosen display type.
                AddSeriesToRSSIChart(deviceNode, _manager.DisplayControl.DisplayData);
            }
            // The client's event series; breaktime and latency take separate paths inside
            // AddSeriesToRSSIChart.
            AddSeriesToRSSIChart(_manager.DeviceTask.ClientNode, SERIES_DATA_TYPE.BREAKTIME);
            AddSeriesToRSSIChart(_manager.DeviceTask.ClientNode, SERIES_DATA_TYPE.LATENCY);
            AddSeriesToRSSIChart(_manager.DeviceTask.ClientNode, SERIES_DATA_TYPE.ROAMING);
            AddSeriesToRSSIChart(_manager.DeviceTask.ClientNode, SERIES_DATA_TYPE.ASSOCIATION);
            AddSeriesToRSSIChart(_manager.DeviceTask.ClientNode, SERIES_DATA_TYPE.DISCONNECT);
            // Bandwidth comes from the root device node, not from the client.
            AddSeriesToRSSIChart(_manager.DeviceTask.RootDeviceNode, SERIES_DATA_TYPE.IPERF_BANDWIDTH);

            _manager.MessageControl.AddData(_manager.DeviceTask.GetClientMessage());
            CalculateAppearData(isChange);
        }

        /// <summary>
        /// Connect and disconnect lines share the connect checkbox, while tunnel create and destroy
        /// lines share the tunnel checkbox; visibility is rewritten only when a checkbox changed
        /// since the last call.
        /// </summary>
        private void CheckVerticalLine()
        {
            if (preConnectVerticalLine != _manager.DisplayControl.GetConnectCheckBoxEnable())
            {
                preConnectVerticalLine = _manager.DisplayControl.GetConnectCheckBoxEnable();
                SetVerticalLine(Constants.SYSLOG_TYPE.CONNECTED, preConnectVerticalLine);
                SetVerticalLine(Constants.SYSLOG_TYPE.DISSCONNECT, preConnectVerticalLine);
            }
            if (preTunnelVerticalLine != _manager.DisplayControl.GetTunnelCheckBoxEnable())
            {
                preTunnelVerticalLine = _manager.DisplayControl.GetTunnelCheckBoxEnable();
                SetVerticalLine(Constants.SYSLOG_TYPE.TUNNEL_CREATE, preTunnelVerticalLine);
                SetVerticalLine(Constants.SYSLOG_TYPE.TUNNEL_DESTORY, preTunnelVerticalLine);
            }
        }
        /// <summary>
        /// Applies the roaming-time flag to the value labels of the series named Roaming. The
        /// assignment targets the series and sits inside the loop, so it takes effect once the
        /// series has at least one point and not at all when it has none.
        /// </summary>
        private void CheckEnableRoamingTime(Series series)
        {
            if (series.Name.Equals("Roaming"))
            {
                for(int i=0; i < series.Points.Count; i+=2)
                {
                    series.IsValueShownAsLabel = _manager.EnableRoamingTimeInChart;
                }
            }
        }
        /// <summary>
        /// Latency and breaktime branch off early; other types fetch the node's series, add it only
        /// if absent so repeated refreshes never add it twice, and reapply its enabled state.
        /// Exceptions are logged per call, so one failing node does not stop the remaining calls in
        /// CustomRefresh.
        /// </summary>
        private void AddSeriesToRSSIChart(DeviceNode node, SERIES_DATA_TYPE type)
        {
            try
            {
                if (type == SERIES_DATA_TYPE.LATENCY)
                {
                    _addLatency(node);
                    return;
                }
                if (type == SERIES_DATA_TYPE.BREAKTIME)
                {
                    _addBreaktime(node);
                    return;
                }
                //This method will return the series corrosponding the breaktime, latency, roaming, disconnect
                //If the Series does not be created, this method will create one and return it
                Series series = node.GetLineSeries(type);
                
                //Check if the series is exist or not, if not, add it to chart
                if (!theChart.Series.Contains(series))
                {
                    theChart.Series.Add(series);
                }
                // Passes the series' own Enabled value, so event series keep their state, except
                // Roaming, which EnableSeries ties to the roaming checkbox.
                EnableSeries(series, series.Enabled);
            }
            catch(Exception ex)
            {
                _manager.LogExeception(this.ToString(), ex);
            }
        }
        /// <summary>
        /// Only latency series with at least one point move to the lower area and join the chart;
        /// empty ones stay out.
        /// </summary>
        private void _addLatency(DeviceNode node)
        {
            foreach(Series series in node.GetLatencySeries())
            {
                if(series.Points.Count > 0)
                {
                    _setToChartArea2(series);
                }
            }
        }
        /// <summary>
        /// Acts only in offline start; per the comment in AddSeriesToRSSIChart, GetLineSeries
        /// creates the series if missing. The returned series is not added to the chart here.
        /// </summary>
        private void _addBreaktime(DeviceNode node)
        {
            if(_manager.ServerState == RunState.OfflineStart)
            {
                node.GetLineSeries(SERIES_DATA_TYPE.BREAKTIME);
            }
        }

        /// <summary>
        /// Gives every area the same fixed X range, in OLE Automation days.
        /// </summary>
        private void _setAllChartAreaAxisXValue(Chart chart, double minValue, double maxValue)
        {
            foreach(ChartArea ca in chart.ChartAreas)
            {
                _setAxisMaxMinValue(ca, minValue, maxValue);
            }
        }
        private void _setAxisMaxMinValue(ChartArea ca, double minValue, double maxValue)
        {
            ca.AxisX.Minimum = minValue;
            ca.AxisX.Maximum = maxValue;
        }

        /// <summary>
        /// Event series are recognised by name; Latency uses Contains because a node can supply
        /// several latency series. Any other name is treated as a per-device signal series.
        /// </summary>
        private Boolean CheckIsEventSeries(Series theSeries)
        {
            return  theSeries.Name.Equals("BreakTime") ||
                    theSeries.Name.Equals("Roaming") ||
                    theSeries.Name.Equals("Association") ||
                    theSeries.Name.Equals("Disappear") ||
                    theSeries.Name.Equals("IperfBandwidth") ||
                    theSeries.Name.Contains("Latency");
        }
        /// <summary>
        /// Moves the series onto the lower area by name before adding it, so it is drawn there.
        /// </summary>
        private void _setToChartArea2(Series theSeries)
        {
            theSeries.ChartArea = theChart.ChartAreas[1].Name;
            if (!theChart.Series.Contains(theSeries))
            {
                theChart.Series.Add(theSeries);
            }
        }
        /// <summary>
        /// Event series take enable directly, except Roaming, which always follows the roaming
        /// checkbox and ignores enable. Any other series is looked up as a child node by its name,
        /// and that node's signal and SNR series are switched together; an unknown name only prints
        /// to the console.
        /// </summary>
        public void EnableSeries(Series theSeries, Boolean enable)
        {
            if (CheckIsEventSeries(theSeries ))
            {
                //Check Roaming Select Set; Because I may Show Roaming Time
                if (theSeries.Name.Equals("Roaming"))
                {
                    theSeries.Enabled = _manager.DisplayControl.GetRoamingCheckBoxEnable();
                    return;
                }
                theSeries.Enabled = enable;
                return;
            }
            //The rest of series are mac series, signal, snr
            DeviceNode node = _manager.DeviceTask.GetChildListNode(theSeries.Name);
            if (node != null) {
                node.LineSeriesObj.SignalSeries.Enabled = enable;
                node.LineSeriesObj.SnrSeries.Enabled = enable;
            } else {
                Console.WriteLine("DeviceNode node = _manager.DeviceTask.GetChildListNode(theSeries.Name) == NULL");
            }
        }

        ///////////////////////////////////////////
        //Calculate Each Axis Looking For Min And Max
        ///////////////////////////////////////////

        private void CalculateAppearData(Boolean needRefreshMsg = false)
        {
            // The filter control recalculates only when the in-view series list changed; the
            // message control and the repaint always run.
            if (CalculateAppear())
            {
                _manager.FilterControl.CalculateAppear();
            }
            _manager.MessageControl.CalculateAppear(needRefreshMsg);
            RefreshUI();
        }
        /// <summary>
        /// Builds the list of non-event series in view: all of them when not zoomed, otherwise
        /// those with at least one point between the manager's ViewXAxisMin and ViewXAxisMax.
        /// Returns true when the manager's list was replaced or the zoom-out limit was reached.
        /// </summary>
        private Boolean CalculateAppear()
        {
            CustomSortableList<Series> tPresentSeriesList = new CustomSortableList<Series>();
            tPresentSeriesList.Clear();
            //Make Sure If SeriesList Been Change Will Update UI
            foreach (Series aSeries in theChart.Series)
            {
                if (!CheckIsEventSeries(aSeries))
                {
                    if (theChart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    {
                        for (int idx = 0; idx < aSeries.Points.Count; idx++)
                        {
                            if(aSeries.Points[idx].XValue >= _manager.ViewXAxisMin && aSeries.Points[idx].XValue <= _manager.ViewXAxisMax)
                            {
                                tPresentSeriesList.Add(aSeries);
                                break;
                            }
                        }
                    }
                    else
                    {
                        tPresentSeriesList.Add(aSeries);
                    }
                }
            }
            // With nothing in view outside online capture, it zooms out one level and reports no
            // change up to six times (counts 0 to 5); from the seventh such call on, it returns
            // true without zooming until Reset clears the count.
            if(tPresentSeriesList.Count <= 0 && _manager.ServerState != RunState.OnlineStart)
            {
                if(reZoomCount > 5)
                {
                    return true;
                }
                else
                {
                    reZoomCount++;
                    theChart.ChartAreas[0].AxisX.ScaleView.ZoomReset(1);
                    return false;
                }
            }
            // Replaces the manager's list with the new one sorted by LegendText when the manager's
            // list was empty or differs; an empty new list never replaces it.
            if (_manager.PresentSeriesList.Count == 0 || !_manager.CompareTwoList(tPresentSeriesList, _manager.PresentSeriesList))
            {
                if(tPresentSeriesList.Count != 0)
                {
                    var sort = tPresentSeriesList.OrderBy(s => s.LegendText).ToList();
                    _manager.PresentSeriesList.Clear();
                    _manager.PresentSeriesList = new CustomSortableList<Series>(sort);

                    tPresentSeriesList = null;
                    sort = null;

                    return true;
                }
            }
            tPresentSeriesList = null;
            return false;
        }

        //Reset Some Objects
        public void Reset()
        {
            _manager.DeviceTask.Reset();
            _manager.PresentSeriesList.Clear();
            theChart.Series.Clear();
            theChart.Annotations.Clear();
            _resetChartarea();
            reZoomCount = 0;
            // firstTime and recordMinute make the next AutoShift tick recompute the erase time and
            // run cleanup; NONE makes the next CustomRefresh see a display change.
            recordMinute = -1;
            firstTime = true;
            perDisplayData = SERIES_DATA_TYPE.NONE;
            // Forces a full garbage collection after the series and annotations are dropped.
            GC.Collect();
        }
        /// <summary>
        /// ZoomReset(0) drops every saved zoom level; an interval of 0 with Auto lets the chart
        /// choose label spacing again.
        /// </summary>
        private void _resetChartarea()
        {
            foreach (ChartArea ca in theChart.ChartAreas)
            {
                //Remove Zoom
                ca.AxisX.ScaleView.ZoomReset(0);
                //Set Label Display Format
                ca.AxisX.LabelStyle.Format = "HH:mm:ss";
                //Reset Interval Value
                ca.AxisX.Interval = 0.0;
                //Re-Calculate Appear Time
                ca.AxisX.IntervalType = DateTimeIntervalType.Auto;
                ca.AxisX.MinorGrid.Enabled = false;
                ca.AxisX.MinorTickMark.Enabled = false;
            }
        }

        //Event Handler
        private void TheChart_AxisViewChanged(object sender, ViewEventArgs e)
        { 
            //Need to remove event handler if we would like to adjust axis
            theChart.AxisViewChanged -= new EventHandler<ViewEventArgs>(TheChart_AxisViewChanged);
            //Refresh data appear and make y-axis suitable for data
            CalculateAxis();
            // There is no try/finally here, so if CalculateAxis throws, this handler stays
            // detached.
            theChart.AxisViewChanged += new EventHandler<ViewEventArgs>(TheChart_AxisViewChanged);
        }
        /// <summary>
        /// Recomputes in-view series first, then picks a label style per area by view width, then
        /// sets the lower area's X range to the upper area's view so both show the same time span.
        /// </summary>
        private void CalculateAxis()
        {
            CalculateAppearData(true);
            foreach (ChartArea ca in theChart.ChartAreas)
            {
                // 4.166e-05 days is about 3.6 s (4.166e-05 × 86400 ≈ 3.599); views that narrow get
                // hundredths of a second in labels and a label every 200 ms.
                if ((ca.AxisX.ScaleView.ViewMaximum - ca.AxisX.ScaleView.ViewMinimum) <= 4.166e-05)
                {
                    ca.AxisX.LabelStyle.Format = "HH:mm:ss.ff";
                    ca.AxisX.Interval = 200;
                    ca.AxisX.IntervalType = DateTimeIntervalType.Milliseconds;
                }
                else
                {
                    //Set Label Display Format
                    ca.AxisX.LabelStyle.Format = "HH:mm:ss";
                    //Reset Interval Value
                    ca.AxisX.Interval = 0.0;
                    //Re-Calculate Appear Time
                    ca.AxisX.IntervalType = DateTimeIntervalType.Auto;
                    ca.AxisX.MinorGrid.Enabled = false;
                    ca.AxisX.MinorTickMark.Enabled = false;
                }
            }
            // Takes area 0's view so the latency area follows the upper chart's zoom and scroll.
            _setAxisMaxMinValue(theChart.ChartAreas[1], theChart.ChartAreas[0].AxisX.ScaleView.ViewMinimum, theChart.ChartAreas[0].AxisX.ScaleView.ViewMaximum);
        }
        /// <summary>
        /// Both arguments are view start and end in OLE Automation days, not a position and a size.
        /// </summary>
        public void ChartZoom(double xPositionStart, double xPositionEnd)
        {
            theChart.ChartAreas[0].AxisX.ScaleView.Zoom(xPositionStart, xPositionEnd);
            CalculateAxis();
        }
        public void RefreshUI(){
            // Invalidate(true) also repaints child controls.
            theChart.Invalidate(true);
        }
        /// <summary>
        /// Moves the Roaming Threshold strip line, the only strip line the designer adds to the dB
        /// axis, to y = value.
        /// </summary>
        public void SetThreshold(int value)
        {
            theChart.ChartAreas[0].AxisY.StripLines[0].IntervalOffset = value;
        }
        /// <summary>
        /// Parameter order is max before min; only the primary Y axis changes, and the secondary
        /// axis is left untouched.
        /// </summary>
        public void SetAxisY(String unit, int max, int min)
        {
            theChart.ChartAreas[0].AxisY.Title = unit;
            theChart.ChartAreas[0].AxisY.Minimum = min;
            theChart.ChartAreas[0].AxisY.Maximum = max;
        }

        /// <summary>
        /// Runs every 200 ms while enabled. The timer is off during the work so the next interval
        /// starts after this tick ends; it is switched back on only at the end of the try, so after
        /// an exception it stays off until SetAutoShift(true).
        /// </summary>
        private void AutoShift_Tick(object sender, EventArgs e)
        {
            try
            {
                AutoShift.Enabled = false;
                //1. Set the start value for EaresTime var
                if (firstTime)
                {
                    recordEaresTime = DateTime.Now;
                    // Truncates to the whole minute and steps back five: at 10:07:42 the erase
                    // time becomes 10:02:00. Checkbox states are cached so CheckVerticalLine does
                    // not toggle lines on the first refresh.
                    recordEaresTime = new DateTime(recordEaresTime.Year, recordEaresTime.Month, recordEaresTime.Day, recordEaresTime.Hour, recordEaresTime.Minute, 0);
                    recordEaresTime = recordEaresTime.AddMinutes(-5);
                    preConnectVerticalLine = _manager.DisplayControl.GetConnectCheckBoxEnable();
                    preTunnelVerticalLine = _manager.DisplayControl.GetTunnelCheckBoxEnable();
                    firstTime = false;
                }
                // Once per clock minute, and on the first tick since recordMinute starts at -1: an
                // optional screenshot, then erasure of old data.
                if (recordMinute != DateTime.Now.Minute)
                {
                    //2. Save to Image
                    if (_manager.EnableSaveImage && _manager.ClientComboBox.SelectedItem != null)
                    {
                        String mac = _manager.ClientComboBox.SelectedItem.ToString();
                        //MM_dd_yyyy HH:mm:ss
                        SaveToImage(mac, DateTime.Now);
                    }
                    //3. Earse the data <= recordEaresTime
                    for (int i = 0; i < theChart.Annotations.Count; i++)
                    {
                        // Removing at i shifts later annotations down, so i is decremented to
                        // check the one that moved into slot i.
                        if (theChart.Annotations[i].X < recordEaresTime.ToOADate())
                        {
                            theChart.Annotations.RemoveAt(i);
                            i--;
                        }
                    }
                    _manager.DeviceTask.Clear(recordEaresTime);
                    _manager.DataTask.ClearSyslogList(recordEaresTime);
                    recordMinute = DateTime.Now.Minute;
                    // Advancing one minute per cleanup keeps the cutoff about five minutes behind
                    // the clock while ticks keep running.
                    recordEaresTime = recordEaresTime.AddMinutes(1);
                }
                // 0.00067 days is about 57.9 s per ChartInterval unit: with ChartInterval 5 the
                // window is 0.00335 days, roughly 4.8 minutes ending now.
                RealtimeCaptureStart = DateTime.Now.ToOADate() - (0.00067 * _manager.ChartInterval);
                RealtimeCaptureEnd = DateTime.Now.ToOADate();
                CustomRefresh();
                AutoShift.Enabled = true;
            }
            catch (Exception ex)
            {
                _manager.LogExeception(this.ToString(), ex);
            }
        }
        /// <summary>
        /// Starts or stops real-time shifting.
        /// </summary>
        public void SetAutoShift(Boolean value)
        {
            AutoShift.Enabled = value;
        }
        /// <summary>
        /// Builds a horizontal line on the lower area from x to y (as Right) with a tooltip of y -
        /// x; it is not added to the chart's annotation collection within this method.
        /// </summary>
        public void ShoqHorizontalLine(double x, double y)
        {
            HorizontalLineAnnotation HA = new HorizontalLineAnnotation();
            HA.AxisX = theChart.ChartAreas[1].AxisX;
            HA.ClipToChartArea = theChart.ChartAreas[1].Name;
            HA.Right = y;
            HA.X = x;
            HA.Visible = true;
            HA.ToolTip = (y - x).ToString();
        }
        /// <summary>
        /// Sets visibility first, then adds the line, bound to the upper area's X axis, only if no
        /// annotation with the same name is present, so repeated calls never duplicate it.
        /// </summary>
        public void ShowVerticalLine(VerticalLineAnnotation VA, Boolean enable)
        {
            VA.Visible = enable;
            if (((VerticalLineAnnotation)theChart.Annotations.FindByName(VA.Name)) == null)
            {
                VA.AxisX = theChart.ChartAreas[0].AxisX;
                VA.ClipToChartArea = theChart.ChartAreas[0].Name;
                theChart.Annotations.Add(VA);
            }
        }
        /// <summary>
        /// Lines are matched by a ToolTip equal to the syslog type name. foreach casts every
        /// annotation to VerticalLineAnnotation, so any other annotation type raises an exception
        /// that is logged and ends the pass.
        /// </summary>
        public void SetVerticalLine(Constants.SYSLOG_TYPE type, Boolean visable)
        {
            try
            {
                foreach (VerticalLineAnnotation tVA in theChart.Annotations)
                {
                    if (tVA.ToolTip.Equals(type.ToString()))
                    {
                        tVA.Visible = visable;
                    }
                }
            }
            catch (Exception ex)
            {
                _manager.LogExeception(this.ToString(), ex);
            }
        }
        /// <summary>
        /// Draws a 4-pixel line when highlighted and 2 pixels otherwise.
        /// </summary>
        public void HighLightVerticalLine(VerticalLineAnnotation VA, Boolean enable)
        {
            if (enable)
            {
                VA.LineWidth = 4;
            }
            else
            {
                VA.LineWidth = 2;
            }
        }
        /// <summary>
        /// Handles moves only while capture is stopped; the handler is detached while working and
        /// re-attached in finally.
        /// </summary>
        private void TheChart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((_manager.ServerState == RunState.OnlineStop || _manager.ServerState == RunState.OfflineStop))
            {
                try
                {
                    theChart.MouseMove -= TheChart_MouseMove;
                    // Moves of 10 pixels or less keep the previous selection, which limits how
                    // often all series are scanned.
                    if (Math.Abs(e.X - preMouseX) > 10)
                    {
                        preMouseX = e.X;
                        //Check if has chart to draw
                        if (theChart.Series.Count > 0)
                        {
                            //Set Previous Mark Invalid
                            if(preCursorX != 0)
                            {
                                // A preCursorX of 0 means nothing is marked yet; otherwise the
                                // previous point's tooltips go back to N/A before the new point is
                                // marked.
                                MarkCursorSelect(preCursorX, false);
                            }
                            preCursorX = GetNearPointSelect(e.X);
                            //Mark found Point
                            MarkCursorSelect(this.preCursorX, true);
                            //Set Cursor position for nice looking
                            theChart.ChartAreas[0].CursorX.SetCursorPosition(this.preCursorX);
                            //Sorting
                            if (!_manager.FilterControl.GetSelectAllEnable())
                            {
                                // Without select-all the present list puts enabled series first;
                                // with it, series are ordered by the tooltip text MarkCursorSelect
                                // has just set.
                                _manager.PresentSeriesList.Sort("Enabled", System.ComponentModel.ListSortDirection.Descending);
                            }
                            else
                            {
                                _manager.PresentSeriesList.Sort("ToolTip", System.ComponentModel.ListSortDirection.Descending);
                            }
                            //Filter Sorting UI
                            _manager.FilterControl.UpdateUI();
                        }
                        
                    }
                }
                catch(Exception ex)
                {
                    _manager.LogExeception(this.ToString(), ex);
                }
                finally
                {
                    theChart.MouseMove += TheChart_MouseMove;
                }
            }
        }
        /// <summary>
        /// For each non-empty non-event series, finds a point whose X equals x exactly. Marking
        /// writes "Y/Tag" into the series tooltip, skipped when Tag is null; unmarking writes N/A.
        /// Series with no point at x keep their tooltip.
        /// </summary>
        private void MarkCursorSelect(double x, Boolean enable)
        {
            DataPoint tempDP;
            foreach (Series tSeries in theChart.Series)
            {
                if (!CheckIsEventSeries(tSeries) && tSeries.Points.Count > 0)
                {
                    tempDP = tSeries.Points.FindByValue(x, "X");
                    if (tempDP != null)
                    {
                        if (enable)
                        {
                            if(tempDP.Tag != null)
                            {
                                tSeries.ToolTip = tempDP.YValues[0] + "/" + tempDP.Tag;
                            }
                        }
                        else
                        {
                            tSeries.ToolTip = "N/A";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts the pixel to an axis value, then in each non-event series with more than three
        /// points takes the first interior point whose neighbours bracket it. Example: points at
        /// 10, 20, 30, 40 and the mouse at 24, so i = 1 brackets it (10 to 30) with distance 4,
        /// giving 20. Across series the smaller distance wins, and ties go to the later series.
        /// Returns 0 when nothing qualifies.
        /// </summary>
        private double GetNearPointSelect(int mouseX)
        {
            double result = 0;
            double temp = 0;
            double mouseXInAxis = theChart.ChartAreas[0].AxisX.PixelPositionToValue(mouseX);
            double tSubTempDist;
            foreach (Series tSeries in theChart.Series)
            {
                if (!CheckIsEventSeries(tSeries) && tSeries.Points.Count > 3)
                {
                    tSubTempDist = 0;
                    for(int i = 1; i < tSeries.Points.Count-1; i++)
                    {
                        if(mouseXInAxis >= tSeries.Points[i-1].XValue && mouseXInAxis <= tSeries.Points[i+1].XValue)
                        {
                            tSubTempDist = Math.Abs(tSeries.Points[i].XValue - mouseXInAxis);
                            // A temp of 0 means no candidate yet, so the first bracketing point
                            // found sets the best distance and is taken.
                            if (temp == 0 )
                            {
                                temp = Math.Abs(tSeries.Points[i].XValue - mouseXInAxis);
                            }
                            if(temp < tSubTempDist)
                            {
                                break;
                            }
                            else
                            {
                                result = tSeries.Points[i].XValue;
                                temp = tSubTempDist;
                                break;
                            }

                        }
                    }
                    
                }
            }
            return result;
        }
        /// <summary>
        /// Heights are percentages of the chart; hiding gives the upper area full height and hides
        /// the latency area, while the Y positions stay as the designer set them.
        /// </summary>
        public void SetSubView(Boolean enable)
        {
            if(enable)
            {
                theChart.ChartAreas[0].Position.Height = 75;
                theChart.ChartAreas[1].Position.Height = 15;
                theChart.ChartAreas[1].Visible = true;
            }
            else
            {
                theChart.ChartAreas[0].Position.Height = 100;
                theChart.ChartAreas[1].Position.Height = 0;
                theChart.ChartAreas[1].Visible = false;
            }
        }
    }
}
