/*
 * Base for a syslog server that holds a socket, an endpoint and a start flag, and exposes
 * ReceiveDataMethod, a callback taking a string and a UserPacket. Subclasses supply Init and
 * ReadMessage. Start runs Init, and Stop clears the flag, clears MacTable and disposes the socket.
 * SendArp resolves an IPv4 address to a six-byte MAC through the Windows SendARP call and caches
 * each answer in MacTable until Stop clears it.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using NLog;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security;
using System.Linq;
using Selmeria.SyslogServer.Package;

namespace Selmeria.Server.SyslogServer
{
    public abstract class SyslogServers
    {
        public delegate void ReceiveDataDelegate (string uid, UserPacket up);
        public ReceiveDataDelegate ReceiveDataMethod;
        protected Socket ServerSocket { get; set; }
        protected EndPoint ServerEndPoint { get; set; }
        protected bool IsStart { get; set; }
        protected Dictionary<string, byte[]> MacTable { get; set; }
        public Logger logger;

        protected abstract bool Init();
        protected abstract void ReadMessage(Socket clientSocket);
        public bool Start()
        {
            if (!IsStart)
            {
                // The loops Init starts run while IsStart, so it is set first; it then takes Init's
                // result, so a failed Init leaves the server stopped and Start can be retried.
                var started = false;
                IsStart = true;
                try
                {
                    started = Init();
                }
                finally
                {
                    IsStart = started;
                }
            }
            return IsStart;
        }
        public void Stop()
        {
            if (IsStart)
            {
                IsStart = false;
                // Waits one second after IsStart is cleared so the loops that check it can exit
                // before the table is cleared and the socket disposed.
                Thread.Sleep(1000);
                MacTable.Clear();
                ServerSocket.Dispose();
            }
        }

        protected byte[] SendArp(byte[] ipAddress)
        {
            byte[] macAddr = null;
            try
            {
                // The four address bytes are read in host order as one Int32. That value is both
                // the SendARP argument and, as text, the cache key.
                Int32 destIp = BitConverter.ToInt32(ipAddress, 0);
                Int64 macAddress = 0;
                int length = 6;
                if (!MacTable.TryGetValue(destIp.ToString(), out macAddr))
                {
                    SafeNativeMethods.SendARP(destIp, 0, ref macAddress, ref length);
                    // SendARP fills an eight-byte Int64, and only its first six bytes, the MAC
                    // length requested in length, are kept.
                    macAddr = BitConverter.GetBytes(macAddress).Take(6).ToArray();
                    MacTable.Add(destIp.ToString(), macAddr);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a null MacTable, yields six zero bytes instead of an
                // exception.
                macAddr = new byte[] { 0, 0, 0, 0, 0, 0 };
                if (logger != null)
                {
                    logger.Error($"{"Syslog Server"} : {e.Message}");
                }
            }
            return macAddr;
        }

        [SuppressUnmanagedCodeSecurity]
        internal static class SafeNativeMethods
        {
            /// <summary>
            /// Windows IP Helper export that writes the MAC into pMacAddr and its length into
            /// PhyAddrLen.
            /// </summary>
            [DllImport("IPHLPAPI.dll", EntryPoint = "SendARP")]
            public static extern int SendARP(Int32 DestIP, Int32 ScrIP, ref Int64 pMacAddr, ref Int32 PhyAddrLen);
        }
    }
}
