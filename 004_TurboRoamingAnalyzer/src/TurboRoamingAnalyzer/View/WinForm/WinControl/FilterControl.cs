/*
 * Shows a grid of chart series, one row per series, with an enable box, a legend name, a colour
 * swatch and a value text, above a table of end devices. Each row is bound to a Series, so the
 * enable box and the texts read that series' own properties. Clicks on the enable column or the
 * select-all box switch series on or off through the shared chart control. After such a click, the
 * message control, the chart and both tables are refreshed in that order.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TurboRoamingAnalyzer.View.Table;
using FILTER_AP_GRID = TurboRoamingAnalyzer.View.WinForm.MainView.FILTER_AP_GRID;

namespace TurboRoamingAnalyzer.View.WinForm.WinControl
{
    /// <summary>
    /// The filter panel beside the chart: the AP series in view (enable, name, series colour and
    /// the value at the cursor) and, below it, the end devices of the latency series. Rows are
    /// bound to the chart's Series objects.
    /// </summary>
    public class FilterControl : FilterTable
    {
        /// <summary>
        /// The SharedManager singleton, which gives access to the chart, the message control and
        /// the device task.
        /// </summary>
        private SharedManager _manager;
        /// <summary>
        /// Placed in row 1 of the layout panel, below the grid that InitializeComponent puts in row
        /// 0.
        /// </summary>
        private FilterEndDeviceTable _endDeviceTable;

        public FilterControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it uses the grid and the layout panel
            // created there.
            Initial();
        }

        private void Initial()
        {
            _manager = SharedManager.Instance;
            Init(FilterdataGridView, SelectAllCheckBox_MouseClick);
            _endDeviceTable = new FilterEndDeviceTable();
            filterTableLayoutPanel.Controls.Add(_endDeviceTable, 0, 1);
        }

        /// <summary>
        /// Called when the series in view have changed: both tables are bound again.
        /// </summary>
        public void CalculateAppear()
        {
            Refresh(_manager.PresentSeriesList);
            // Checked only when every row is enabled; for example, 3 enabled rows out of 4 leave
            // it unchecked.
            SelectAllCheckBox.Checked = EnableCount == FilterdataGridView.Rows.Count;
            _endDeviceTable.Refresh(_manager.DeviceTask.GetEndDeviceList());
        }

        public void EnableEndDeviceTable(bool enable)
        {
            _endDeviceTable.Visible = enable;
            // Hiding the table alone would leave row 1 holding 40% of the height, so the row is
            // also collapsed to 0; when shown it gets 40% again.
            filterTableLayoutPanel.RowStyles[1] = enable ? new RowStyle(SizeType.Percent, 40F) : new RowStyle(SizeType.Absolute, 0F);
        }

        public bool GetSelectAllEnable()
        {
            return SelectAllCheckBox.Checked;
        }

        public new void Reset()
        {
            base.Reset();
            _endDeviceTable.Reset();
        }

        /// <summary>
        /// Names what the value column shows, "SNR/NF" or "SS/NF".
        /// </summary>
        public void SetFilterHeader(string header)
        {
            ValueColumn.HeaderText = header;
        }

        public void UpdateUI()
        {
            Update();
            _endDeviceTable.Refresh();
        }

        private void FilterdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1. The column is read-only, so the box never toggles
            // itself; only the series' Enabled flag, shown through binding, changes it.
            if (FilterdataGridView.RowCount <= 0 || e.RowIndex == -1 || e.ColumnIndex != (int)FILTER_AP_GRID.ENABLE)
            {
                return;
            }
            Series s = (Series)FilterdataGridView.Rows[e.RowIndex].DataBoundItem;
            if (s.Enabled)
            {
                // Switching any series off means not all are enabled; switching one on never sets
                // the box here.
                SelectAllCheckBox.Checked = false;
            }
            _manager.ChartControl.EnableSeries(s, !s.Enabled);
            ShowEnabledSeries();
        }

        private void SelectAllCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            // The box has toggled by the time MouseClick fires.
            foreach (DataGridViewRow row in FilterdataGridView.Rows)
            {
                // Each row takes the box's new state, so one click turns all series on or all off.
                _manager.ChartControl.EnableSeries((Series)row.DataBoundItem, SelectAllCheckBox.Checked);
            }
            ShowEnabledSeries();
        }

        /// <summary>
        /// The event log lists only the events of enabled series.
        /// </summary>
        private void ShowEnabledSeries()
        {
            _manager.MessageControl.CalculateAppear();
            _manager.ChartControl.RefreshUI();
            UpdateUI();
        }

        public override void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            base.DataGridView_CellPainting(sender, e);
            // Only data cells of the series column are recoloured.
            if (e.RowIndex < 0 || e.ColumnIndex != (int)FILTER_AP_GRID.AP_SERIES)
            {
                return;
            }
            Series s = (Series)FilterdataGridView.Rows[e.RowIndex].DataBoundItem;
            // That column has no DataPropertyName, so its cell shows only the series colour;
            // setting the selection colour too keeps the swatch visible on a selected row.
            FilterdataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = s.Color;
            FilterdataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.SelectionBackColor = s.Color;
        }

        #region Component Designer generated code

        private TableLayoutPanel filterTableLayoutPanel;
        private DataGridView FilterdataGridView;
        private DataGridViewCheckBoxColumn chkBxSelect;
        private DataGridViewTextBoxColumn ApNameColumn;
        private DataGridViewTextBoxColumn SeriesColumn;
        private DataGridViewTextBoxColumn ValueColumn;

        private void InitializeComponent()
        {
            this.filterTableLayoutPanel = new TableLayoutPanel();
            this.FilterdataGridView = new DataGridView();
            this.chkBxSelect = new DataGridViewCheckBoxColumn();
            this.ApNameColumn = new DataGridViewTextBoxColumn();
            this.SeriesColumn = new DataGridViewTextBoxColumn();
            this.ValueColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.FilterdataGridView)).BeginInit();
            this.filterTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // filterTableLayoutPanel
            // 
            this.filterTableLayoutPanel.BackColor = Color.FloralWhite;
            this.filterTableLayoutPanel.ColumnCount = 1;
            this.filterTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.filterTableLayoutPanel.Controls.Add(this.FilterdataGridView, 0, 0);
            this.filterTableLayoutPanel.Dock = DockStyle.Fill;
            this.filterTableLayoutPanel.Name = "filterTableLayoutPanel";
            this.filterTableLayoutPanel.RowCount = 2;
            this.filterTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.filterTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            // 
            // FilterdataGridView
            // 
            this.FilterdataGridView.AllowUserToAddRows = false;
            this.FilterdataGridView.AllowUserToDeleteRows = false;
            this.FilterdataGridView.AllowUserToResizeRows = false;
            this.FilterdataGridView.BackgroundColor = Color.FloralWhite;
            this.FilterdataGridView.BorderStyle = BorderStyle.None;
            this.FilterdataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FilterdataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.chkBxSelect,
            this.ApNameColumn,
            this.SeriesColumn,
            this.ValueColumn});
            this.FilterdataGridView.DefaultCellStyle.Font = new Font("Microsoft JhengHei UI", 9F);
            this.FilterdataGridView.Dock = DockStyle.Fill;
            this.FilterdataGridView.Margin = new Padding(0);
            this.FilterdataGridView.MultiSelect = false;
            this.FilterdataGridView.Name = "FilterdataGridView";
            this.FilterdataGridView.ReadOnly = true;
            this.FilterdataGridView.RowHeadersVisible = false;
            this.FilterdataGridView.RowTemplate.Height = 20;
            this.FilterdataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.FilterdataGridView.CellClick += new DataGridViewCellEventHandler(this.FilterdataGridView_CellClick);
            // 
            // chkBxSelect
            // 
            this.chkBxSelect.DataPropertyName = "Enabled";
            this.chkBxSelect.HeaderText = "";
            this.chkBxSelect.Name = "chkBxSelect";
            this.chkBxSelect.ReadOnly = true;
            this.chkBxSelect.Resizable = DataGridViewTriState.False;
            this.chkBxSelect.Width = 30;
            // 
            // ApNameColumn
            // 
            this.ApNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ApNameColumn.DataPropertyName = "LegendText";
            this.ApNameColumn.HeaderText = "Access Point";
            this.ApNameColumn.Name = "ApNameColumn";
            this.ApNameColumn.ReadOnly = true;
            // 
            // SeriesColumn
            // 
            this.SeriesColumn.HeaderText = "";
            this.SeriesColumn.Name = "SeriesColumn";
            this.SeriesColumn.ReadOnly = true;
            this.SeriesColumn.Width = 30;
            // 
            // ValueColumn
            // 
            this.ValueColumn.DataPropertyName = "ToolTip";
            this.ValueColumn.HeaderText = "SNR/NF";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.ReadOnly = true;
            this.ValueColumn.Width = 70;
            // 
            // FilterControl
            // 
            this.BackColor = Color.FloralWhite;
            this.Controls.Add(this.filterTableLayoutPanel);
            this.Name = "FilterControl";
            ((System.ComponentModel.ISupportInitialize)(this.FilterdataGridView)).EndInit();
            this.filterTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
