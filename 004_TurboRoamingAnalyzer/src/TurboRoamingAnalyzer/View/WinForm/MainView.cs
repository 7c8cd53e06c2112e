/*
 * Hosts the analyzer's main window. It binds the SharedManager singleton to this form, places the
 * manager's chart, filter, message and display controls into the layout, and moves capture between
 * online and offline states through ChangeServerState. Live packets reach the capture callbacks,
 * are gathered 25 at a time in tmpRawCapture under a lock, and are pushed onto the manager's
 * queues. Processed packets come back through the UIDelegate UpdateRSSIChart event into
 * AddNewPoint2Chart, which moves onto the UI thread and updates device nodes, the client combo box
 * and the network status table. Opening pcap files passes through the same state switch in offline
 * mode, while a ProcessForm does the loading.
 */
namespace TurboRoamingAnalyzer.View.WinForm
{
    #region using directives

    using PacketDotNet;
    using SharpPcap;

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using DevComponents.DotNetBar;

    using TurboRoamingAnalyzer.Data;
    using TurboRoamingAnalyzer.Data.Packets;
    using TurboRoamingAnalyzer.Package;
    using TurboRoamingAnalyzer.Tasks;
    using TurboRoamingAnalyzer.Tasks.DeviceTask;
    using TurboRoamingAnalyzer.Tasks.IOTask;
    using TurboRoamingAnalyzer.Env;
    using TurboRoamingAnalyzer.Env.Network;
    using TurboRoamingAnalyzer.View.Event;

    using NLog;
    using Selmeria.SyslogServer.Package;
    using Selmeria.Server.Syslog;
    using Selmeria.Server.SyslogServer;
    using System.Text.RegularExpressions;

    #endregion

    /// <summary>
    /// RSSI Chart Pattern View Form
    /// </summary>
    public partial class MainView : Form
    {
        #region Global variables
        #region protect variable
        /// <summary>
        /// Names the column positions 0 to 4 of a message grid, so cells can be indexed by meaning
        /// rather than by a bare number.
        /// </summary>
        public enum MESSAGE_GRID : int
        {
            MARK = 0, 
            TIME_STAMP = 1, 
            EVENT_NAME = 2, 
            ACCESS_POINT = 3, 
            MESSAGE = 4
        }

        /// <summary>
        /// Names the column positions 0 to 2 of an access point filter grid.
        /// </summary>
        public enum FILTER_AP_GRID : int
        {
            ENABLE = 0, 
            AP_NAME = 1, 
            AP_SERIES = 2
        }

        /// <summary>
        /// Has the same signature as AddNewPoint2Chart, so that method can pass itself to
        /// Chart.Invoke and run again on the chart's UI thread.
        /// </summary>
        private delegate void updateChartDelegate(Chart signalChart, List<PcapPacket> thePackets);

        private delegate void updateStatusStripDelegate(string message);
        #endregion

        #region Private variables
        /// <summary>
        /// Receives the out error text from bindUIText when OpenFileProcess sets the loading dialog
        /// caption.
        /// </summary>
        private string _lastErrMsg = string.Empty;
        /// <summary>
        /// Set in InitManager and used by nearly every other method, so InitManager has to run
        /// before the other init steps.
        /// </summary>
        private SharedManager _manager;
        private UIDelegate _uiDelegate;

        /// <summary>
        /// Each of these forms is created once in InitOtherForm and reused on every menu click.
        /// Preferences and Help open modally, and the network status and ping views open
        /// modelessly.
        /// </summary>
        private PreferenceView _preferenceForm;
        private HelpFormView _helpForm;

        private NetworkStatusView _networkStatusView;
        private PingToolView _pingToolView;

        /// <summary>
        /// Holds the client MACs already seen during a live capture. Only the key matters: TryAdd
        /// returns true only for a MAC not seen before, and only that case rebuilds the client
        /// combo box. Reset empties the set.
        /// </summary>
        private ConcurrentDictionary<string, bool> ClientList = new ConcurrentDictionary<string, bool>();
        /// <summary>
        /// Batch buffer shared by the TLS and producer capture callbacks. Both lock on this list
        /// and flush it once it holds 25 packets. Reset clears any partial batch.
        /// </summary>
        private List<RawCapture> tmpRawCapture = new List<RawCapture>();

        /// <summary>
        /// Created in StartRSSIReportService only when the matching TLS or UDP setting is on.
        /// StopRSSIReportService stops them again.
        /// </summary>
        private SyslogServers tcpServer;
        private SyslogServers udpServer;
        #endregion
        #endregion

        #region Constructor & UI Setting
        /// <summary>
        /// Constructor
        /// </summary>
        public MainView()
        {
            // Runs first because every later init step reads controls that the designer code
            // creates.
            this.InitializeComponent();
            // Must come before the delegate, panel and combo setup, because those all go through
            // _manager.
            this.InitManager();
            this.InitUIDelegate();
            this.InitOtherForm();
            // Adds the manager's controls to the layout. InitCaptureInterface then selects an
            // interface, which raises SelectedIndexChanged and sets the capture adapter.
            this.InitControlPanel();
            this.InitCaptureInterface();
            this.InitClientMacCombobox();
            this.InitDefaultParameters();

            this._manager.Logger.Info("TRA Init");
        }

        /// <summary>
        /// initialize manager object
        /// </summary>
        private void InitManager()
        {
            // Registers this form as Main so other parts of the program can reach it. Captured
            // packets from PacketProducer are routed into CapturePackageFromSyslogService, which
            // batches them into the shared buffer.
            this._manager = SharedManager.Instance;
            this._manager.InitManager();
            this._manager.Main = this;
            this._manager.PacketProducer.ReceiveDataMethod = new PacketProducer.ReceiveDataDelegate(this.CapturePackageFromSyslogService);
        }

        /// <summary>
        /// initialize event delegate object
        /// </summary>
        private void InitUIDelegate()
        {
            // Processed packet batches raised by the manager through UpdateRSSIChart end up in
            // UpdateLiveChart and then in AddNewPoint2Chart.
            this._uiDelegate = this._manager.UIDelegate;
            this._uiDelegate.UpdateRSSIChart += this.UpdateLiveChart;
        }

        /// <summary>
        /// initialize other form object
        /// </summary>
        private void InitOtherForm()
        {
            this._preferenceForm = new PreferenceView();
            this._helpForm = new HelpFormView();

            this._networkStatusView = new NetworkStatusView();
            this._pingToolView = new PingToolView();
        }

        /// <summary>
        /// init ui control panel
        /// </summary>
        private void InitControlPanel()
        {
            // Row 1 holds the chart in the stretching column 0 and the filter control in the
            // 285-pixel column 1. Row 0 keeps the title label and the info button from the
            // designer.
            this.mainTableLayoutPanel.Controls.Add((System.Windows.Forms.Control)(this._manager.ChartControl), 0, 1);
            this.mainTableLayoutPanel.Controls.Add((System.Windows.Forms.Control)(this._manager.FilterControl), 1, 1);
            // The message control fills the lower pane of the chart/message splitter. The display
            // control fills the left pane of the second splitter.
            this.CharAndMessagesplitContainer.Panel2.Controls.Add((System.Windows.Forms.Control)(this._manager.MessageControl));

            this.DisplayTableLayoutPanel.Controls.Add((System.Windows.Forms.Control)(this._manager.DisplayControl), 0, 0);
        }

        /// <summary>
        /// init interface from computer
        /// </summary>
        private void InitCaptureInterface()
        {
            // The returned items are plain objects. The combo box expects KeyValuePair<string,
            // int> items, showing Key (DisplayMember is Key) and using Value as an index into the
            // pcap device list.
            NetInterface netInterface = new NetInterface();
            List<object> interfaceList = netInterface.GetAvailableInterface();

            // With no interfaces the combo box is disabled and left without a selection, so no
            // adapter is ever chosen here.
            if (interfaceList == null || interfaceList.Count() == 0)
            {
                interface_combo.Enabled = false;
                return;
            }

            // Looks for the interface name saved in CaptureConfig. Items that are not
            // KeyValuePair<string, int> are skipped, and -1 means no match.
            var find = interfaceList.FindIndex(item =>
            item.GetType() == typeof(KeyValuePair<string, int>) && ((KeyValuePair<string, int>)item).Key == CaptureConfig.Default.captureInterface);

            // Items must be added before SelectedIndex is set. Setting the index raises
            // Interface_combo_SelectedIndexChanged, which picks the adapter and saves the name
            // again. For example, a saved name at position 2 selects index 2, and an unknown name
            // falls back to index 0.
            interface_combo.Items.AddRange(interfaceList.ToArray());

            if (find != -1)
            {
                interface_combo.SelectedIndex = find;
            }
            else
            {
                interface_combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// init client bind mac combobox
        /// </summary>
        private void InitClientMacCombobox()
        {
            // DataSource is cleared first because WinForms refuses changes to Items while a data
            // source is bound. The handler is detached so selecting "None" does not refresh the
            // chart.
            this.ClientMacComboBox.DataSource = null;
            this.ClientMacComboBox.SelectedIndexChanged -= this.ClientMacComboBox_SelectedIndexChanged;
            this.ClientMacComboBox.Items.Clear();
            this.ClientMacComboBox.Items.Add("None");
            this.ClientMacComboBox.SelectedIndex = 0;
            this.ClientMacComboBox.SelectedIndexChanged += this.ClientMacComboBox_SelectedIndexChanged;
            // The manager keeps its own reference to this combo box.
            this._manager.ClientComboBox = this.ClientMacComboBox;
        }

        /// <summary>
        /// init some default parameter
        /// </summary>
        private void InitDefaultParameters()
        {
            this.Text = "Turbo Roaming Analyzer";
            // The designer sets the layout to Stretch, so the system information icon is scaled to
            // fill the 20-pixel button.
            this.informationBtn.BackgroundImage = SystemIcons.Information.ToBitmap();

            // init UI display setting
            this.displayControlToolStripMenuItem.Checked = DisplayConfig.Default.enableDisplayControl;
            // Setting Checked raises CheckedChanged only when the value actually changes. Because
            // the designer starts every item checked, only settings saved as false run their
            // handlers at startup. Those handlers collapse or hide their panel and write the same
            // value back.
            this.breakTimeViewToolStripMenuItem.Checked = DisplayConfig.Default.enableResponseView;
            this.messageViewToolStripMenuItem.Checked = DisplayConfig.Default.enableMessageView;
            this.controlSettingsToolStripMenuItem.Checked = DisplayConfig.Default.enableControlSetting;
        }
        #endregion

        #region Event from UI

        /// <summary>
        /// Start the RSSI report service.
        /// </summary>
        /// <param name="msg">msg</param>
        /// <returns>True of False</returns>
        private bool StartRSSIReportService(StringBuilder msg)
        {
            // int.Parse throws FormatException when the port setting is not numeric, and this
            // method does not catch it.
            int rssiReportPort = int.Parse(CaptureConfig.Default.RSSIReportPort);

            bool enableTLS = CaptureConfig.Default.enableTLS;
            bool enableUDP = CaptureConfig.Default.enableUDP;

            string certificatePath = CaptureConfig.Default.certificatePath;
            string certificatePassword = CaptureConfig.Default.certificatePassword;

            // The TLS server listens on all local addresses at the configured port using the
            // certificate file and password. A false return from Start and a thrown exception both
            // add the same text to msg, and only the exception is also logged.
            if (enableTLS)
            {
                try
                {
                    this.tcpServer = new TlsSyslogServer(IPAddress.Any, rssiReportPort, certificatePath, certificatePassword);
                    this.tcpServer.ReceiveDataMethod = new SyslogServers.ReceiveDataDelegate(this.CapturePackageFromRSSIReportServiceByTLS);

                    this.tcpServer.logger = this._manager.Logger;

                    if (!this.tcpServer.Start())
                    {
                        msg.Append("TLS Server runs fails");
                    }
                }
                catch (Exception ee)
                {
                    msg.Append("TLS Server runs fails");

                    if (this._manager.Logger != null)
                    {
                        this._manager.Logger.Error(string.Format("{0} : {1}", "MainView (TLS Server runs fails) : ", ee.Message));
                    }
                }
            }

            // The UDP server uses the same port number as the TLS server. Its failures add a line
            // ending in CRLF to the same builder.
            if (enableUDP)
            {
                try
                {
                    this.udpServer = new UdpSyslogServerNoProcess(IPAddress.Any, rssiReportPort);
                    this.udpServer.ReceiveDataMethod = new SyslogServers.ReceiveDataDelegate(this.CapturePackageFromRSSIReportServiceByUDP);

                    this.udpServer.logger = this._manager.Logger;

                    if (!this.udpServer.Start())
                    {
                        msg.Append("UDP Server runs fails\r\n");
                    }
                }
                catch (Exception ee)
                {
                    msg.Append("UDP Server runs fails\r\n");

                    if (this._manager.Logger != null)
                    {
                        this._manager.Logger.Error(string.Format("{0} : {1}", "MainView (UDP Server runs fails) : ", ee.Message));
                    }
                }
            }

            // The result depends only on whether any failure text was collected. For example, with
            // both transports enabled and only TLS failing, msg holds "TLS Server runs fails" and
            // false is returned.
            if (msg != null && msg.ToString() != string.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stop the RSSI report service.
        /// </summary>
        /// <param name="msg">msg</param>
        /// <returns>True of False</returns>
        private bool StopRSSIReportService(StringBuilder msg)
        {
            // Which servers to stop is decided from the current settings, not from which ones were
            // created.
            bool enableTLS = CaptureConfig.Default.enableTLS;
            bool enableUDP = CaptureConfig.Default.enableUDP;

            if (enableTLS)
            {
                 this.tcpServer.Stop();
            }
            if (enableUDP)
            {
                this.udpServer.Stop();
            }

            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// change server state
        /// </summary>
        /// <param name="state">RunState</param>
        /// <param name="errmsg">StringBuilder</param>
        /// <returns>True of False</returns>
        private bool ChangeServerState(RunState state, StringBuilder errmsg)
        {
            // Works in two phases: first it leaves the current state, then it enters the requested
            // one. Of the exit cases, only leaving OnlineStart does any work: it stops the report
            // servers and then the manager's capture.
            bool ret = true;

            switch (this._manager.ServerState)
            {
                case RunState.OnlineStart:
                    ret = this.StopRSSIReportService(errmsg);
                    this._manager.StopCapture();
                    break;
                case RunState.OnlineStop:
                    break;
                case RunState.OfflineStop:
                    break;
                case RunState.OfflineStart:
                    break;
            }

            if (!ret)
            {
                return false;
            }

            // The transition is logged with both states before the new state is stored.
            this._manager.Logger.Info("Server State From {0} to {1}", this._manager.ServerState, state);
            this._manager.ServerState = state;

            switch (this._manager.ServerState)
            {
                // Going live clears all previous data, starts the report servers, shows the stop
                // icon (image 3) with a No cursor, locks chart scrolling, zooming and related
                // controls, and starts capture with 1f.
                case RunState.OnlineStart:
                    this.Reset();
                    ret = this.StartRSSIReportService(errmsg);
                    this.SetChartControlImage(Cursors.No, this.icon_list.Images[3], true);
                    this._manager.StartCapture(1f);
                    this.Text = "Turbo Roaming Analyzer";
                    break;
                // Stopping live shows the start icon (image 2) and unlocks the controls.
                // OfflineStop has no entry action, so the controls keep whatever state they had.
                case RunState.OnlineStop:
                    this.SetChartControlImage(Cursors.Cross, this.icon_list.Images[2], false);
                    break;

                // Offline loading also resets all data first, so a loaded file never mixes with
                // earlier packets.
                case RunState.OfflineStart:
                    this.Reset();
                    this.SetChartControlImage(Cursors.Cross, this.icon_list.Images[2], false);
                    break;
            }

            // ret can only be false here when starting the report service failed. The collected
            // text is shown, the state is forced back to OnlineStop, and the controls are
            // unlocked.
            if (!ret)
            {
                MessageBox.Show(errmsg.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this._manager.ServerState = RunState.OnlineStop;
                this.SetChartControlImage(Cursors.Cross, this.icon_list.Images[2], false);
            }

            // Returns true on every path, so callers cannot tell whether the transition succeeded.
            return true;
        }

        /// <summary>
        /// CaptureBtn Click Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void CaptureBtn_Click(object sender, EventArgs e)
        {
            // The button stays disabled during the transition so a second click cannot start
            // another switch.
            this.CaptureBtn.Enabled = false;

            StringBuilder errmsg = new StringBuilder();

            // Toggles the state: OnlineStart goes to OnlineStop, and any other state, including
            // the offline ones, goes to OnlineStart.
            RunState state = this._manager.ServerState == RunState.OnlineStart ? RunState.OnlineStop : RunState.OnlineStart;

            this.ChangeServerState(state, errmsg);

            this.CaptureBtn.Enabled = true;
        }

        /// <summary>
        /// update chart
        /// </summary>
        /// <param name="packets">RSSIReportPacket packets</param>
        public void UpdateLiveChart(List<PcapPacket> packets)
        {
            // Always passes the manager's chart, whose UI thread AddNewPoint2Chart uses for
            // marshalling.
            this.AddNewPoint2Chart(this._manager.ChartControl.theChart, packets);
        }

        #region CapturePackageFromRSSIReportService

        /// <summary>
        /// Capture RSSI Report Service Packages By Tls
        /// </summary>
        /// <param name="uid">uid</param>
        /// <param name="package">TrapPackage</param>
        private void CapturePackageFromRSSIReportServiceByTLS(String uid, UserPacket package)
        {
            // Wraps the received UserPacket in a TraPackage and turns it into a RawCapture. From
            // there it is batched exactly like producer packets.
            try
            {
                TraPackage trappackage = new TraPackage(package, false);
                RawCapture rawPacket = trappackage.GetRawCapture();

                lock (this.tmpRawCapture)
                {
                    this.tmpRawCapture.Add(rawPacket);

                    // Flushes once the shared buffer reaches 25. For example, with 24 packets
                    // waiting, the 25th adds the list to RawPacketQueue when SavePcap is set and
                    // to PacketQueue every time, and then the list is cleared. Fewer than 25
                    // packets stay buffered until more arrive or Reset runs.
                    if (this.tmpRawCapture.Count >= 25)
                    {
                        if (this._manager.SavePcap)
                        {
                            this._manager.RawPacketQueue.AddObject(this.tmpRawCapture);
                        }

                        this._manager.PacketQueue.AddObject(this.tmpRawCapture);
                        this.tmpRawCapture.Clear();
                    }
                }
            }
            catch (Exception ee)
            {
                // Any failure is logged and that packet is dropped. The capture thread keeps
                // running.
                this._manager.LogExeception(this.ToString(), ee);
                return;
            }
        }

        /// <summary>
        /// Capture RSSI Report Service Packages By Udp
        /// </summary>
        /// <param name="uid">uid</param>
        /// <param name="package">TrapPackage</param>
        private void CapturePackageFromRSSIReportServiceByUDP(String uid, UserPacket package)
        {
        }

        #region CapturePackageFromNormal

        /// <summary>
        /// capture package from sylog service
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">PacketCapture</param>
        private void CapturePackageFromSyslogService(object sender, PacketCapture e)
        {
            // Uses the same buffer and lock as the TLS path, so packets from both sources can end
            // up in one batch of 25.
            try
            {
                lock (this.tmpRawCapture)
                {
                    //insert packet
                    this.tmpRawCapture.Add(e.GetPacket());

                    if (this.tmpRawCapture.Count >= 25)
                    {
                        if (this._manager.SavePcap)
                        {
                            this._manager.RawPacketQueue.AddObject(this.tmpRawCapture);
                        }

                        this._manager.PacketQueue.AddObject(this.tmpRawCapture);
                        this.tmpRawCapture.Clear();
                    }
                }
            }
            catch (Exception ee)
            {
                this._manager.LogExeception(this.ToString(), ee);
                return;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// multi thread add point
        /// </summary>
        /// <param name="rssiChart">Chart rssiChart</param>
        /// <param name="packets">RSSIReportPacket packets</param>
        private void AddNewPoint2Chart(Chart rssiChart, List<PcapPacket> thePackets)
        {
            // UpdateLiveChart is raised off the UI thread, so the call re-enters itself on the
            // chart's thread. Invoke also blocks the raising thread until the batch has been
            // handled.
            if (rssiChart.InvokeRequired)
            {
                updateChartDelegate method = new updateChartDelegate(this.AddNewPoint2Chart);

                // Why use Invoke instead of BeginInvoke? => the order of packets can not be disrupted.
                rssiChart.Invoke(method, new object[] { rssiChart, thePackets });

                return;
            }

            // If the capture folder is gone, live capture is stopped, a warning is shown, and this
            // batch is discarded.
            if (!Directory.Exists(this._manager.IOTask.CaptureDirPath))
            {
                this.ChangeServerState(RunState.OnlineStop, new StringBuilder());

                MessageBox.Show("Workspace:" + this._manager.IOTask.CaptureDirPath + " doesn't exist.\n", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The manager's disk-full flag stops capture and discards the batch the same way.
            if (this._manager.DiskFullAlert)
            {
                this.ChangeServerState(RunState.OnlineStop, new StringBuilder());

                MessageBox.Show("Your workspace disk is almost full.\n", "Warning", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Null entries are skipped and every other packet updates its device node.
                // Non-ping packets are read as IWReportPacket to get the client MAC, where a new
                // MAC rebuilds the client box. Ping packets feed the network status table instead.
                for (int i = 0; i < thePackets.Count; i++)
                {
                    if (thePackets[i] != null)
                    {
                        this._manager.DeviceTask.SetDeviceNode(thePackets[i]);

                        if (thePackets[i].Type != PcapPacket.PacketType.PING_REPORT)
                        {
                            if (this.ClientList.TryAdd(((IWReportPacket)thePackets[i]).ClientMAC, true))
                            {
                                this.SetBindClientMacBox();
                            }
                        }
                        else
                        {
                            this._manager.NetworkStatusControl.SetNetworkStatusTable((PingPacket)thePackets[i]);
                        }
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                // Only InvalidOperationException also stores its message in LastErrMsg. In both
                // cases the packets after the failing one in this batch are not processed, because
                // the loop sits inside the try.
                this._manager.LastErrMsg = e.Message;
                this._manager.LogExeception(this.ToString(), e);
            }
            catch (Exception e)
            {
                this._manager.LogExeception(this.ToString(), e);
            }
        }
        #endregion

        #region Function

        /// <summary>
        /// Open Tool Strip Menu Input File
        /// </summary>
        /// <param name="sender">EventArgs</param>
        /// <param name="e">null</param>
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Entering OfflineStart first stops any live capture and clears the old data before
            // the dialog opens.
            this.ChangeServerState(RunState.OfflineStart, new StringBuilder());

            // If the user cancels or the load fails, the state goes to OfflineStop, leaving the
            // start icon showing.
            if (!this.OpenFileProcess())
            {
                this.ChangeServerState(RunState.OfflineStop, new StringBuilder());

                return;
            }

            // After a successful load, the client list is rebuilt from the loaded device nodes and
            // the chart and network status views are redrawn.
            this.SetBindClientMacBox();
            this._manager.ChartControl.CustomRefresh();
            this._manager.NetworkStatusControl.CustomRefresh(1);
            this.ChangeServerState(RunState.OfflineStop, new StringBuilder());
        }

        /// <summary>
        /// open file process
        /// </summary>
        /// <returns>True/False</returns>
        private bool OpenFileProcess()
        {
            bool ret = true;

            // The dialog opens in the folder of the last selection if it still exists, and
            // otherwise in the capture folder.
            if (this._manager.SelectDirPath == null || !Directory.Exists(this._manager.SelectDirPath))
            {
                open_file_dialog.InitialDirectory = this._manager.IOTask.CaptureDirPath;
            }
            else
            {
                open_file_dialog.InitialDirectory = this._manager.SelectDirPath;
            }

            open_file_dialog.Multiselect = true;
            open_file_dialog.Filter = "pcap files (*.pcap)|*.pcap";

            if (open_file_dialog.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            if (open_file_dialog.FileNames.Length == 0)
            {
                return false;
            }

            long fileSize = 0;

            // The byte sizes of all selected files are added up and checked against 200 * 1024 *
            // 1024 = 209,715,200 bytes. For example, files of 120 MB and 90 MB total 210 MB and
            // are rejected.
            for (int i = 0; i < open_file_dialog.FileNames.Length; i++)
            {
                FileInfo fInfo = new FileInfo(open_file_dialog.FileNames[i]);
                fileSize += fInfo.Length;
            }

            if (fileSize > 200 * 1024 * 1024)
            {
                MessageBox.Show("Select files size must less than 200 MB!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The folder is taken by removing the first file's name from its full path. A path
            // ending in run.pcap becomes the folder path with its trailing separator.
            this._manager.SelectDirPath = open_file_dialog.FileNames[0].Replace(open_file_dialog.SafeFileNames[0], "");

            // The selected file names reach the loading task through TaskParameterList. ShowDialog
            // blocks here until the ProcessForm has finished loading.
            this._manager.ProcessForm = new ProcessForm()
            {
                Text = this._manager.bindUIText("Loading ...", "Progress_Loading_Message", out this._lastErrMsg),
                TaskMode = TimeConsumeTaskMode.LoadingFile
            };

            this._manager.ProcessForm.TaskParameterList.Add(open_file_dialog.FileNames);
            this._manager.ProcessForm.ShowDialog(this);

            this._manager.NetworkStatusControl.Reset();

            // A load that produced no RSSI reports shows a warning and makes the method return
            // false. The collections are still cleared and the title is still updated.
            if (this._manager.DataTask.RSSIReportCount <= 0)
            {
                MessageBox.Show("Empty file! ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ret = false;
            }

            this._manager.ClearCollectionsData();

            // ActiveForm is null while the application is not the active one, and in that case the
            // title keeps its old text.
            if (Form.ActiveForm != null)
            {
                Form.ActiveForm.Text = "Turbo Roaming Analyzer" + " - " + this._manager.LoadFileName;
            }

            return ret;
        }

        /// <summary>
        /// reset
        /// </summary>
        private void Reset()
        {
            // Rebuilds the client box to just "None" and empties the seen-MAC set, so new clients
            // are detected again. It then resets each task and control, drops any partial packet
            // batch, and resets IWReportPacket's static state.
            this.InitClientMacCombobox();
            this.ClientList.Clear();
            this._manager.DataTask.Reset();
            this._manager.IOTask.Reset();
            this._manager.ChartControl.Reset();
            this._manager.NetworkStatusControl.Reset();
            this._manager.FilterControl.Reset();
            this._manager.MessageControl.Reset();
            this.tmpRawCapture.Clear();
            IWReportPacket.Reset();
        }

        /// <summary>
        /// RSSI Turbo Roaming Analyzer Form Closing
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void RSSITurboRoamingAnalyzer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close, including the one that Application.Exit triggers from the Exit
            // menu.
            this.CloseAllProcess();
        }

        /// <summary>
        /// Exit Tool Strip Menu Execute
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the shutdown work in CloseAllProcess still
            // runs when the user confirms.
            if (MessageBox.Show("Exit application?", "Information", MessageBoxButtons.YesNo) ==
                    System.Windows.Forms.DialogResult.Yes)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Close All Process
        /// </summary>
        private void CloseAllProcess()
        {
            // Stops the report servers only if the state is live. StopCapture then runs anyway, so
            // capture also stops from the offline states. Finally the packet queue is deleted and
            // the device alias list is saved to its file.
            this.ChangeServerState(RunState.OnlineStop, new StringBuilder());

            this._manager.StopCapture();
            this._manager.DeleteCapturePacketQueue();

            this._manager.DeviceTask.AliasTask.DeviceAPAliasList.SaveFile();
        }
        #endregion

        #region UI method

        /// <summary>
        /// isCapture true means live capture: it locks chart scrolling and zooming, the display
        /// name and iperf selectors, and the interface box. false unlocks them. The syslog line
        /// check is re-evaluated in both cases.
        /// </summary>
        private void SetChartControlImage(System.Windows.Forms.Cursor cursor, Image image, bool isCapture)
        {
            this.CaptureBtn.Image = image;
            this._manager.ChartControl.theChart.Cursor = cursor;
            this._manager.ChartControl.theChart.ChartAreas[0].AxisX.ScrollBar.Enabled = !isCapture;
            this._manager.ChartControl.theChart.ChartAreas[0].AxisX.ScaleView.Zoomable = !isCapture;
            this._manager.DisplayControl.DisplayNameComboBox().Enabled = !isCapture;
            this._manager.DisplayControl.CheckSyslogLineEnable();
            this._manager.DisplayControl.SetIperfLineComboBox(!isCapture);
            this.interface_combo.Enabled = !isCapture;
        }

        private void Interface_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value indexes SharpPcap's device list. Key is saved so InitCaptureInterface can
            // reselect the same interface on the next start.
            int id = ((KeyValuePair<string, int>)this.interface_combo.SelectedItem).Value;

            this._manager.IOTask.SelectAdapter = SharpPcap.CaptureDeviceList.Instance[id];

            CaptureConfig.Default.captureInterface = ((KeyValuePair<string, int>)this.interface_combo.SelectedItem).Key.ToString();
            CaptureConfig.Default.Save();
        }

        private void ClientMacComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chart redraws for the newly chosen client.
            this._manager.ChartControl.CustomRefresh();
        }

        private void OptionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this._preferenceForm.ShowDialog(this);
        }

        private void DisplayControlToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is detached while it runs, so nothing it triggers can re-enter it, and
            // it is attached again at the end.
            this.displayControlToolStripMenuItem.CheckedChanged -= this.DisplayControlToolStripMenuItem_CheckedChanged;

            if (this.displayControlToolStripMenuItem.Checked)
            {
                // 300 matches the designer's splitter distance. Hiding sets it to 0 so the right
                // pane takes the full width.
                this.SecondsplitContainer.SplitterDistance = 300;
                this.SecondsplitContainer.Panel1.Show();
            }
            else
            {
                this.SecondsplitContainer.SplitterDistance = 0;
                this.SecondsplitContainer.Panel1.Hide();
            }

            DisplayConfig.Default.enableDisplayControl = this.displayControlToolStripMenuItem.Checked;
            DisplayConfig.Default.Save();

            this.displayControlToolStripMenuItem.CheckedChanged += this.DisplayControlToolStripMenuItem_CheckedChanged;
        }

        private void BreakTimeViewToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            this.breakTimeViewToolStripMenuItem.CheckedChanged -= this.BreakTimeViewToolStripMenuItem_CheckedChanged;

            // The chart sub-view and the filter's end-device table are switched on or off
            // together.
            this._manager.ChartControl.SetSubView(this.breakTimeViewToolStripMenuItem.Checked);
            this._manager.FilterControl.EnableEndDeviceTable(this.breakTimeViewToolStripMenuItem.Checked);

            DisplayConfig.Default.enableResponseView = this.breakTimeViewToolStripMenuItem.Checked;
            DisplayConfig.Default.Save();

            this.breakTimeViewToolStripMenuItem.CheckedChanged += this.BreakTimeViewToolStripMenuItem_CheckedChanged;
        }

        private void ControlSettingsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            this.controlSettingsToolStripMenuItem.CheckedChanged -= this.ControlSettingsToolStripMenuItem_CheckedChanged;

            // Collapsing Panel1 hides the top strip holding the interface box, client box and
            // capture button.
            this.MainSplitContainer.Panel1Collapsed = !controlSettingsToolStripMenuItem.Checked;

            DisplayConfig.Default.enableControlSetting = this.controlSettingsToolStripMenuItem.Checked;
            DisplayConfig.Default.Save();

            this.controlSettingsToolStripMenuItem.CheckedChanged += this.ControlSettingsToolStripMenuItem_CheckedChanged;
        }

        private void MessageViewToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            this.messageViewToolStripMenuItem.CheckedChanged -= this.MessageViewToolStripMenuItem_CheckedChanged;

            // Collapsing Panel2 hides the message control and gives the chart pane the full
            // height.
            this.CharAndMessagesplitContainer.Panel2Collapsed = !this.messageViewToolStripMenuItem.Checked;

            DisplayConfig.Default.enableMessageView = this.messageViewToolStripMenuItem.Checked;
            DisplayConfig.Default.Save();

            this.messageViewToolStripMenuItem.CheckedChanged += this.MessageViewToolStripMenuItem_CheckedChanged;
        }

        public void SetBindClientMacBox()
        {
            // The handler is detached so rebinding and reselecting do not refresh the chart.
            // Callers such as the file-open path refresh on their own.
            this.ClientMacComboBox.SelectedIndexChanged -= this.ClientMacComboBox_SelectedIndexChanged;

            // Remembers the current choice by its text, which is "None" right after a reset.
            string oldSelect = this.ClientMacComboBox.SelectedItem.ToString();

            // With no root device nodes, the box keeps its current items. Otherwise, binding the
            // list replaces them, and the old choice is restored only if a node with the same text
            // exists.
            if (this._manager.DeviceTask.GetRootBindingList().Count != 0)
            {
                this.ClientMacComboBox.DataSource = this._manager.DeviceTask.GetRootBindingList();

                // The items are device nodes, so the choice is found by its text.
                object oldItem = this.ClientMacComboBox.Items.Cast<object>().FirstOrDefault(item => item.ToString() == oldSelect);
                if (oldItem != null)
                {
                    this.ClientMacComboBox.SelectedItem = oldItem;
                }
            }

            this.ClientMacComboBox.SelectedIndexChanged += this.ClientMacComboBox_SelectedIndexChanged;
        }

        public void SetSelectClientBox(string checkIP)
        {
            // Selects the first bound device node whose client IPs contain checkIP. If none match,
            // the selection stays unchanged. Since the handler is attached, a change refreshes the
            // chart.
            foreach (DeviceNode item in (SortableBindingList<DeviceNode>)this.ClientMacComboBox.DataSource)
            {
                if (item.CheckContainClientIP(checkIP))
                {
                    this.ClientMacComboBox.SelectedItem = item;
                    break;
                }
            }
        }

        #region SplitContainer Resize
        /// <summary>
        /// IsSplitterFixed serves as a drag flag. MouseDown sets it, MouseMove with the left button
        /// moves the splitter to the mouse position, and MouseUp clears it. A move with the left
        /// button released also clears it. The position must lie strictly inside the container: for
        /// a height of 681, Y has to be between 1 and 680.
        /// </summary>
        private void SplitContainer_MouseMove(object sender, MouseEventArgs e)
        {
            if (((SplitContainer)sender).IsSplitterFixed)
            {
                if (e.Button.Equals(MouseButtons.Left)) //判斷有按滑鼠左鍵
                {
                    if (((SplitContainer)sender).Orientation.Equals(Orientation.Vertical))
                    {
                        //垂直分割
                        if (e.X > 0 && e.X < ((SplitContainer)sender).Width)
                        {
                            ((SplitContainer)sender).SplitterDistance = e.X;
                            ((SplitContainer)sender).Refresh();
                        }
                    }
                    else 
                    {
                        //水平分割
                        if (e.Y > 0 && e.Y < ((SplitContainer)sender).Height)
                        {
                            ((SplitContainer)sender).SplitterDistance = e.Y;
                            ((SplitContainer)sender).Refresh();
                        }
                    }
                }
                else
                {
                    ((SplitContainer)sender).IsSplitterFixed = false;
                }
            }
        }

        /// <summary>
        /// Marks the start of a manual splitter drag.
        /// </summary>
        private void SplitContainer_MouseDown(object sender, MouseEventArgs e)
        {
            //SplitContainer Active
            ((SplitContainer)sender).IsSplitterFixed = true;
        }

        /// <summary>
        /// Ends the manual drag so later mouse moves no longer move the splitter.
        /// </summary>
        private void SplitContainer_MouseUp(object sender, MouseEventArgs e)
        {
            //SplitContainer Clear
            ((SplitContainer)sender).IsSplitterFixed = false;
        }
        #endregion

        /// <summary>
        /// Layout of the form and the chart is paused for the whole resize and run once in
        /// ResizeEnd.
        /// </summary>
        private void RSSITurboRoamingAnalyzer_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this._manager.ChartControl.SuspendLayout();
        }

        /// <summary>
        /// Resumes and runs the layout that was paused in ResizeBegin, for both the form and the
        /// chart.
        /// </summary>
        private void RSSITurboRoamingAnalyzer_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout(true);
            this._manager.ChartControl.ResumeLayout(true);
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._helpForm.ShowDialog(this);
        }

        /// <summary>
        /// Row 0 gets the teal header colour that the info button also uses. Row 1 gets FloralWhite
        /// behind the chart and filter.
        /// </summary>
        private void MainTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Row == 0)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(0,135,135)))
                {
                    e.Graphics.FillRectangle(brush, e.CellBounds);
                }
            }

            if (e.Row == 1)
            {
                using (SolidBrush brush = new SolidBrush(Color.FloralWhite))
                {
                    e.Graphics.FillRectangle(brush, e.CellBounds);
                }
            }
        }

        /// <summary>
        /// Reading Handle creates the panel's window handle if it does not exist yet.
        /// </summary>
        public IntPtr GetMainTableLayoutHandle()
        {
            return this.mainTableLayoutPanel.Handle;
        }
        #endregion

        #region help btn
        private void UsersGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is opened by a relative file name.
            HelpProvider hp = new HelpProvider();
            hp.HelpNamespace = "Turbo Roaming Analyzer User's Guide.chm";
            Help.ShowHelp(this, hp.HelpNamespace);
        }

        private void InformationBtn_Click(object sender, EventArgs e)
        {
            // Explains whose perspective the SNR values in the chart come from.
            MessageBox.Show("SNR values are shown from AP or Client’s perspective depending on roaming control.\n" +
                "Capture with roaming controller(WAC): SNR seen by AP.\n" +
                "Capture without roaming controller: SNR seen by Client.\n",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Sets the text of the chart's title label, shown in the teal header row.
        /// </summary>
        public void SetChartTitleLabel(string value)
        {
            this.ChartTitleLabel.Text = value;
        }

        #endregion
        #region Network Status

        /// <summary>
        /// networkStatusToolStripMenuItem Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetworkStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the single network status window without blocking and brings it to the front.
            this._networkStatusView.Show();
            this._networkStatusView.Focus();
        }

        /// <summary>
        /// pingToolToolStripMenuItem Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pingToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the single ping tool window without blocking and brings it to the front.
            this._pingToolView.Show();
            this._pingToolView.Focus();
        }
        #endregion
    }
}
