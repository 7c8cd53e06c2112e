/*
 * Relays label text and packet lists to UI handlers; each Callback method raises its event only
 * when a handler is subscribed, otherwise doing nothing.
 */
using System.Collections.Generic;
using TurboRoamingAnalyzer.Data.Packets;

namespace TurboRoamingAnalyzer.View.Event {
  class UIDelegate {
    public event updateLabelEvent UpdateLabel;
    public void CallbackUpdateLabel(string updateMessage) {
      if (UpdateLabel != null) {
        UpdateLabel(updateMessage);
      }
    }
    
    public event updateRSSIChartEvent UpdateRSSIChart;
    public void CallbackUpdateRSSIChart(List<PcapPacket> thePackets) {
      if (UpdateRSSIChart != null) {
        UpdateRSSIChart(thePackets);
      }
    }
  }
}
