/*
 * Receives syslog datagrams on one UDP socket and wraps each as a synthetic Ethernet/IPv4/UDP
 * frame for ReceiveDataMethod. Init creates a fresh MacTable, binds the socket and starts
 * ReadMessage, whose single background task serves every sender until IsStart turns false.
 */
namespace Selmeria.Server.Syslog
{
    using Selmeria.Server.SyslogServer;
    using Selmeria.SyslogServer.Package;
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;

    public class UdpSyslogServer : SyslogServers, IDisposable
    {
        private const string LoggerText = "UDP Syslog Server";

        #region Public Function
        public UdpSyslogServer(IPAddress IP, int port) : this()
        {
            ServerEndPoint = new IPEndPoint(IP, port);
        }
        public UdpSyslogServer(string IP, int port) : this()
        {
            ServerEndPoint = new IPEndPoint(IPAddress.Parse(IP), port);
        }
        /// <summary>
        /// Other constructors chain here and then replace this IPAddress.Any on port 514 default.
        /// </summary>
        public UdpSyslogServer() : base()
        {
            ServerEndPoint = new IPEndPoint(IPAddress.Any, 514);
        }
        #endregion

        #region Inhertance function
        protected override bool Init()
        {
            // A new MacTable replaces any previous one on every Init.
            MacTable = new System.Collections.Generic.Dictionary<string, byte[]>();
            ServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            ServerSocket.Bind(ServerEndPoint);

            // The bound socket itself is passed in; UDP has no accept step, so this one loop
            // receives from all senders.
            ReadMessage(ServerSocket);

            return true;
        }

        protected override void ReadMessage(Socket clientSocket)
        {
            Task.Run(() =>
            {
                logger?.Info($@"{LoggerText} : {string.Format($@"Client is Connection")}");

                // Created once for the whole loop, so datagrams from different senders all share
                // this uid.
                var uid = Guid.NewGuid().ToString();
                while (IsStart)
                {
                    try
                    {
                        EndPoint serverEP = clientSocket.LocalEndPoint;
                        // ReceiveFrom overwrites this placeholder with the sender's endpoint.
                        EndPoint clinetEP = new IPEndPoint(IPAddress.Any, 0);
                        var buffer = new byte[1024];
                        var dataOffet = clientSocket.ReceiveFrom(buffer, ref clinetEP);
                        var data = new byte[dataOffet];
                        Array.Copy(buffer, 0, data, 0, dataOffet); // 去長度

                        // 封包轉換
                        var clientBuffer = SendArp(((IPEndPoint)clinetEP).Address.GetAddressBytes());
                        // The SendArp results for the sender and the local address become the
                        // frame's source and destination hardware addresses.
                        var serverBuffer = SendArp(((IPEndPoint)serverEP).Address.GetAddressBytes());

                        //封包封裝
                        var sslp = new UserSyslogPacket(data);
                        var udp = new UserUdpPacket
                        {
                            InternetSrcIP = ((IPEndPoint)clinetEP).Address.GetAddressBytes(),
                            InternetDestIP = ((IPEndPoint)serverEP).Address.GetAddressBytes(),
                            SrcPort = (ushort)((IPEndPoint)clinetEP).Port,
                            DestPort = (ushort)((IPEndPoint)serverEP).Port
                        };
                        udp.Encapsulation(sslp);
                        var ipv4 = new UserIPv4Packet();
                        ipv4.Encapsulation(udp);

                        // EthType is not set here, unlike in the TLS server, so it keeps whatever
                        // value UserEthPacket holds on its own.
                        var eth = new UserEthPacket(clientBuffer, serverBuffer);
                        eth.Encapsulation(ipv4);
                        ReceiveDataMethod(uid, eth);
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and the loop keeps receiving while IsStart holds.
                        this.logger?.Error($"{LoggerText} : {ex.Message}");
                    }
                }

                logger?.Info($@"{LoggerText} : {string.Format($@"Client is disconnected")}");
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
        /// Clears the MAC cache and disposes the socket, without nulling either; nothing happens
        /// when disposing is false.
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
