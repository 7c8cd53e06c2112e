/*
 * Binds a UDP socket the same way as the UDP syslog server and keeps receiving datagrams on a
 * background task, but drops each one without building packets or calling ReceiveDataMethod. Init
 * creates the socket and starts ReadMessage; the loop runs until IsStart turns false, and receive
 * errors are only logged.
 */
namespace Selmeria.Server.Syslog
{
    using Selmeria.Server.SyslogServer;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;

    public class UdpSyslogServerNoProcess : SyslogServers, IDisposable
    {
        private const string LoggerText = "UDP Syslog Server";

        #region Public Function
        public UdpSyslogServerNoProcess(IPAddress IP, int port) : this()
        {
            ServerEndPoint = new IPEndPoint(IP, port);
        }
        public UdpSyslogServerNoProcess(string IP, int port) : this()
        {
            ServerEndPoint = new IPEndPoint(IPAddress.Parse(IP), port);
        }
        /// <summary>
        /// Other constructors chain here and then replace this IPAddress.Any on port 514 default.
        /// </summary>
        public UdpSyslogServerNoProcess() : base()
        {
            ServerEndPoint = new IPEndPoint(IPAddress.Any, 514);
        }
        #endregion

        #region inheritance functions
        protected override bool Init()
        {
            // A new MacTable is created on each Init and cleared again by Dispose.
            MacTable = new Dictionary<string, byte[]>();
            ServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            ServerSocket.Bind(ServerEndPoint);

            ReadMessage(ServerSocket);

            return true;
        }

        protected override void ReadMessage(Socket clientSocket)
        {
            Task.Run(() =>
            {
                var uid = Guid.NewGuid().ToString();
                while (IsStart)
                {
                    try
                    {
                        EndPoint client = new IPEndPoint(IPAddress.Any, 0);
                        var buffer = new byte[1024];

                        // The byte count and sender endpoint are not used; each pass only takes
                        // one datagram off the socket.
                        clientSocket.ReceiveFrom(buffer, ref client);
                    }
                    catch (Exception ex)
                    {
                        this.logger?.Error($"{LoggerText} : {ex.Message}");
                    }
                }
            });
        }
        #endregion

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the table and disposes the socket; nothing happens when disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                MacTable.Clear();
                ServerSocket.Dispose();
            }
        }
        #endregion
    }
}
