/*
 * Keeps the chart's display settings: the data type (SNR or signal strength), which device name
 * field to show, the roaming threshold line, and whether the connect, tunnel, bandwidth and
 * roaming lines are shown. Each change is written to DisplayConfig.Default and saved, then pushed
 * to the chart, filter, message and main views through the SharedManager singleton. The
 * constructor builds the controls and then restores saved settings. While restoring, some event
 * handlers are detached so that assigning a value does not run them. The threshold track bar's
 * range depends on the data type, so the data type must be set before the threshold is restored.
 */
using System;
using System.Windows.Forms;
using LineSeries = TurboRoamingAnalyzer.View.WinForm.WinChart.LineSeries;
using SERIES_DATA_TYPE = TurboRoamingAnalyzer.View.WinForm.WinChart.LineSeries.SERIES_DATA_TYPE;
using DISPLAY_FIELD = TurboRoamingAnalyzer.Data.DeviceAlias.DISPLAY_FIELD;
using System.Windows.Forms.DataVisualization.Charting;

namespace TurboRoamingAnalyzer.View.WinForm.WinControl
{
    public partial class DisplayView : UserControl
    {
        /// <summary>
        /// Holds one Y-axis setup: the chart title, the unit text and the axis range that SetChart
        /// applies.
        /// </summary>
        private class ChartOverview
        {
            private string _unit;
            private int _maxValue;
            private int _minValue;
            private string _title;

            public ChartOverview(string title,string unit, int max, int min)
            {
                Unit = unit;
                MaxValue = max;
                MinValue = min;
                Title = title;
            }

            public string Unit { get { return _unit; }set { _unit = value; } }
            public int MaxValue { get { return _maxValue; } set { _maxValue = value; } }
            public int MinValue { get { return _minValue; } set { _minValue = value; } }
            public string Title { get { return _title; } set { _title = value; } }
        }

        private SharedManager _manager;
        /// <summary>
        /// SNR uses an axis from 0 to 120 dB; signal strength uses an axis from -120 to 0 dBm.
        /// </summary>
        private ChartOverview _snrChart = new ChartOverview("SNR", "(dB)", 120, 0);
        private ChartOverview _signalStrenthChart = new ChartOverview("Signal Strength", "(dBm)", 0, -120);

        private LineSeries.SERIES_DATA_TYPE _displayData;
        private DISPLAY_FIELD _displayName;
        /// <summary>
        /// Startup value only; CheckThreshold replaces it with the saved threshold during
        /// construction.
        /// </summary>
        private int _threshold = -75;

        public LineSeries.SERIES_DATA_TYPE DisplayData
        {
            get
            {
                return _displayData;
            }
            // Saves the type as an int before the axis is reconfigured. SetChart uses _manager, so
            // this setter works only after Initial has assigned it.
            set
            {
                DisplayConfig.Default.displayType = (int)value;
                _displayData = value;
                DisplayConfig.Default.Save();
                if (DisplayData == LineSeries.SERIES_DATA_TYPE.SNR)
                {
                    SetChart(_snrChart, "SNR/NF");
                }
                else
                {
                    SetChart(_signalStrenthChart, "SS/NF");
                }
            }
        }

        /// <summary>
        /// Keeps the track bar one step inside the axis at each end. For SNR this gives 1 to 119,
        /// and for signal strength -119 to -1.
        /// </summary>
        private void SetChart(ChartOverview chart, string header)
        {
            threshold_trackBar.Maximum = chart.MaxValue - 1;
            threshold_trackBar.Minimum = chart.MinValue + 1;
            _manager.ChartControl.SetAxisY(chart.Unit, chart.MaxValue, chart.MinValue);
            _manager.Main.SetChartTitleLabel(chart.Title);
            _manager.FilterControl.SetFilterHeader(header);
        }

        /// <summary>
        /// The ValueChanged handler is detached while the restored value is assigned, so that
        /// assignment does not push to the chart. The Threshold property still saves the value.
        /// -999 lies below both axis ranges, which keeps the line off the visible chart when it is
        /// hidden.
        /// </summary>
        private void CheckThreshold()
        {
            threshold_trackBar.ValueChanged -= Threshold_trackBar_ValueChanged;
            threshold_trackBar.Value = GetTransferThreshold();
            this.Threshold = threshold_trackBar.Value;
            threshold_trackBar.ValueChanged += Threshold_trackBar_ValueChanged;
            if (!showThresholdecheckBox.Checked)
            {
                _manager.ChartControl.SetThreshold(-999);
            }else
                _manager.ChartControl.SetThreshold(this.Threshold);
        }

        /// <summary>
        /// Converts the saved threshold between the two scales by an offset of 95, but only when
        /// its sign does not fit the current type. Example: a saved -75 under SNR becomes -75+95 =
        /// 20, which lies inside 1..119. A saved 20 under signal strength becomes 20-95 = -75. If
        /// the shifted value falls outside the track bar range, the result is Minimum+1 (2 for SNR)
        /// or Maximum-1 (-2 for signal strength). Because the method reads the current track bar
        /// range, SetChart must already have run.
        /// </summary>
        private int GetTransferThreshold()
        {
            int _transferThreshold = DisplayConfig.Default.threshold;
            if (DisplayData == LineSeries.SERIES_DATA_TYPE.SNR)
            {
                if (_transferThreshold <= 0)
                {
                    if (_transferThreshold + 95 < threshold_trackBar.Maximum && _transferThreshold + 95 > threshold_trackBar.Minimum)
                    {
                        _transferThreshold = _transferThreshold + 95;
                    }
                    else
                        _transferThreshold = threshold_trackBar.Minimum + 1;
                }
            }
            else
            {
                if (_transferThreshold >= 0)
                {
                    if (_transferThreshold - 95 < threshold_trackBar.Maximum && _transferThreshold - 95 > threshold_trackBar.Minimum)
                    {
                        _transferThreshold = _transferThreshold - 95;
                    }
                    else
                        _transferThreshold = threshold_trackBar.Maximum - 1;
                }
            }
            return _transferThreshold;
        }

        public DISPLAY_FIELD DisplayName { get { return _displayName; } set { _displayName = value; } }
        /// <summary>
        /// Every assignment writes the value to the config and saves it at once.
        /// </summary>
        public int Threshold { get { return _threshold; } set { _threshold = value; DisplayConfig.Default.threshold = value; DisplayConfig.Default.Save(); }}

        public DisplayView()
        {
            InitializeComponent();
            Initial();
        }

        /// <summary>
        /// The order matters here: InitialDataType sets the track bar range that
        /// InitialThresholdLine relies on when it calls CheckThreshold.
        /// </summary>
        private void Initial()
        {
            this.Dock = DockStyle.Fill;
            _manager = SharedManager.Instance;
            InitialDisplayField();
            InitialDataType();
            InitialThresholdLine();
            InitialOtherLine();
        }

        public ComboBox DisplayNameComboBox()
        {
            return displayNameComboBox;
        }

        /// <summary>
        /// The handler is detached so that selecting the first item at startup does not run the
        /// refresh chain over device nodes, messages, filter and main view.
        /// </summary>
        private void InitialDisplayField()
        {
            displayNameComboBox.SelectedIndexChanged -= DisplaycomboBox_SelectedIndexChanged;
            displayNameComboBox.SelectedIndex = 0;
            displayNameComboBox.SelectedIndexChanged += DisplaycomboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// If the saved flag differs from the designer's default of checked, setting Checked runs
        /// its handler, which saves the flag and enables or disables the threshold controls. The
        /// binding keeps the label text equal to the track bar value. DoubleBuffered is protected,
        /// so it is set through reflection.
        /// </summary>
        private void InitialThresholdLine()
        {
            showThresholdecheckBox.Checked = DisplayConfig.Default.enableThreshold;
            threshold_value_Label.DataBindings.Add(new Binding("Text", threshold_trackBar, "Value"));
            typeof(TableLayoutPanel).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this.tableLayoutPanel4, true, null);
            CheckThreshold();
        }

        private void InitialOtherLine()
        {
            showConnectcheckBox.Checked = DisplayConfig.Default.enableConnectLine;
            showTunnelcheckBox.Checked = DisplayConfig.Default.enableTunnelLine;
            showIperfLinecheckBox.Checked = DisplayConfig.Default.enableIperfLine;
            showRoamingCheckBox.Checked = DisplayConfig.Default.enableRoamingLine;
        }

        /// <summary>
        /// The signal strength button is hidden and disabled in the designer and is made available
        /// here. Both handlers are detached while the saved choice is restored: a saved value of 0
        /// selects SNR, and any other value selects signal strength. DisplayData is then assigned
        /// once, directly, from the saved value.
        /// </summary>
        private void InitialDataType()
        {
            SignalStrength_Button.Visible = true;
            SignalStrength_Button.Enabled = true;
            SignalStrength_Button.CheckedChanged -= SignalStrength_Button_CheckedChanged;
            SNR_Button.CheckedChanged -= SNR_Button_CheckedChanged;
            if (DisplayConfig.Default.displayType == 0)
            {
                SNR_Button.Checked = true;
            }
            else
            {
                SignalStrength_Button.Checked = true;
            }
            SNR_Button.CheckedChanged += SNR_Button_CheckedChanged;
            SignalStrength_Button.CheckedChanged += SignalStrength_Button_CheckedChanged;
            this.DisplayData = (LineSeries.SERIES_DATA_TYPE)DisplayConfig.Default.displayType;
        }

        /// <summary>
        /// Shows or hides the threshold line with the same -999 value that CheckThreshold uses.
        /// Enabling it re-applies and saves the track bar's current value.
        /// </summary>
        private void ShowThresholdecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DisplayConfig.Default.enableThreshold = ((CheckBox)sender).Checked;
            DisplayConfig.Default.Save();
            bool enable = ((CheckBox)sender).Checked;
            this.EnableThreshold(enable);
            if (enable)
            {
                this.Threshold = threshold_trackBar.Value;
                _manager.ChartControl.SetThreshold(this.Threshold);
            }
            else
            {
                _manager.ChartControl.SetThreshold(-999);
            }
        }

        private void EnableThreshold(bool enable)
        {
            threshold_value_Label.Enabled = enable;
            unitLabel.Enabled = enable;
            threshold_trackBar.Enabled = enable;
        }

        /// <summary>
        /// Casts the selected index straight to DISPLAY_FIELD, so the order of the combo box items
        /// must match that enum. It then refreshes every view that shows device names.
        /// </summary>
        private void DisplaycomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayName = (DISPLAY_FIELD)displayNameComboBox.SelectedIndex;
            _manager.DeviceTask.RootDeviceNode.ApplyPresentValue();
            _manager.MessageControl.ReplaceMsgItem();
            _manager.MessageControl.GetMessageDataGrid().Refresh();
            _manager.FilterControl.UpdateUI();
            _manager.Main.SetBindClientMacBox();
        }

        /// <summary>
        /// Runs on every step of the track bar, so each step saves the config and redraws the
        /// threshold line.
        /// </summary>
        private void Threshold_trackBar_ValueChanged(object sender, EventArgs e)
        {
            this.Threshold = threshold_trackBar.Value;
            _manager.ChartControl.SetThreshold(this.Threshold);
        }

        private void ShowConnectcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DisplayConfig.Default.enableConnectLine = ((CheckBox)sender).Checked;
            DisplayConfig.Default.Save();
            _manager.ChartControl.CustomRefresh();
        }

        private void ShowTunnelcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DisplayConfig.Default.enableTunnelLine = ((CheckBox)sender).Checked;
            DisplayConfig.Default.Save();
            _manager.ChartControl.CustomRefresh();
        }

        public bool GetConnectCheckBoxEnable()
        {
            return showConnectcheckBox.Checked;
        }

        public bool GetTunnelCheckBoxEnable()
        {
            return showTunnelcheckBox.Checked;
        }

        public bool GetRoamingCheckBoxEnable()
        {
            return showRoamingCheckBox.Checked;
        }

        private void displayNameComboBox_EnabledChanged(object sender, EventArgs e)
        {
            CheckSyslogLineEnable();
        }

        /// <summary>
        /// The connect and tunnel checkboxes follow the display name combo box: they are usable
        /// only while it is enabled.
        /// </summary>
        public void CheckSyslogLineEnable()
        {
            showConnectcheckBox.Enabled = displayNameComboBox.Enabled;
            showTunnelcheckBox.Enabled = displayNameComboBox.Enabled;
        }

        private void SignalStrength_Button_CheckedChanged(object sender, EventArgs e)
        {
            ChangeDataType(sender, SERIES_DATA_TYPE.SIGNAL_STRANGTH);
        }

        private void SNR_Button_CheckedChanged(object sender, EventArgs e)
        {
            ChangeDataType(sender, SERIES_DATA_TYPE.SNR);
        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both buttons, once for the button being
        /// unchecked and once for the button being checked. The Checked test lets only the newly
        /// checked button do the work. A manual redraw happens only in the OnlineStop and
        /// OfflineStop states.
        /// </summary>
        private void ChangeDataType(object sender, SERIES_DATA_TYPE type)
        {
            if (((RadioButton)sender).Checked)
            {
                this.DisplayData = type;
                CheckThreshold();
                if (_manager.ServerState == RunState.OnlineStop || _manager.ServerState == RunState.OfflineStop)
                    _manager.ChartControl.CustomRefresh();
            }
        }

        public CheckBox IperfLineComboBox()
        {
            return showIperfLinecheckBox;
        }

        /// <summary>
        /// Enables or disables the bandwidth checkbox together with the label that shows the
        /// bandwidth file name.
        /// </summary>
        public void SetIperfLineComboBox(bool enable)
        {
            showIperfLinecheckBox.Enabled = enable;
            IperfileName.Enabled = enable;
        }

        /// <summary>
        /// The bandwidth series may not exist yet. In that case only the setting is saved and the
        /// chart is refreshed.
        /// </summary>
        private void showIperfLinecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DisplayConfig.Default.enableIperfLine = ((CheckBox)sender).Checked;
            DisplayConfig.Default.Save();
            Series s = _manager.DeviceTask.RootDeviceNode.GetLineSeries(SERIES_DATA_TYPE.IPERF_BANDWIDTH);
            if(s!=null)
                s.Enabled = ((CheckBox)sender).Checked;
            _manager.ChartControl.CustomRefresh();
        }

        public void SetIperfFileName(string value)
        {
            IperfileName.Text = value; 
        }

        /// <summary>
        /// ClientNode may be null. The null-conditional call then leaves the series null, and only
        /// the setting is saved before the refresh.
        /// </summary>
        private void showRoamingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            DisplayConfig.Default.enableRoamingLine = ((CheckBox)sender).Checked;
            DisplayConfig.Default.Save();
            Series s = _manager.DeviceTask.ClientNode?.GetLineSeries(SERIES_DATA_TYPE.ROAMING);
            if (s != null)
                s.Enabled = ((CheckBox)sender).Checked;
            _manager.ChartControl.CustomRefresh();
        }
    }
}
