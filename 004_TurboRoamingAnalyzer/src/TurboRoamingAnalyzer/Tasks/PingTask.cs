/*
 * Each tick walks the alias list held by the shared manager, sends one synchronous echo request
 * per enabled device that has an address, and pushes the reply text to the status label; Start and
 * Stop drive the inherited timer.
 */
#region

using System;
using System.Net.NetworkInformation;
using System.Timers;
using TurboRoamingAnalyzer.Data;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{
    /// <summary>
    /// Sends an echo request to every device checked in the ping tool on each tick; the replies
    /// are read back from the capture.
    /// </summary>
    internal class PingTask : PackLibrary.Task.Task
    {
        private const int PING_TIMEOUT_IN_MILLISECS = 5000;
        private SharedManager _manager;

        public PingTask()
        {
            _manager = SharedManager.Instance;
        }

        /// <summary>
        /// The float cast keeps fractional intervals, since dividing the int by
        /// UNIT_SEC_TO_MILLISECS without it would truncate, so an interval such as 1500 ms would
        /// lose its fraction.
        /// </summary>
        public void Start(int intervalInMilliseconds)
        {
            SetTimerInterval((float)intervalInMilliseconds / Constants.UNIT_SEC_TO_MILLISECS);
        }

        public void Stop()
        {
            StopTask();
        }

        public override void RunTask(object source, ElapsedEventArgs e)
        {
            try
            {
                // The timer is off while the round runs, because each Send blocks for up to
                // PING_TIMEOUT_IN_MILLISECS per silent device and the next tick must not start an
                // overlapping round.
                TaskTimer.Enabled = false;
                foreach (DeviceAlias alias in _manager.DeviceTask.AliasTask.GetSortablePingList())
                {
                    if (!alias.EnablePing || string.IsNullOrEmpty(alias.IP))
                        continue;
                    using (Ping ping = new Ping())
                    {
                        PingReply reply = ping.Send(alias.IP, PING_TIMEOUT_IN_MILLISECS);
                        alias.message = reply.Status == IPStatus.Success ?
                            "Reply from " + alias.IP + ": time=" + reply.RoundtripTime + "ms" :
                            "Request to " + alias.IP + ": " + reply.Status;
                    }
                    _manager.UIDelegate.CallbackUpdateLabel(alias.message);
                }
                // A Stop during the round keeps the timer off.
                TaskTimer.Enabled = !SetStop;
            }
            catch (Exception ex)
            {
                _manager.LogExeception(ToString(), ex);
            }
        }
    }
}
