/*
 * Two timer tasks start new capture files through the SharedManager singleton. The time task
 * starts one on every tick. On its first tick after construction or Reset, it also switches its
 * interval to CaptureFileScaleTime times 60. The size task checks the current capture file on each
 * tick and starts a new one once it reaches CaptureSize mebibytes.
 */
using Transformer.View.Event;

namespace Transformer.Tasks
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using PackLibrary.Task;
    using PackLibrary.Util;
    using SharpPcap;
    using SharpPcap.LibPcap;

    #endregion

    class RotateCaptureFileByTimeTask : Task
    {
        private SharedManager _manager = null;
        /// <summary>
        /// Stays true until the first tick applies the scale-time interval. Reset sets it again so
        /// the next tick reapplies it.
        /// </summary>
        private bool _reviseInterval = true;

        public RotateCaptureFileByTimeTask()
        {
            _manager = SharedManager.Instance;
        }

        public void Reset()
        {
            _reviseInterval = true;
        }

        public void SetInterval(float interval)
        {
            base.SetTimerInterval(interval);
        }

        public override void RunTask(object source, System.Timers.ElapsedEventArgs e)
        {
            TaskTimer.Enabled = false;

            _manager.CreateCaptureFile();
            if (_reviseInterval)
            {
                // For example, a scale time of 5 gives an interval of 300.
                SetInterval(_manager.CaptureFileScaleTime*60);
                _reviseInterval = false;
            }
            TaskTimer.Enabled = true;
        }
    }

    class RotateCaptureFileBySizeTask : Task
    {
        private SharedManager _manager = null;
        /// <summary>
        /// Tracks the file being written. It is replaced after each rotation so later checks
        /// measure the new file.
        /// </summary>
        private FileInfo captureFileInfo = null;

        public RotateCaptureFileBySizeTask()
        {
            _manager = SharedManager.Instance;
            captureFileInfo = new FileInfo(_manager.CaptureFilePath);
        }

        public void SetInterval(float interval)
        {
            base.SetTimerInterval(interval);
        }
        public override void RunTask(object source, System.Timers.ElapsedEventArgs e)
        {
            TaskTimer.Enabled = false;
            // The 1024L makes the product a long, e.g. 100 gives 104,857,600 bytes without int
            // overflow.
            if (NeedSegmentFile(_manager.CaptureSize * (1024L * 1024)))
            {
                _manager.CreateCaptureFile();
                captureFileInfo = new FileInfo(_manager.CaptureFilePath);
            }
            TaskTimer.Enabled = true;
        }

        private bool NeedSegmentFile(long limitSizeInBytes)
        {
            long fileSize;
            bool bRtn;
            try
            {

                // Refresh is needed because FileInfo caches the length from its first read.
                captureFileInfo.Refresh();
                fileSize = captureFileInfo.Length;

                if (fileSize < limitSizeInBytes)
                {
                    bRtn = false;
                }
                else
                {
                    bRtn = true;
                }
            }
            catch (Exception e)
            {
                // Any failure, such as the file not existing yet, counts as no need to rotate.
                Console.WriteLine("{0} Exception caught.", e);
                bRtn = false;
            }

            return bRtn;
        }
    }
}
