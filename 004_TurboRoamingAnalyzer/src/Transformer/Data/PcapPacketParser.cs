/*
 * Loads offline capture files on a BackgroundWorker and turns each syslog message carried in a UDP
 * payload into a device-tree update. LoadFile reads each file in turn through ReadCapturedFile,
 * whose capture raises OfflineDevice_OnPacketArrival for each packet. Ethernet packets with a UDP
 * payload go to ParsePayload, which fills a SysLogsPacket, tracks the earliest and latest capture
 * times, and hands the converted packet to the manager's root DeviceNode. The manager's cancel
 * flag is checked per file and per packet.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using SharpPcap;
using SharpPcap.LibPcap;
using PacketDotNet;
using PackLibrary.DAL;
using Transformer.View;
using Transformer.View.WinForm;

namespace Transformer.Data
{
    class PcapPacketParser : PacketParser
    {
        ICaptureDevice _offlineDevice;
        string loadingFileName = string.Empty;
        UdpPacket _udpPacket = null;

        /// <summary>
        /// Progress reporting must be enabled before ReportProgress is called from the packet
        /// handler; DoWork expects a string array of file paths as the worker argument.
        /// </summary>
        public PcapPacketParser()
        {
            this.BackgroundWorker.WorkerReportsProgress = true;
            this.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWork_DoWork);
            this.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWork_Completed);
            this.BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWork_progressChange);
            
        }

        private void BackgroundWork_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadFile((string[])e.Argument);
        }

        /// <summary>
        /// Once the worker finishes, copies the time range of the manager's packet parser into the
        /// manager as OLE Automation dates.
        /// </summary>
        private void BackgroundWork_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            _manager.CaptureFileStartTime = _manager.PacketParser.RecordStartTime.ToOADate();
            _manager.CaptureFileEndTime = _manager.PacketParser.RecordEndTime.ToOADate();
        }
        private void BackgroundWork_progressChange(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries the running packet count, not a percentage.
            _manager.ProcessForm.UpdateProgressLabel("File name: " + this.loadingFileName + "\nLoad packets: " + e.ProgressPercentage.ToString());
        }
        /// <summary>
        /// State is reset once per call, not per file, so packet numbering and the start and end
        /// times span all files in the list.
        /// </summary>
        public override bool LoadFile(string[] fileList)
        {
            // Initializing global variables.
            this.RecordStartTime = DateTime.MinValue;
            this.RecordEndTime = DateTime.MinValue;
            _manager.LoadFileName = string.Empty;       //Reset LoadFileName enerytime it call loading_method.
            this.loadingFileName = string.Empty;
            this.packetIndex = 0;

            try
            {
                foreach (var file in fileList)
                {
                    this.loadingFileName = Path.GetFileName(file);
                    // Making loadFileName by cumulating every loaded file-names.
                    _manager.LoadFileName += Path.GetFileName(file) + ";";
                    // A cancelled read stops the loop and returns false, leaving the trailing
                    // separator in LoadFileName.
                    if (!ReadCapturedFile(file))
                    {
                        return false;
                    }
                }
                // Drops the final ';', so "a.pcap;b.pcap;" becomes "a.pcap;b.pcap". With an empty
                // file list, Substring throws, and the catch below reports it and returns false.
                _manager.LoadFileName = _manager.LoadFileName.Substring(0, _manager.LoadFileName.Length - 1);

                _offlineDevice = null;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Error Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (_offlineDevice != null)
                {
                    _offlineDevice.Close();
                }
            }
            return true;
        }
        /// <summary>
        /// Capture on the file reader delivers every packet to the handler before StopCapture and
        /// Close run, so the file is fully processed when this returns true.
        /// </summary>
        public override bool ReadCapturedFile(string filePath)
        {
            _timeIgnore = string.Empty;
            if (_manager.IsTaskCancel)
            {
                return false;
            }
            _offlineDevice = new CaptureFileReaderDevice(filePath);
            _offlineDevice.Open();
            _offlineDevice.OnPacketArrival += new PacketArrivalEventHandler(OfflineDevice_OnPacketArrival);
            _offlineDevice.Capture();
            _offlineDevice.StopCapture();
            _offlineDevice.Close();

            return true;
        }

        /// <summary>
        /// Inserts a colon after every two characters, so "001122AABBCC" becomes
        /// "00:11:22:AA:BB:CC".
        /// </summary>
        private string ConvertMACFormatString(string macString)
        {
            string replaceMac = String.Empty;
            for (int index = 0; index < macString.Length; index += 2)
            {
                replaceMac += macString.Substring(index, 2);
                if (index < macString.Length - 2)
                {
                    replaceMac += ":";
                }
            }
            return replaceMac;
        }
        private void CancelCaptureProcess()
        {
            _offlineDevice.StopCapture();
            _offlineDevice.Close();
            return;
        }

        // Callback function invoked by libpcap for every incoming packet.
        private void OfflineDevice_OnPacketArrival(object sender, CaptureEventArgs e)
        {
            if (_manager.IsTaskCancel)
            {
                CancelCaptureProcess();
                return;
            }

            // Only Ethernet frames pass, which makes the EthernetPacket cast below valid.
            if (e.Packet.LinkLayerType != LinkLayers.Ethernet)
            {
                return;
            }

            // to decrease the number of testedTimes
            if (packetIndex % 143721 == 0)
            {
                // Reports only when the count is a multiple of 143721, including while it is still
                // 0 before the first accepted payload.
                BackgroundWorker.ReportProgress(packetIndex);
            }

            SysLogsPacket newPacket = new SysLogsPacket();
            Packet packet = Packet.ParsePacket(e.Packet.LinkLayerType, e.Packet.Data);
            newPacket.SourceMAC = ConvertMACFormatString(((EthernetPacket)packet).SourceHwAddress.ToString());

            IpPacket ipPacket = IpPacket.GetEncapsulated(packet);
            if (ipPacket != null)
            {
                newPacket.SourceAddress = ipPacket.SourceAddress.ToString();
            }
            
            // Packets without a UDP layer are dropped after their MAC and IP fields are read.
            _udpPacket = UdpPacket.GetEncapsulated(packet);
            if(_udpPacket != null)
            {
                ParsePayload(_udpPacket.PayloadData, e.Packet.Timeval.Date, newPacket);
            }
        }
        private void ParsePayload(byte[] payloadData, DateTime capturedTime, PackLibrary.DAL.SysLogsPacket newPacket)
        {
            string strLine = Encoding.ASCII.GetString(payloadData);
            if (strLine == string.Empty)
                return;
            string[] sArg = strLine.Split('|');
            // Payloads with fewer '|'-separated fields than the StationTimeStampIndex value count
            // minus one are dropped before they are counted.
            if (sArg == null || sArg.Length < Enum.GetValues(typeof(StationTimeStampIndex)).Length - 1)
                return;
            packetIndex++;
            // The index wraps at int.MaxValue.
            newPacket.Index = packetIndex % int.MaxValue;
            newPacket.CapturedTime = capturedTime.ToLocalTime();
            newPacket.Date = newPacket.CapturedTime.ToString("yyyy-MM-dd");
            newPacket.Time = newPacket.CapturedTime.ToString("HH:mm:ss.fff");
            newPacket.Message = strLine;
            _manager.LoadSyslogCount++;
            // The first accepted packet seeds both ends of the range and later ones widen it, so
            // out-of-order timestamps are still covered.
            if (packetIndex == 1)
            {
                this.RecordStartTime = newPacket.CapturedTime;
                this.RecordEndTime = newPacket.CapturedTime;
            }
            else
            {
                if (newPacket.CapturedTime.CompareTo(this.RecordStartTime) < 0)
                    this.RecordStartTime = newPacket.CapturedTime;

                if (newPacket.CapturedTime.CompareTo(this.RecordEndTime) > 0)
                    this.RecordEndTime = newPacket.CapturedTime;
            }    
            
            SysLogsRealTimePacket realTimePacket = (newPacket).ToSysLogsRealTimePacket();
            // Every accepted payload goes into the device tree through the root node.
            _manager.RootDeviceNode.ParserChildData(realTimePacket);
        }
    }
}
