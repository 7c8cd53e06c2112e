/*
 * Runs a SharpPcap capture device through a fixed setup sequence, with subclasses supplying,
 * opening and releasing the concrete device. Initial(object) has the subclass assign _pcapDevice,
 * then subscribes the packet handler, opens the device and applies the filter. StartCapture,
 * StopCapture and Close then act on that shared device.
 */
using System;
using SharpPcap;

namespace TurboRoamingAnalyzer.Control
{
    internal abstract class CapDevice : IDisposable
    {
        private string _filter = "ip proto icmp or udp";
        private readonly PacketArrivalEventHandler _handler;
        protected ICaptureDevice _pcapDevice;

        public CapDevice(PacketArrivalEventHandler handler, string filter)
        {
            _handler = handler;
            _filter = filter;
        }

        public void Initial(object captureDevice)
        {
            SetDevice(captureDevice);
            Initial();
        }

        protected abstract void SetDevice(object captureDevice);


        /// <summary>
        /// The filter is assigned only after OpenPcapDevice, since SharpPcap applies filters to an
        /// open device.
        /// </summary>
        private void Initial()
        {
            _pcapDevice.OnPacketArrival += _handler;
            OpenPcapDevice();
            _pcapDevice.Filter = _filter;
        }

        protected abstract void OpenPcapDevice();

        /// <summary>
        /// Returns false only when no device was ever set; an idle device still yields true.
        /// </summary>
        public bool StopCapture()
        {
            if (_pcapDevice != null)
            {
                if (_pcapDevice.Started)
                {
                    _pcapDevice.StopCapture();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// SubClose runs before the null check, so subclasses get it even when no device exists.
        /// </summary>
        public bool Close()
        {
            SubClose();
            if (_pcapDevice != null)
            {
                _pcapDevice.Close();
                _pcapDevice.OnPacketArrival -= _handler;
                return true;
            }
            return false;
        }

        protected abstract void SubClose();

        public abstract void StartCapture();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected abstract void Dispose(bool disposing);
    }
}
