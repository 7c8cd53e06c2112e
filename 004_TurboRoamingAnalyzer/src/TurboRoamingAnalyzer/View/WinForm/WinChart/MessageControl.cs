/*
 * Lists message records in a grid and links each row to the analysis chart that
 * SharedManager.Instance exposes. AddData stores the full record list and starts a background pass
 * that keeps records in the visible X range (all records while online), drops events whose series
 * is disabled, and keeps records that match an enabled series; the completion handler sorts the
 * result and rebinds the grid. Double-clicking a row toggles a mark that highlights the row and
 * either enlarges the chart point or draws a red vertical line, Clear Marker undoes all marks, and
 * Export writes the rows to CSV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TurboRoamingAnalyzer.Data;

namespace TurboRoamingAnalyzer.View.WinForm.WinChart
{
    internal class MessageControl : UserControl
    {
        private Panel panel1;
        private Button Cleanbutton;
        private Button ExportButton;
        private Label label2;
        private DataGridView MessagedataGridView;
        private TableLayoutPanel tableLayoutPanel1;
        private DataGridViewTextBoxColumn Mark;
        private DataGridViewTextBoxColumn TimeStamp;
        private DataGridViewTextBoxColumn EventName;
        private DataGridViewTextBoxColumn AccessPoint;
        private DataGridViewTextBoxColumn Message;

        /// <summary>
        /// Shared singleton that supplies the server state, visible axis range, chart and client
        /// node; Initial sets it before any other member uses it.
        /// </summary>
        private SharedManager _manager = null;
        /// <summary>
        /// Every record from the last accepted AddData call; the background pass filters it.
        /// </summary>
        private SortableBindingList<MessageRecord> _totalMessageList = new SortableBindingList<MessageRecord>();
        /// <summary>
        /// Records the grid shows; it is replaced by a new list each time a background pass
        /// completes.
        /// </summary>
        private SortableBindingList<MessageRecord> _filterMessageList = new SortableBindingList<MessageRecord>();
        /// <summary>
        /// Runs BackgroundWork_DoWork off the UI thread; CalculateAppear only starts it when it is
        /// idle.
        /// </summary>
        private BackgroundWorker backgroundWorker = new BackgroundWorker();
        private System.ComponentModel.IContainer components = null;


        public MessageControl()
        {
            InitializeComponent();
            Initial();
        }

        public void Initial()
        {
            // The order matters: the grid columns must exist before Columns[1] is formatted, so
            // InitializeComponent runs first.
            this.Dock = DockStyle.Fill;
            this._manager = SharedManager.Instance;
            this._manager.MessageControl = this;
            MessagedataGridView.DataSource = this._filterMessageList;
            // Column 1 is TimeStamp, bound to RecordTime, so dates show to the second.
            MessagedataGridView.Columns[1].DefaultCellStyle.Format = "yyyy/MM/dd HH:mm:ss";
            // DoubleBuffered is not public, so it is turned on for the grid through reflection.
            PropertyInfo doubleBufferPropertyInfo = this.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            doubleBufferPropertyInfo.SetValue(this.MessagedataGridView, true, null);

            backgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWork_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWork_Completed);
        }

        private void BackgroundWork_DoWork(object sender, DoWorkEventArgs e)
        {
            SortableBindingList<MessageRecord> totalMessageList = new SortableBindingList<MessageRecord>();
            SortableBindingList<MessageRecord> filterMessageList = new SortableBindingList<MessageRecord>();

            // With no records e.Result stays null, and BackgroundWork_Completed then returns
            // early, leaving the grid as it was.
            if (this._totalMessageList.Count == 0) return;

            // Offline, only records whose OLE Automation date lies inside the chart's visible X
            // range are kept. For example, with a view of 45000.5 to 45000.6, a record at 45000.55
            // stays and one at 45000.7 is dropped.
            if (this._manager.ServerState != RunState.OnlineStart)
            {
                totalMessageList = new SortableBindingList<MessageRecord>(this._totalMessageList.Where(s =>
                        s.RecordTime.ToOADate() >= _manager.ViewXAxisMin && s.RecordTime.ToOADate() <= _manager.ViewXAxisMax));
            }
            else
            {
                totalMessageList = new SortableBindingList<MessageRecord>(this._totalMessageList);
            }

            // 檢查事件是否啟用
            CheckMessageEvent("Roaming", totalMessageList, out totalMessageList);
            // Each call feeds the previous output in, so after all three calls the list has lost
            // every event whose chart series is disabled.
            CheckMessageEvent("Disappear", totalMessageList, out totalMessageList);
            CheckMessageEvent("Association", totalMessageList, out totalMessageList);

            // 根據所顯示的 Chart: Series 顯示事件
            foreach (Series chartSeries in this._manager.ChartControl.theChart.Series.ToArray())
            {
                if (!chartSeries.Enabled) continue;

                foreach (MessageRecord msg in totalMessageList.ToArray())
                {
                    if (CheckMessageContent(msg, chartSeries.Name))
                    {
                        if (filterMessageList.Contains(msg)) continue;
                        filterMessageList.Add(msg);
                    }
                }
            }
            e.Result = filterMessageList;
            filterMessageList = null;
            totalMessageList.Clear();
            totalMessageList = null;
        }

        /// <summary>
        /// Returns preList unchanged when the named event series is enabled. Otherwise it returns a
        /// new list without the records of that event; the lookup uses the series indexer by name.
        /// </summary>
        private void CheckMessageEvent(string eventName, SortableBindingList<MessageRecord> preList, out SortableBindingList<MessageRecord> outList)
        {
            if (!this._manager.ChartControl.theChart.Series[eventName].Enabled)
            {
                preList = new SortableBindingList<MessageRecord>(preList.Where(s => !s.EventName.Equals(eventName)));
            }
            outList = preList;
        }

        /// <summary>
        /// Builds zero, one or two warning records for a roaming record, one per enabled check.
        /// Both SNR strings are parsed with Int32.Parse, so non-numeric text throws.
        /// </summary>
        private List<MessageRecord> GetWarningMessage(MessageRecord record)
        {
            // Add Warnings
            List<MessageRecord> warnings = new List<MessageRecord>();
            if (_manager.ShowDifferenceWarning)
            {
                // 差值大於或小於介於某一值
                int diff = Math.Abs(Int32.Parse(record.GetOldSNR()) - Int32.Parse(record.GetNewSNR()));
                // Warns when the absolute SNR change falls outside the configured range. For
                // example, old "40" and new "25" give diff 15, which is flagged when
                // RoamingDiffereceMax is 10.
                if (diff > _manager.RoamingDiffereceMax || diff < _manager.RoamingDiffereceMin)
                {
                    MessageRecord msg = record;
                    msg = new WarningMsg(record.RecordTime, record.GetOldBSSID(), "[Roaming differece not in scope] Roaming from @ (! dB) to # (* dB) with difference +.");
                    msg.SetAttribute(record.GetNewBSSID(), record.GetOldBSSID(), record.GetNewBSSID(), record.GetOldSNR(), record.GetNewSNR());
                    // The message text is filled with the client node's present values for the
                    // record's identity, old BSSID and new BSSID.
                    msg.ReplaceMessage(_manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetIdentify()),
                                    _manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetOldBSSID()),
                                    _manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetNewBSSID()));
                    warnings.Add(msg);
                }
            }

            if (_manager.ShowHighToLowWarning)
            {
                // 由高訊號轉低訊號
                if (Int32.Parse(record.GetOldSNR()) > Int32.Parse(record.GetNewSNR()))
                {
                    MessageRecord msg = record;
                    msg = new WarningMsg(record.RecordTime, record.GetOldBSSID(), "[High to low SNR] Roaming from @ (! dB) to # (* dB).");
                    msg.SetAttribute(record.GetNewBSSID(), record.GetOldBSSID(), record.GetNewBSSID(), record.GetOldSNR(), record.GetNewSNR());
                    msg.ReplaceMessage(_manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetIdentify()),
                                    _manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetOldBSSID()),
                                    _manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetNewBSSID()));
                    warnings.Add(msg);
                }
            }
            return warnings;
        }

        private void BackgroundWork_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null) return;
            // Newest records come first while online. Otherwise the list is re-sorted oldest
            // first, so the offline view reads in time order.
            List<MessageRecord> msgList = ((SortableBindingList<MessageRecord>)e.Result).OrderByDescending(s => s.RecordTime).ToList();
            if (_manager.ServerState != RunState.OnlineStart)
            {
                msgList = ((SortableBindingList<MessageRecord>)e.Result).OrderBy(s => s.RecordTime).ToList();
            }
            // The grid is rebound to a new list rather than updated in place.
            this._filterMessageList = new SortableBindingList<MessageRecord>(msgList);
            
            this.MessagedataGridView.DataSource = this._filterMessageList;
            this.MessagedataGridView.Refresh();
        }
        
        private void MessagedataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Marking is disabled while online.
            if (this._manager.ServerState == RunState.OnlineStart) return;

            if (MessagedataGridView.RowCount <= 0 || e.RowIndex == -1) return;

            // The painting handler is detached while the mark and chart change, and reattached at
            // the end.
            MessagedataGridView.CellPainting -= MessagedataGridView_CellPainting;

            MessageRecord msgRecord = (MessageRecord)MessagedataGridView.Rows[e.RowIndex].DataBoundItem;
            Series rfdataSeries = GetEventOrDataSeries(msgRecord);
            if (rfdataSeries != null)
            {
                // The chart point is found by an X value equal to the record time as an OLE
                // Automation date. If no point has exactly that X, nothing is toggled.
                DataPoint dp = rfdataSeries.Points.FindByValue(msgRecord.RecordTime.ToOADate(), "X");
                if (dp != null)
                {
                    CheckMarkPoint(dp, msgRecord);
                    this.MessagedataGridView.Refresh();
                }                
            }
            MessagedataGridView.CellPainting += MessagedataGridView_CellPainting;
        }

        /// <summary>
        /// Unmarks every grid row, resets the backgrounds and point marker sizes to 8, and removes
        /// every chart annotation, which includes the roaming lines.
        /// </summary>
        private void Cleanbutton_Click(object sender, EventArgs e)
        {
            this.MessagedataGridView.CellPainting -= MessagedataGridView_CellPainting;

            foreach (DataGridViewRow row in MessagedataGridView.Rows)
            {
                MessageRecord msgRecord = (MessageRecord)row.DataBoundItem;
                msgRecord.Mark = "";
                Series rfdataSeries = GetEventOrDataSeries(msgRecord);
                if (rfdataSeries != null)
                {
                    DataPoint dp = rfdataSeries.Points.FindByValue(msgRecord.RecordTime.ToOADate(), "X");
                    this.MessagedataGridView.Rows[row.Index].DefaultCellStyle.BackColor = SystemColors.Control;
                    dp.MarkerSize = 8;                    
                }
                
            }
            this._manager.ChartControl.theChart.Annotations.Clear();
            this.MessagedataGridView.CellPainting += MessagedataGridView_CellPainting;
            this.MessagedataGridView.Refresh();
        }

        /// <summary>
        /// Event rows map to the series named after their event, and all other rows map to the
        /// series named by their access point. Returns null when the chart has no such series.
        /// </summary>
        private Series GetEventOrDataSeries(MessageRecord record)
        {
            Series rfdataSeries = null;            
            if (record.EventName.Equals("Roaming") || record.EventName.Equals("Warning") || 
                record.EventName.Equals("Disappear") || record.EventName.Equals("Association"))
            {
                rfdataSeries = this._manager.ChartControl.theChart.Series.FindByName(record.EventName);
            }
            else
                rfdataSeries = this._manager.ChartControl.theChart.Series.FindByName(record.AccessPoint);

            return rfdataSeries;
        }

        /// <summary>
        /// Re-runs ReplaceMessage on the shown warning records with the client node's current
        /// present values, so their text follows later node changes.
        /// </summary>
        public void ReplaceMsgItem()
        {
            if (this._filterMessageList == null) return;
            foreach (MessageRecord record in this._filterMessageList)
            {
                // Replace warnings
                if (record.EventName.Equals("Warning"))
                {
                    record.ReplaceMessage(_manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetIdentify()),
                                               _manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetOldBSSID()),
                                               _manager.DeviceTask.ClientNode.GetChildNodePresentValue(record.GetNewBSSID()));
                }
            }
        }

        /// <summary>
        /// Toggles a record's mark: an empty Mark becomes "●", and any other value, null included,
        /// is cleared. Roaming events show or hide a vertical line at their time, while other
        /// events enlarge the point marker from 8 to 12 or shrink it back.
        /// </summary>
        private void CheckMarkPoint(DataPoint pt, MessageRecord record)
        {   
            if (record.Mark == string.Empty)
            {
                record.Mark = "●";
                if (record.EventName.Equals("Roaming"))
                {
                    this._manager.ChartControl.ShowVerticalLine(GetVerticalLine(record.RecordTime.ToOADate()), true);
                }
                else
                {
                    pt.MarkerSize = 12;
                }

            }
            else
            {
                record.Mark = "";
                if (record.EventName.Equals("Roaming"))
                {
                    this._manager.ChartControl.ShowVerticalLine(GetVerticalLine(record.RecordTime.ToOADate()), false);
                }
                else
                {
                    pt.MarkerSize = 8;
                }
            }
        }
        
        /// <summary>
        /// The line of a roaming time is named by that time, so marking it again reuses the line
        /// ShowVerticalLine added before.
        /// </summary>
        private VerticalLineAnnotation GetVerticalLine(double time)
        {
            VerticalLineAnnotation vLine = (VerticalLineAnnotation)this._manager.ChartControl.theChart.Annotations.FindByName(time.ToString());
            if (vLine == null)
            {
                // The new line is not attached to the chart here; ShowVerticalLine receives it.
                // Name and lookup use the same time.ToString(), so they match.
                vLine = new VerticalLineAnnotation
                {
                    IsInfinitive = true,
                    LineColor = Color.Red,
                    LineDashStyle = ChartDashStyle.Dash,
                    LineWidth = 2,
                    X = time,
                    Name = time.ToString()
                };
            }
            return vLine;
        }

        /// <summary>
        /// A record belongs to a series when its old BSSID, new BSSID or access point equals the
        /// series name. The comparison is exact and case-sensitive.
        /// </summary>
        private bool CheckMessageContent(MessageRecord record, string checkItem)
        {
            if (record.GetOldBSSID().Equals(checkItem)) return true;
            else
            if (record.GetNewBSSID().Equals(checkItem)) return true;
            else
            if (record.AccessPoint.Equals(checkItem)) return true;

            return false;
        }

        private void ExportButton_Click(object sender, EventArgs e) 
        {
            if (!(MessagedataGridView.Rows.Count > 0))
            {
                MessageBox.Show(" Empty event log                                   ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                SaveFileDialog sfd = new SaveFileDialog
                {
                    Filter = "CSV file|*.csv",
                    Title = "Save an Event log File",
                    FileName = "Export_logs"
                };

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (sfd.FileName == "") return;
                    StringBuilder csvContent = new StringBuilder();

                    // Exports the grid rows in their current order with no header line and skips
                    // the Mark column. Cells are read by column index, which stays fixed even if
                    // the user reorders columns, because reordering only changes DisplayIndex.
                    foreach (DataGridViewRow row in MessagedataGridView.Rows)
                    {
                        string timestamp = ((DateTime)row.Cells[1].Value).ToString("yyyy/MM/dd HH:mm:ss");
                        string eventName = row.Cells[2].Value.ToString();
                        string accesspoint = row.Cells[3].Value.ToString();
                        string message = row.Cells[4].Value.ToString();

                        string content = string.Format("{0},{1},{2},{3}", timestamp, eventName, accesspoint, message);

                        csvContent.AppendLine(content);
                    }

                    // File.WriteAllText overwrites an existing file and writes UTF-8.
                    File.WriteAllText(sfd.FileName, csvContent.ToString());
                    MessageBox.Show("Export succeed.                                    ", "Information");
                }
            }            
        }

        public void AddData(List<MessageRecord> listData)
        {
            SortableBindingList<MessageRecord> newMessageList = new SortableBindingList<MessageRecord>(listData);
            // The full list is replaced, and filtering restarted, only when CompareTwoList reports
            // the lists differ, so repeated identical data causes no refresh.
            if (!this._manager.CompareTwoList(this._totalMessageList, newMessageList))
            {
                this._totalMessageList.Clear();
                this._totalMessageList = new SortableBindingList<MessageRecord>(newMessageList);
                CalculateAppear();
            }
            newMessageList.Clear();
            newMessageList = null;
        }

        public void CalculateAppear(bool needRefreshMsg)
        {
            if (needRefreshMsg)
            {
                CalculateAppear();
            }
        }

        public void CalculateAppear()
        {
            // A request made while a pass is running is dropped, not queued. Changes made during
            // that pass show only on the next call.
            if (!this.backgroundWorker.IsBusy)
            {
                this.backgroundWorker.RunWorkerAsync();
            }
        }

        public DataGridView GetMessageDataGrid()
        {
            return this.MessagedataGridView;
        }

        public void Reset()
        {
            // The grid stays bound to _filterMessageList, so clearing it empties the grid.
            this._totalMessageList.Clear();
            this._filterMessageList.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Colours a whole row each time one of its cells paints. A marked row is pink, an unmarked
        /// warning is salmon, and any other row uses the control colour.
        /// </summary>
        private void MessagedataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            MessageRecord msg = (MessageRecord)MessagedataGridView.Rows[e.RowIndex].DataBoundItem;
            if (msg == null) return;

            if (msg.Mark == "●")
            {
                MessagedataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
            }
            else if (msg.EventName.Equals("Warning"))
            {
                MessagedataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightSalmon;
            }            
            else
                MessagedataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = SystemColors.Control;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out a one-column table with a 30-pixel header row, which holds the title and two
        /// buttons docked right, over a grid that fills the rest. The five columns bind by name to
        /// Mark, RecordTime, EventName, AccessPoint and Message, and the code above relies on
        /// indexes 1 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.Cleanbutton = new Button();
            this.ExportButton = new Button();
            this.label2 = new Label();
            this.MessagedataGridView = new DataGridView();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.Mark = new DataGridViewTextBoxColumn();
            this.TimeStamp = new DataGridViewTextBoxColumn();
            this.EventName = new DataGridViewTextBoxColumn();
            this.AccessPoint = new DataGridViewTextBoxColumn();
            this.Message = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessagedataGridView)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(0, 135, 135);
            this.panel1.Controls.Add(this.Cleanbutton);
            this.panel1.Controls.Add(this.ExportButton);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(2, 2);
            this.panel1.Margin = new Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(940, 26);
            this.panel1.TabIndex = 27;
            // 
            // Cleanbutton
            // 
            this.Cleanbutton.Dock = DockStyle.Right;
            this.Cleanbutton.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.Cleanbutton.ForeColor = SystemColors.ControlText;
            this.Cleanbutton.Location = new Point(700, 0);
            this.Cleanbutton.Name = "Cleanbutton";
            this.Cleanbutton.Size = new Size(120, 26);
            this.Cleanbutton.TabIndex = 26;
            this.Cleanbutton.Text = "Clear Marker";
            this.Cleanbutton.UseVisualStyleBackColor = true;
            this.Cleanbutton.Click += new EventHandler(Cleanbutton_Click);
            // 
            // ExportButton
            // 
            this.ExportButton.Dock = DockStyle.Right;
            this.ExportButton.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.ExportButton.Location = new Point(820, 0);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new Size(120, 26);
            this.ExportButton.TabIndex = 25;
            this.ExportButton.Text = "Export Event Log";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new EventHandler(this.ExportButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.FromArgb(0, 135, 135);
            this.label2.Font = new Font("Microsoft JhengHei UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label2.ForeColor = Color.FloralWhite;
            this.label2.Location = new Point(1, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(68, 17);
            this.label2.TabIndex = 24;
            this.label2.Text = "Messages";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MessagedataGridView
            // 
            this.MessagedataGridView.AccessibleRole = AccessibleRole.TitleBar;
            this.MessagedataGridView.AllowUserToAddRows = false;
            this.MessagedataGridView.AllowUserToDeleteRows = false;
            this.MessagedataGridView.AllowUserToOrderColumns = true;
            this.MessagedataGridView.AllowUserToResizeColumns = false;
            this.MessagedataGridView.AllowUserToResizeRows = false;
            this.MessagedataGridView.BackgroundColor = Color.FloralWhite;
            this.MessagedataGridView.BorderStyle = BorderStyle.None;
            this.MessagedataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.MessagedataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.MessagedataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MessagedataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.Mark,
            this.TimeStamp,
            this.EventName,
            this.AccessPoint,
            this.Message});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.MessagedataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.MessagedataGridView.Dock = DockStyle.Fill;
            this.MessagedataGridView.GridColor = SystemColors.ControlLight;
            this.MessagedataGridView.Location = new Point(3, 33);
            this.MessagedataGridView.MultiSelect = false;
            this.MessagedataGridView.Name = "MessagedataGridView";
            this.MessagedataGridView.ReadOnly = true;
            this.MessagedataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.MessagedataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.MessagedataGridView.RowHeadersVisible = false;
            this.MessagedataGridView.RowTemplate.Height = 20;
            this.MessagedataGridView.RowTemplate.ReadOnly = true;
            this.MessagedataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MessagedataGridView.Size = new Size(938, 276);
            this.MessagedataGridView.TabIndex = 26;
            this.MessagedataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.MessagedataGridView_CellDoubleClick);
            this.MessagedataGridView.CellPainting += new DataGridViewCellPaintingEventHandler(this.MessagedataGridView_CellPainting);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.FloralWhite;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.MessagedataGridView, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(944, 312);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // Mark
            // 
            this.Mark.DataPropertyName = "Mark";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Mark.DefaultCellStyle = dataGridViewCellStyle4;
            this.Mark.HeaderText = "Mark";
            this.Mark.Name = "Mark";
            this.Mark.ReadOnly = true;
            this.Mark.Resizable = DataGridViewTriState.False;
            this.Mark.Width = 50;
            // 
            // TimeStamp
            // 
            this.TimeStamp.DataPropertyName = "RecordTime";
            this.TimeStamp.FillWeight = 143.6735F;
            this.TimeStamp.HeaderText = "Time";
            this.TimeStamp.Name = "TimeStamp";
            this.TimeStamp.ReadOnly = true;
            this.TimeStamp.Resizable = DataGridViewTriState.False;
            this.TimeStamp.Width = 150;
            // 
            // EventName
            // 
            this.EventName.DataPropertyName = "EventName";
            this.EventName.FillWeight = 2.332363F;
            this.EventName.HeaderText = "Event Name";
            this.EventName.Name = "EventName";
            this.EventName.ReadOnly = true;
            this.EventName.Width = 120;
            // 
            // AccessPoint
            // 
            this.AccessPoint.DataPropertyName = "AccessPoint";
            this.AccessPoint.FillWeight = 2.332363F;
            this.AccessPoint.HeaderText = "Access Point";
            this.AccessPoint.Name = "AccessPoint";
            this.AccessPoint.ReadOnly = true;
            this.AccessPoint.Width = 120;
            // 
            // Message
            // 
            this.Message.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Message.DataPropertyName = "Message";
            this.Message.FillWeight = 20F;
            this.Message.HeaderText = "Message";
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            // 
            // MessageControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MessageControl";
            this.Size = new Size(944, 312);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessagedataGridView)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
