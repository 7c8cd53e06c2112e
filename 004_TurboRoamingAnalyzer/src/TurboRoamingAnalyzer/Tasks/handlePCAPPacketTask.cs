/*
 * On each timer tick, takes every packet waiting in the shared raw packet queue and hands the
 * batch to the IO task to write into the capture file. The timer is disabled while writing, so a
 * slow write cannot overlap the next tick.
 */
#region

using System;
using System.Timers;
using PackLibrary.Task;
using PacketDotNet;
using SharpPcap;
using TurboRoamingAnalyzer.Data.Packets;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{
    internal class HandlePCAPPacketTask : PackLibrary.Task.Task
    {
        private SharedManager _manager;

        public HandlePCAPPacketTask()
        {
            _manager = SharedManager.Instance;
        }

        #region Override Methods

        public override void RunTask(object source, ElapsedEventArgs e)
        {
            try
            {
                TaskTimer.Enabled = false;

                var capturedPackets = _manager.RawPacketQueue.GetAllObject();
                _manager.IOTask.WriteCaptureFile(capturedPackets);

                // The list is cleared only after the write call returns, so the writer gets the
                // full batch.
                capturedPackets.Clear();
                capturedPackets = null;
                TaskTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                _manager.LogExeception(ToString(), ex);
            }
        }
        #endregion
    }
}
