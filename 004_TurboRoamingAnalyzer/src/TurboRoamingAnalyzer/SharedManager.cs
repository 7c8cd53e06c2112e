/*
 * Singleton that holds the application-wide state for capturing and analysing roaming: settings,
 * the two capture queues, the pcap file writer, and lazily created views and background tasks.
 * InitManager must run before capturing, because the parser, the UI delegate and both MemoryQueue
 * instances are created only there and stay null until then. StartCapture and StopCapture drive
 * the PacketProducer and PacketConsumer singletons and the disk monitor, and switch chart
 * auto-shift on or off. CreateCaptureFile rotates the output file while holding RotateFileLock,
 * and WriteCaptureFile takes the same lock for each packet, so a write cannot interleave with
 * closing and replacing the writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using SharpPcap;
using SharpPcap.LibPcap;
using PacketDotNet;
using PackLibrary.Resource;
using PackLibrary.Data;
using TurboRoamingAnalyzer.Data;
using static TurboRoamingAnalyzer.Data.DeviceNode;
using TurboRoamingAnalyzer.Tasks;
using TurboRoamingAnalyzer.Tasks.DeviceTask;
using TurboRoamingAnalyzer.Tasks.IOTask;
using TurboRoamingAnalyzer.View;
using TurboRoamingAnalyzer.View.Event;
using TurboRoamingAnalyzer.View.WinForm;
using TurboRoamingAnalyzer.View.WinForm.WinChart;
using TurboRoamingAnalyzer.View.WinForm.WinControl;

using System.Windows.Forms.DataVisualization.Charting;
namespace TurboRoamingAnalyzer
{
    internal class SharedManager : PackLibrary.Access.Manager
    {
        /// <summary>
        /// Guards both the writer swap in CreateCaptureFile and each Write in WriteCaptureFile. It
        /// is exposed through RotateFileLock, and both sides must lock the same object for the
        /// rotation to stay exclusive.
        /// </summary>
        private object _rotateFileLock = new object();
        private object _writeFileLock = new object();
        #region Data Member

        /// <summary>
        /// Upper and lower bounds that CheckWarningMessage compares against the absolute SNR
        /// difference of a roam.
        /// </summary>
        private int _roamingDifferenceMax = 0;
        private int _roamingDifferenceMin = 0;
        private string _lastErrMsg = string.Empty;
        /// <summary>
        /// 514 is the standard syslog UDP port.
        /// </summary>
        private int _serverPort = 514;
        private string _currentStartupPath = Application.StartupPath;
        private string _selectDirPath = null;
        /// <summary>
        /// Ends with a backslash so that CaptureFilePath can append the file name directly.
        /// </summary>
        private string _captureDirPath = Application.StartupPath + @"\Capture" + @"\";
        private int _captureFileScaleTime = -1;
        private string _packetFilter = "udp";
        private string _curCaptureFileName = string.Empty;
        private string _curCaptureDateTime = string.Empty;
        private bool _isTaskCancel = false;
        private DeviceNode _rootDeviceNode = null;
        private RunState _serverState = RunState.Init;
        private UIDelegate _uiDelegate = null;

        private ICaptureDevice _tarCapDevice = null;

        private PacketParser _packetParser = null;
        private CaptureFileWriterDevice _captureFileWriter = null;
        private PacketProducer _packetProducer = null;
        private PacketConsumer _packetConsumer = null;
        private RealtimeMontior _realtimeMontiorDisk = null;
        private MessageControl _messageControl = null;
        private FilterControl _filterControl = null;

        private bool _savePcap = true;
        private int _selectCaptureWay = 0;
        private int _captureSize = 100;
        /// <summary>
        /// Both queues are created only by InitManager, so they can be null before it runs, which
        /// is why DeleteCapturePacketQueue uses null-conditional calls.
        /// </summary>
        private MemoryQueue<RawCapture> _packetQueue = null;
        private MemoryQueue<RawCapture> _rawPacketQueue = null;
        private string _loadFileName = string.Empty;

        private bool _enableSaveImage = false;
        private bool _showDifferenceWarning = false;
        private bool _showHighToLowWarning = false;
        private double _captureStartTime = 0;
        private double _captureEndTime = 0;
        private bool _enableRoamingTimeInChart = false;

        private ChartView _chartControl = null;
        private DeviceNode _clientNode = null;
        private ComboBox _clientComboBox = null;
        private DisplayView _displayControl = null;
        private MainView _main = null;

        private string _captureFilePath = null;
        private string _mappingFilePath = null;
        private Dictionary<String, DeviceAlias> _deviceAliasList = null;
        private CustomSortableList<Series> _presentSeriesList = null;
        private int _loadSyslogCount = 0;
        /// <summary>
        /// Read and written only through the DiskFullAlert property, which locks _diskFullLock
        /// around every access.
        /// </summary>
        private bool _diskFullAlert = false;
        private object _diskFullLock = new object();

        private double _viewXAxisMin = 0;
        private double _viewXAxisMax = 0;
        private string _processLabel = "Please wait...";
        private ProcessForm _processForm = null;
        /// <summary>
        /// Counts the capture files created so far; CreateCaptureFile puts it into the file name
        /// and then increments it.
        /// </summary>
        private int _partialFileIndex = 0;
        private int _chartInterval = 1;
        private bool _isBusy = false;
        private NLog.Logger _logger = NLog.LogManager.GetLogger("TurboRoamingAnalyzer");
        private DataTask _dataTask = null;
        private IOTask _ioTask = null;
        private DeviceTask _deviceTask = null;
        private PingTask _pingTask = null;
        private NetworkStatusView _networkStatusControl = null;
        private PingToolView _pingToolControl = null;
        #endregion
        #region Property

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each constructing one.
        /// _instance is volatile, so the published reference is seen by other threads.
        /// </summary>
        public static SharedManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                            _instance = new SharedManager();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Creates a ROOT node with no parent on first read. Assigning null through the setter
        /// makes the next read create a fresh root.
        /// </summary>
        public DeviceNode RootDeviceNode
        {
            get
            {
                if (_rootDeviceNode == null)
                {
                    _rootDeviceNode = new DeviceNode(null, DeviceNodeType.ROOT, "ROOT",
                        0);
                }
                return _rootDeviceNode;
            }
            set { _rootDeviceNode = value; }
        }

        public string LastErrMsg
        {
            get { return _lastErrMsg; }
            set { _lastErrMsg = value; }
        }
        public int ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }
        public string CurrentStartupPath
        {
            get { return _currentStartupPath; }
            set { _currentStartupPath = value; }
        }
        /// <summary>
        /// Backed by the CaptureConfig user settings. The getter re-reads the setting on every
        /// call, so the field is only a copy. The setter saves the settings immediately, so each
        /// assignment writes them to disk.
        /// </summary>
        public string SelectDirPath
        {
            get
            {
                _selectDirPath = CaptureConfig.Default.selectPath;
                return _selectDirPath;
            }
            set
            {
                _selectDirPath = value;
                CaptureConfig.Default.selectPath = _selectDirPath;
                CaptureConfig.Default.Save();
            }
        }
        public string CaptureDirPath
        {
            get { return _captureDirPath; }
            set { _captureDirPath = value; }
        }
        public int CaptureFileScaleTime
        {
            get { return _captureFileScaleTime; }
            set { _captureFileScaleTime = value; }
        }
        public string PacketFilter
        {
            get { return _packetFilter; }
            set { _packetFilter = value; }
        }
        public string CurCaptureFileName
        {
            get { return _curCaptureFileName; }
            set { _curCaptureFileName = value; }
        }
        public string CurCaptureDateTime
        {
            get { return _curCaptureDateTime; }
            set { _curCaptureDateTime = value; }
        }
        public bool IsTaskCancel
        {
            get { return _isTaskCancel; }
            set { _isTaskCancel = value; }
        }
        public RunState ServerState
        {
            get { return _serverState; }
            set { _serverState = value; }
        }
        public UIDelegate UIDelegate
        {
            get { return _uiDelegate; }
            set { _uiDelegate = value; }
        }

        #region ICaptureDevice

        public ICaptureDevice TarCapDevice
        {
            get { return _tarCapDevice; }
            set { _tarCapDevice = value; }
        }
        public PacketParser PacketParser
        {
            get { return _packetParser; }
            set { _packetParser = value; }
        }
        public CaptureFileWriterDevice CaptureFileWriter
        {
            get { return _captureFileWriter; }
            set { _captureFileWriter = value; }
        }
        #endregion

        #region Thread

        /// <summary>
        /// Falls back to the PacketProducer singleton when nothing has been assigned;
        /// PacketConsumer below works the same way.
        /// </summary>
        public PacketProducer PacketProducer
        {
            get
            {
                if (_packetProducer == null)
                    _packetProducer = PacketProducer.Instance;

                return _packetProducer;
            }
            set { _packetProducer = value; }
        }
        public PacketConsumer PacketConsumer
        {
            get
            {
                if (_packetConsumer == null)
                    _packetConsumer = PacketConsumer.Instance;

                return _packetConsumer;
            }
            set { _packetConsumer = value; }
        }
        /// <summary>
        /// The disk monitor is created on first use, so StartCapture and StopCapture always get an
        /// instance even if none was assigned.
        /// </summary>
        internal RealtimeMontior RealtimeMontiorDisk
        {
            get
            {
                if (_realtimeMontiorDisk == null)
                    _realtimeMontiorDisk = new RealtimeMontior();

                return _realtimeMontiorDisk;
            }
            set { _realtimeMontiorDisk = value; }
        }
        #endregion

        #region Capture

        public MemoryQueue<RawCapture> PacketQueue
        {
            get { return _packetQueue; }
            set { _packetQueue = value; }
        }
        public MemoryQueue<RawCapture> RawPacketQueue
        {
            get { return _rawPacketQueue; }
            set { _rawPacketQueue = value; }
        }
        public bool EnableSaveImage
        {
            get { return _enableSaveImage; }
            set { _enableSaveImage = value; }
        }
        public bool SavePcap
        {
            get { return _savePcap; }
            set { _savePcap = value; }
        }
        public int SelectCaptureWay
        {
            get { return _selectCaptureWay; }
            set { _selectCaptureWay = value; }
        }
        public int CaptureSize
        {
            get { return _captureSize; }
            set { _captureSize = value; }
        }
        public string LoadFileName
        {
            get { return _loadFileName; }
            set { _loadFileName = value; }
        }
        public double CaptureFileStartTime
        {
            get { return _captureStartTime; }
            set { _captureStartTime = value; }
        }
        public double CaptureFileEndTime
        {
            get { return _captureEndTime; }
            set { _captureEndTime = value; }
        }

        #endregion

        #region Roaming

        public int RoamingDiffereceMax
        {
            get { return _roamingDifferenceMax; }
            set { _roamingDifferenceMax = value; }
        }
        public int RoamingDiffereceMin
        {
            get { return _roamingDifferenceMin; }
            set { _roamingDifferenceMin = value; }
        }
        public bool ShowDifferenceWarning
        {
            get { return _showDifferenceWarning; }
            set { _showDifferenceWarning = value; }
        }
        public bool ShowHighToLowWarning
        {
            get { return _showHighToLowWarning; }
            set { _showHighToLowWarning = value; }
        }
        public bool EnableRoamingTimeInChart
        {
            get { return _enableRoamingTimeInChart; }
            set { _enableRoamingTimeInChart = value; }
        }

        public string MappingFilePath
        {
            get { return _mappingFilePath; }
            set { _mappingFilePath = value; }
        }

        #region Functions

        /// <summary>
        /// Returns null when ShowDifferenceWarning is off, whatever the values. Otherwise it takes
        /// the absolute difference, and both bounds are inclusive. Example: with min 3 and max 10,
        /// old -70 and new -55 give diff 15, which is above 10, so the message comes back; old -70
        /// and new -60 give 10, which passes, so the result is null. The returned text keeps its
        /// placeholder characters; the SNR values are not inserted here.
        /// </summary>
        public string CheckWarningMessage(int OldSNRValue, int NewSNRValue)
        {
            int diff = Math.Abs(NewSNRValue - OldSNRValue);

            if (ShowDifferenceWarning)
            {
                if (diff > RoamingDiffereceMax || diff < RoamingDiffereceMin)
                {
                    return "[Roaming differece not in scope] Roaming from @ (! dB) to # (* dB) with difference +.";
                }
            }

            return null;
        }
        #endregion

        #endregion

        /// <summary>
        /// Lazily created map from MAC string to alias, used by GetDeviceAlias and SetDeviceAlias.
        /// </summary>
        public Dictionary<String, DeviceAlias> DeviceAliasList
        {
            get
            {
                if (_deviceAliasList == null)
                    _deviceAliasList = new Dictionary<string, DeviceAlias>();
                return _deviceAliasList;
            }
            set { _deviceAliasList = value; }
        }
        /// <summary>
        /// Created empty on first read; CompareTwoList works on lists of this type.
        /// </summary>
        public CustomSortableList<Series> PresentSeriesList
        {
            get
            {
                if (_presentSeriesList == null)
                    _presentSeriesList = new CustomSortableList<Series>();
                return _presentSeriesList;
            }
            set { _presentSeriesList = value; }
        }

        public MessageControl MessageControl
        {
            get
            {
                if (_messageControl == null)
                    _messageControl = new MessageControl();
                return _messageControl;
            }
            set { _messageControl = value; }
        }

        internal FilterControl FilterControl
        {
            get
            {
                if (_filterControl == null)
                    _filterControl = new FilterControl();
                return _filterControl;
            }
            set { _filterControl = value; }
        }
        public DeviceNode ClientNode
        {
            get { return _clientNode; }
            set { _clientNode = value; }
        }
        /// <summary>
        /// Reading ChartControl creates a ChartView if none exists. StartCapture, StopCapture and
        /// the ViewXAxis properties all go through this getter.
        /// </summary>
        public ChartView ChartControl
        {
            get
            {
                if (_chartControl == null)
                    _chartControl = new ChartView();
                return _chartControl;
            }
            set { _chartControl = value; }
        }
        public ComboBox ClientComboBox
        {
            get
            {
                return _clientComboBox;
            }
            set { _clientComboBox = value; }
        }
        public DisplayView DisplayControl
        {
            get
            {
                if (_displayControl == null)
                    _displayControl = new DisplayView();
                return _displayControl;
            }
            set { _displayControl = value; }
        }
        public MainView Main
        {
            get { return _main; }
            set { _main = value; }
        }

        /// <summary>
        /// The getter always joins CaptureDirPath and CurCaptureFileName, so it changes as soon as
        /// CreateCaptureFile sets a new name; the setter's value does not affect it.
        /// </summary>
        public string CaptureFilePath
        {
            get
            {
                return CaptureDirPath + CurCaptureFileName;
            }
            set { _captureFilePath = value; }
        }

        public int LoadSyslogCount
        {
            get { return _loadSyslogCount; }
            set { _loadSyslogCount = value; }
        }
        public bool DiskFullAlert
        {
            get
            {
                lock (_diskFullLock)
                {
                    return _diskFullAlert;
                }
            }
            set
            {
                lock (_diskFullLock)
                {
                    _diskFullAlert = value;
                }
            }
        }
        /// <summary>
        /// Returns default(DeviceAlias) when no alias is stored for the MAC. A null mac makes the
        /// Dictionary lookup throw ArgumentNullException.
        /// </summary>
        public DeviceAlias GetDeviceAlias(string mac)
        {
            DeviceAlias value;
            DeviceAliasList.TryGetValue(mac, out value);
            return value;
        }
        /// <summary>
        /// Replaces any existing entry for the same MAC (remove then add), so at most one alias is
        /// kept per MAC. A null devAlias or a null MAC throws.
        /// </summary>
        public void SetDeviceAlias(DeviceAlias devAlias)
        {
            if (DeviceAliasList.ContainsKey(devAlias.MAC))
            {
                DeviceAliasList.Remove(devAlias.MAC);
            }
            DeviceAliasList.Add(devAlias.MAC, devAlias);
        }
        /// <summary>
        /// Reads the live visible range of the first chart area's X axis, so the chart must have at
        /// least one ChartArea. The getter ignores the value stored by the setter; ViewXAxisMax
        /// works the same way.
        /// </summary>
        public double ViewXAxisMin
        {
            get { return ChartControl.theChart.ChartAreas[0].AxisX.ScaleView.ViewMinimum; }
            set { _viewXAxisMin = value; }
        }
        public double ViewXAxisMax
        {
            get { return ChartControl.theChart.ChartAreas[0].AxisX.ScaleView.ViewMaximum; }
            set { _viewXAxisMax = value; }
        }
        public string ProcessLabel
        {
            get { return _processLabel; }
            set { _processLabel = value; }
        }
        public ProcessForm ProcessForm
        {
            get { return _processForm; }
            set { _processForm = value; }
        }
        public int PartialFileIndex
        {
            get { return _partialFileIndex; }
            set { _partialFileIndex = value; }
        }
        public int ChartInterval
        {
            get { return _chartInterval; }
            set { _chartInterval = value; }
        }
        /// <summary>
        /// Same lock object as _rotateFileLock; CreateCaptureFile and WriteCaptureFile both lock on
        /// this property.
        /// </summary>
        public object RotateFileLock { get => _rotateFileLock; set => _rotateFileLock = value; }

        /// <summary>
        /// True while the progress form runs a long task.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; }
        }
        public NLog.Logger Logger
        {
            get { return _logger; }
            set { _logger = value; }
        }
        public DataTask DataTask
        {
            get
            {
                if (_dataTask == null)
                    _dataTask = new DataTask();
                return _dataTask;
            }
            set { _dataTask = value; }
        }
        public IOTask IOTask
        {
            get
            {
                if (_ioTask == null)
                    _ioTask = new IOTask();
                return _ioTask;
            }
            set { _ioTask = value; }
        }
        public DeviceTask DeviceTask
        {
            get
            {
                if (_deviceTask == null)
                    _deviceTask = new DeviceTask();
                return _deviceTask;
            }
            set { _deviceTask = value; }
        }
        public PingTask PingTask
        {
            get
            {
                if (_pingTask == null)
                    _pingTask = new PingTask();
                return _pingTask;
            }
            set { _pingTask = value; }
        }
        /// <summary>
        /// The network status form registers itself here when it is created; one is made on first
        /// read otherwise.
        /// </summary>
        public NetworkStatusView NetworkStatusControl
        {
            get
            {
                if (_networkStatusControl == null)
                    _networkStatusControl = new NetworkStatusView();
                return _networkStatusControl;
            }
            set { _networkStatusControl = value; }
        }
        public PingToolView PingToolControl
        {
            get { return _pingToolControl; }
            set { _pingToolControl = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// volatile so that the double-checked test in Instance reads the current reference without
        /// caching it.
        /// </summary>
        volatile static SharedManager _instance = null;
        static object syncRoot = new Object();
        /// <summary>
        /// Private so that instances come only from Instance; it sets the base Manager's
        /// LangWrapper to the PackLibrary resource set.
        /// </summary>
        private SharedManager()
        {
            this.LangWrapper = new LanguageWrapper("PackLibrary.Resource.PackRes");
        }

        #endregion

        #region Public Member Function

        /// <summary>
        /// Resets the last error and creates a new parser, UI delegate and two empty queues.
        /// Calling it again replaces the queues, so packets held only by the old ones are dropped.
        /// It returns the base Manager's Status.
        /// </summary>
        public int InitManager()
        {
            _lastErrMsg = string.Empty;
            _packetParser = new PcapPacketParser();
            _uiDelegate = new UIDelegate();
            _packetQueue = new MemoryQueue<RawCapture>();
            _rawPacketQueue = new MemoryQueue<RawCapture>();

            return this.Status;
        }
        /// <summary>
        /// Returns false only when creating the capture folder throws IOException; other
        /// exceptions, such as UnauthorizedAccessException, propagate to the caller. On success it
        /// builds the next file name and swaps the writer under RotateFileLock.
        /// </summary>
        public bool CreateCaptureFile()
        {
            string ret = "(#*)";

            #region Check Capture Folder
            try
            {
                if (!System.IO.Directory.Exists(this.CaptureDirPath))
                    System.IO.Directory.CreateDirectory(this.CaptureDirPath);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            #endregion

            // Example: with PartialFileIndex at 0 the marker becomes "(#0)" and the index moves to
            // 1, giving "yyyyMMdd_HHmm(#0).pcap". Files created within the same minute therefore
            // differ only by the index.
            ret = ret.Replace("*", PartialFileIndex.ToString());
            PartialFileIndex++;
            _curCaptureDateTime = DateTime.Now.ToString("yyyyMMdd_HHmm");
            lock (RotateFileLock)
            {
                _curCaptureFileName =
                    _curCaptureDateTime + ret + ".pcap";

                // The previous writer is closed through its PcapDevice base before a new one is
                // made, so its file is released before the next one opens.
                if (CaptureFileWriter != null)
                {
                    ((PcapDevice)CaptureFileWriter).Close();
                }

                // A new writer is created only for a live libpcap adapter.
                if (TarCapDevice is LibPcapLiveDevice)
                {
                    // FileMode.Create overwrites an existing file with the same name. Opening with
                    // TarCapDevice passes that device to the writer's Open call.
                    CaptureFileWriter =
                        new CaptureFileWriterDevice(CaptureFilePath, FileMode.Create);
                    CaptureFileWriter.Open(TarCapDevice);
                }
            }
            return true;
        }
        /// <summary>
        /// The lock is taken for each packet rather than for the whole batch, so a rotation can
        /// happen between two packets: earlier packets land in the old file and later ones in the
        /// new file. Packets are skipped while no writer exists. An exception ends the loop, so the
        /// rest of that batch is not written; it is only printed to the console.
        /// </summary>
        public void WriteCaptureFile(List<RawCapture> rawPackets)
        {
            if (rawPackets == null) return;

            try
            {
                foreach (var packet in rawPackets)
                {
                    lock (RotateFileLock)
                    {
                        if (CaptureFileWriter != null)
                        {
                            CaptureFileWriter.Write(packet);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Exception caught.", ex);
            }
        }
        /// <summary>
        /// Starts live capture on IOTask's adapter, the disk watchdog and the tasks that drain the
        /// queues every interval seconds.
        /// </summary>
        public void StartCapture(float interval)
        {
            // The same interval is passed to both the disk monitor timer and the consumer.
            PacketProducer.Start();
            RealtimeMontiorDisk.SetTimerInterval(interval);
            PacketConsumer.Start(interval);

            // Auto-shift is on only while capturing; StopCapture turns it off again.
            ChartControl.SetAutoShift(true);
        }
        /// <summary>
        /// Stops the capture, its tasks and the writer; safe to call when nothing runs.
        /// </summary>
        public void StopCapture()
        {
            PacketProducer.Stop();
            PacketConsumer.Stop();
            RealtimeMontiorDisk.StopTask();

            ChartControl.SetAutoShift(false);
        }
        /// <summary>
        /// Empties both queues in place without replacing them; does nothing for a queue that
        /// InitManager has not created yet.
        /// </summary>
        public void DeleteCapturePacketQueue()
        {
            PacketQueue?.DeleteAll();
            RawPacketQueue?.DeleteAll();
        }
        public void LogExeception(string source, Exception ex)
        {
            Logger.Error(ex, source);
        }
        /// <summary>
        /// Resets the syslog counter and the disk-full flag, then forces a garbage collection.
        /// </summary>
        public void ClearCollectionsData()
        {
            LoadSyslogCount = 0;
            DiskFullAlert = false;
            GC.Collect();
        }
        /// <summary>
        /// Set comparison using Except, so order and duplicates are ignored and items are matched
        /// by their default equality. Example: [A, A, B] and [B, A] compare equal because both set
        /// differences are empty.
        /// </summary>
        public bool CompareTwoList(CustomSortableList<Series> list1, CustomSortableList<Series> list2)
        {
            List<Series> a = list1.Except(list2).ToList();
            List<Series> b = list2.Except(list1).ToList();
            return (!a.Any() && !b.Any());
        }
        /// <summary>
        /// Same set comparison for message records, using MessageRecord's equality.
        /// </summary>
        public bool CompareTwoList(SortableBindingList<MessageRecord> list1, SortableBindingList<MessageRecord> list2)
        {
            List<MessageRecord> a = list1.Except(list2).ToList();
            List<MessageRecord> b = list2.Except(list1).ToList();
            return (!a.Any() && !b.Any());
        }
        public void ShowMessageDialog(MessageDialogType messageType, string arguString, System.Windows.Forms.Control parentControl, System.Drawing.Image dialogImage)
        {
            string warnMessage = string.Empty;

            string title_caption = string.Empty;

            // Only Warning is handled; any other type returns at once.
            switch (messageType)
            {
                case MessageDialogType.Warning:
                    warnMessage = arguString;
                    // bindUIText supplies the title with "Warning!!" as fallback text, and because
                    // the parameter is out it always assigns _lastErrMsg.
                    title_caption = bindUIText("Warning!!", "Warning_Title",
                             out _lastErrMsg);
                    break;
                default:
                    return;
            }
        }
        #endregion
    }
}
