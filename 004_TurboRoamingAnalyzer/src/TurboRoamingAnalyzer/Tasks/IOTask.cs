#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SharpPcap;
using TurboRoamingAnalyzer.Control;

#endregion

namespace TurboRoamingAnalyzer.Tasks.IOTask
{
    /// <summary>
    /// Owns the capture device, live on the selected adapter or offline on a file, and the capture
    /// files written in the workspace.
    /// </summary>
    internal class IOTask
    {
        private SharedManager _manager;
        private CapDevice _capDevice = null;
        private string _curCaptureFileName = string.Empty;

        public IOTask()
        {
            _manager = SharedManager.Instance;
            CaptureDirPath = Path.Combine(Application.StartupPath, "Capture") + Path.DirectorySeparatorChar;
            CaptureSize = Constants.CAPTURE_FILE_PER_CAPACITY_IN_MB * Constants.UNIT_MEGA_BYTES_TO_BYTES;
            CaptureFileScaleTime = Constants.SCALE_IN_SINGLE_FILE;
            Reset();
        }

        /// <summary>
        /// Workspace of the capture files, ending with a separator.
        /// </summary>
        public string CaptureDirPath { get; set; }

        public string CaptureFilePath
        {
            get { return CaptureDirPath + _curCaptureFileName; }
        }

        /// <summary>
        /// Size in bytes at which a new capture file is started.
        /// </summary>
        public long CaptureSize { get; set; }

        /// <summary>
        /// Seconds per capture file; SCALE_IN_SINGLE_FILE keeps one file.
        /// </summary>
        public int CaptureFileScaleTime { get; set; }

        public DateTime CaptureFileStartTime { get; set; }
        public DateTime CaptureFileEndTime { get; set; }

        /// <summary>
        /// Adapter chosen in the interface list, captured live.
        /// </summary>
        public ICaptureDevice SelectAdapter { get; set; }

        public void InitialOnline(PacketArrivalEventHandler handler)
        {
            StopCapture();
            _capDevice = new OnlineCapture(handler, Constants.DEFAULT_PACKET_FILTER, SelectAdapter);
            _capDevice.Initial(SelectAdapter);
            _capDevice.StartCapture();
        }

        /// <summary>
        /// Reads the whole file into handler before it returns.
        /// </summary>
        public void InitialOffline(PacketArrivalEventHandler handler, string filePath)
        {
            StopCapture();
            _capDevice = new OfflineCapture(handler, Constants.DEFAULT_PACKET_FILTER, filePath);
            _capDevice.Initial(filePath);
            _capDevice.StartCapture();
        }

        /// <summary>
        /// Starts the next file "yyyyMMdd_HHmm(#n).pcap" of the live capture. Returns false when the
        /// workspace cannot be created or no live capture runs.
        /// </summary>
        public bool CreateCaptureFile()
        {
            try
            {
                if (!Directory.Exists(CaptureDirPath))
                    Directory.CreateDirectory(CaptureDirPath);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string scale = Constants.CAPTURE_SCALE_TEMPLATE.Replace(Constants.CAPTURE_SCALE_TOKEN, _manager.PartialFileIndex.ToString());
            _manager.PartialFileIndex++;

            // The writer is swapped under the lock WriteCaptureFile takes.
            lock (_manager.RotateFileLock)
            {
                _curCaptureFileName = DateTime.Now.ToString(Constants.CAPTURE_FILE_DATE_FORMAT) + scale + Constants.CAPTURE_FILE_EXTEND_PCAP_NAME;

                OnlineCapture onlineCapture = _capDevice as OnlineCapture;
                if (onlineCapture == null)
                {
                    return false;
                }
                return onlineCapture.CreateCaptureFileWriter(CaptureFilePath);
            }
        }

        public void WriteCaptureFile(List<RawCapture> rawPackets)
        {
            if (rawPackets == null) return;

            foreach (var packet in rawPackets)
            {
                lock (_manager.RotateFileLock)
                {
                    (_capDevice as OnlineCapture)?.WritePacket(packet);
                }
            }
        }

        /// <summary>
        /// Stops and closes the current device and its capture file; nothing happens when none is open.
        /// </summary>
        public void StopCapture()
        {
            lock (_manager.RotateFileLock)
            {
                if (_capDevice != null)
                {
                    _capDevice.StopCapture();
                    _capDevice.Close();
                    _capDevice.Dispose();
                    _capDevice = null;
                }
            }
        }

        public void Reset()
        {
            CaptureFileStartTime = DateTime.MinValue;
            CaptureFileEndTime = DateTime.MinValue;
        }
    }
}
