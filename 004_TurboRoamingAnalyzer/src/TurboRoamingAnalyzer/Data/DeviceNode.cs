/*
 * Builds and maintains a tree of capture devices and turns incoming packets into chart data and
 * event messages. Children of a CLIENT node are AP nodes, and children of any other node type are
 * CLIENT nodes. Packets enter through VerifyPacketType. IW reports walk down the tree: each level
 * claims its identifier from the packet, then creates or reuses the child keyed by the next MAC.
 * Ping packets are plotted only on client nodes. Display text and preferred colors come from a
 * DeviceAlias looked up through SharedManager, and ApplyPresentValue pushes a changed display
 * choice through every node and stored message.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using TurboRoamingAnalyzer.Data.Packets;
using TurboRoamingAnalyzer.View;
using TurboRoamingAnalyzer.View.WinForm.WinChart;
using static TurboRoamingAnalyzer.Data.DeviceAlias;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace TurboRoamingAnalyzer.Data
{
    public class DeviceNode
    {
        public enum DeviceNodeType
        {
            ROOT,
            AP,
            CLIENT
        }
        private SharedManager _manager;
        /// <summary>
        /// Key of this node in its parent's ChildList and the name given to its line series;
        /// ParserPacket reassigns it from packet MACs.
        /// </summary>
        private string _devNodeIdentify = String.Empty;  //private Index saving
        private string _presentValue = String.Empty;   //Present display value on UI
        private DeviceNodeType _nodeType = DeviceNodeType.CLIENT;
        /// <summary>
        /// Children keyed by their private identifier, a MAC taken from packets; TryAdd on an
        /// existing key leaves the first node in place.
        /// </summary>
        private ConcurrentDictionary<string, DeviceNode> _childlist = new ConcurrentDictionary<string, DeviceNode>();
        /// <summary>
        /// UI binding snapshot, rebuilt on every read of BindingChlidList.
        /// </summary>
        private SortableBindingList<DeviceNode> _bindingChlidList = new SortableBindingList<DeviceNode>();
        private LineSeries _lineSeriesObj;
        private DeviceNode _parentNode;
        /// <summary>
        /// Disconnect, association and roaming messages recorded on CLIENT nodes in arrival order;
        /// Delete(double) trims this list.
        /// </summary>
        private List<MessageRecord> _messageList = new List<MessageRecord>();
        /// <summary>
        /// Ping packets are kept here only while the server state is OfflineStart.
        /// </summary>
        private CustomSortableList<PingPacket> _pingResultList = new CustomSortableList<PingPacket>();
        private Dictionary<string, DeviceAlias> _subDeviceList = new Dictionary<string, DeviceAlias>();

        /// <summary>
        /// Init directly child node in device node manager
        /// </summary>
        public DeviceNode(DeviceNode parent, DeviceNodeType type, string privateIdentify, int index)
        {
            // SetPresentValue reads the manager and DevNodeIdentify, so both are assigned before
            // it runs.
            _manager = SharedManager.Instance;
            _nodeType = type;
            DevNodeIdentify = privateIdentify;
            ParentNode = parent;

            SetPresentValue();
            _deviceIndex = index;
        }

        public override string ToString()
        {
            return PresentValue;
        }

        /// <summary>
        /// Created on first read from the current _deviceIndex and _devAlias. SetPresentValue looks
        /// up the alias before its first read, so a node that has an alias gets it in its series.
        /// </summary>
        public LineSeries LineSeriesObj
        {
            get
            {
                if (_lineSeriesObj == null)
                {
                    return _lineSeriesObj = new LineSeries(_deviceIndex, _devAlias);
                }
                return _lineSeriesObj;
            }
            set { _lineSeriesObj = value; }
        }

        internal DeviceNodeType NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }

        internal ConcurrentDictionary<string, DeviceNode> ChildList
        {
            get { return _childlist; }
            set { _childlist = value; }
        }

        internal DeviceNode ParentNode
        {
            get { return _parentNode; }
            set { _parentNode = value; }
        }

        public string DevNodeIdentify
        {
            get { return _devNodeIdentify; }
            set { _devNodeIdentify = value; }
        }

        private DeviceAlias _devAlias;
        /// <summary>
        /// Color index and also a counter: each new child takes the current value, and then this
        /// node's value is incremented (see GetOrAddChildNode).
        /// </summary>
        private int _deviceIndex;    //device index for color index

        public SortableBindingList<DeviceNode> BindingChlidList
        {
            get
            {
                // Rebuilt from a snapshot of ChildList on every read and sorted by PresentValue,
                // so each read returns a new list instance and a value set through the setter is
                // replaced at the next read.
                _bindingChlidList.Clear();
                if (ChildList.Values.ToList() != null)
                {
                    foreach (var value in ChildList.Values.ToList())
                        _bindingChlidList.Add(value);
                }
               List<DeviceNode> x =  _bindingChlidList.OrderBy(s => s.PresentValue).ToList<DeviceNode>();
                _bindingChlidList = new SortableBindingList<DeviceNode>(x);
                return _bindingChlidList;
            }
            set { _bindingChlidList = value; }
        }

        public string PresentValue
        {
            get { return _presentValue; }
            set { _presentValue = value; }
        }

        /// <summary>
        /// Returns false for ROOT nodes and leaves them untouched. Otherwise the shown text
        /// defaults to the raw identifier; if an alias exists, the alias field chosen by the
        /// current DisplayName is shown and the alias color and sub-device table are adopted. The
        /// series name stays the raw identifier while the legend shows the display text.
        /// </summary>
        private bool SetPresentValue()
        {
            if (_nodeType == DeviceNodeType.ROOT)
                return false;

            PresentValue = DevNodeIdentify;
            _devAlias = _manager.DeviceTask.AliasTask.GetDeviceAlias(DevNodeIdentify);
            if (_devAlias != null)
            {
                PresentValue = _devAlias.GetDisplayAttribute(_manager.DisplayControl.DisplayName);
                LineSeriesObj.PreferColor = _devAlias.Color;
                _subDeviceList = _devAlias.SubDeviceList;
            }

            LineSeriesObj.Name = (DevNodeIdentify);
            LineSeriesObj.LegendName = (PresentValue);
            return true;
        }

        /// <summary>
        /// Null when no alias was found for this node.
        /// </summary>
        public string GetDeviceIP()
        {
            if (_devAlias != null)
                return _devAlias.GetDisplayAttribute(DISPLAY_FIELD.IP);
            else
                return null;
        }

        /// <summary>
        /// The alias IP comes first, then every key of the alias's sub-device table; the list is
        /// empty when there is no alias.
        /// </summary>
        public List<string> GetDeviceNetworkIPs()
        {
            List<string> IPs = new List<string>();
            if (_devAlias != null)
            {
                IPs.Add(_devAlias.GetDisplayAttribute(DISPLAY_FIELD.IP));
                IPs.AddRange(_devAlias.SubDeviceList.Keys);
            }
            return IPs;
        }

        /// <summary>
        /// Refreshes this node, recurses into every child, then rewrites each stored message with
        /// the children's new display text. Roaming messages take the DisplayName directly instead
        /// of a translated identifier.
        /// </summary>
        public void ApplyPresentValue()
        {
            SetPresentValue();
            foreach (var child in ChildList.Values)
            {
                child.ApplyPresentValue();
            }
            foreach (var message in _messageList)
            {
                if (message is RoamingMsg rMsg)
                    rMsg.ReplaceMessage(_manager.DisplayControl.DisplayName, GetChildNodePresentValue(message.GetOldBSSID()), GetChildNodePresentValue(message.GetNewBSSID()));
                else
                    message.ReplaceMessage(GetChildNodePresentValue(message.GetIdentify()), GetChildNodePresentValue(message.GetOldBSSID()), GetChildNodePresentValue(message.GetNewBSSID()));
            }
        }

        /// <summary>
        /// Translates a child identifier into that child's display text and falls back to the
        /// identifier itself, so MACs without a child node still appear in messages.
        /// </summary>
        public string GetChildNodePresentValue(string childPrivateIdentify)
        {
            DeviceNode childNode = null;
            if (ChildList != null && _childlist.ContainsKey(childPrivateIdentify))
            {
                ChildList.TryGetValue(childPrivateIdentify, out childNode);
                return childNode.PresentValue;
            }
            return childPrivateIdentify;
        }

        /// <summary>
        /// Returns the existing child for the key or creates it, with the child's type chosen by
        /// this node's type.
        /// </summary>
        public DeviceNode GetOrAddChildNode(string childPrivateIdentify)
        {
            DeviceNodeType childType = DeviceNodeType.CLIENT;
            if (NodeType == DeviceNodeType.CLIENT)
            {
                childType = DeviceNodeType.AP;
            }

            if (ChildList == null)
            {
                ChildList = new ConcurrentDictionary<string, DeviceNode>();
            }
            DeviceNode childNode = null;
            if (ChildList != null)
            {
                if (_childlist.ContainsKey(childPrivateIdentify))
                {
                    ChildList.TryGetValue(childPrivateIdentify, out childNode);
                }
                else {
                    // Example: with _deviceIndex at 3, the first new child gets index 3, the next
                    // gets 4, and this node's counter ends at 5.
                    childNode = new DeviceNode(this, childType, childPrivateIdentify, _deviceIndex++);
                    ChildList.TryAdd(childPrivateIdentify, childNode);
                }
            }
            return childNode;
        }

        /// <summary>
        /// Full teardown. CLIENT nodes also drop their binding list, messages and ping results.
        /// Every node then deletes its series, recurses into its children, empties ChildList and
        /// blanks its identifier and display text.
        /// </summary>
        public void Delete()
        {
            if (LineSeriesObj != null)
            {
                if (NodeType == DeviceNodeType.CLIENT)
                {
                    _bindingChlidList.Clear();
                    _messageList.Clear();
                    _pingResultList.Clear();
                }

                _lineSeriesObj.Delete();
            }
            foreach (var n in ChildList.Values)
            {
                n.Delete();
            }
            ChildList.Clear();

            DevNodeIdentify = string.Empty;
            PresentValue = string.Empty;
        }

        /// <summary>
        /// Partial cleanup: passtime goes to each series' Delete and down the tree. A CLIENT keeps
        /// only its first 10000 messages; with 12000, the 2000 from index 10000 on are removed.
        /// </summary>
        public void Delete(double passtime)
        {
            if (NodeType == DeviceNodeType.CLIENT && _messageList.Count > 10000)
            {
                _messageList.RemoveRange(10000, (_messageList.Count - 10000));
            }
            if (LineSeriesObj != null)
                _lineSeriesObj.Delete(passtime);
            foreach (var n in ChildList.Values)
            {
                n.Delete(passtime);
            }
        }

        /// <summary>
        /// Entry point for one packet; null and any type other than IW reports and pings are
        /// ignored.
        /// </summary>
        public void VerifyPacketType(PcapPacket newPacket)
        {
            if (newPacket == null)
                return;
            if (newPacket is IWReportPacket rPkt)
            {
                IWReportPacket iwPkt = newPacket as IWReportPacket;
                ParserPacket(iwPkt);
            }
            else if (newPacket is PingPacket ping)
            {
                PingPacket pingPkt = newPacket as PingPacket;
                ParserPacket(pingPkt);
            }

        }
        /// <summary>
        /// Only CLIENT nodes plot pings, and the series is renamed to the ping's source IP.
        /// </summary>
        private void ParserPacket(PingPacket packet)
        {
            if (_nodeType == DeviceNodeType.CLIENT)
            {
                LineSeriesObj.Name = packet.SourceAddress;
                LineSeriesObj.TryAddPointToSeries(packet);
                if (_manager.ServerState == RunState.OfflineStart)
                    _pingResultList.Add(packet);
            }
        }

        /// <summary>
        /// Handles one IW report at this level, then forwards the same packet to the child keyed by
        /// childDevIdentify unless a branch returns first.
        /// </summary>
        private void ParserPacket(IWReportPacket packet)
        {
            string childDevIdentify = "";
            DeviceNode childNode = null;

            switch (packet.Type)
            {
                case PcapPacket.PacketType.RSSI_REPORT:

                    if (_nodeType == DeviceNodeType.ROOT)
                    {
                        // ROOT claims the reporting source MAC and routes by client MAC.
                        DevNodeIdentify = packet.SourceMAC;
                        childDevIdentify = packet.ClientMAC;
                    }
                    else if (_nodeType == DeviceNodeType.CLIENT)
                    {
                        DevNodeIdentify = packet.ClientMAC;
                        childDevIdentify = packet.AccessPointMAC;
                        // An SNR of 0, or of 100 and above, is recorded as a disconnect from the
                        // reporting AP. SNRValue must parse as an int, since int.Parse throws
                        // otherwise.
                        if (int.Parse(packet.SNRValue) >= 100 || int.Parse(packet.SNRValue) == 0)
                        {
                            MessageRecord disconnectMsg = new DissconnectMsg(packet.CapturedTime, packet.AccessPointMAC);
                            disconnectMsg.SetAttribute(packet.AccessPointMAC, packet.OldBSSID, packet.NewBSSID, packet.RoamingOldSNRValve, packet.RoamingNewSNRValve);
                            // Only the AP identify is translated; the old and new BSSID texts are
                            // left empty.
                            disconnectMsg.ReplaceMessage(GetChildNodePresentValue(disconnectMsg.GetIdentify()), "", "");
                            _messageList.Add(disconnectMsg);
                        }
                    }
                    else if (_nodeType == DeviceNodeType.AP)
                    {
                        // AP nodes are leaves for RSSI reports: they plot the point and return
                        // without creating a child.
                        DevNodeIdentify = packet.AccessPointMAC;
                        LineSeriesObj.Name = packet.AccessPointMAC;
                        LineSeriesObj.LegendName = PresentValue;
                        LineSeriesObj.TryAddPointToSeries(packet);
                        return;
                    }

                    break;
                case PcapPacket.PacketType.ROAMING_EVENT:
                    if (_nodeType == DeviceNodeType.CLIENT)
                    {
                        DevNodeIdentify = packet.ClientMAC;
                        MessageRecord newMsg;
                        // An all-zero old BSSID is charted and logged as an association; any other
                        // old BSSID is treated as a roam.
                        if (packet.OldBSSID == "00:00:00:00:00:00")
                        {
                            LineSeriesObj.TryAddEventToSeries(LineSeries.SERIES_DATA_TYPE.ASSOCIATION, packet);
                            newMsg = new AssociateMsg(packet.CapturedTime, packet.NewBSSID);
                            newMsg.SetAttribute(packet.NewBSSID, packet.OldBSSID, packet.NewBSSID, packet.RoamingOldSNRValve, packet.RoamingNewSNRValve);
                            newMsg.ReplaceMessage(GetChildNodePresentValue(newMsg.GetIdentify()), GetChildNodePresentValue(newMsg.GetOldBSSID()), GetChildNodePresentValue(newMsg.GetNewBSSID()));
                        }
                        else
                        {
                            LineSeriesObj.TryAddEventToSeries(LineSeries.SERIES_DATA_TYPE.ROAMING, packet);
                            // Roaming messages carry the alias of the packet's source address,
                            // looked up when the event arrives.
                            DeviceAlias ap = _manager.DeviceTask.AliasTask.GetDeviceAlias(packet.SourceAddress);
                            newMsg = new RoamingMsg(packet.CapturedTime, packet.SourceAddress, packet.RoamingTimeElapsed, ap);
                            newMsg.SetAttribute(packet.NewBSSID, packet.OldBSSID, packet.NewBSSID, packet.RoamingOldSNRValve, packet.RoamingNewSNRValve);
                            (newMsg as RoamingMsg).ReplaceMessage(_manager.DisplayControl.DisplayName, GetChildNodePresentValue(newMsg.GetOldBSSID()), GetChildNodePresentValue(newMsg.GetNewBSSID()));
                        }
                        _messageList.Add(newMsg);
                        // Client nodes consume roaming events themselves, so no child is created.
                        return;
                    }
                    else if (_nodeType == DeviceNodeType.ROOT)
                    {
                        // ROOT forwards roaming events to the client child.
                        childDevIdentify = packet.ClientMAC;
                    }

                    break;

            }
            // Reached for RSSI reports at ROOT and CLIENT and for roaming events at ROOT; the
            // child is created on first use.
            childNode = GetOrAddChildNode(childDevIdentify);
            if (childNode != null)
                childNode.ParserPacket(packet);
        }

        /// <summary>
        /// DISCONNECT rebuilds this node's disconnect series as the union of all children's
        /// disconnect points. BREAKTIME recomputes break time first, IPERF_BANDWIDTH is returned as
        /// is, and other types are sorted before being fetched.
        /// </summary>
        public Series GetLineSeries(LineSeries.SERIES_DATA_TYPE type)
        {
            switch (type)
            {
                case LineSeries.SERIES_DATA_TYPE.DISCONNECT:
                    LineSeriesObj.DisconnectSeries.Points.Clear();
                    foreach (var childNode in ChildList.Values)
                    {
                        if (childNode.LineSeriesObj.DisconnectSeries != null)
                            foreach (var p in childNode.LineSeriesObj.DisconnectSeries.Points)
                            {
                                LineSeriesObj.DisconnectSeries.Points.Add(p);
                            }
                    }
                    return LineSeriesObj.DisconnectSeries;
                case LineSeries.SERIES_DATA_TYPE.BREAKTIME:
                    LineSeriesObj.CalBreakTime();
                    break;
                case LineSeries.SERIES_DATA_TYPE.IPERF_BANDWIDTH:
                    break;
                default:
                    LineSeriesObj.SortSeries();
                    break;
            }
            return LineSeriesObj.GetSeries(type);
        }

        public List<Series> GetSubPingSeries()
        {
            List<Series> seriesList = new List<Series>();
            foreach (var series in LineSeriesObj.SubLatencySeriesList.Values)
            {
                seriesList.Add(series);
            }
            return seriesList;
        }

        /// <summary>
        /// Empty while the main latency series' legend text is still "Latency"; otherwise it holds
        /// the main series followed by each sub-series.
        /// </summary>
        public CustomSortableList<Series> GetLatencySeries()
        {
            CustomSortableList<Series> seriesList = new CustomSortableList<Series>();
            if (LineSeriesObj.LatencySeries.LegendText != "Latency")
            {
                seriesList.Add(LineSeriesObj.LatencySeries);
                foreach (var series in LineSeriesObj.SubLatencySeriesList.Values)
                {
                    seriesList.Add(series);
                }
            }
            return seriesList;
        }

        /// <summary>
        /// True when the IP equals the alias IP or a key of the sub-latency series table; always
        /// false without an alias.
        /// </summary>
        public bool CheckContainClientIP(string ip)
        {
            if (_devAlias != null)
            {
                if (_devAlias.IP == ip)
                {
                    return true;
                }
                foreach (var subIP in LineSeriesObj.SubLatencySeriesList.Keys)
                {
                    if (subIP == ip)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the live list, so callers see later additions and trims.
        /// </summary>
        public List<MessageRecord> GetMessage()
        {
            return _messageList;
        }

        public CustomSortableList<PingPacket> GetPingResultList()
        {
            return _pingResultList;
        }

        /// <summary>
        /// Replaces the bandwidth points with one point per log, plotting the timestamp as an OLE
        /// Automation date on the X axis.
        /// </summary>
        public void CreateLine(CustomSortableList<IperfLog> iperfLog)
        {
            if (LineSeriesObj.IperBandwitdhSeries.Points != null)
                LineSeriesObj.IperBandwitdhSeries.Points.Clear();
            foreach (var log in iperfLog)
            {
                LineSeriesObj.TryAddEventToSeries(LineSeries.SERIES_DATA_TYPE.IPERF_BANDWIDTH, log.Timestamp.ToOADate(), log.Bandwidth, log.Datagrams, log.RawData);
            }
        }
    }
}
