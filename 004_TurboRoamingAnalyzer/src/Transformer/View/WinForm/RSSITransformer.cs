/*
 * Serves as the main window: it places the shared manager's chart, filter, message and display
 * controls into the designer layout and lets the user pick a capture interface and a client. It
 * either runs live capture or loads pcap files. Live packet batches arrive through the manager's
 * UI delegate, are moved onto the chart's UI thread, and are parsed into the root device node. A
 * first sighting of a client MAC rebinds the client combo box. `_manager.ServerState` is the
 * shared switch that the start/stop toggle, the client-combo refresh and the file loader all read
 * or force.
 */
using log4net;
using PackLibrary;
using SharpPcap;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using Transformer.Data;
using Transformer.Env.File;
using Transformer.Env.Network;
using Transformer.Object;
using Transformer.View.Event;
using System.ComponentModel.Design;
using DevComponents.DotNetBar;
using PackLibrary.DAL;
using DevComponents.DotNetBar.SuperGrid;

namespace Transformer.View.WinForm
{
    public partial class RSSITransformer : Form
    {
        #region Class Attribute

        //Data Entity
        private NetInterface captureInterface;
        /// <summary>
        /// Shared singleton that owns the producer, consumer, queues, the embedded controls and
        /// ServerState; almost every method reads it, so it must be set before any other init step
        /// runs.
        /// </summary>
        private SharedManager _manager = null;
        /// <summary>
        /// Taken from the manager; its UpdateRSSIChart event is the only path shown by which packet
        /// batches reach this form.
        /// </summary>
        private UIDelegate _uiDelegate = null;

        //other win form
        private PreferenceForm _preferenceForm = null;

        private HelpForm _helpForm = null;

        // Error cache
        private string _lastErrMsg = string.Empty;


        /// <summary>
        /// Holds the client MACs seen since the last Reset. Only the key matters and the value is
        /// always true; a successful TryAdd marks a first sighting and triggers a combo rebind.
        /// </summary>
        private ConcurrentDictionary<string, bool> ClientList = new ConcurrentDictionary<string, bool>();

        #endregion Class Attribute

        #region Windows Form Constructer

        /// <summary>
        /// Order matters: InitManager comes first because InitCaptureInterface sets SelectedIndex,
        /// which fires Interface_combo_SelectedIndexChanged and writes `_manager.TarCapDevice`. The
        /// later steps also read `_manager`'s controls and delegate.
        /// </summary>
        public RSSITransformer()
        {
            InitializeComponent();
            InitManager();
            InitCaptureInterface();
            InitUIDelegate();
            InitOtherForm();
            InitControlPanel();
            InitClientMacCombobox();
                      
            // These lambdas suspend the whole form's layout during a resize drag. The designer
            // also wires RSSITransformer_ResizeBegin/End, so the chart control is suspended as
            // well and both handlers run.
            ResizeBegin += (s, e) => {
                SuspendLayout();
            };

            ResizeEnd += (s, e) => {
                ResumeLayout(true);
            };

            informationBtn.BackgroundImage = SystemIcons.Information.ToBitmap();          
        }

        /// <summary>
        /// If no capture directory is configured yet, the Preferences dialog is shown modally
        /// before construction continues. InitOtherForm later assigns a new PreferenceForm
        /// regardless of the one created here.
        /// </summary>
        private void InitManager()
        {
            _manager = SharedManager.Instance;
            _manager.InitManager();
            _manager.Main = this;

            if (_manager.CaptureDirPath == null)
            {
                if (_preferenceForm == null)
                {
                    _preferenceForm = new PreferenceForm();
                }
                _preferenceForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// A null interface list disables the combo and leaves nothing selected. Otherwise the
        /// saved interface is chosen if it is in the list, else the first entry. For example, list
        /// [A, B] with saved B selects index 1. The combo index is later used directly as an index
        /// into the pcap device list, so both lists must share order.
        /// </summary>
        private void InitCaptureInterface()
        {
            captureInterface = new NetInterface();
            List<String> netList = captureInterface.GetAvailableInterface();

            if (netList == null)
            {
                interface_combo.Enabled = false;
                return;
            }

            interface_combo.Items.AddRange(netList.Cast<object>().ToArray());

            //Set device interface default
            if (!CaptureConfig.Default.captureInterface.Equals(string.Empty) && netList.Contains(CaptureConfig.Default.captureInterface))
            {
                interface_combo.SelectedIndex = netList.IndexOf(CaptureConfig.Default.captureInterface);
            }
            else
            {
                interface_combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Row 1 holds the live views. The chart goes in the percent-width column 0 and the filter
        /// in the fixed 285-pixel column 1; row 0 keeps the title label and info button from the
        /// designer.
        /// </summary>
        private void InitControlPanel()
        {
            mainTableLayoutPanel.Controls.Add(_manager.ChartControl, 0, 1);
            mainTableLayoutPanel.Controls.Add(_manager.FilterControl, 1, 1);

            // message datagridview
            CharAndMessagesplitContainer.Panel2.Controls.Add(_manager.MessageControl);

            // display settings
            DisplayTableLayoutPanel.Controls.Add(_manager.DisplayControl, 0, 0);
        }

        private void InitOtherForm()
        {
            _preferenceForm = new PreferenceForm();
            _helpForm = new HelpForm();
        }

        /// <summary>
        /// DataSource is cleared first because items cannot be added while the combo is bound. The
        /// handler is detached so that selecting "None" does not refresh the chart. The manager
        /// keeps a reference to this combo so other code can read the chosen client.
        /// </summary>
        private void InitClientMacCombobox()
        {
            ClientMacComboBox.DataSource = null;
            ClientMacComboBox.SelectedIndexChanged -= ClientMacComboBox_SelectedIndexChanged;
            ClientMacComboBox.Items.Add("None");
            ClientMacComboBox.SelectedIndex = 0;
            ClientMacComboBox.SelectedIndexChanged += ClientMacComboBox_SelectedIndexChanged;
            _manager.ClientComboBox = ClientMacComboBox;
        }

        private void InitUIDelegate()
        {
            _uiDelegate = _manager.UIDelegate;
            _uiDelegate.UpdateRSSIChart += new updateRSSIChartEvent(UpdateLiveChart);
        }

        #endregion Windows Form Constructer

        #region Capture Process

        /// <summary>
        /// ServerState is set before anything else. Reset clears the clients, combo and views
        /// before the producer starts, so the new capture does not mix with old data. The producer
        /// starts before the disk monitor and the consumer.
        /// </summary>
        private void StartCaptureProcess()
        {
            _manager.ServerState = RunState.Start;
            
            CaptureBtn.Image = icon_list.Images[3]; // Stop Red Button

            Reset();

            _manager.PacketProducer.Start();
            _manager.RealtimeMontiorDisk.Start(1f);
            _manager.PacketConsumer.Start(1f);

            _manager.ChartControl.SetAutoShift(true);
        }

        /// <summary>
        /// ServerState is set to Stop before the producer, consumer and disk monitor are stopped,
        /// and chart auto-shift is turned off last.
        /// </summary>
        private void StopCaptureProcess()
        {
            CaptureBtn.Image = icon_list.Images[2]; // Start Green button

            // stop all data processing idle
            _manager.ServerState = RunState.Stop;

            _manager.PacketProducer.Stop();
            _manager.PacketConsumer.Stop();
            _manager.RealtimeMontiorDisk.Stop();

            _manager.ChartControl.SetAutoShift(false);
        }

        #endregion Capture Process

        #region Event

        /// <summary>
        /// Handler for the manager's UpdateRSSIChart event; it may be raised off the UI thread,
        /// which AddNewPoint2Chart handles.
        /// </summary>
        public void UpdateLiveChart(List<SysLogsRealTimePacket> thePackets)
        {
            AddNewPoint2Chart(_manager.ChartControl.theChart, thePackets);
        }

        private delegate void updateChartDelegate(Chart signalChart, List<SysLogsRealTimePacket> thePackets);

        private delegate void updateStatusStripDelegate(string message);

        /// <summary>
        /// When called off the chart's thread, this re-invokes itself synchronously on that thread,
        /// so the body below only runs on the UI thread. A missing workspace or a disk-full alert
        /// toggles the monitor and warns the user, and the current batch is still processed. An
        /// InvalidOperationException while parsing is stored in LastErrMsg; other exceptions
        /// propagate.
        /// </summary>
        private void AddNewPoint2Chart(Chart rssiChart, List<SysLogsRealTimePacket> thePackets)
        {
            if (rssiChart.InvokeRequired)
            {
                updateChartDelegate chart = new updateChartDelegate(AddNewPoint2Chart);
                rssiChart.Invoke(chart, new object[] { rssiChart, thePackets }); //委託
            }
            else
            {
                if (!Directory.Exists(_manager.CaptureDirPath))
                {
                    StartOrStopRealtimeMonitor();

                    MessageBox.Show("Workspace:" + _manager.CaptureDirPath + " doesn't exist.\n", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                if (_manager.DiskFullAlert)
                {
                    StartOrStopRealtimeMonitor();

                    MessageBox.Show("Your workspace disk is almost full.\n", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                try
                {
                    // The count is read once, so max fixes the number of entries walked for this
                    // batch.
                    for (int index = 0, max = thePackets.Count; index < max; index++)
                    {
                        if (thePackets[index] == null)
                        {
                            continue;
                        }

                        // SNR parser
                        _manager.RootDeviceNode.ParserChildData(thePackets[index]);

                        // A rebind happens only the first time a MAC appears, not once per packet.
                        if (ClientList.TryAdd(thePackets[index].ClientMAC, true))
                        {
                            SetBindClientMacBox();
                        }
                    }
                }
                catch (InvalidOperationException error)
                {
                    _manager.LastErrMsg = error.Message;
                }
            }
        }

        private void CaptureBtn_Click(object sender, EventArgs e)
        {
            StartOrStopRealtimeMonitor();
        }

        /// <summary>
        /// Toggles capture on ServerState. From Stop, it restores the window title and refuses to
        /// start if the workspace is missing, returning with the state and controls unchanged.
        /// While capturing, the chart's scrollbar, zoom and the interface combo are disabled and
        /// the cursor is No. After stopping they are enabled again with a Cross cursor. Any other
        /// state value only re-enables them.
        /// </summary>
        public void StartOrStopRealtimeMonitor()
        {
            // swtich state
            bool enableState = true;
            switch (_manager.ServerState)
            {
                case RunState.Stop:
                    if (Form.ActiveForm != null)
                    {
                        Form.ActiveForm.Text = "Turbo Roaming Analyzer";
                    }
                    if (!Directory.Exists(_manager.CaptureDirPath))
                    {
                        MessageBox.Show("Workspace:" + _manager.CaptureDirPath + " doesn't exist.\n", "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    StartCaptureProcess();
                    enableState = false;
                    _manager.ChartControl.theChart.Cursor = Cursors.No;
                    break;

                case RunState.Start:
                    StopCaptureProcess();
                    enableState = true;
                    _manager.ChartControl.theChart.Cursor = Cursors.Cross;
                    break;
            }
            _manager.ChartControl.theChart.ChartAreas[0].AxisX.ScrollBar.Enabled = enableState;
            _manager.ChartControl.theChart.ChartAreas[0].AxisX.ScaleView.Zoomable = enableState;
            interface_combo.Enabled = enableState;
        }

        #endregion Event

        #region Control Event

        /// <summary>
        /// SelectedIndex indexes the pcap device list directly, so combo items must be in
        /// CaptureDeviceList order. The choice is saved to settings immediately.
        /// </summary>
        private void Interface_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // libpcap's DeviceList
            _manager.TarCapDevice = CaptureDeviceList.Instance[interface_combo.SelectedIndex];

            CaptureConfig.Default.captureInterface = interface_combo.SelectedItem.ToString();
            CaptureConfig.Default.Save();
        }

        /// <summary>
        /// The chart is only refreshed for a new client while capture is stopped; no refresh is
        /// made while it runs.
        /// </summary>
        private void ClientMacComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_manager.ServerState == RunState.Stop)
            {
                _manager.ChartControl.RefreshChart();
            }
        }

        #endregion Control Event

        #region Menu Bar

        private void OptionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _preferenceForm.ShowDialog(this);
        }

        /// <summary>
        /// The value 300 matches the designer's initial splitter distance; 0 collapses the settings
        /// panel.
        /// </summary>
        private void DisplayControlToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (displayControlToolStripMenuItem.Checked)
            {
                SecondsplitContainer.SplitterDistance = 300;
                SecondsplitContainer.Panel1.Show();
            }
            else
            {
                SecondsplitContainer.SplitterDistance = 0;
                SecondsplitContainer.Panel1.Hide();
            }
        }

        /// <summary>
        /// Forcing ServerState to Start makes the following toggle always take the stop branch, so
        /// live capture is halted before loading. The combo is rebound and the chart refreshed only
        /// if the load succeeds.
        /// </summary>
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _manager.ServerState = RunState.Start;
            StartOrStopRealtimeMonitor();

            // open file and init
            if (!OpenFileProcess())
            {
                return;
            }

            SetBindClientMacBox();
            _manager.ChartControl.RefreshChart();
            _manager.FilterControl.EnableCheckBox(true);
        }

        /// <summary>
        /// The initial folder is the last used folder if it still exists, else the capture folder.
        /// The last folder is found by removing the first file's bare name from its full path, so
        /// "C:\cap\a.pcap" minus "a.pcap" gives "C:\cap\". Loading runs inside the modal
        /// ProcessForm, so this method continues only once it closes. It returns false on cancel,
        /// on no files, or when no syslog entries were loaded.
        /// </summary>
        private bool OpenFileProcess()
        {
            bool result = true;

            if (_manager.SelectDirPath == null || !Directory.Exists(_manager.SelectDirPath))
            {
                open_file_dialog.InitialDirectory = _manager.CaptureDirPath;
            }
            else
            {
                open_file_dialog.InitialDirectory = _manager.SelectDirPath;
            }

            open_file_dialog.Multiselect = true;

            // set filter
            open_file_dialog.Filter = "pcap files (*.pcap)|*.pcap";

            // show selector
            if (open_file_dialog.ShowDialog(this) != DialogResult.OK)
                return false;
            else if (open_file_dialog.FileNames.Length == 0)
                return false;

            // store selected file path
            _manager.SelectDirPath = open_file_dialog.FileNames[0].Replace(open_file_dialog.SafeFileNames[0], "");

            // clear control view
            Reset();

            // init
            _manager.ProcessForm = new ProcessForm();
            // The default text and resource key go to bindUIText; any lookup error is written into
            // _lastErrMsg.
            _manager.ProcessForm.Text = _manager.bindUIText("Loading...", "Progress_Loading_Message", out _lastErrMsg);
            _manager.ProcessForm.TaskMode = TimeConsumeTaskMode.LoadingFile;
            // The whole array of selected file names is passed as one task parameter.
            _manager.ProcessForm.TaskParameterList.Add(open_file_dialog.FileNames);
            _manager.ProcessForm.ShowDialog(this);

            // A count of zero warns "Empty file!" but execution still continues to the cleanup and
            // title update.
            if (!(_manager.LoadSyslogCount > 0))
            {
                MessageBox.Show("Empty file!            ",
                 "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                result = false;
            }
              
            // Runs on both success and failure, after the counts above have been checked.
            _manager.ClearCollectionsData();

            if (Form.ActiveForm != null)
            {
                Form.ActiveForm.Text = "Turbo Roaming Analyzer - " + _manager.LoadFileName;
            }
            return result;
        }

        /// <summary>
        /// Shared by StartCaptureProcess and OpenFileProcess. It rebuilds the combo with "None",
        /// forgets all known clients, and resets the chart, filter and message views.
        /// </summary>
        private void Reset()
        {
            InitClientMacCombobox();
            ClientList.Clear();
            _manager.ChartControl.Reset();
            _manager.FilterControl.Reset();
            _manager.MessageControl.Reset();
        }

        private void RSSITransformer_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseAllProcess();
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Exit application?", "Information", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                CloseAllProcess();
            }
        }

        /// <summary>
        /// The producer stops first, then both queues are emptied before the consumer stops.
        /// Application.Exit raises FormClosing, so on the Exit menu path this method runs a second
        /// time.
        /// </summary>
        private void CloseAllProcess()
        {
            _manager.PacketProducer.Stop();
            _manager.PacketQueue.DeleteAll();
            _manager.RawPacketQueue.DeleteAll();
            _manager.PacketConsumer.Stop();

            Application.Exit();
        }

        #endregion Menu Bar

        #region Function

        /// <summary>
        /// The handler is detached because setting DataSource changes the selection and would
        /// otherwise fire a chart refresh. With an empty child list the combo keeps its current
        /// items, such as "None". "PresentValue" and "Values" are property names on the bound
        /// items.
        /// </summary>
        public void SetBindClientMacBox()
        {
            ClientMacComboBox.SelectedIndexChanged -= ClientMacComboBox_SelectedIndexChanged;
            if (_manager.RootDeviceNode.BindingChlidList.Count != 0)
            {
                ClientMacComboBox.DataSource = _manager.RootDeviceNode.BindingChlidList;
                ClientMacComboBox.ValueMember = "PresentValue";
                ClientMacComboBox.DisplayMember = "Values";
            }
            ClientMacComboBox.SelectedIndexChanged += ClientMacComboBox_SelectedIndexChanged;
        }

        #endregion Function

        #region Layout Settings

        /// <summary>
        /// Custom splitter dragging: MouseDown sets IsSplitterFixed, which stops the built-in drag.
        /// While the left button is held, the splitter follows the mouse on the split axis and
        /// repaints at once. For example, in a horizontal container 671 pixels high, Y=300 sets the
        /// distance to 300, while Y=0 or Y=671 is ignored. A move without the left button clears
        /// the flag.
        /// </summary>
        private void SplitContainer_MouseMove(object sender, MouseEventArgs e)
        {
            // if sliptter-fixed is true and mouse keep click status.
            // software will be error, so if mouse up splitter-fixed will be false;
            if (((System.Windows.Forms.SplitContainer)sender).IsSplitterFixed)
            {
                // Note: Only processing left button, if click right the position will be error.
                if (e.Button.Equals(System.Windows.Forms.MouseButtons.Left))
                {
                    // vertical
                    if (((System.Windows.Forms.SplitContainer)sender).Orientation.Equals(System.Windows.Forms.Orientation.Vertical))
                    {
                        // if mouse moving on splitContainer do follows, otherwise jump
                        if (e.X > 0 && e.X < ((System.Windows.Forms.SplitContainer)sender).Width)
                        {
                            // change distance, give back the mouse point;
                            ((System.Windows.Forms.SplitContainer)sender).SplitterDistance = e.X;

                            // refresh the control status
                            ((System.Windows.Forms.SplitContainer)sender).Refresh();
                        }
                    }
                    else
                    {
                        // if mouse moving on splitContainer do follows, otherwise jump
                        if (e.Y > 0 && e.Y < ((System.Windows.Forms.SplitContainer)sender).Height)
                        {
                            // change distance, give back the mouse point;
                            ((System.Windows.Forms.SplitContainer)sender).SplitterDistance = e.Y;

                            // refresh the control status
                            ((System.Windows.Forms.SplitContainer)sender).Refresh();
                        }
                    }
                }
                else
                {
                    ((System.Windows.Forms.SplitContainer)sender).IsSplitterFixed = false;
                }
            }
        }

        /// <summary>
        /// Setting IsSplitterFixed here is what enables the manual drag in
        /// SplitContainer_MouseMove.
        /// </summary>
        private void SplitContainer_MouseDown(object sender, MouseEventArgs e)
        {
            ((System.Windows.Forms.SplitContainer)sender).IsSplitterFixed = true;
        }

        /// <summary>
        /// Releasing the button ends the manual drag.
        /// </summary>
        private void SplitContainer_MouseUp(object sender, MouseEventArgs e)
        {
            ((SplitContainer)sender).IsSplitterFixed = false;
        }

        /// <summary>
        /// The chart control's layout stays suspended for the whole resize drag and is resumed with
        /// a full layout pass on ResizeEnd.
        /// </summary>
        private void RSSITransformer_ResizeBegin(object sender, EventArgs e)
        {
            _manager.ChartControl.SuspendLayout();
        }

        private void RSSITransformer_ResizeEnd(object sender, EventArgs e)
        {
            _manager.ChartControl.ResumeLayout(true);
        }

        #endregion Layout Settings

        #region Another Form

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _helpForm.ShowDialog(this);
        }

        /// <summary>
        /// Row 0, the title band, is painted in the same teal as informationBtn, and row 1 behind
        /// the chart and filter is painted FloralWhite. Each brush is disposed after its single
        /// fill.
        /// </summary>
        private void MainTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Row == 0)
            {
                using (SolidBrush myBrush = new SolidBrush(Color.FromArgb(0, 135, 135)))
                {
                    e.Graphics.FillRectangle(myBrush, e.CellBounds);
                }
            }

            if (e.Row == 1)
            {
                using (SolidBrush myBrush = new SolidBrush(Color.FloralWhite))
                {
                    e.Graphics.FillRectangle(myBrush, e.CellBounds);
                }
            }
        }

        /// <summary>
        /// Reading Handle creates the panel's window handle if it does not exist yet.
        /// </summary>
        public IntPtr GetMainTableLayoutHandle()
        {
            return mainTableLayoutPanel.Handle;
        }

        /// <summary>
        /// The HelpProvider only holds the help file name; the relative .chm path is passed to
        /// Help.ShowHelp as is.
        /// </summary>
        private void UsersGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var HelpForm = new HelpProvider();
            HelpForm.HelpNamespace = @"Turbo Roaming Analyzer User's Guide.chm";
            Help.ShowHelp(this, HelpForm.HelpNamespace);
        }

        private void InformationBtn_Click(object sender, EventArgs e)
        {
            MessageBox.Show("SNR values are shown from AP or Client’s perspective depending on roaming control.\n" +
                "Capture with roaming controller(WAC): SNR seen by AP.\n" + "Capture without roaming controller: SNR seen by Client.\n"
                , "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Public so that code outside this form can change the chart title.
        /// </summary>
        public void SetChartTitleLabel(string value)
        {
            ChartTitleLabel.Text = value;
        }

        #region Enum

        /// <summary>
        /// The values are 0, 1 and 2 in declaration order, so reordering the members changes the
        /// numbers any caller relies on.
        /// </summary>
        public enum FILTER_AP_GRID
        {
            ENABLE,
            AP_NAME,
            AP_SERIES
        }

        /// <summary>
        /// The values run 0 to 4 in declaration order; MARK is 0 and MESSAGE is 4.
        /// </summary>
        public enum MESSAGE_GRID
        {
            MARK,
            TIME_STAMP,
            EVENT_NAME,
            ACCESS_POINT,
            MESSAGE
        }
        #endregion Enum

        #endregion Another Form
    }
}
