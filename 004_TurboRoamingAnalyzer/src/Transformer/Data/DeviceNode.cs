/*
 * Keeps a tree of devices built from parsed syslog packets: a ROOT node whose children are CLIENT
 * nodes keyed by client MAC, each of which holds AP child nodes keyed by access point MAC.
 * ParserChildData is called on the root and walks each packet down the tree, creating missing
 * children through GetOrAddChildNode. AP nodes collect signal points, client nodes collect
 * association and roaming events, and disconnect messages are kept at root and client levels. Each
 * node owns a LineSeries for charting and a list of MessageRecord entries whose text uses the
 * display names set by SetPresentValue and refreshed by ApplyPresentValue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using PackLibrary.DAL;
using Transformer.View;
using Transformer.View.WinForm.WinChart;

namespace Transformer.Data
{
    public class DeviceNode
    {
        private SharedManager _manager = null;
        private LineSeries _lineSeriesObj = null;
        private string _devNodeIdentify = String.Empty;
        private string _presentValue = String.Empty;
        private DeviceNodeType _nodeType = DeviceNodeType.CLIENT;
        /// <summary>
        /// Children keyed by the identifier passed to GetOrAddChildNode.
        /// </summary>
        private ConcurrentDictionary<string, DeviceNode> _childlist = new ConcurrentDictionary<string, DeviceNode>();
        private DeviceNode _parentNode = null;
        /// <summary>
        /// Cache that is rebuilt and replaced on every BindingChlidList read.
        /// </summary>
        private SortableBindingList<DeviceNode> bindingChlidList = new SortableBindingList<DeviceNode>();
        private List<MessageRecord> _messageList = new List<MessageRecord>();
        /// <summary>
        /// Index handed to this node's LineSeries; GetOrAddChildNode also uses it as a counter that
        /// hands out indexes to new children.
        /// </summary>
        private int _deviceIndex = 0;
        public enum DeviceNodeType { ROOT, AP, CLIENT};
        /// <summary>
        /// The manager and identifier must be set before SetPresentValue, which reads both to look
        /// up an alias; the LineSeries is created last, with the given index.
        /// </summary>
        public DeviceNode(DeviceNode parent, DeviceNodeType type, string privateIdentify, int index)
        {
            _manager = SharedManager.Instance;
            _nodeType = type;
            this.DevNodeIdentify = privateIdentify;
            this.ParentNode = parent;
            SetPresentValue();
            _deviceIndex = index;
            _lineSeriesObj = new LineSeries(index);
        }

        public LineSeries LineSeriesObj
        {
            // Recreates the series with the stored index if it was set to null, so this getter
            // never returns null.
            get
            {
                if (_lineSeriesObj == null)
                    return _lineSeriesObj = new LineSeries(_deviceIndex);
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

        public SortableBindingList<DeviceNode> BindingChlidList
        {
            // Rebuilds from a snapshot of ChildList on each read, ordered by DevNodeIdentify, and
            // stores a new list instance, so a list returned earlier is not updated by later
            // reads.
            get
            {
                bindingChlidList.Clear();
                if (ChildList.Values.ToList() != null)
                {
                    
                    foreach (var device in ChildList.Values.ToList())
                    {
                        bindingChlidList.Add(device);
                    }
                }
                List<DeviceNode> orderedChlidList = bindingChlidList.OrderBy(s => s.DevNodeIdentify).ToList();
                bindingChlidList = new SortableBindingList<DeviceNode>(orderedChlidList);
                return bindingChlidList;
            }
            set { bindingChlidList = value; }
        }
        public string PresentValue
        {
            get { return _presentValue; }
            set { _presentValue = value; }
        }

        public override string ToString()
        {
            return this.PresentValue;
        }

        /// <summary>
        /// Root nodes keep their display value and return false. Other nodes show their identifier
        /// unless the manager has an alias for it; in that case the alias attribute chosen by
        /// DisplayControl.DisplayName is shown and used as the chart legend, with the identifier as
        /// the series name.
        /// </summary>
        private bool SetPresentValue()
        {
            if (_nodeType == DeviceNodeType.ROOT)
                return false;
            var aliasTarget = _manager.GetDeviceAlias(DevNodeIdentify);
            PresentValue = DevNodeIdentify;
            if (aliasTarget != null)
            {
                 PresentValue = aliasTarget.GetDisplayAttribute(_manager.DisplayControl.DisplayName);
                LineSeriesObj.Name = DevNodeIdentify;
                LineSeriesObj.LegendName = this.PresentValue;
            }
            return true;
        }
        /// <summary>
        /// Refreshes display values depth-first through the whole subtree, then rewrites this
        /// node's messages so the identifier and the old and new BSSIDs appear as the matching
        /// children's display values.
        /// </summary>
        public void ApplyPresentValue()
        {
            SetPresentValue();
            foreach (var child in ChildList.Values)
            {
                child.ApplyPresentValue();
            }
            foreach (var msg in _messageList)
            {
                msg.ReplaceMessage(GetChildNodePresentValue(msg.GetIdentify()), GetChildNodePresentValue(msg.GetOldBSSID()), GetChildNodePresentValue(msg.GetNewBSSID()));
            }
        }
        /// <summary>
        /// Falls back to the identifier itself when no child has that key, so a BSSID not yet seen
        /// as a child stays as the raw MAC text.
        /// </summary>
        public string GetChildNodePresentValue(string childPrivateIdentify)
        {
            DeviceNode device = null;
            if (ChildList != null)
            {
                if (_childlist.ContainsKey(childPrivateIdentify))
                {
                    ChildList.TryGetValue(childPrivateIdentify, out device);
                    return device.PresentValue;
                }
            }
            return childPrivateIdentify;
        }
        /// <summary>
        /// Removes chart data for the whole subtree, then empties the child map and blanks the
        /// identifier and display value; the node object itself stays usable.
        /// </summary>
        public void Delete()
        {
            if(LineSeriesObj !=null) 
                this.LineSeriesObj.Delete();
            foreach (var node in ChildList.Values)
            {
                node.Delete();
            }
            ChildList.Clear();
            DevNodeIdentify = String.Empty;
            PresentValue = String.Empty;
        }
        /// <summary>
        /// Passes the time to LineSeries.Delete(double) for every non-root node in the subtree;
        /// unlike Delete(), it keeps children, identifiers and messages.
        /// </summary>
        public void Delete(double passtime)
        {
            if (this.NodeType != DeviceNode.DeviceNodeType.ROOT)
            {
                if (LineSeriesObj != null)
                    this.LineSeriesObj.Delete(passtime);
            }
            foreach (var node in ChildList.Values)
            {
                node.Delete(passtime);
            }

        }

        /// <summary>
        /// Children of a CLIENT are AP nodes; children of ROOT or AP are CLIENT nodes. A new child
        /// gets the current _deviceIndex, which is then incremented: with index 0, the first two
        /// new children get 0 and 1, and this node's own counter becomes 2.
        /// </summary>
        public DeviceNode GetOrAddChildNode(string childPrivateIdentify)
        {
            DeviceNodeType childType  = DeviceNodeType.CLIENT;
            if (this.NodeType == DeviceNode.DeviceNodeType.CLIENT)
            {
                childType = DeviceNodeType.AP;
            }
            if (ChildList == null)
            {
                ChildList = new ConcurrentDictionary<string, DeviceNode>();
            }
            DeviceNode device = null;
            if (ChildList != null)
            {
                // An existing key returns the stored node; only an unknown key creates one.
                if (_childlist.ContainsKey(childPrivateIdentify))
                {
                    ChildList.TryGetValue(childPrivateIdentify, out device);
                    return device;
                }
                else
                {
                    device = new DeviceNode(this, childType, childPrivateIdentify, _deviceIndex++);
                    ChildList.TryAdd(childPrivateIdentify, device);
                    return device;
                }
            }
            return device;
        }
        /// <summary>
        /// Null packets are ignored. On each matching event the node's identifier is overwritten
        /// from the packet, with the field chosen by the node type.
        /// </summary>
        public void ParserChildData(SysLogsRealTimePacket newPacket)
        {
            if (newPacket == null)
                return;
            string childIdentify = "";
            DeviceNode childNode = null;
            // ROOT takes the source MAC and forwards to the client child; CLIENT takes the client
            // MAC and forwards to the AP child; AP takes the AP MAC, only adds an SNR and signal
            // point to its series, and stops.
            if (newPacket.Type == SysLogsType.ASSOCIATED)
            {
                if (_nodeType == DeviceNodeType.ROOT)
                {
                    this.DevNodeIdentify = newPacket.SourceMAC;
                    childIdentify = newPacket.ClientMAC;
                }
                else if (_nodeType == DeviceNodeType.CLIENT)
                {
                    this.DevNodeIdentify = newPacket.ClientMAC;
                    childIdentify = newPacket.AccessPointMAC;
                }
                else if (_nodeType == DeviceNodeType.AP)
                {
                    this.DevNodeIdentify = newPacket.AccessPointMAC;
                    LineSeriesObj.Name = newPacket.AccessPointMAC;
                    LineSeriesObj.LegendName = this.PresentValue;
                    LineSeriesObj.TryAddPointToSeries(newPacket.CapturedTime.ToOADate(), newPacket.SNRValue, newPacket.SignalStrengthValve);
                    return;
                }
                childNode = this.GetOrAddChildNode(childIdentify);
                if (childNode != null)
                {
                    childNode.ParserChildData(newPacket);
                }
                // Runs after the child has handled the packet, at both root and client level. An
                // association with SNR 100 therefore adds a disconnect message to both the root's
                // list and the client's list.
                if (int.Parse(newPacket.SNRValue) == 100)
                {
                    var msg = new DissconnectMsg(newPacket.CapturedTime, newPacket.AccessPointMAC);
                    msg.SetAttribute(newPacket.AccessPointMAC, newPacket.OldBSSID, newPacket.NewBSSID, newPacket.OldSNRValve, newPacket.NewSNRValve);
                    msg.ReplaceMessage(newPacket.AccessPointMAC, "" , "");
                    _messageList.Add(msg);
                }
                
            }
            else if (newPacket.Type == SysLogsType.ROAMING)
            {
                // Roaming events are recorded only on client nodes; the root just forwards them by
                // client MAC, and AP nodes ignore them.
                if (_nodeType == DeviceNodeType.CLIENT)
                {
                    this.DevNodeIdentify = newPacket.ClientMAC;
                    MessageRecord newMessage;
                    // An all-zero old BSSID is recorded as an association with only the new SNR;
                    // any other value is a roam carrying both SNR values and the roaming time.
                    if (newPacket.OldBSSID == "00:00:00:00:00:00")
                    {
                         LineSeriesObj.TryAddEventToSeries(LineSeries.SERIES_DATA_TYPE.ASSOCIATION, newPacket.CapturedTime.ToOADate(), newPacket.NewSNRValve, "");
                         newMessage = new AssociateMsg(newPacket.CapturedTime, newPacket.NewBSSID);
                    }
                    else
                    {
                        LineSeriesObj.TryAddEventToSeries(LineSeries.SERIES_DATA_TYPE.ROAMING, newPacket.CapturedTime.ToOADate(), newPacket.NewSNRValve, newPacket.OldSNRValve);
                        newMessage = new RoamingMsg(newPacket.CapturedTime, newPacket.OldBSSID, newPacket.RoamingTimeElapsed);
                    }
                    newMessage.SetAttribute(newPacket.NewBSSID, newPacket.OldBSSID, newPacket.NewBSSID, newPacket.OldSNRValve, newPacket.NewSNRValve);
                    // Message text is built from the display values of this client's AP children,
                    // falling back to the raw MAC for unknown ones.
                    newMessage.ReplaceMessage( GetChildNodePresentValue(newMessage.GetIdentify()), 
                                               GetChildNodePresentValue(newMessage.GetOldBSSID()), 
                                               GetChildNodePresentValue(newMessage.GetNewBSSID()));
                    _messageList.Add(newMessage);
                    return;
                }
                if (_nodeType == DeviceNodeType.ROOT)
                {
                    childIdentify = newPacket.ClientMAC;
                    childNode = this.GetOrAddChildNode(childIdentify);
                    if (childNode != null)
                    {
                        childNode.ParserChildData(newPacket);
                    }
                }
            }
            
        }
        public System.Windows.Forms.DataVisualization.Charting.Series GetLineSeries(LineSeries.SERIES_DATA_TYPE type)
        {
            // Sorts the series before handing out the requested type for display.
            LineSeriesObj.SortSeries();
            return LineSeriesObj.GetSeries(type);
        }

        /// <summary>
        /// Rebuilds this node's disconnect series as the union of its direct children's disconnect
        /// points, clearing the node's own earlier points first.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series GetDisconnectEventSeries()
        {
            LineSeriesObj.DisconnectSeries.Points.Clear();
            foreach (var node in ChildList.Values)
            {
                if (node.LineSeriesObj.DisconnectSeries != null)
                {
                    foreach (var point in node.LineSeriesObj.DisconnectSeries.Points)
                    {
                        LineSeriesObj.DisconnectSeries.Points.Add(point);
                    }
                }
            }
            return LineSeriesObj.DisconnectSeries;
        }
        /// <summary>
        /// Returns the node's live list, so changes made by the caller affect this node.
        /// </summary>
        public List<MessageRecord> GetMessage()
        {
            return _messageList;
        }

        /// <summary>
        /// Only while the server state is Start, caps the list at 10000 entries by dropping
        /// everything past index 9999. With 10250 entries, the last 250, which are the most
        /// recently appended, are removed.
        /// </summary>
        public void DeleteMessage()
        {
            if (_manager.ServerState == RunState.Start)
            {
                if (_messageList.Count > 10000)
                {
                    _messageList.RemoveRange(10000, _messageList.Count - 10000);
                }
            }
        }
    }

}
