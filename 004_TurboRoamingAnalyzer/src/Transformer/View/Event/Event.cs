/*
 * Delegate signatures for progress-label, capture-label and RSSI chart updates, carrying text or
 * packets.
 */
namespace Transformer.View.Event
{
    public delegate void updateProgressLabelEvent(string updateMessage);
    public delegate void updateCaptureLabelEvent(string message);
    public delegate void updateRSSIChartEvent(System.Collections.Generic.List<PackLibrary.DAL.SysLogsRealTimePacket> thePackets);
    
}
