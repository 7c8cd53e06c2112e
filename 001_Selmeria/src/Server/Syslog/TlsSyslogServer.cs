/*
 * Accepts TLS-over-TCP syslog connections, decrypts them, and wraps each chunk of received bytes
 * as a synthetic Ethernet/IPv4/UDP frame that goes to ReceiveDataMethod. Init binds and listens,
 * loads the certificate, then starts WaitingConnecting, whose accept loop gives every client its
 * own task. ReadMessage runs the handshake through GetStream and then reads on a further task
 * until the peer closes, resets, or IsStart turns false. MAC addresses for the frame headers come
 * from SendARP and are cached in the shared MacTable, keyed by the IPv4 address read as an Int32.
 */
namespace Selmeria.Server.Syslog
{
    using Selmeria.Server.SyslogServer;
    using Selmeria.SyslogServer.Package;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Authentication;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;

    public class TlsSyslogServer : SyslogServers, IDisposable
    {
        #region Private Filed
        private const string LoggerText = "TLS Syslog Server";
        /// <summary>
        /// Loaded in Init from CertificatePath and CertificatePassword and used by every handshake
        /// in GetStream; it is null until Init runs.
        /// </summary>
        private X509Certificate serverCertificate;
        #endregion

        #region Public Property

        /// <summary>
        /// Set or Get The TLS Protocol Certificate Path
        /// </summary>
        public string CertificatePath { private get; set; }

        /// <summary>
        /// Set or Get The Tls Protocol Certificate Password
        /// </summary>
        public string CertificatePassword { private get; set; }

        #endregion

        #region Public Function
        public TlsSyslogServer(IPAddress IP, int port, string certificatePath, string passowrd) : this()
        {
            ServerEndPoint = new IPEndPoint(IP, port);
            CertificatePath = certificatePath;
            CertificatePassword = passowrd;
        }

        public TlsSyslogServer(string IP, int port, string certificatePath, string passowrd) : this()
        {
            ServerEndPoint = new IPEndPoint(IPAddress.Parse(IP), port);
            CertificatePath = certificatePath;
            CertificatePassword = passowrd;
        }

        /// <summary>
        /// These overloads leave CertificatePath and CertificatePassword unset, so both must be
        /// assigned through the properties before Init loads the certificate from them.
        /// </summary>
        public TlsSyslogServer(IPAddress IP, int port) : this()
        {
            ServerEndPoint = new IPEndPoint(IP, port);
        }
        public TlsSyslogServer(string IP, int port) : this()
        {
            ServerEndPoint = new IPEndPoint(IPAddress.Parse(IP), port);
        }

        /// <summary>
        /// Every other constructor chains here first, so the endpoint starts as IPAddress.Any on
        /// the usual syslog port 514 and is then overwritten.
        /// </summary>
        public TlsSyslogServer() : base()
        {
            ServerEndPoint = new IPEndPoint(IPAddress.Any, 514);
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Wraps the accepted socket in a NetworkStream and an SslStream and runs the server side
        /// of the handshake synchronously on the calling task; the false argument means closing the
        /// SslStream also closes the NetworkStream under it.
        /// </summary>
        protected Stream GetStream(Socket clientSocket)
        {
            SslStream sslStream = null;
            try
            {
                sslStream = new SslStream(new NetworkStream(clientSocket), false);
                if (sslStream != null)
                {
                    // No client certificate is requested, TLS 1.0 through 1.2 are allowed, and
                    // certificate revocation is checked.
                    sslStream.AuthenticateAsServer(serverCertificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, true);
                }
                else
                    this.logger?.Error($"{LoggerText} : SSL stream is null");
            }
            catch (Exception ex)
            {
                // Handshake errors are logged, not rethrown, so one failing client does not
                // disturb the accept loop.
                this.logger?.Error($"{LoggerText} : {ex.Message}");
            }
            return sslStream;
        }

        /// <summary>
        /// Runs the accept loop on a background task so Init can return at once; Accept blocks
        /// until a client connects, and IsStart is re-checked only after Accept returns or throws.
        /// </summary>
        private void WaitingConnecting()
        {
            Task.Run(() =>
            {
                while (IsStart)
                {
                    try
                    {
                        var client = ServerSocket.Accept();

                        // Each client gets its own task, so a slow handshake or a long-lived
                        // connection does not hold up the next Accept.
                        Task.Run(() =>
                        {
                            if (client != null)
                                ReadMessage(client);
                            else
                                this.logger?.Error($"{LoggerText} : Socket client is null");
                        });
                    }
                    catch (Exception ex)
                    {
                        this.logger?.Error($"{LoggerText} : {ex.Message}");
                    }
                }
            });
        }
        #endregion

        #region inheritance functions
        protected override bool Init()
        {
            try
            {
                // An existing MacTable is kept across repeated Init calls, so MAC addresses
                // already resolved stay cached.
                MacTable = MacTable ?? new Dictionary<string, byte[]>();

                ServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                ServerSocket.Bind(ServerEndPoint);
                ServerSocket.Listen(0);

                // The certificate is loaded before WaitingConnecting starts, so every handshake
                // has it available.
                serverCertificate = new X509Certificate(CertificatePath, CertificatePassword);

                WaitingConnecting();

                return true;
            }
            catch (SocketException ex)
            {
                // Both catch branches log, close the listening socket and rethrow a plain
                // Exception carrying only the original message, so callers do not see the original
                // exception type.
                this.logger?.Error($"{LoggerText} : {ex.Message}");
                ServerSocket.Close();
                throw new Exception(ex.Message.ToString());
            }
            catch (Exception ex)
            {
                this.logger?.Error($"{LoggerText} : {ex.Message}");
                ServerSocket.Close();
                throw new Exception(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Gets the authenticated stream, then reads from it on a separate task so the per-client
        /// task that called this can finish.
        /// </summary>
        protected override void ReadMessage(Socket clientSocket)
        {
            var stream = GetStream(clientSocket);
            if (stream != null)
            {
                Task.Run(() =>
                {
                    var serverEndpoint = (clientSocket.LocalEndPoint as IPEndPoint);
                    var clinetEndpoint = (clientSocket.RemoteEndPoint as IPEndPoint);
                    var flag = true;
                    // One uid per connection, so every frame this client produces reaches
                    // ReceiveDataMethod with the same id.
                    var uid = Guid.NewGuid().ToString();
                    while (IsStart & flag)
                    {
                        try
                        {
                            var buffer = new byte[1024];
                            // Each Read result, up to 1024 bytes, becomes its own packet, so
                            // packet boundaries follow read boundaries rather than syslog message
                            // framing.
                            var dataOffet = stream.Read(buffer, 0, buffer.Length);
                            // Zero bytes means the peer closed the stream; clearing flag and
                            // continuing ends the loop at its condition.
                            if (dataOffet == 0)
                            {
                                flag = false;
                                continue;
                            }
                            var data = new byte[dataOffet];
                            Array.Copy(buffer, 0, data, 0, dataOffet); // 去長度

                            //封包封裝
                            var sslp = new UserSyslogPacket(data);
                            // A UDP header is built from the real TCP endpoints and then wrapped
                            // in IPv4, so TLS traffic reaches ReceiveDataMethod in the same shape
                            // as UDP syslog.
                            var udp = new UserUdpPacket
                            {
                                InternetSrcIP = clinetEndpoint.Address.GetAddressBytes(),
                                InternetDestIP = serverEndpoint.Address.GetAddressBytes(),
                                SrcPort = (ushort)clinetEndpoint.Port,
                                DestPort = (ushort)serverEndpoint.Port
                            };
                            udp.Encapsulation(sslp);
                            var ipv4 = new UserIPv4Packet();
                            ipv4.Encapsulation(udp);

                            var srcIP = BitConverter.ToInt32(clinetEndpoint.Address.GetAddressBytes(), 0);
                            var destIP = BitConverter.ToInt32(serverEndpoint.Address.GetAddressBytes(), 0);

                            byte[] srcMAC = null, destMAC = null;
                            // currentIp and macLength are passed by ref to SendARP, and the first
                            // macLength bytes of currentIp in BitConverter order are then taken as
                            // the MAC; both variables are shared by the source and destination
                            // lookups.
                            long currentIp = 0; int macLength = 6;
                            try
                            {
                                //SRC MAC Address
                                if (!MacTable.TryGetValue(srcIP.ToString(), out srcMAC))
                                {
                                    // Only addresses not yet cached reach SendARP; later packets
                                    // from the same address reuse the stored bytes.
                                    SafeNativeMethods.SendARP(srcIP, 0, ref currentIp, ref macLength);
                                    srcMAC = BitConverter.GetBytes(currentIp).Take(macLength).ToArray();
                                    MacTable.Add(srcIP.ToString(), srcMAC);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed lookup is only logged, and the frame is still built
                                // with whatever srcMAC holds, which is null if the failure came
                                // before it was assigned.
                                this.logger?.Error($"{LoggerText} : {ex.Message}");
                            }

                            try
                            {
                                //DEST MAC Address
                                if (!MacTable.TryGetValue(destIP.ToString(), out destMAC))
                                {
                                    SafeNativeMethods.SendARP(destIP, 0, ref currentIp, ref macLength);
                                    destMAC = BitConverter.GetBytes(currentIp).Take(macLength).ToArray();
                                    MacTable.Add(destIP.ToString(), destMAC);
                                }
                            }
                            catch (Exception ex)
                            {
                                this.logger?.Error($"{LoggerText} : {ex.Message}");
                            }

                            // 0x0800 is the standard EtherType for IPv4, matching the layer
                            // wrapped into this frame.
                            var eth = new UserEthPacket(srcMAC, destMAC)
                            {
                                EthType = new byte[] { 0x08, 0x00 }
                            };

                            eth.Encapsulation(ipv4);
                            ReceiveDataMethod(uid, eth);
                        }
                        catch (Exception ex)
                        {
                            this.logger?.Error($"{LoggerText} : {ex.Message}");
                            // NetworkStream reports socket failures as an IOException wrapping the
                            // SocketException, so the inner exception is checked; only a reset
                            // ends the loop, while other errors are logged and reading goes on.
                            if (ex.InnerException != null && ex.InnerException is SocketException)
                            {
                                int socketError = (ex.InnerException as SocketException).ErrorCode;
                                if (socketError == 10054)//Connection reset by peer
                                    flag = false;
                            }

                        }
                    }
                    // Reached once the loop exits, whether by a clean close, a reset, or IsStart
                    // turning false.
                    stream.Close();
                    stream.Dispose();
                });
            }
            else
                this.logger?.Error($"{LoggerText} : Socket client stream is null");
        }
        #endregion

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears the MAC cache, disposes the certificate and the listening socket and nulls the
        /// shared fields; nothing happens when disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                MacTable.Clear();
                serverCertificate.Dispose();
                ServerSocket.Dispose();
                MacTable = null;
                ServerSocket = null;
            }
        }
        #endregion
    }

}
