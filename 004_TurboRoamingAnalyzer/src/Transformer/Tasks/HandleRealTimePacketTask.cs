/*
 * Two timer tasks drain queues kept on the SharedManager singleton. HandleRealTimePacketTask takes
 * every queued raw capture and keeps UDP payloads whose first '|' field marks a timestamp ("TS")
 * or roaming ("Handoff") report. It maps their fields by marker variant into numbered
 * SysLogsRealTimePacket objects and hands the batch to the UI's RSSI chart callback.
 * HandlePCAPPacketTask takes the raw packet queue and passes it to the manager to be written to
 * the capture file. Both pause their timer while a batch is handled.
 */
#region using directives

using System;
using System.CodeDom;
using System.Collections.Generic;
using PackLibrary.DAL;
using PackLibrary.Task;
using PacketDotNet;
using SharpPcap;
using Transformer.View.Event;

#endregion

namespace Transformer.Tasks
{  
    class HandleRealTimePacketTask : Task
    {
        /// <summary>
        /// Holds only the current tick's accepted packets. It is cleared at the start of each run,
        /// and the chart callback receives this same list instance.
        /// </summary>
        private List<SysLogsRealTimePacket> thePackets = new List<SysLogsRealTimePacket>();
        private SharedManager _manager = null;
        private int _PacketNumber = 0; // present in this application unique number

        public HandleRealTimePacketTask()
        {
            _manager = SharedManager.Instance;
        }

        public int PacketNumber
        {
            get { return _PacketNumber; }
            set { _PacketNumber = value; }
        }

        public override void RunTask(object source, System.Timers.ElapsedEventArgs e)
        {
            // Pausing the timer stops further elapsed events while this batch is processed.
            TaskTimer.Enabled = false;
            int i = 0;

            thePackets.Clear();
            List<RawCapture> theRawCaptures = _manager.PacketQueue.GetAllObject();
            if (theRawCaptures != null)
            {
                while (i < theRawCaptures.Count)
                {
                    ProcessPacket(theRawCaptures[i]);
                    i++;
                }
                // The callback runs even when no packet was accepted, as long as the queue
                // returned a list.
                _manager.UIDelegate.CallbackUpdateRSSIChart(thePackets);
                theRawCaptures.Clear();
            }
            theRawCaptures = null;

            TaskTimer.Enabled = true;
        }   
        
        #region Extract valid packets out from raw packets
        private void ProcessPacket(RawCapture rawPacket)
        {
            var dataGdr = new SysLogsRealTimePacket();
            try
            {
             
                dataGdr.NewComing = false;

                if (rawPacket == null)
                {
                    return;
                }

                // GetEncapsulated returns null for a layer that is absent, and only a missing UDP
                // layer is checked here.
                var packet = Packet.ParsePacket(rawPacket.LinkLayerType, rawPacket.Data);
                var ethernetPacket = EthernetPacket.GetEncapsulated(packet);
                var ipPacket = IpPacket.GetEncapsulated(packet);
                var udpPacket = UdpPacket.GetEncapsulated(packet);

                if (udpPacket == null)
                {
                    return; // only handle UDP packet type
                }

                dataGdr.CapturedTime = rawPacket.Timeval.Date.ToLocalTime();
                dataGdr.SourceAddress = ipPacket.SourceAddress.ToString();
                var RecordData = System.Text.Encoding.ASCII.GetString(udpPacket.PayloadData);

                // The payload is ASCII text split on '|'. Field 0 carries the type mark and marker
                // variant. An index past the end throws, and the catch logs it.
                var record = RecordData.Split('|');

                var typeMark = record[0];

                // "TS" is tested first, so a mark containing both "TS" and "Handoff" counts as a
                // timestamp.
                if (typeMark.Contains("TS"))
                {
                    dataGdr.Type = SysLogsType.TimeStamp;
                    dataGdr.NewComing = true;
                    if (typeMark.Contains("<selmeria>"))
                    {
                        dataGdr.AccessPointMAC = record[3];
                        dataGdr.ClientMAC = record[2];
                        dataGdr.SNRValue = record[4];
                        // Signal strength is the sum of fields 4 and 5, e.g. "25" and "-95" give
                        // "-70".
                        dataGdr.SignalStrengthValve = string.Format("{0}", int.Parse(record[4]) + int.Parse(record[5]));
                    }
                    else if (typeMark.Contains("<12>"))
                    {
                        // This variant gives only the access point and SNR, so client MAC and
                        // signal strength stay unset.
                        dataGdr.AccessPointMAC = record[2];
                        dataGdr.SNRValue = record[4];
                    }
                    else
                    {
                        dataGdr.NewComing = false;
                        return;
                    }
                }
                else if (typeMark.Contains("Handoff"))
                {
                    dataGdr.NewComing = true;
                    dataGdr.Type = SysLogsType.Roaming;
                    if (typeMark.Contains("<selmeria>"))
                    {
                        dataGdr.ClientMAC = record[2];
                        dataGdr.OldBSSID = record[3];
                        dataGdr.NewBSSID = record[4];
                        dataGdr.OldSNRValve = record[5];
                        dataGdr.NewSNRValve = record[6];
                        dataGdr.RoamingTimeElapsed = record[7];
                    }
                    else if (typeMark.Contains("<12>"))
                    {
                        // This variant sets no client MAC or SNR values, and field 5 is skipped.
                        dataGdr.NewComing = true;
                        dataGdr.OldBSSID = record[3];
                        dataGdr.NewBSSID = record[4];
                        dataGdr.RoamingTimeElapsed = record[6];
                    }
                    else
                    {
                        dataGdr.NewComing = false;
                        return;
                    }
                }

                // Only TS or Handoff records of a known variant reach here with NewComing set; any
                // other mark leaves it false and the record is dropped. Numbers advance only for
                // kept records.
                if (dataGdr.NewComing)
                {
                    dataGdr.PacketNumber = PacketNumber++;
                    thePackets.Add(dataGdr);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("PacketConsumer", ex);
            }
            dataGdr = null;
        }
        #endregion
    }

    internal class HandlePCAPPacketTask : Task
    {
        private SharedManager _manager = null;

        public HandlePCAPPacketTask()
        {
            _manager = SharedManager.Instance;
        }

        public override void RunTask(object source, System.Timers.ElapsedEventArgs e)
        {
            TaskTimer.Enabled = false;

            List<RawCapture> theRawCaptures = _manager.RawPacketQueue.GetAllObject();
            _manager.WriteCaptureFile(theRawCaptures);
            theRawCaptures.Clear();
            theRawCaptures = null;
            TaskTimer.Enabled = true;
        }     
        
    }
}
