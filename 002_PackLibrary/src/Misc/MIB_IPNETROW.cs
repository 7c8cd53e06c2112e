/*
 * Declares an internal interop struct with no methods, laid out in declaration order: two unsigned
 * 32-bit header fields, eight inline single-byte fields, then two more unsigned 32-bit fields.
 */
using System.Runtime.InteropServices;

using log4net;

namespace PackLibrary.Misc
{
    struct MIB_IPNETROW
    {
        [MarshalAs(UnmanagedType.U4)]
        public int dwIndex;

        [MarshalAs(UnmanagedType.U4)]
        public int dwPhysAddrLen;

        /// <summary>
        /// mac0 through mac7 are separate fields rather than an array, so they marshal as eight
        /// consecutive bytes between dwPhysAddrLen and dwAddr.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public byte mac0;

        [MarshalAs(UnmanagedType.U1)]
        public byte mac1;

        [MarshalAs(UnmanagedType.U1)]
        public byte mac2;

        [MarshalAs(UnmanagedType.U1)]
        public byte mac3;

        [MarshalAs(UnmanagedType.U1)]
        public byte mac4;

        [MarshalAs(UnmanagedType.U1)]
        public byte mac5;

        [MarshalAs(UnmanagedType.U1)]
        public byte mac6;

        [MarshalAs(UnmanagedType.U1)]
        public byte mac7;

        [MarshalAs(UnmanagedType.U4)]
        public int dwAddr;

        [MarshalAs(UnmanagedType.U4)]
        public int dwType;
    };
}
