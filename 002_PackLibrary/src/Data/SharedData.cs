/*
 * Defines the fixed-layout records that are marshalled into shared memory, so each string field
 * takes a set number of bytes whatever its content. SharedData wraps one Device with a head flag,
 * a record count and a name, and Device lays out its fields in declaration order. Because the
 * layout is sequential, reordering or resizing any field changes the record size and the offsets,
 * and every process reading the same space has to use the same definition.
 */
using System.Runtime.InteropServices;

namespace PackLibrary.Data
{
    /// <summary>
    /// One device record of the shared-memory device list; the first record is the head and
    /// holds the number of records.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SharedData
    {
        /// <summary>
        /// Marshalled as one byte rather than the default four-byte Win32 BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        private bool isHead;
        private int totalDatas;
        /// <summary>
        /// ByValTStr with SizeConst 64 reserves 64 ANSI characters including the terminator, so at
        /// most 63 characters survive a round trip and longer text is truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        private string dataName;
        /// <summary>
        /// Device is embedded by value, so its whole layout becomes part of each SharedData record.
        /// </summary>
        private Device theDevice;

        public bool IsHead
        {
            get { return isHead; }
            set { isHead = value; }
        }

        public int TotalDatas
        {
            get { return totalDatas; }
            set { totalDatas = value; }
        }

        public string DataName
        {
            get { return dataName; }
            set { dataName = value; }
        }

        public Device TheDevice
        {
            get { return theDevice; }
            set { theDevice = value; }
        }
    }

    /// <summary>
    /// A device as listed in the device view; the text properties are the ones a ConfPair's
    /// MapProperty can name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct Device
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        private string modelName;
        /// <summary>
        /// 16 bytes fit a dotted IPv4 address of at most 15 characters plus the terminator, for
        /// example 255.255.255.255.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        private string ipAddress;
        /// <summary>
        /// 18 bytes leave room for a 17-character MAC such as AA:BB:CC:DD:EE:FF plus the
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
        private string macID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        private string netMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        private string firmwareVer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        private string deviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        private string description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        private string location;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        private string statusStr;
        /// <summary>
        /// The strings before this int take 64+16+18+16+32+64+128+128+32 = 498 bytes, so natural
        /// alignment adds two padding bytes and places it at offset 500; Marshal.SizeOf counts that
        /// padding.
        /// </summary>
        private int status;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        private string gateway;

        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public string MacID
        {
            get { return macID; }
            set { macID = value; }
        }

        public string NetMask
        {
            get { return netMask; }
            set { netMask = value; }
        }

        public string FirmwareVer
        {
            get { return firmwareVer; }
            set { firmwareVer = value; }
        }

        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string StatusStr
        {
            get { return statusStr; }
            set { statusStr = value; }
        }

        /// <summary>
        /// A DeviceStatus code.
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Gateway
        {
            get { return gateway; }
            set { gateway = value; }
        }
    }
}
