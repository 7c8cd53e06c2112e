/*
 * Periodically compares the current capture file's size with the shared IO task's size limit and
 * starts a new capture file once the limit is reached. The caller sets the tick period through
 * SetInterval. RunTask turns the timer off while it checks, so ticks do not overlap, and turns it
 * back on afterwards.
 */
#region

using System;
using System.IO;
using System.Timers;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{
    internal class RotateCaptureFileBySizeTask : PackLibrary.Task.Task
    {
        private SharedManager _manager;
        private FileInfo captureFileInfo;
        public RotateCaptureFileBySizeTask()
        {
            _manager = SharedManager.Instance;
            // The FileInfo is tied to the capture path current at construction and is replaced
            // whenever a new file is started.
            captureFileInfo = new FileInfo(_manager.IOTask.CaptureFilePath);
        }

        #region Public Methods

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
                if (NeedSegmentFile(_manager.IOTask.CaptureSize))
                {
                    _manager.IOTask.CreateCaptureFile();
                    // Reads the path again so that later checks measure the newly created file
                    // rather than the one just closed.
                    captureFileInfo = new FileInfo(_manager.IOTask.CaptureFilePath);
                }
                TaskTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                _manager.LogExeception(ToString(), ex);
            }
        }
        #endregion

        private bool NeedSegmentFile(long limitSizeInBytes)
        {
            var needSegment = false;
            try
            {
                // FileInfo caches Length from its first read, so Refresh is needed to see the
                // bytes written since the last tick.
                captureFileInfo.Refresh();

                // The comparison is inclusive: with a 100-byte limit, a file of exactly 100 bytes
                // already triggers rotation.
                if (captureFileInfo.Length >= limitSizeInBytes)
                {
                    needSegment = true;
                }
            }
            catch (Exception ex)
            {
                _manager.LogExeception(ToString(), ex);
                // Any failure, such as a missing file making Length throw, counts as needing a new
                // file, so capture resumes in a fresh file.
                needSegment = true;
            }

            return needSegment;
        }
    }
}
