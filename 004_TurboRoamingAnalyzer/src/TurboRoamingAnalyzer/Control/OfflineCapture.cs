/*
 * Reads packets from a saved capture file instead of a network card. SetDevice treats its argument
 * as a file path, the device opens with no special mode, and StartCapture reads through Capture
 * rather than background capture.
 */
using SharpPcap;
using SharpPcap.LibPcap;
using System;

namespace TurboRoamingAnalyzer.Control
{
    class OfflineCapture : CapDevice
    {

        public OfflineCapture(PacketArrivalEventHandler handler, string filter, Object captureDevice)
            : base(handler, filter)
        {

        }

        protected override void SetDevice(Object filePath)
        {
            _pcapDevice = new CaptureFileReaderDevice((string)filePath);
        }

        protected override void OpenPcapDevice()
        {
            _pcapDevice.Open(DeviceModes.None, 1000);
        }

        protected override void SubClose()
        {

        }
        public override void StartCapture()
        {
            _pcapDevice.Capture();
        }
        protected override void Dispose(bool disposing)
        {

        }
    }
}
