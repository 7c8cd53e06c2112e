/*
 * Starts a new capture file on every timer tick, so files are split by elapsed time. The first
 * tick after construction or Reset uses whatever interval was set beforehand. It then switches the
 * timer to CaptureFileScaleTime, and that period is used for the ticks that follow.
 */
#region

using System;
using System.Timers;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{
    internal class RotateCaptureFileByTimeTask : PackLibrary.Task.Task
    {
        private SharedManager _manager;
        /// <summary>
        /// While true, the next tick replaces the timer interval with the configured scale time,
        /// then clears this flag.
        /// </summary>
        private bool _reviseInterval = true;

        public RotateCaptureFileByTimeTask()
        {
            _manager = SharedManager.Instance;
        }

        #region Public Methods

        /// <summary>
        /// Makes the next tick apply CaptureFileScaleTime again, for example after the scale time
        /// has changed.
        /// </summary>
        public void Reset()
        {
            _reviseInterval = true;
        }

        public void SetInterval(float interval)
        {
            SetTimerInterval(interval);
        }
        #endregion

        #region Override Methods

        public override void RunTask(object source, ElapsedEventArgs e)
        {
            try
            {
                TaskTimer.Enabled = false;
                _manager.IOTask.CreateCaptureFile();
                if (_reviseInterval)
                {
                    SetInterval(_manager.IOTask.CaptureFileScaleTime);
                    _reviseInterval = false;
                }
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
