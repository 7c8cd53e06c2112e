/*
 * Drives a live capture through the shared main window. The capture is pointed at the loopback
 * adapter with a small rotation size and a temp folder, and both UDP and TLS report listeners are
 * turned on. After Capture is clicked, sixty reports go over UDP and six over TLS. The test checks
 * that clients from both transports reach the device list and chart, that capture files rotate,
 * carry the expected name and hold the reports, and that a missing certificate leaves capture
 * stopped with a warning. Shared settings are restored at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PacketDotNet;
using SharpPcap;
using SharpPcap.LibPcap;
using TurboRoamingAnalyzer.View;
using TurboRoamingAnalyzer.View.WinForm;
using Xunit;

[Collection("TRA")]
public class TraCaptureTests
{
    readonly TraApp app;
    public TraCaptureTests(TraApp app) { this.app = app; }

    /// <summary>
    /// Reads a pcap frame by frame and returns the payload text of every UDP packet; frames without
    /// UDP are skipped.
    /// </summary>
    static List<string> ReportsIn(string pcap)
    {
        var reports = new List<string>();
        var reader = new CaptureFileReaderDevice(pcap);
        reader.Open();
        while (reader.GetNextPacket(out PacketCapture e) == GetPacketStatus.PacketRead)
        {
            var udp = Packet.ParsePacket(LinkLayers.Ethernet, e.GetPacket().Data).Extract<UdpPacket>();
            if (udp != null) reports.Add(Encoding.ASCII.GetString(udp.PayloadData));
        }
        reader.Close();
        return reports;
    }

    [Fact]
    public void CaptureOnLoopbackChartsUdpAndTlsReportsAndSavesRotatingPcap()
    {
        var m = app.Manager;
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        string pfx = Helpers.Certificate(dir);
        int port = Helpers.FreePort();
        // Saved so the end of the test can put them back for the other tests that share this
        // window.
        var (adapter, oldDir, oldSize) = (m.IOTask.SelectAdapter, m.IOTask.CaptureDirPath, m.IOTask.CaptureSize);

        app.Ui(() =>
        {
            m.IOTask.SelectAdapter = CaptureDeviceList.Instance.First(d => d.Name == "lo");
            m.IOTask.CaptureDirPath = dir;
            // A small capture size means the traffic below is enough to rotate to a second file.
            m.IOTask.CaptureSize = 2000;
            CaptureConfig.Default.RSSIReportPort = port.ToString();
            CaptureConfig.Default.enableUDP = true;
            CaptureConfig.Default.enableTLS = true;
            CaptureConfig.Default.certificatePath = pfx;
            CaptureConfig.Default.certificatePassword = "secret";
        });
        app.Call("CaptureBtn_Click", null, EventArgs.Empty);
        Assert.Equal(RunState.OnlineStart, m.ServerState);

        using (var udp = new UdpClient())
        using (var tcp = new TcpClient())
        {
            tcp.Connect(IPAddress.Loopback, port);
            var tls = new SslStream(tcp.GetStream(), false, (s, c, ch, e) => true);
            tls.AuthenticateAsClient("localhost");
            for (int i = 0; i < 60; i++)
            {
                // For i = 7 this is TS|7|AA:BB:CC:00:01:01|AA:BB:CC:00:0B:02|37|-95: i % 2
                // alternates the AP between 0B:01 and 0B:02, and the fifth field cycles from 30 to
                // 39.
                byte[] report = Encoding.ASCII.GetBytes($"TS|{i}|AA:BB:CC:00:01:01|AA:BB:CC:00:0B:0{i % 2 + 1}|{30 + i % 10}|-95");
                udp.Send(report, report.Length, new IPEndPoint(IPAddress.Loopback, port));
                // At i = 5, 15, …, 55 a report from a second client goes over TLS, six in all.
                if (i % 10 == 5)
                {
                    byte[] overTls = Encoding.ASCII.GetBytes($"TS|{i}|AA:BB:CC:00:02:02|AA:BB:CC:00:0B:01|33|-95");
                    tls.Write(overTls, 0, overTls.Length);
                    tls.Flush();
                }
                Thread.Sleep(50);
            }
            // Two root nodes are expected, AA:BB:CC:00:01:01 from UDP and AA:BB:CC:00:02:02 from
            // TLS.
            Assert.True(Helpers.WaitFor(() => app.Ui(() => m.DeviceTask.GetRootBindingList().Count == 2)), "clients from UDP and TLS reports");
        }

        app.Ui(() =>
        {
            var client = m.DeviceTask.GetRootBindingList().Single(n => n.ToString() == "AA:BB:CC:00:01:01");
            Assert.Contains(client, app.Field<ComboBox>("ClientMacComboBox").Items.Cast<object>());
            // Even i names AP 0B:01, so that AP's SNR series must have points.
            Assert.NotEmpty(client.ChildList["AA:BB:CC:00:0B:01"].LineSeriesObj.SnrSeries.Points);
        });
        Assert.True(Helpers.WaitFor(() => Directory.GetFiles(dir, "*.pcap").Length >= 2), "a second file after rotation by size");

        app.Call("CaptureBtn_Click", null, EventArgs.Empty);
        Assert.Equal(RunState.OnlineStop, m.ServerState);
        var files = Directory.GetFiles(dir, "*.pcap").OrderBy(f => f).ToList();
        // After sorting by name, the first file must end in eight digits, an underscore, four
        // digits and (#0).
        Assert.Matches(@"\d{8}_\d{4}\(#0\)\.pcap$", files[0]);
        Assert.Contains(files.SelectMany(ReportsIn), r => r.StartsWith("TS|") && r.Contains("AA:BB:CC:00:01:01"));

        // A certificate that is not there: the warning, and the state stays at OnlineStop.
        app.Ui(() => CaptureConfig.Default.certificatePath = dir + "missing.pfx");
        // CallAsync, because the handler shows a modal warning box that would block a synchronous
        // Invoke until it is closed.
        app.CallAsync("CaptureBtn_Click", null, EventArgs.Empty);
        Assert.Contains("TLS Server runs fails", app.CloseMessageBox("Warning"));
        // The button must be enabled again so that capture can be retried.
        Assert.True(Helpers.WaitFor(() => app.Ui(() => m.ServerState == RunState.OnlineStop && app.Field<System.Windows.Forms.Control>("CaptureBtn").Enabled)));
        app.Ui(() =>
        {
            // Stops anything still running and reloads the saved settings, discarding this test's
            // changes to CaptureConfig.
            m.StopCapture();
            CaptureConfig.Default.Reload();
            (m.IOTask.SelectAdapter, m.IOTask.CaptureDirPath, m.IOTask.CaptureSize) = (adapter, oldDir, oldSize);
        });
        // The workspace stays: a batch still on its way would otherwise find it gone and warn.
    }
}
