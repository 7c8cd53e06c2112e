/*
 * Keeps a read-only grid with one row per ping source address, counting answered pings and
 * timeouts and holding the latest response time and sequence number. The constructor registers the
 * form on the shared manager as NetworkStatusControl. SetNetworkStatusTable applies one packet at
 * a time. CustomRefresh clears the grid and replays every ping result held by the device tree
 * root's children through that same method, so live and reloaded rows are built the same way.
 * Closing only hides the form, so this one instance and its rows stay alive between openings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.Data.Packets;

namespace TurboRoamingAnalyzer.View.WinForm
{
    /// <summary>
    /// Tool › Network status: one row per pinged end device with its answered requests, last
    /// response time and sequence number, and its timeouts. Fed live packet by packet, and from
    /// the device tree after a file load.
    /// </summary>
    public class NetworkStatusView : Form
    {
        private SharedManager _manager;
        private DataGridView statusGridView;
        private DataGridViewTextBoxColumn MAC;
        private DataGridViewTextBoxColumn IP;
        private DataGridViewTextBoxColumn Answered;
        private DataGridViewTextBoxColumn ResponseTime;
        private DataGridViewTextBoxColumn Sequence;
        private DataGridViewTextBoxColumn Timeouts;

        public NetworkStatusView()
        {
            InitializeComponent();
            _manager = SharedManager.Instance;
            _manager.NetworkStatusControl = this;
        }

        /// <summary>
        /// Finds the row by a linear scan comparing the packet's source address with each row's IP
        /// cell through Equals, and adds a zeroed row for an unseen address. Example: an answer and
        /// then a timeout from one address leave Answered 1, Timeouts 1, the answer's response time
        /// and the timeout's sequence number.
        /// </summary>
        public void SetNetworkStatusTable(PingPacket packet)
        {
            DataGridViewRow row = null;
            foreach (DataGridViewRow r in statusGridView.Rows)
            {
                if (packet.SourceAddress.Equals(r.Cells[IP.Index].Value))
                {
                    row = r;
                    break;
                }
            }
            if (row == null)
            {
                // The counters start as boxed int 0 so the (int) casts below can unbox them; the
                // response time cell keeps Constants.EMPTY_STRING until an answer arrives.
                row = statusGridView.Rows[statusGridView.Rows.Add(packet.SourceMAC, packet.SourceAddress, 0, Constants.EMPTY_STRING, 0, 0)];
            }
            // A timeout carries the request's sequence number; an answer also its response time.
            if (packet.Timeout)
            {
                row.Cells[Timeouts.Index].Value = (int)row.Cells[Timeouts.Index].Value + 1;
            }
            else
            {
                row.Cells[Answered.Index].Value = (int)row.Cells[Answered.Index].Value + 1;
                row.Cells[ResponseTime.Index].Value = packet.ResponseTime;
            }
            // Sequence is written for answers and timeouts alike, so it always shows the packet
            // applied last.
            row.Cells[Sequence.Index].Value = packet.Sequence;
        }

        /// <summary>
        /// Rebuilds the table from the ping results the loaded clients keep, sorted by the given
        /// column (1 is the IP address).
        /// </summary>
        public void CustomRefresh(int sortColumn)
        {
            Reset();
            // Read from the tree itself: each read of GetRootBindingList empties the list the client
            // box is bound to.
            foreach (DeviceNode client in _manager.DeviceTask.RootDeviceNode.ChildList.Values)
            {
                foreach (PingPacket packet in client.GetPingResultList())
                {
                    SetNetworkStatusTable(packet);
                }
            }
            // The sort column index must lie in 0 to 5, the six columns added in
            // InitializeComponent.
            statusGridView.Sort(statusGridView.Columns[sortColumn], ListSortDirection.Ascending);
        }

        public void Reset()
        {
            statusGridView.Rows.Clear();
        }

        private void NetworkStatusView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hidden, not closed, so the table keeps filling while the window is away.
            e.Cancel = true;
            this.Hide();
        }

        private void InitializeComponent()
        {
            this.statusGridView = new DataGridView();
            this.MAC = new DataGridViewTextBoxColumn();
            this.IP = new DataGridViewTextBoxColumn();
            this.Answered = new DataGridViewTextBoxColumn();
            this.ResponseTime = new DataGridViewTextBoxColumn();
            this.Sequence = new DataGridViewTextBoxColumn();
            this.Timeouts = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.statusGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // statusGridView
            // 
            this.statusGridView.AllowUserToAddRows = false;
            this.statusGridView.AllowUserToDeleteRows = false;
            this.statusGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.statusGridView.BackgroundColor = Color.FloralWhite;
            this.statusGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.MAC,
            this.IP,
            this.Answered,
            this.ResponseTime,
            this.Sequence,
            this.Timeouts});
            this.statusGridView.Dock = DockStyle.Fill;
            this.statusGridView.Font = new Font("Microsoft JhengHei UI", 9F);
            this.statusGridView.Name = "statusGridView";
            this.statusGridView.ReadOnly = true;
            this.statusGridView.RowHeadersVisible = false;
            this.statusGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // columns
            // 
            this.MAC.HeaderText = "MAC";
            this.MAC.Name = "MAC";
            this.IP.HeaderText = "IP Address";
            this.IP.Name = "IP";
            this.Answered.HeaderText = "Answered";
            this.Answered.Name = "Answered";
            this.ResponseTime.HeaderText = "Response time (ms)";
            this.ResponseTime.Name = "ResponseTime";
            this.Sequence.HeaderText = "Sequence number";
            this.Sequence.Name = "Sequence";
            this.Timeouts.HeaderText = "Timeouts";
            this.Timeouts.Name = "Timeouts";
            // 
            // NetworkStatusView
            // 
            this.ClientSize = new Size(760, 400);
            this.Controls.Add(this.statusGridView);
            this.Name = "NetworkStatusView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Network status";
            this.FormClosing += new FormClosingEventHandler(this.NetworkStatusView_FormClosing);
            ((ISupportInitialize)(this.statusGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
