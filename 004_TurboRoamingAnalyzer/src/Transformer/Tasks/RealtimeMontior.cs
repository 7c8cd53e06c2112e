/*
 * A timer task checks free disk space on the drive holding the capture directory. It sets the
 * manager's DiskFullAlert when less than 1 MiB (1024 × 1024 bytes) is available to the caller, and
 * clears it otherwise. Free space comes from the Win32 GetDiskFreeSpaceEx call.
 */
namespace Transformer.Tasks 
{
    using System.Runtime.InteropServices;
    using PackLibrary.Task;
    internal class RealtimeMontior : Task
    {
        [DllImport("kernel32.dll")]
        private static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Takes a drive root such as "D:\"; text not ending in ":\" gets ":\" appended, so "D"
        /// becomes "D:\". The API's success flag is not checked, and the free bytes available to
        /// the calling user are returned.
        /// </summary>
        private static ulong GetFreeSpace(string driveDirectoryName)
        {
            if (!driveDirectoryName.EndsWith(":\\"))
            {
                driveDirectoryName += ":\\";
            }

            ulong free, total, totalFree;
            GetDiskFreeSpaceEx(driveDirectoryName, out free,
                out total, out totalFree);
            return free;
        }

        private SharedManager _manager = null;

        public RealtimeMontior()
        {
            _manager = SharedManager.Instance;
        }

        /// <summary>
        /// Set the interval at which the counters are 
        /// updated, in seconds.
        /// </summary>
        /// <param name="intervalInSecs">Timer interval</param>
        private void SetInterval(float intervalInSecs)
        {
            base.SetTimerInterval(intervalInSecs);
        }

        /// <summary>
        /// Update metrics based on timer's interval
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public override void RunTask(object source, System.Timers.ElapsedEventArgs e)
        {
            TaskTimer.Enabled = false;
            // Uses the first three characters of the directory path, e.g. "D:\captures" gives
            // "D:\". A path shorter than three characters throws.
            ulong free = GetFreeSpace(_manager.CaptureDirPath.Substring(0,3));

            if (free < (1024 * 1024))
            {
                _manager.DiskFullAlert = true;
            }
            else
            {
                _manager.DiskFullAlert = false;
            }

            TaskTimer.Enabled = true;
        }

    }
}
