#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.Data.Packets;
using TurboRoamingAnalyzer.View;
using TurboRoamingAnalyzer.View.WinForm.WinChart;
using static TurboRoamingAnalyzer.Data.DeviceNode;

#endregion

namespace TurboRoamingAnalyzer.Tasks.DeviceTask
{
    /// <summary>
    /// Holds the device tree (ROOT, its clients, their APs) built from the records, and the client
    /// chosen in the client list.
    /// </summary>
    internal class DeviceTask
    {
        private DeviceNode _rootDeviceNode = null;
        private DeviceNode _clientNode = null;
        private AliasTask _aliasTask = null;

        public AliasTask AliasTask
        {
            get
            {
                if (_aliasTask == null)
                    _aliasTask = new AliasTask();
                return _aliasTask;
            }
        }

        public DeviceNode RootDeviceNode
        {
            get
            {
                if (_rootDeviceNode == null)
                    _rootDeviceNode = new DeviceNode(null, DeviceNodeType.ROOT, "ROOT", 0);
                return _rootDeviceNode;
            }
            set { _rootDeviceNode = value; }
        }

        /// <summary>
        /// The client shown in the chart; null until one is chosen.
        /// </summary>
        public DeviceNode ClientNode
        {
            get { return _clientNode; }
            set { _clientNode = value; }
        }

        /// <summary>
        /// Reports enter at the root. A ping record goes to the client holding its address, or to
        /// the client of its MAC.
        /// </summary>
        public void SetDeviceNode(PcapPacket packet)
        {
            if (packet is PingPacket ping)
            {
                DeviceNode client = RootDeviceNode.ChildList.Values.FirstOrDefault(n => n.CheckContainClientIP(ping.SourceAddress));
                if (client == null)
                    client = RootDeviceNode.GetOrAddChildNode(ping.SourceMAC);
                client.VerifyPacketType(ping);
                return;
            }
            RootDeviceNode.VerifyPacketType(packet);
        }

        public SortableBindingList<DeviceNode> GetRootBindingList()
        {
            return RootDeviceNode.BindingChlidList;
        }

        /// <summary>
        /// The APs of the chosen client.
        /// </summary>
        public List<DeviceNode> GetClientChildList()
        {
            if (ClientNode == null)
                return new List<DeviceNode>();
            return ClientNode.ChildList.Values.ToList();
        }

        /// <summary>
        /// The chosen client's AP whose series has that name, or null.
        /// </summary>
        public DeviceNode GetChildListNode(string name)
        {
            return GetClientChildList().FirstOrDefault(n => n.LineSeriesObj.Name == name || n.DevNodeIdentify == name);
        }

        public List<MessageRecord> GetClientMessage()
        {
            if (ClientNode == null)
                return new List<MessageRecord>();
            return ClientNode.GetMessage();
        }

        /// <summary>
        /// Latency series of the chosen client and the devices behind it.
        /// </summary>
        public CustomSortableList<Series> GetEndDeviceList()
        {
            if (ClientNode == null)
                return new CustomSortableList<Series>();
            return ClientNode.GetLatencySeries();
        }

        /// <summary>
        /// Drops the points recorded before the given time.
        /// </summary>
        public void Clear(DateTime time)
        {
            RootDeviceNode.Delete(time.ToOADate());
        }

        public void Reset()
        {
            RootDeviceNode.Delete();
            _rootDeviceNode = null;
            _clientNode = null;
        }
    }
}
