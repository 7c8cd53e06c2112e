/*
 * On each timer tick, drains the shared packet queue, converts each raw capture into a PcapPacket
 * through the data task, and passes the converted batch to the UI callback that updates the RSSI
 * chart. Each packet is processed inside its own try/catch, so one bad capture is logged and
 * skipped without losing the rest of the batch. The timer is off during the work.
 */
#region

using System;
using System.Collections.Generic;
using System.Timers;
using PackLibrary.Task;
using PacketDotNet;
using SharpPcap;
using TurboRoamingAnalyzer.Data.Packets;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{
    internal class HandleRealTimePacketTask : PackLibrary.Task.Task
    {
        private SharedManager _manager;
        private int _PacketNumber;
        /// <summary>
        /// Reused buffer holding the packets converted during the current tick. It is filled by
        /// ProcessPacket and handed to the chart callback.
        /// </summary>
        List<PcapPacket> thePackets = new List<PcapPacket>();

        public HandleRealTimePacketTask()
        {
            _manager = SharedManager.Instance;
        }
        public int PacketNumber
        {
            get { return _PacketNumber; }
            set { _PacketNumber = value; }
        }
        #region Override Methods

        public override void RunTask(object source, ElapsedEventArgs e)
        {
            try
            {
                TaskTimer.Enabled = false;
                // Cleared first so the chart receives only this tick's packets and not those from
                // the previous tick.
                thePackets.Clear();
                var capturedPackets = _manager.PacketQueue.GetAllObject();
                // A null result from the queue skips both conversion and the chart update for this
                // tick.
                if (capturedPackets != null)
                {
                    foreach (var rawPacket in capturedPackets)
                    {
                        ProcessPacket(rawPacket);
                    }
                    // Called even when no packet converted, in which case the chart receives an
                    // empty list.
                    _manager.UIDelegate.CallbackUpdateRSSIChart(thePackets);
                    capturedPackets.Clear();
                }
                capturedPackets = null;
                TaskTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                _manager.LogExeception(ToString(), ex);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the converted packet to thePackets. Null captures, captures whose link layer is
        /// LinkLayers.Null, and captures for which GetPacket returns null are dropped.
        /// </summary>
        private void ProcessPacket(RawCapture rawPacket)
        {
            try
            {
                if (rawPacket == null) return;
                if (rawPacket.LinkLayerType == LinkLayers.Null)
                {
                    return;
                }
                var pcapPacket = _manager.DataTask.GetPacket(rawPacket);
                if (pcapPacket != null)
                {
                    thePackets.Add(pcapPacket);
                }
            }
            catch (Exception e)
            {
                _manager.LogExeception(ToString(), e);
            }
        }
        #endregion
    }
}
