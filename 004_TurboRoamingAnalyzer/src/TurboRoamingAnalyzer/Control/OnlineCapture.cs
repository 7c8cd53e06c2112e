/*
 * Captures live from a network interface and can also copy packets into a capture file. SetDevice
 * takes an already-found ICaptureDevice, the device opens in promiscuous mode, and StartCapture
 * starts background capture. CreateCaptureFileWriter has to succeed before WritePacket stores
 * anything; SubClose closes the writer and Dispose(true) releases it.
 */
using SharpPcap;
using SharpPcap.LibPcap;
using System;

namespace TurboRoamingAnalyzer.Control
{
    class OnlineCapture : CapDevice
    {
        CaptureFileWriterDevice _captureFileWriter;

        SharedManager _manager;

        public OnlineCapture(PacketArrivalEventHandler handler, string filter, object captureDevice)
            : base(handler, filter)
        {
            _manager = SharedManager.Instance;
        }

        protected override void SetDevice(Object captureDevice)
        {
            _pcapDevice = (ICaptureDevice)captureDevice;
        }

        protected override void OpenPcapDevice()
        {
            _pcapDevice.Open(DeviceModes.Promiscuous, 1000);
        }

        /// <summary>
        /// Closes and drops any earlier writer first, so a second call switches to the new file.
        /// Only a LibPcapLiveDevice gets a writer, opened for Ethernet frames; for any other device
        /// the method returns false.
        /// </summary>
        public Boolean CreateCaptureFileWriter(string CaptureFilePath)
        {
            if (_captureFileWriter != null)
            {
                _captureFileWriter.Close();
                _captureFileWriter.Dispose();
                _captureFileWriter = null;
            }
            if (_pcapDevice is LibPcapLiveDevice)
            {
                _captureFileWriter = new CaptureFileWriterDevice(CaptureFilePath, System.IO.FileMode.OpenOrCreate);
                _captureFileWriter.Open(PacketDotNet.LinkLayers.Ethernet);
            }
            if (_captureFileWriter == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Packets are skipped without error while no open writer exists; write failures are logged
        /// through the shared manager rather than thrown to the capture callback.
        /// </summary>
        public void WritePacket(RawCapture thePacket)
        {
            try
            {
                if (_captureFileWriter != null && _captureFileWriter.Opened)
                {
                    _captureFileWriter.Write(thePacket);
                }
            }
            catch (Exception ex)
            {
                _manager.LogExeception(ToString(), ex);
            }
        }

        protected override void SubClose()
        {
            if (_captureFileWriter != null)
            {
                _captureFileWriter.Close();
            }
        }

        public override void StartCapture()
        {
            _pcapDevice.StartCapture();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_captureFileWriter != null)
                {
                    _captureFileWriter.Dispose();
                    _captureFileWriter = null;
                }
            }
        }


    }
}
