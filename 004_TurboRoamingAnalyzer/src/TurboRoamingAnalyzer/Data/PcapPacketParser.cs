/*
 * Loads one or more capture files on the base class's BackgroundWorker and feeds every recognized
 * packet into the device tree. LoadFile resets state and replays each file through the offline
 * capture so that OnPacketArrival receives its packets. It then adds the records returned by the
 * ICMP timeout check. Every record passes through UpdateRecordTime, which counts it and widens the
 * recorded time range, before SetDeviceNode. When the worker completes, that range is copied to
 * the IO task as the capture file's start and end times.
 */
using SharpPcap;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace TurboRoamingAnalyzer.Data
{
    class PcapPacketParser : PacketParser
    {
        private string _loadingFileName = string.Empty;

        public PcapPacketParser() : base()
        {
            // LoadFile runs through DoWork, with the file path array as the worker argument.
            BackgroundWorker.WorkerReportsProgress = true;
            BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWork_DoWork);
            BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWork_Completed);
            BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWork_progressChange);
        }

        private void BackgroundWork_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadFile((string[])e.Argument);
        }

        private void BackgroundWork_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            _manager.IOTask.CaptureFileStartTime = _manager.PacketParser.RecordStartTime;
            _manager.IOTask.CaptureFileEndTime = _manager.PacketParser.RecordEndTime;
        }

        private void BackgroundWork_progressChange(object sender, ProgressChangedEventArgs e)
        {
            _manager.ProcessForm.UpdateProgressLabel("File name: " + _loadingFileName + "\nLoad packets: " + e.ProgressPercentage);
        }

        public override void SubInitial()
        {
            _loadingFileName = string.Empty;
        }

        /// <summary>
        /// File names are joined with ";" and the trailing separator is cut. An empty list leaves
        /// the string empty, so Substring throws and the catch path shows the error and returns
        /// false. The finally block stops capture on every exit.
        /// </summary>
        public override bool LoadFile(string[] fileList)
        {
            Initial();
            try
            {
                string fileNames = "";
                foreach (string file in fileList)
                {
                    _loadingFileName = Path.GetFileName(file);
                    fileNames = fileNames + _loadingFileName + ";";

                    if (ReadCapturedFile(file) == false)
                    {
                        return false;
                    }
                }

                _manager.LoadFileName = fileNames.Substring(0, fileNames.Length - 1);

                // Ping timeout records are added only after all files are read, and they go
                // through the same counting and device path.
                foreach (Packets.PcapPacket record in _manager.DataTask.CheckIcmpPacketTimeout())
                {
                    UpdateRecordTime(record);
                    _manager.DeviceTask.SetDeviceNode(record);
                }
            }
            catch (Exception reason)
            {
                _manager.LogExeception(this.ToString(), reason);
                MessageBox.Show(reason.ToString(), "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            finally
            {
                _manager.IOTask.StopCapture();
            }
            return true;
        }

        public override bool ReadCapturedFile(string filePath)
        {
            PacketArrivalEventHandler packetHandlerDelegate = new PacketArrivalEventHandler(OnPacketArrival);//new routine adding packets
            // InitialOffline delivers the file's packets to OnPacketArrival, and capture is
            // stopped afterwards.
            _manager.IOTask.InitialOffline(packetHandlerDelegate, filePath);
            _manager.IOTask.StopCapture();
            return true;
        }

        /// <summary>
        /// Only Ethernet captures are converted; packets that DataTask cannot map to a record come
        /// back null and are dropped.
        /// </summary>
        void OnPacketArrival(object sender, PacketCapture e)
        {
            if (e.GetPacket().LinkLayerType == PacketDotNet.LinkLayers.Ethernet)
            {
                // PacketIndex counts converted records, not raw packets. Progress is reported
                // whenever that count is a multiple of 143721, including 0 before the first
                // record.
                if (PacketIndex % 143721 == 0)
                {
                    BackgroundWorker.ReportProgress(PacketIndex);
                }
                if (e.GetPacket().LinkLayerType == PacketDotNet.LinkLayers.Null)
                {
                    return;
                }
                Packets.PcapPacket newPacket = _manager.DataTask.GetPacket(e.GetPacket());
                if (newPacket != null)
                {
                    UpdateRecordTime(newPacket);
                    _manager.DeviceTask.SetDeviceNode(newPacket);
                }
            }
        }

        /// <summary>
        /// The first record sets both bounds and later records only widen them; times 10:05, 10:01
        /// and 10:09 leave the start at 10:01 and the end at 10:09.
        /// </summary>
        private void UpdateRecordTime(Packets.PcapPacket _thePacket)
        {
            PacketIndex = PacketIndex + 1;
            if (PacketIndex == 1)
            {
                RecordStartTime = _thePacket.CapturedTime;
                RecordEndTime = _thePacket.CapturedTime;
            }
            else
            {
                try
                {
                    if (_thePacket.CapturedTime.CompareTo(RecordStartTime) < 0)
                    {
                        RecordStartTime = _thePacket.CapturedTime;
                    }
                    if (_thePacket.CapturedTime.CompareTo(RecordEndTime) > 0)
                    {
                        RecordEndTime = _thePacket.CapturedTime;
                    }
                }
                catch (Exception reason)
                {
                    _manager.LogExeception(this.ToString(), reason);
                }
            }
        }
    }
}
