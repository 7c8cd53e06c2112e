/*
 * Shows ping targets from the shared manager's alias list, with a per-row check box bound to
 * EnablePing and a header check box that sets or clears all of them. The constructor registers the
 * form with SharedManager, binds the grid and subscribes to the UIDelegate label event, so
 * progress text reaches packet_label. The Start/Stop button starts or stops the manager's ping
 * task at the chosen interval, along with a timer that repaints the grid, and locks the grid and
 * settings during a run. Closing only hides the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.View.Event;

namespace TurboRoamingAnalyzer.View
{
    public partial class PingToolView : Form
    {
        /// <summary>
        /// Used to re-enter UpdateProgressLabel on the label's UI thread.
        /// </summary>
        private delegate void UpdateLabel(string updateMessage);
        private SharedManager _manager;
        private UIDelegate _uiDelegate;


        private CheckBox selectAllCheckBox;
        /// <summary>
        /// True while pinging; _setEnabled uses it to lock the grid and interval settings.
        /// </summary>
        private bool startPing;

        public PingToolView()
        {
            InitializeComponent();
            Initial();
        }
        private void Initial()
        {
            _manager = SharedManager.Instance;
            _manager.PingToolControl = this;

            startPing = false;

            AddHeaderCheckBox();
            PingListGridView.AutoGenerateColumns = false;
            
            // CheckSelectAll compares the checked rows against the count of this same list.
            PingListGridView.DataSource = _manager.DeviceTask.AliasTask.GetSortablePingList();
            BindUpdateEvent();

            // DoubleBuffered is non-public on DataGridView, so it is set through reflection to cut
            // flicker from the timer's repaints.
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(PingListGridView, true, null);
        }
        private void BindUpdateEvent()
        {
            _uiDelegate = _manager.UIDelegate;
            if(_uiDelegate != null)
            {
                // Removing the handler before adding it keeps a single subscription if this runs
                // more than once.
                this._uiDelegate.UpdateLabel -= UpdateProgressLabel;
                this._uiDelegate.UpdateLabel += UpdateProgressLabel;
            }
        }

        private void AddHeaderCheckBox()
        {
            selectAllCheckBox = new CheckBox() { Size = new Size(15, 15) };
            selectAllCheckBox.Enabled = true;
            selectAllCheckBox.Checked = true;
            selectAllCheckBox.MouseClick += SelectAllCheckBox_MouseClick;
            PingListGridView.Controls.Add(selectAllCheckBox);
        }
        private void SelectAllCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            selectAllCheckBox.MouseClick -= SelectAllCheckBox_MouseClick;
            // Copies the header box's new state into every row's check cell.
            for (int i = 0; i < PingListGridView.Rows.Count; i++)
            {
                ((DataGridViewCheckBoxCell)PingListGridView.Rows[i].Cells["chkBxSelect"]).Value = ((CheckBox)sender).Checked;
            }
            selectAllCheckBox.MouseClick += SelectAllCheckBox_MouseClick;
        }
        private void PingToolView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps this instance, which the manager references, usable for
            // the next show.
            e.Cancel = true;
            this.Hide();
        }
        private void PingToolView_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }
        private void PingListGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
            {
                ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
            }
        }
        private void ResetHeaderCheckBoxLocation(int ColumnIndex, int RowIndex)
        {
            Rectangle rect = PingListGridView.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);
            var locationPoint = new Point()
            {
                X = rect.Location.X + (rect.Width - selectAllCheckBox.Width) / 2 + 1,
                Y = rect.Location.Y + (rect.Height - selectAllCheckBox.Height) / 2 + 1
            };
            selectAllCheckBox.Location = locationPoint;
        }
        private void PingTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Column == 0 && e.Row == 1)
            {
                e.Graphics.FillRectangle(Brushes.FloralWhite, e.CellBounds);
            }
        }
        private void PingListGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and an empty grid are ignored.
            if(PingListGridView.RowCount <= 0 || e.RowIndex == -1)
            {
                return;
            }
            if (PingListGridView.SelectedRows.Count <= 0)
            {
                return;
            }
            // With MultiSelect off, the single selected row supplies the DeviceAlias to act on.
            var deviceAlias = (DeviceAlias)PingListGridView.SelectedRows[0].DataBoundItem;
            if (e.ColumnIndex == 0)
            {
                // Only the check column toggles the flag. Unchecking any row clears the header
                // box, which CheckSelectAll never does.
                deviceAlias.EnablePing = !deviceAlias.EnablePing;
                if (!deviceAlias.EnablePing)
                {
                    selectAllCheckBox.Checked = false;
                }
                
            }
            ReflashUI();
        }

        public void ReflashUI()
        {
            CheckSelectAll();
            PingListGridView.Refresh();
        }
        public void Reset()
        {
            startPing = false;
            PingListGridView.DataSource = null;
            PingListGridView.DataSource = _manager.DeviceTask.AliasTask.GetSortablePingList();
        }
        public void CheckSelectAll()
        {
            var countSelected = 0;
            for (int i = 0; i < PingListGridView.Rows.Count; i++)
            {
                if ((bool)((DataGridViewCheckBoxCell)PingListGridView.Rows[i].Cells["chkBxSelect"]).Value)
                {
                    countSelected++;
                }
            }
            // Can only check the header box. With 3 listed devices and 3 checked rows it becomes
            // checked; with 2 it is left as it was.
            if (_manager.DeviceTask.AliasTask.GetSortablePingList().Count == countSelected)
            {
                selectAllCheckBox.Checked = true;
            }
        }
        private void StartPing_button_Click(object sender, EventArgs e)
        {
            startPingBtn.Click -= StartPing_button_Click;
            // The button text holds the state: "Start" means pinging is idle, so this click begins
            // a run.
            startPing = (startPingBtn.Text == "Start") ? true : false;
            string buttonText = string.Empty;
            if (startPing)
            {
                this.refreshTimer.Start();
                // The up-down control gives the interval in milliseconds, limited to 200–1000 in
                // steps of 50.
                _manager.PingTask.Start((int)pingIntervalNnumericUpDown.Value);
                buttonText = "Stop";
            }
            else
            {
                buttonText = "Start";
                _manager.PingTask.Stop();
                this.refreshTimer.Stop();
            }
            _setEnabled(buttonText);
            startPingBtn.Click += StartPing_button_Click;
        }
        private void _setEnabled(string text)
        {
            startPingBtn.Text = text;
            // Keeps targets and interval fixed during a run.
            PingListGridView.Enabled = !startPing;
            pingSettingPanel.Enabled = !startPing;
        }

        public void UpdateProgressLabel(string updateMessage)
        {
            // The label event may be raised off the UI thread. Invoke then runs this method again
            // on the label's thread and waits for it to finish.
            if (packet_label.InvokeRequired)
            {
                UpdateLabel e = new UpdateLabel(UpdateProgressLabel);
                packet_label.Invoke(e, new object[] { updateMessage });
            }
            else
            {
                packet_label.Text = updateMessage;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Repaints the grid once a second (1000 ms interval) so values changed by the ping
            // task appear.
            PingListGridView.Refresh();
        }
    }

}
