namespace TurboRoamingAnalyzer.Tasks
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using PackLibrary.Task;
    using SharpPcap;
    using TurboRoamingAnalyzer.View.Event;

    #endregion

    /// <summary>
    /// Hands packets from the capture device to ReceiveDataMethod and starts whichever file rotation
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
        private UIDelegate _uiDelegate = null;

        public delegate void ReceiveDataDelegate(object sender, PacketCapture e);
        /// <summary>
        /// Receives every captured packet on the capture thread.
        /// </summary>
        public ReceiveDataDelegate ReceiveDataMethod;

        /// <summary>
        /// Starting packets producer.
        /// </summary>
        public void Start()
        {
            try
            {
                //Register our handler function to the
                //'packet arrival' event, open the selected adapter with its filter and capture
                _arrivalEventHandler = new PacketArrivalEventHandler(TarCapDevice_OnPacketArrival);
                _manager.IOTask.InitialOnline(_arrivalEventHandler);

                // start rotating the file for recording captured data
                _manager.PartialFileIndex = 0;
                if (_manager.SavePcap)
                {
                    if (!_manager.IOTask.CreateCaptureFile())
                    {
                        // If the first capture file cannot be created, capture stops and the
                        // device is closed again.
                        Stop();
                        return;
                    }

                    if (_manager.IOTask.CaptureFileScaleTime != Constants.SCALE_IN_SINGLE_FILE)
                    {
                        //Time based rotate
                        if (_manager.SelectCaptureWay == 1)
                        {
                            // The first rotation is shortened by the seconds already passed, so it
                            // falls on a minute boundary; for example a 300 second scale at 12:03:20
                            // gives 300 - 20 = 280 seconds.
                            int passTime = DateTime.Now.Second;
                            float timeUntilExactMin = _manager.IOTask.CaptureFileScaleTime;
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
        private void TarCapDevice_OnPacketArrival(object sender, PacketCapture e)
        {
            // Runs on the capture thread; the receiver batches the packets into the queues.
            if (ReceiveDataMethod != null)
            {
                ReceiveDataMethod(sender, e);
            }
        }

        /// <summary>
        /// Stop and exit the packet producer.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Queued packets are thrown away on stop and never written.
                _manager.DeleteCapturePacketQueue();

            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
            finally
            {
                // Stopping the capture also closes the device and its capture file.
                _manager.IOTask.StopCapture();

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

        }
    }
}
