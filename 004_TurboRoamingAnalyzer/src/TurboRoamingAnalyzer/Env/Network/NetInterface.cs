/*
 * Builds a cached, name-sorted list of live capture devices that have a usable IPv4 address,
 * pairing display text with each device's position in the capture device list. The first call
 * loads the list and later calls reuse it.
 */
using PacketDotNet;
using SharpPcap;
using SharpPcap.LibPcap;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using PortNumber = System.UInt16;

namespace TurboRoamingAnalyzer.Env.Network
{
    public class NetInterface
    {
        private List<object> AvailableInterface = null;

        public List<object > GetAvailableInterface()
        {
            // Null also remains after a scan that found no devices, so the scan is repeated on
            // each call until devices exist.
            if(AvailableInterface == null)
            {
                LoadInterface();
            }

            return AvailableInterface;
        }
        private void LoadInterface()
        {
            CaptureDeviceList capDevices = CaptureDeviceList.Instance;
            int index = 0;
            
            // Leaves the field null, so the caller gets null rather than an empty list.
            if (capDevices.Count == 0) return;

            if(AvailableInterface == null)
                AvailableInterface = new List<object>();
            else
                AvailableInterface.Clear();

            foreach (var i in capDevices)
            {
                LibPcapLiveDevice pcapDevice = null;
                PcapAddress ipAddr = null;

                if (i is LibPcapLiveDevice)
                    pcapDevice = i as LibPcapLiveDevice;
                else
                {
                    // Skipped devices still advance the index so each stored index matches the
                    // device's position in CaptureDeviceList.
                    index++;
                    continue;
                }

                // Only the first IPv4 address of a device is considered.
                ipAddr = pcapDevice.Addresses.Where(x => x.Addr.ipAddress != null && x.Addr.ipAddress.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault();
                if (ipAddr != null && !IPAddress.IsLoopback(ipAddr.Addr.ipAddress))
                {
                    // Excludes 169.254.x.x link-local addresses.
                    if (!(ipAddr.Addr.ipAddress.GetAddressBytes()[0] == 169 && ipAddr.Addr.ipAddress.GetAddressBytes()[1] == 254))
                    {
                        string ifInfo = $"{pcapDevice.Interface.FriendlyName} -- [{ipAddr.Addr}]";
                        AvailableInterface.Add(new KeyValuePair<string, int>(ifInfo, index));
                    }
                }
                index++;
            }

            // Sorts by display text only; the value keeps the original position, so a device at
            // position 2 that sorts first still carries 2.
            AvailableInterface = AvailableInterface.Select(x => (KeyValuePair<string, int>)x).OrderBy(x => x.Key).Select(x => (object)x).ToList();
        }

    }
}
