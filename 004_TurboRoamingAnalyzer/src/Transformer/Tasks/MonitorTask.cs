using Transformer.View.Event;

namespace Transformer.Tasks
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using PackLibrary.Task;
    using PackLibrary.Util;
    using SharpPcap;
    using SharpPcap.LibPcap;

    #endregion

    /// <summary>
    /// Collects packets from the capture device into batches and starts whichever file rotation
    /// mode is configured.
    /// </summary>
    class PacketProducer
    {
        #region Singleton Pattern
        private static volatile PacketProducer _instance = null;
        private static object syncRoot = new Object();
        
        private PacketProducer()
        {
            _manager = SharedManager.Instance;
            _uiDelegate = _manager.UIDelegate;
            _rotateByTimeTask = new RotateCaptureFileByTimeTask();
            _rotateBySizeTask = new RotateCaptureFileBySizeTask();
        }

        /// <summary>
        /// Singleton pattern.
        /// </summary>
        public static PacketProducer Instance
        {
            get
            {
                if (_instance == null)
                {
                    // As with the consumer, creation is not rechecked inside the lock.
                    lock (syncRoot)
                    {
                        _instance = new PacketProducer();
                    }
                }

                return _instance;
            }
        }
        #endregion

        private SharedManager _manager = null;
        private RotateCaptureFileByTimeTask _rotateByTimeTask = null;
        private RotateCaptureFileBySizeTask _rotateBySizeTask = null;
        private PacketArrivalEventHandler _arrivalEventHandler = null;
        private TimeSpan _lastStatisticsInterval = new TimeSpan(0, 0, 2);
        private string _statisticsInfo = String.Empty;
        private List<RawCapture> tmpRawCapture = new List<RawCapture>();
        private UIDelegate _uiDelegate = null;

        /// <summary>
        /// Starting packets producer.
        /// </summary>
        public void Start()
        {
            try
            {
                //Register our handler function to the
                //'packet arrival' event
                _arrivalEventHandler = new PacketArrivalEventHandler(TarCapDevice_OnPacketArrival);
                _manager.TarCapDevice.OnPacketArrival += _arrivalEventHandler;

                //Open the device for capturing
                _manager.TarCapDevice.Open(DeviceMode.Promiscuous);
                // The filter is set after Open because the device must be open before a filter can
                // be applied.
                _manager.TarCapDevice.Filter = _manager.PacketFilter;

                // start rotating the file for recording captured data
                _manager.PartialFileIndex = 0;
                if (_manager.SavePcap)
                {
                    if (!_manager.CreateCaptureFile())
                    {
                        // If the first capture file cannot be created, capture never starts and
                        // the device is closed again.
                        Stop();
                        return;
                    }

                    if (_manager.CaptureFileScaleTime != -1)
                    {
                        //Time based rotate
                        if (_manager.SelectCaptureWay == 1)
                        {
                            // The first rotation is shortened by the seconds already passed, so it
                            // falls on a minute boundary; for example a 5 minute scale at 12:03:20
                            // gives 300 - 20 = 280 seconds.
                            int passTime = DateTime.Now.Second;
                            float timeUntilExactMin = _manager.CaptureFileScaleTime*60;
                            timeUntilExactMin -= passTime;
                            _rotateByTimeTask = new RotateCaptureFileByTimeTask();
                            _rotateByTimeTask.SetInterval(timeUntilExactMin);

                        }
                    }
                    else
                    {
                        //Size based rotate
                        if (_manager.SelectCaptureWay == 0)
                        {
                            _rotateBySizeTask = new RotateCaptureFileBySizeTask();
                            _rotateBySizeTask.SetInterval(1);
                        }

                    }
                }

                //Start the capturing process
                _manager.TarCapDevice.StartCapture();
            }
            // Exception occur when do open LibPcap device.
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }      

        /// <summary>
        /// So long as we are in the application, we enter in this function.
        /// When the application arrive the packet and we will handle.
        /// </summary>
        /// <param name="sender">sender, i.e. NIC card</param>
        /// <param name="e">event object contains a packet object</param>
        private void TarCapDevice_OnPacketArrival(object sender, CaptureEventArgs e)
        {
            // Runs on the capture thread; packets are passed on only in batches of 20, so up to 19
            // may wait here until more arrive.
            tmpRawCapture.Add(e.Packet);
            if (tmpRawCapture.Count >= 20)
            {
                _manager.RawPacketQueue.AddObject(tmpRawCapture);
                // The same list instance goes into both queues and is cleared right after, so the
                // queues must copy its contents when adding.
                _manager.PacketQueue.AddObject(tmpRawCapture);
                tmpRawCapture.Clear();
            }
        }

        /// <summary>
        /// Stop and exit the packet producer.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_manager.TarCapDevice != null)
                {
                    if (_manager.TarCapDevice.Started)
                    {
                        _manager.TarCapDevice.StopCapture();
                    }
                    // Queued and buffered packets are thrown away on stop and never written.
                    _manager.RawPacketQueue.DeleteAll();
                    _manager.PacketQueue.DeleteAll();
                    tmpRawCapture.Clear();
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
            finally
            {
                if (_manager.TarCapDevice != null)
                {
                    _manager.TarCapDevice.Close();
                    _manager.TarCapDevice.OnPacketArrival -= _arrivalEventHandler;

                    if (_rotateBySizeTask != null)
                    {
                        _rotateBySizeTask.StopTask();
                    }

                    if (_rotateByTimeTask != null)
                    {
                        // Reset makes the next start apply the shortened first interval again.
                        _rotateByTimeTask.Reset();
                        _rotateByTimeTask.StopTask();
                    }
                }

                if(_manager.CaptureFileWriter != null)
                {
                    _manager.CaptureFileWriter.Close();
                }
            }

        }
    }

    /// <summary>
    /// The first tick fires at the shortened interval; after it the timer switches to the full
    /// scale so later rotations stay on minute boundaries.
    /// </summary>
    class RotateCaptureFileByTimeTask : Task
    {
        private SharedManager _manager = null;
        private bool _reviseInterval = true;

        public RotateCaptureFileByTimeTask()
        {
            _manager = SharedManager.Instance;
        }

        public void Reset()
        {
            _reviseInterval = true;
        }

        public void SetInterval(float interval)
        {
            base.SetTimerInterval(interval);
        }

        public override void RunTask(object source, System.Timers.ElapsedEventArgs e)
        {
            TaskTimer.Enabled = false;

            _manager.CreateCaptureFile();
            if (_reviseInterval)
            {
                SetInterval(_manager.CaptureFileScaleTime*60);
                _reviseInterval = false;
            }
            TaskTimer.Enabled = true;
        }
    }

    class RotateCaptureFileBySizeTask : Task
    {
        private SharedManager _manager = null;
        private FileInfo captureFileInfo = null;

        public RotateCaptureFileBySizeTask()
        {
            _manager = SharedManager.Instance;
            captureFileInfo = new FileInfo(_manager.CaptureFilePath);
        }

        public void SetInterval(float interval)
        {
            base.SetTimerInterval(interval);
        }
        public override void RunTask(object source, System.Timers.ElapsedEventArgs e)
        {
            TaskTimer.Enabled = false;
            // CaptureSize is in megabytes; for example 10 gives 10 * 1048576 = 10485760 bytes. The
            // long constant keeps the product from overflowing int.
            if (NeedSegmentFile(_manager.CaptureSize * (1024L * 1024)))
            {
                _manager.CreateCaptureFile();
                // The file info must follow the new file, or the old full file would trigger a
                // rotation on every tick.
                captureFileInfo = new FileInfo(_manager.CaptureFilePath);
            }
            TaskTimer.Enabled = true;
        }

        private bool NeedSegmentFile(long limitSizeInBytes)
        {
            long fileSize;
            bool bRtn;
            try
            {

                // Refresh is needed because FileInfo caches its length from the first read.
                captureFileInfo.Refresh();
                fileSize = captureFileInfo.Length;

                if (fileSize < limitSizeInBytes)
                {
                    bRtn = false;
                }
                else
                {
                    bRtn = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
                bRtn = false;
            }

            return bRtn;
        }
    }
}
