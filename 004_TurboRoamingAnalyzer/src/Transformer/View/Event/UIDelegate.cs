using System.Collections.Generic;
using PackLibrary.DAL;

namespace Transformer.View.Event {
  class UIDelegate {
    public event updateProgressLabelEvent UpdateProgressLabel;
    public void CallbackUpdateProgressLabel(string updateMessage) {
      // Raising an event with no subscribers would throw, so it is skipped.
      if (UpdateProgressLabel != null) {
        UpdateProgressLabel(updateMessage);
      }
    }
    
    public event updateRSSIChartEvent UpdateRSSIChart;
    public void CallbackUpdateRSSIChart(List<SysLogsRealTimePacket> thePackets) {
      // Packets reach the chart only while a handler is attached.
      if (UpdateRSSIChart != null) {
        UpdateRSSIChart(thePackets);
      }
    }
  }
}
