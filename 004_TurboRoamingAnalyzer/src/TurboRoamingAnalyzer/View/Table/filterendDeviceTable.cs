/*
 * Provides a grid of end-device chart series in which each row's checkbox shows and toggles
 * whether that series is enabled in the chart. A header select-all checkbox enables or disables
 * every row at once. Clicking a row toggles that single series through the chart control. After
 * any change, CheckSelectAll re-derives the header state by comparing the end-device count with
 * the base table's enabled count. Cell painting colours each row's colour column with its series
 * colour.
 */
#region

using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace TurboRoamingAnalyzer.View.Table
{
    public class FilterEndDeviceTable : FilterTable
    {
        private SharedManager _manager;

        public FilterEndDeviceTable()
        {
            InitializeComponent();
            Initial();
        }

        #region Override Methods

        /// <summary>
        /// Wires the grid and the select-all handler into the FilterTable base. DoubleBuffered is
        /// non-public on Control, so it is set on the grid through reflection to reduce flicker
        /// while rows repaint.
        /// </summary>
        public void Initial()
        {
            _manager = SharedManager.Instance;
            Init(EndDeviceGridView, SelectAllCheckBox_MouseClick);

            GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(EndDeviceGridView, true, null);
        }

        /// <summary>
        /// Rebinds through the base class, then brings the header checkbox back in line with the
        /// new data.
        /// </summary>
        public void Refresh(object bindingObject)
        {
            base.Refresh(bindingObject);
            CheckSelectAll();
        }

        public void Refresh()
        {
            CheckSelectAll();
            EndDeviceGridView.Refresh();
        }

        /// <summary>
        /// The header is checked only when every end device is enabled. For example, with 5 devices
        /// it is checked at an EnableCount of 5 and unchecked at 4.
        /// </summary>
        public void CheckSelectAll()
        {
            if (_manager.DeviceTask.GetEndDeviceList().Count == EnableCount)
            {
                SelectAllCheckBox.Checked = true;
            }
            else
            {
                SelectAllCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Clicks on the header row (RowIndex -1), on an empty grid or with no selected row are
        /// ignored.
        /// </summary>
        private void FilterdataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (EndDeviceGridView.RowCount <= 0 || e.RowIndex == -1)
            {
                return;
            }

            if (EndDeviceGridView.SelectedRows.Count <= 0)
            {
                return;
            }

            var s = (Series) EndDeviceGridView.SelectedRows[0].DataBoundItem;
            // Disabling one series means not all of them are enabled, so the header checkbox is
            // cleared at once.
            if (s.Enabled)
            {
                SelectAllCheckBox.Checked = false;
            }

            // The toggle goes through the chart control rather than being set directly on the
            // Series, and the grid then repaints.
            SharedManager.Instance.ChartControl.EnableSeries(s, !s.Enabled);
            Refresh();
        }

        #endregion

        #region Events

        /// <summary>
        /// Reads the sender's Checked state after the click has toggled it and applies that state
        /// to every row. The handler is detached while the update runs and attached again
        /// afterwards.
        /// </summary>
        public void SelectAllCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            SelectAllCheckBox.MouseClick -= SelectAllCheckBox_MouseClick;
            EnableAll(((CheckBox) sender).Checked);
            Refresh();
            SelectAllCheckBox.MouseClick += SelectAllCheckBox_MouseClick;
        }

        /// <summary>
        /// Sets both the checkbox cell and the bound Series.Enabled for each row, so the grid and
        /// the chart agree.
        /// </summary>
        protected void EnableAll(bool enable)
        {
            for (var i = 0; i < EndDeviceGridView.Rows.Count; i++)
            {
                ((DataGridViewCheckBoxCell) EndDeviceGridView.Rows[i].Cells["chkBxSelect"]).Value = enable;
                ((Series) EndDeviceGridView.Rows[i].DataBoundItem).Enabled = enable;
            }
        }

        /// <summary>
        /// Sets the normal and the selected background to the series colour, so the colour swatch
        /// stays visible when the row is selected.
        /// </summary>
        private void RowColorPainting(int ColumnIndex, int RowIndex)
        {
            var s = (Series) EndDeviceGridView.Rows[RowIndex].DataBoundItem;
            EndDeviceGridView.Rows[RowIndex].Cells[ColumnIndex].Style.BackColor = s.Color;
            EndDeviceGridView.Rows[RowIndex].Cells[ColumnIndex].Style.SelectionBackColor = s.Color;
        }

        /// <summary>
        /// The header cell of the checkbox column repositions the header checkbox. Data rows then
        /// have their colour column painted.
        /// </summary>
        public override void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //Column Header Headers

            if (e.RowIndex == -1 && e.ColumnIndex == 0)
            {
                ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            // Column 1 is the "color" column, following the order in which the columns are added
            // in InitializeComponent.
            RowColorPainting(1, e.RowIndex);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DataGridView EndDeviceGridView;
        private DataGridViewCheckBoxColumn chkBxSelect;
        private DataGridViewTextBoxColumn color;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn IP;
        private DataGridViewTextBoxColumn series;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a read-only grid with single full-row selection. The checkbox column is bound to
        /// Series.Enabled, the device column to LegendText and the IP column to LegendToolTip, and
        /// a hidden "DA" column is also added.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.EndDeviceGridView = new DataGridView();
            this.chkBxSelect = new DataGridViewCheckBoxColumn();
            this.color = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.IP = new DataGridViewTextBoxColumn();
            this.series = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.EndDeviceGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // EndDeviceGridView
            // 
            this.EndDeviceGridView.AccessibleRole = AccessibleRole.TitleBar;
            this.EndDeviceGridView.AllowUserToAddRows = false;
            this.EndDeviceGridView.AllowUserToDeleteRows = false;
            this.EndDeviceGridView.AllowUserToOrderColumns = true;
            this.EndDeviceGridView.AllowUserToResizeRows = false;
            this.EndDeviceGridView.BackgroundColor = Color.FloralWhite;
            this.EndDeviceGridView.BorderStyle = BorderStyle.None;
            this.EndDeviceGridView.CausesValidation = false;
            this.EndDeviceGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.EndDeviceGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.EndDeviceGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EndDeviceGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.chkBxSelect,
            this.color,
            this.dataGridViewTextBoxColumn5,
            this.IP,
            this.series});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.EndDeviceGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.EndDeviceGridView.Dock = DockStyle.Fill;
            this.EndDeviceGridView.GridColor = SystemColors.ControlLight;
            this.EndDeviceGridView.Location = new Point(0, 0);
            this.EndDeviceGridView.Margin = new Padding(0);
            this.EndDeviceGridView.MultiSelect = false;
            this.EndDeviceGridView.Name = "EndDeviceGridView";
            this.EndDeviceGridView.ReadOnly = true;
            this.EndDeviceGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.Transparent;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.EndDeviceGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.EndDeviceGridView.RowHeadersVisible = false;
            this.EndDeviceGridView.RowTemplate.Height = 20;
            this.EndDeviceGridView.RowTemplate.ReadOnly = true;
            this.EndDeviceGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.EndDeviceGridView.Size = new Size(0, 0);
            this.EndDeviceGridView.TabIndex = 32;
            this.EndDeviceGridView.CellClick += new DataGridViewCellEventHandler(this.FilterdataGridView_CellClick);
            this.EndDeviceGridView.CellPainting += new DataGridViewCellPaintingEventHandler(this.DataGridView_CellPainting);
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
            // color
            // 
            this.color.HeaderText = "";
            this.color.MinimumWidth = 30;
            this.color.Name = "color";
            this.color.ReadOnly = true;
            this.color.Width = 30;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "LegendText";
            this.dataGridViewTextBoxColumn5.FillWeight = 66.618F;
            this.dataGridViewTextBoxColumn5.HeaderText = "Client/End Device";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 10;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.Width = 130;
            // 
            // IP
            // 
            this.IP.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.IP.DataPropertyName = "LegendToolTip";
            this.IP.HeaderText = "IP";
            this.IP.Name = "IP";
            this.IP.ReadOnly = true;
            // 
            // series
            // 
            this.series.HeaderText = "DA";
            this.series.Name = "series";
            this.series.ReadOnly = true;
            this.series.Visible = false;
            // 
            // FilterEndDeviceTable
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.EndDeviceGridView);
            this.Name = "FilterEndDeviceTable";
            this.Size = new Size(0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.EndDeviceGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
