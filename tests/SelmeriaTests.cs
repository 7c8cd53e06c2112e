/*
 * Exercises the syslog servers end to end over loopback. The UDP and TLS servers must turn each
 * received message into an Ethernet/IPv4/UDP frame handed to ReceiveDataMethod, and the no-process
 * variant must hold its port yet call nothing. The hex helpers must convert both ways. Frames land
 * in a BlockingCollection that AssertSyslogFrame drains, and an in-memory NLog target records what
 * the servers log so tests can assert on error lines. Port ownership is probed by binding the same
 * port exclusively.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PacketDotNet;
using Selmeria.Server.Syslog;
using Selmeria.StringConvert.HexConvert;
using Selmeria.SyslogServer.Package;
using Xunit;

public class SelmeriaTests
{
    internal static NLog.Logger MemoryLogger(out NLog.Targets.MemoryTarget log)
    {
        // Every level reaches the memory target as "Level|message", which is why the tests match
        // with StartsWith("Error") or "Error|TLS Syslog Server".
        log = new NLog.Targets.MemoryTarget { Layout = "${level}|${message}" };
        var config = new NLog.Config.LoggingConfiguration();
        config.AddRuleForAllLevels(log);
        // A separate LogFactory with its own configuration keeps this logger apart from the
        // process-wide NLog setup.
        return new NLog.LogFactory(config).GetLogger("test");
    }

    // Mono binds with SO_REUSEADDR, which lets a second such socket share a UDP port; this one asks to bind alone.
    static Socket BindUdpAlone(int port)
    {
        var s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp) { ExclusiveAddressUse = true };
        s.Bind(new IPEndPoint(IPAddress.Loopback, port));
        return s;
    }

    // The frame the server hands on parses as Ethernet/IPv4/UDP carrying the message.
    static UdpPacket AssertSyslogFrame(BlockingCollection<UserPacket> received, string message, int srcPort, int destPort)
    {
        // Waits up to ten seconds for a handed-on packet, which must be a UserEthPacket whose raw
        // bytes are re-parsed below.
        Assert.True(received.TryTake(out var up, 10000), "no packet received");
        var eth = (EthernetPacket)Packet.ParsePacket(LinkLayers.Ethernet, Assert.IsType<UserEthPacket>(up).GetRaw());
        var ip = Assert.IsType<IPv4Packet>(eth.PayloadPacket);
        Assert.Equal(IPAddress.Loopback, ip.SourceAddress);
        var udp = Assert.IsType<UdpPacket>(ip.PayloadPacket);
        Assert.Equal(message, Encoding.ASCII.GetString(udp.PayloadData));
        Assert.Equal(srcPort, udp.SourcePort);
        Assert.Equal(destPort, udp.DestinationPort);
        // The payload, both ports and a valid checksum show the UDP header was built from the
        // sender's real port and the listening port. UserUdpPacket must read the same ports back
        // from those bytes.
        Assert.True(udp.ValidUdpChecksum);
        var parsed = new UserUdpPacket(udp.Bytes);
        Assert.Equal(srcPort, parsed.SrcPort);
        Assert.Equal(destPort, parsed.DestPort);
        // 127.0.0.1 is in no ARP table: the stand-in's SendARP finds nothing and the MAC stays all-zero.
        Assert.Equal("000000000000", eth.SourceHardwareAddress.ToString());
        Assert.Equal("000000000000", eth.DestinationHardwareAddress.ToString());
        return udp;
    }

    [Fact]
    public void UdpServerHandsDatagramOnAsFrameAndStops()
    {
        var logger = MemoryLogger(out var log);
        int port = Helpers.FreePort();
        var received = new BlockingCollection<UserPacket>();
        var server = new UdpSyslogServer(IPAddress.Loopback, port) { logger = logger };
        // Collects each handed-on packet for AssertSyslogFrame to take.
        server.ReceiveDataMethod = (uid, up) => received.Add(up);
        Assert.True(server.Start());
        using (var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            var msg = Encoding.ASCII.GetBytes("<14>roam sta=aa:bb rssi=-60");
            client.Send(msg, msg.Length, new IPEndPoint(IPAddress.Loopback, port));
            AssertSyslogFrame(received, "<14>roam sta=aa:bb rssi=-60", ((IPEndPoint)client.Client.LocalEndPoint).Port, port);
        }
        // MAC lookups went through the stand-in: no DllNotFoundException was logged.
        Assert.DoesNotContain(log.Logs, l => l.StartsWith("Error"));

        // While the server runs, it holds the port, so an exclusive bind fails. After Stop the
        // same bind succeeds, showing Stop releases the socket.
        Assert.Throws<SocketException>(() => BindUdpAlone(port));
        server.Stop();
        BindUdpAlone(port).Close();

        // Without a logger it still hands datagrams on.
        server.logger = null;
        // Start works again on the same instance after Stop.
        Assert.True(server.Start());
        using (var client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            client.Send(new byte[] { (byte)'x' }, 1, new IPEndPoint(IPAddress.Loopback, port));
            AssertSyslogFrame(received, "x", ((IPEndPoint)client.Client.LocalEndPoint).Port, port);
        }
        server.Stop();
    }

    [Fact]
    public void UdpServerNoProcessHoldsPortAndCallsNobody()
    {
        int port = Helpers.FreePort();
        int calls = 0;
        var server = new UdpSyslogServerNoProcess(IPAddress.Loopback, port);
        // Counts calls. The half-second sleep gives the datagram time to arrive, so zero
        // afterwards means no call was made in that window.
        server.ReceiveDataMethod = (uid, up) => Interlocked.Increment(ref calls);
        Assert.True(server.Start());
        Assert.Throws<SocketException>(() => BindUdpAlone(port));
        using (var client = new UdpClient())
            client.Send(new byte[] { 1, 2, 3 }, 3, new IPEndPoint(IPAddress.Loopback, port));
        Thread.Sleep(500);
        Assert.Equal(0, calls);
        server.Stop();
    }

    [Fact]
    public void HexConvertBothWays()
    {
        // Each byte becomes two uppercase hex digits plus a space, so three bytes end with a
        // trailing space, and parsing takes that string back.
        Assert.Equal("0A FF 00 ", StringHexConvert.ByteArrayToHexString(new byte[] { 0x0A, 0xFF, 0x00 }));
        Assert.Equal(new byte[] { 0x0A, 0xFF, 0x00 }, StringHexConvert.HexStringToByteArray("0A FF 00 "));
        // With an odd number of digits, "ABC" yields only 0xAB and the lone last digit is dropped.
        Assert.Equal(new byte[] { 0xAB }, StringHexConvert.HexStringToByteArray("ABC"));
        // Null input throws rather than returning an empty string.
        Assert.Throws<ArgumentNullException>(() => StringHexConvert.ByteArrayToHexString(null));
    }

    [Fact]
    public void TlsServerHandsMessageOnAsFrameAndRejectsWrongPassword()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string pfx = Helpers.Certificate(dir);

        // A wrong certificate password makes Start throw exactly Exception, and an Error line with
        // the TLS Syslog Server prefix is logged.
        var wrong = new TlsSyslogServer(IPAddress.Loopback, Helpers.FreePort(), pfx, "wrong") { logger = MemoryLogger(out var wrongLog) };
        Assert.Throws<Exception>(() => wrong.Start());
        Assert.Contains(wrongLog.Logs, l => l.StartsWith("Error|TLS Syslog Server"));

        var logger = MemoryLogger(out var log);
        int port = Helpers.FreePort();
        var received = new BlockingCollection<UserPacket>();
        var server = new TlsSyslogServer(IPAddress.Loopback, port, pfx, "secret") { logger = logger };
        server.ReceiveDataMethod = (uid, up) => received.Add(up);
        Assert.True(server.Start());
        using (var client = new TcpClient())
        {
            client.Connect(IPAddress.Loopback, port);
            // The validation callback returns true, so the certificate from Helpers.Certificate is
            // accepted whatever its issuer or name.
            using (var ssl = new SslStream(client.GetStream(), false, (s, c, ch, e) => true))
            {
                ssl.AuthenticateAsClient("localhost");
                var msg = Encoding.ASCII.GetBytes("<14>roam over tls");
                ssl.Write(msg, 0, msg.Length);
                ssl.Flush();
                // A message written over TLS comes out framed just like a UDP datagram, with the
                // client's TCP port as its source port.
                AssertSyslogFrame(received, "<14>roam over tls", ((IPEndPoint)client.Client.LocalEndPoint).Port, port);
                Assert.DoesNotContain(log.Logs, l => l.StartsWith("Error"));
            }
        }
        server.Stop();
        Directory.Delete(dir, true);
    }
}
