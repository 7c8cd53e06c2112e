/*
 * Callback type that hands a batch of parsed packets to a chart-update handler.
 */
using System.Collections.Generic;
using TurboRoamingAnalyzer.Data.Packets;

namespace TurboRoamingAnalyzer.View.Event
{
    public delegate void updateRSSIChartEvent(List<PcapPacket> thePackets);
}
