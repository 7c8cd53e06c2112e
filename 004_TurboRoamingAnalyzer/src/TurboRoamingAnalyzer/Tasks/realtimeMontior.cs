/*
 * Watches the free space on the drive that holds the capture directory and sets the shared
 * DiskFullAlert flag on each timer tick. Free space comes from the Win32 GetDiskFreeSpaceEx call
 * on the drive root taken from the capture path. The alert is raised when less than 1 MiB is
 * available to the caller and cleared otherwise.
 */
#region

using System;
using System.Runtime.InteropServices;
using System.Timers;
using PacketDotNet;
using SharpPcap;
using TurboRoamingAnalyzer.Data.Packets;

#endregion

namespace TurboRoamingAnalyzer.Tasks
{
    internal class RealtimeMontior : PackLibrary.Task.Task
    {
        private SharedManager _manager;

        public RealtimeMontior()
        {
            _manager = SharedManager.Instance;
        }

        /// <summary>
        /// Win32 call reporting free bytes available to the calling user, total bytes and total
        /// free bytes for a directory's volume.
        /// </summary>
        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
           out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes,
           out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Turns a drive string into a root path: "C" becomes "C:\\", and "C:\\" is left as it is.
        /// </summary>
        private static ulong GetFreeSpace(string driveDirectoryName)
        {
            if (!driveDirectoryName.EndsWith(":\\"))
                driveDirectoryName += ":\\";
            ulong free, total, totalFree;
            // Only the free bytes available to the caller are used; the total and total-free
            // outputs are ignored.
            GetDiskFreeSpaceEx(driveDirectoryName, out free, out total, out totalFree);
            return free;
        }

        public ulong GetFreeSpace()
        {
            // The first three characters of the capture directory form the drive root, e.g.
            // "D:\\Captures" gives "D:\\".
            return GetFreeSpace(_manager.IOTask.CaptureDirPath.Substring(0, 3));
        }

        #region Override Methods

        public override void RunTask(object source, ElapsedEventArgs e)
        {
            try
            {
                TaskTimer.Enabled = false;
                // 1024 * 1024 bytes is 1 MiB, the threshold below which the disk-full alert is
                // raised.
                if (GetFreeSpace(_manager.IOTask.CaptureDirPath.Substring(0, 3)) < 1024 * 1024)
                {
                    _manager.DiskFullAlert = true;
                }
                else
                {
                    _manager.DiskFullAlert = false;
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
