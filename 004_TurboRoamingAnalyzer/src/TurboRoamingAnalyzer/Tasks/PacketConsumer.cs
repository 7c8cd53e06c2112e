/*
 * Starts and stops the two timer-driven packet-handling tasks through one shared instance that
 * runs for the application's lifetime. Start clears the real-time task's packet count and gives
 * its timer the starting interval. The PCAP task's timer gets that interval only while SavePcap is
 * on. Stop clears the count and stops both tasks.
 */
#region using directives

using System;
using System.Collections.Generic;
using PackLibrary.Task;
using SharpPcap;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{  
    class PacketConsumer
    {
        #region Singleton Pattern
        private static volatile PacketConsumer _instance = null;
        private static object syncRoot = new Object();
        
        private PacketConsumer()
        {
            _manager = SharedManager.Instance;
            _handleRealTimeTask = new HandleRealTimePacketTask();
            // Both tasks are built once, with the instance, and are reused by every later Start
            // and Stop.
            _handlePcapPacketTask = new HandlePCAPPacketTask();
        }

        public static PacketConsumer Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        _instance = new PacketConsumer();
                    }
                }

                return _instance;
            }
        }
        #endregion

        private SharedManager _manager = null;
        private HandleRealTimePacketTask _handleRealTimeTask = null;
        private HandlePCAPPacketTask _handlePcapPacketTask = null;

        /// <summary>
        /// Starting packets consumer.
        /// </summary>
        /// <param name="startInterval">The initial interval of the timer</param>
        public void Start(float startInterval)
        {
            try
            {
                _handleRealTimeTask.PacketNumber = 0;
                _handleRealTimeTask.SetTimerInterval(startInterval);
                // When saving is off, the PCAP task's timer is left unset, yet Stop still calls
                // StopTask on it.
                if (_manager.SavePcap)
                {
                    _handlePcapPacketTask.SetTimerInterval(startInterval);
                }
            }
            catch (Exception e)
            {
                // The exception goes only to the console, so the caller gets no sign that Start
                // failed.
                Console.WriteLine("{0} Exception caught.", e);
            }
        }

        /// <summary>
        /// Stop and exit the packet consumer.
        /// </summary>
        public void Stop()
        {
            try
            {
                _handleRealTimeTask.PacketNumber = 0;
                _handleRealTimeTask.StopTask();
                _handlePcapPacketTask.StopTask();
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
            }
        }
    }
}
