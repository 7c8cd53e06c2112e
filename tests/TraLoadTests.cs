/*
 * Writes a pcap of syslog reports and pings for one client, then opens it through File › Open in
 * the shared window. It checks what the load produced: the report count, one client node with an
 * SNR series per AP, a single roaming event from the handoff line, and ping results with one reply
 * and one timeout. It also checks the chart series. A second file holding only a ping shows that a
 * load without reports gives the empty-file warning and resets the count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using PacketDotNet;
using SharpPcap;
using TurboRoamingAnalyzer.Data;
using Xunit;

[Collection("TRA")]
public class TraLoadTests
{
    readonly TraApp app;
    public TraLoadTests(TraApp app) { this.app = app; }

    const string Client = "AA:BB:CC:00:00:01", Ap1 = "AA:BB:CC:00:0A:01", Ap2 = "AA:BB:CC:00:0A:02";
    /// <summary>
    /// Wraps any payload in an Ethernet/IPv4 frame stamped with the given time.
    /// UpdateCalculatedValues fills the calculated IP header fields before the bytes are taken.
    /// </summary>
    internal static RawCapture Frame(DateTime t, PhysicalAddress src, PhysicalAddress dst, string srcIp, string dstIp, Packet payload)
    {
        var ip = new IPv4Packet(IPAddress.Parse(srcIp), IPAddress.Parse(dstIp)) { PayloadPacket = payload };
        var eth = new EthernetPacket(src, dst, EthernetType.IPv4) { PayloadPacket = ip };
        ip.UpdateCalculatedValues();
        return new RawCapture(LinkLayers.Ethernet, new PosixTimeval(t.ToUniversalTime()), eth.Bytes);
    }

    static RawCapture Report(DateTime t, string payload) => TraViewTests.Report(t, Client, payload);

    static RawCapture Ping(DateTime t, IcmpV4TypeCode type, ushort seq) => TraViewTests.Ping(t, type, seq, Client);

    /// <summary>
    /// X is rounded to seven places so chart points compare equal to the OADate values computed
    /// from DateTime; empty points are left out.
    /// </summary>
    static IEnumerable<(double, double)> Points(System.Windows.Forms.DataVisualization.Charting.Series s) =>
        s.Points.Where(p => !p.IsEmpty).Select(p => (Math.Round(p.XValue, 7), p.YValues[0]));

    [Fact]
    public void PcapLoadsIntoClientListChartEventLogAndNetworkStatus()
    {
        DateTime t0 = DateTime.Today.AddHours(10);
        string file = TraViewTests.WritePcap("roam.pcap", new[]
        {
            Report(t0, $"TS|0|{Client}|{Ap1}|41|-95"),             // a device's first report is dropped
            Report(t0.AddSeconds(1), $"TS|1|{Client}|{Ap1}|40|-95"),
            Report(t0.AddSeconds(2), $"TS|2|{Client}|{Ap1}|35|-95"),
            Report(t0.AddSeconds(3), $"2026-12-13T10:00:03.000+00:00 Handoff|1|{Client}|{Ap1}|{Ap2}|35|45|120"),
            Report(t0.AddSeconds(4), $"TS|3|{Client}|{Ap2}|45|-95"),
            Report(t0.AddSeconds(5), $"TS|4|{Client}|{Ap2}|44|-95"),
            Ping(t0.AddSeconds(5.2), IcmpV4TypeCode.EchoRequest, 1),
            Ping(t0.AddSeconds(5.25), IcmpV4TypeCode.EchoReply, 1),
            Ping(t0.AddSeconds(5.5), IcmpV4TypeCode.EchoRequest, 2),
        });
        Assert.Null(app.OpenFile(file));

        var m = app.Manager;
        // Six report frames go in, and with the first one dropped the count is five.
        Assert.Equal(5, m.DataTask.RSSIReportCount);
        Assert.Equal(Path.GetFileName(file), m.LoadFileName);

        DeviceNode client = Assert.Single(m.DeviceTask.GetRootBindingList());
        Assert.Equal(Client, client.ToString());
        var aps = client.ChildList;
        // Ap1's series starts at t0 + 1 s with 40 rather than at t0 because the first report is
        // dropped; Ap2 gets the two reports after the handoff.
        Assert.Equal(new[] { (Math.Round(t0.AddSeconds(1).ToOADate(), 7), 40.0), (Math.Round(t0.AddSeconds(2).ToOADate(), 7), 35.0) },
            Points(aps[Ap1].LineSeriesObj.SnrSeries));
        Assert.Equal(new[] { (Math.Round(t0.AddSeconds(4).ToOADate(), 7), 45.0), (Math.Round(t0.AddSeconds(5).ToOADate(), 7), 44.0) },
            Points(aps[Ap2].LineSeriesObj.SnrSeries));

        var roaming = Assert.Single(client.GetMessage());
        Assert.Equal("Roaming", roaming.EventName);
        // The handoff line's two SNR fields, 35 and 45, appear in the roaming message.
        Assert.Equal($"Roaming from {Ap1} (35 dB) to {Ap2} (45 dB)", roaming.Message);

        var pings = client.GetPingResultList();
        Assert.Equal(2, pings.Count);
        // Request 1 at 5.2 s and its reply at 5.25 s give 50. Request 2 gets no reply and is
        // listed as a timeout with sequence 2.
        Assert.Equal("50", pings.Single(p => !p.Timeout).ResponseTime);
        Assert.Equal(2, pings.Single(p => p.Timeout).Sequence);

        // Back in the window: the client list and the chart of its APs.
        app.Ui(() =>
        {
            Assert.Same(client, m.ClientComboBox.SelectedItem);
            Assert.NotNull(m.ChartControl.theChart.Series.FindByName(Ap1));
            Assert.NotNull(m.ChartControl.theChart.Series.FindByName(Ap2));
        });

        // A file with no reports reads none, which File › Open reports as an empty file.
        Assert.Equal("Empty file! ", app.OpenFile(TraViewTests.WritePcap("pings.pcap", new[] { Ping(t0, IcmpV4TypeCode.EchoRequest, 3) })));
        // The new load resets the count instead of leaving it at five.
        Assert.Equal(0, m.DataTask.RSSIReportCount);
    }
}
