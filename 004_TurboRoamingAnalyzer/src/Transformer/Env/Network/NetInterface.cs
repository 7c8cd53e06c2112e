/*
 * Builds display labels for the capture devices SharpPcap reports, filled once by the constructor
 * and read through the getter. A device with at least one address gets a label made from part of
 * its description plus its first address; any other device gets its full description.
 */
using System;
using System.Collections.Generic;
using SharpPcap;
using SharpPcap.LibPcap;
using SharpPcap.WinPcap;
using SharpPcap.AirPcap;

namespace Transformer.Env.Network {
  class NetInterface {
    private List<String> AvailableInterface;
    /*---------- constructor ----------*/
    public NetInterface() {
      AvailableInterface = new List<String>();
      LoadInterface();
    }
    /*---------- getter ----------*/
    public List<String> GetAvailableInterface() {
      return AvailableInterface;
    }
    /*---------- implementation ----------*/
    public void LoadInterface() {
      CaptureDeviceList allDevices = CaptureDeviceList.Instance;

      // With no devices the list becomes null, the loop adds nothing, and the getter returns null
      // rather than an empty list.
      if (allDevices.Count == 0) {
        AvailableInterface = null;
      }

      foreach (ICaptureDevice dev in allDevices) {
        PcapAddress address = null;
        if (dev is WinPcapDevice) {
          WinPcapDevice winPcapDevice = dev as WinPcapDevice;
          if (winPcapDevice.Addresses.Count > 0) {
            address = winPcapDevice.Addresses[0];
          }
        }
        else if (dev is AirPcapDevice) {
          AirPcapDevice airpcapDevice = dev as AirPcapDevice;
          if (airpcapDevice.Addresses.Count > 0) {
            address = airpcapDevice.Addresses[0];
          }
        }
        else if (dev is LibPcapLiveDevice) {
          LibPcapLiveDevice libpcapDevice = dev as LibPcapLiveDevice;
          if (libpcapDevice.Addresses.Count > 0) {
            address = libpcapDevice.Addresses[0];
          }
        }
        
        if (address != null) {
          string description = dev.Description.Replace("'", "@");
          // Apostrophes become '@', so element 1 is the text between the first two quotes, e.g.
          // "Adapter 'Wi-Fi' here" gives "Wi-Fi -- [address]".
          AvailableInterface.Add(String.Format("{0} -- [{1}]", description.Split('@')[1], address.Addr));
        }
        else {
          AvailableInterface.Add(dev.Description);
        }
      }
    }
  }
}
