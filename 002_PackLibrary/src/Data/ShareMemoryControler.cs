/*
 * Gives processes a file-backed shared region and moves fixed-size struct records in and out of
 * it. openSpace must succeed before writeDataToSharedSpace or readDataFromSharedSpace is called,
 * because both use the accessor it creates. A record is turned into bytes with structToByteArr and
 * written at an offset the caller chooses. It is read back with the same offset and the marshalled
 * size of T. One lock guards opening, closing and every view access, but only within this
 * instance.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace PackLibrary.Data
{
    /// <summary>
    /// A named shared-memory space that other processes can open by the same name, read and
    /// written as records of the struct T. It is mapped from a file of that name in the temp
    /// folder, because Mono shares a named map without a file only inside one process.
    /// </summary>
    public class ShareMemoryControler<T> where T : struct
    {
        private string _spaceName;
        private long _spaceSize;
        private MemoryMappedFile _sharedFile = null;
        private MemoryMappedViewAccessor _accessor = null;
        /// <summary>
        /// closeSpace takes this lock again from inside openSpace's catch, which works because C#
        /// locks are reentrant on the same thread.
        /// </summary>
        private object _lockFlag = new object();

        public ShareMemoryControler(string spaceName, long spaceSize)
        {
            _spaceName = spaceName;
            _spaceSize = spaceSize;
        }

        /// <summary>
        /// Opens (creating it when absent) the space; false when it can not be had.
        /// </summary>
        public bool openSpace()
        {
            lock (_lockFlag)
            {
                // A second call reuses the open view instead of mapping again.
                if (_accessor != null)
                {
                    return true;
                }
                try
                {
                    FileStream spaceFile = new FileStream(Path.Combine(Path.GetTempPath(), _spaceName), FileMode.OpenOrCreate,
                        FileAccess.ReadWrite, FileShare.ReadWrite);
                    // The file only grows: a larger existing file is left as it is, and only its
                    // first _spaceSize bytes are mapped.
                    if (spaceFile.Length < _spaceSize)
                    {
                        spaceFile.SetLength(_spaceSize);
                    }
                    // With leaveOpen false, disposing _sharedFile in closeSpace also closes
                    // spaceFile.
                    _sharedFile = MemoryMappedFile.CreateFromFile(spaceFile, null, _spaceSize, MemoryMappedFileAccess.ReadWrite,
                        null, HandleInheritability.None, false);
                    _accessor = _sharedFile.CreateViewAccessor();
                }
                catch (Exception)
                {
                    // Releases whatever was created before the failure, so a later openSpace
                    // starts over.
                    closeSpace();
                    return false;
                }
                return true;
            }
        }

        private void closeSpace()
        {
            lock (_lockFlag)
            {
                if (_accessor != null)
                {
                    _accessor.Dispose();
                    _accessor = null;
                }
                if (_sharedFile != null)
                {
                    _sharedFile.Dispose();
                    _sharedFile = null;
                }
            }
        }

        public byte[] structToByteArr(T obj)
        {
            // Marshal.SizeOf gives the unmanaged size that the StructLayout and MarshalAs
            // attributes define, which can differ from the managed size.
            int size = Marshal.SizeOf(obj);
            byte[] buffer = new byte[size];
            IntPtr ptrObj = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(obj, ptrObj, false);
                Marshal.Copy(ptrObj, buffer, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptrObj);
            }
            return buffer;
        }

        public void writeDataToSharedSpace(byte[] byteArr, long offset)
        {
            lock (_lockFlag)
            {
                _accessor.WriteArray(offset, byteArr, 0, byteArr.Length);
            }
        }

        /// <summary>
        /// length should be the marshalled size of T. The bytes are copied out under the lock and
        /// converted after the lock is released.
        /// </summary>
        public T readDataFromSharedSpace(long offset, int length)
        {
            byte[] byteArr = new byte[length];
            lock (_lockFlag)
            {
                _accessor.ReadArray(offset, byteArr, 0, length);
            }
            IntPtr ptrObj = Marshal.AllocHGlobal(length);
            try
            {
                Marshal.Copy(byteArr, 0, ptrObj, length);
                return (T)Marshal.PtrToStructure(ptrObj, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(ptrObj);
            }
        }
    }
}
