/*
 * Writes one Ethernet capture file of made-up frames and loads it through File › Open. The tests
 * then check the main window's chart, filter panel, display settings and event log against it.
 * xUnit makes a new instance for every test, but the constructor reloads only when the manager's
 * loaded file is no longer this capture. This matters because other classes in the collection open
 * their own files. Report, Ping and WritePcap are shared with TraToolWindowsTests to build
 * captures. F and Call reach private fields and handlers, and every control access goes through
 * app.Ui on the window's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PacketDotNet;
using PacketDotNet.Utils;
using SharpPcap;
using SharpPcap.LibPcap;
using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.View.WinForm;
using Xunit;

/// <summary>
/// The main window's panels and View menu on a loaded capture file: two clients, the first
/// with aliases, roaming between two APs, an association, a disappear and pings to its address.
/// </summary>
[Collection("TRA")]
public class TraViewTests
{
    readonly TraApp app;
    /// <summary>
    /// Client has aliases, pings and a roam from Ap1 to Ap2. Client2 reports only on Ap3 and has no
    /// alias.
    /// </summary>
    internal const string Client = "AA:BB:CC:00:09:01", Client2 = "AA:BB:CC:00:09:02";
    internal const string Ap1 = "AA:BB:CC:00:09:0A", Ap2 = "AA:BB:CC:00:09:0B", Ap3 = "AA:BB:CC:00:09:0C";
    /// <summary>
    /// Every frame time is an offset from nine o'clock today.
    /// </summary>
    internal static readonly DateTime T0 = DateTime.Today.AddHours(9);
    /// <summary>
    /// This is static so that the capture is written once per process and is shared by every
    /// instance.
    /// </summary>
    static string loadedFile;

    public TraViewTests(TraApp app)
    {
        this.app = app;
        // It compares by file name only, matching what LoadFileName holds.
        if (loadedFile == null || app.Manager.LoadFileName != Path.GetFileName(loadedFile))
        {
            var m = app.Manager;
            // The aliases are set before the load, so the names Laptop and AP-1 can appear in the
            // series, the lists and the messages.
            m.SetDeviceAlias(new DeviceAlias { MAC = Client, IP = "127.0.0.9", Alias = "Laptop" });
            m.SetDeviceAlias(new DeviceAlias { MAC = Ap1, IP = "127.0.0.11", Alias = "AP-1" });
            m.SetDeviceAlias(new DeviceAlias { MAC = Ap2, IP = "127.0.0.12", Alias = "AP-2" });
            loadedFile = WritePcap("views.pcap", Frames());
            Assert.Null(app.OpenFile(loadedFile));
        }
    }

    #region helpers

    internal static T F<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

    /// <summary>
    /// The overload is chosen by each argument's runtime type, so no argument may be null.
    /// </summary>
    internal static object Call(object o, string method, params object[] args) =>
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null,
            args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);

    internal static RawCapture Report(DateTime t, string mac, string payload) =>
        TraLoadTests.Frame(t, PhysicalAddress.Parse("02-00-00-00-09-01"), PhysicalAddress.Parse(mac.Replace(':', '-')),
            "127.0.0.3", "127.0.0.1", new UdpPacket(40000, 514) { PayloadData = Encoding.ASCII.GetBytes(payload) });

    internal static RawCapture Ping(DateTime t, IcmpV4TypeCode type, ushort seq, string mac = Client)
    {
        var icmp = new IcmpV4Packet(new ByteArraySegment(new byte[8])) { TypeCode = type, Id = 9, Sequence = seq };
        PhysicalAddress me = PhysicalAddress.Parse("02-00-00-00-09-01"), client = PhysicalAddress.Parse(mac.Replace(':', '-'));
        return type == IcmpV4TypeCode.EchoRequest
            ? TraLoadTests.Frame(t, me, client, "127.0.0.3", "127.0.0.9", icmp)
            : TraLoadTests.Frame(t, client, me, "127.0.0.9", "127.0.0.3", icmp);
    }

    internal static string WritePcap(string name, IEnumerable<RawCapture> frames)
    {
        // Eight hex digits from a new GUID keep files from different runs apart in the temporary
        // folder.
        string path = Path.Combine(Path.GetTempPath(), "tra-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-" + name);
        var writer = new CaptureFileWriterDevice(path, FileMode.Create);
        writer.Open(LinkLayers.Ethernet);
        foreach (var f in frames) writer.Write(f);
        writer.Close();
        return path;
    }

    static IEnumerable<RawCapture> Frames()
    {
        var f = new List<RawCapture>();
        f.Add(Report(T0.AddSeconds(-1), Client, $"TS|0|{Client}|{Ap1}|40|-90"));    // a device's first report is dropped
        // This handoff from the all-zero AP is the Association event at T0.
        f.Add(Report(T0, Client, $"Handoff|1|{Client}|00:00:00:00:00:00|{Ap1}|0|40|0"));
        // The values run 39 to 35 and -91 to -95. For i = 5, 40 - i gives 35, the value the next
        // handoff leaves Ap1 with.
        for (int i = 1; i <= 5; i++) f.Add(Report(T0.AddSeconds(i), Client, $"TS|{i}|{Client}|{Ap1}|{40 - i}|-9{i}"));
        // The 35 and 45 here appear as dB in the roaming message and in the exported CSV line.
        f.Add(Report(T0.AddSeconds(6), Client, $"Handoff|1|{Client}|{Ap1}|{Ap2}|35|45|120"));
        // The Ap2 values run 43 down to 39.
        for (int i = 7; i <= 11; i++) f.Add(Report(T0.AddSeconds(i), Client, $"TS|{i}|{Client}|{Ap2}|{50 - i}|-95"));
        // A report with 0 at 12 s lines up with the Disappear event expected at T0 + 12 s.
        f.Add(Report(T0.AddSeconds(12), Client, $"TS|12|{Client}|{Ap2}|0|-95"));
        for (int i = 1; i <= 4; i++) f.Add(Report(T0.AddSeconds(i), Client2, $"TS|{i}|{Client2}|{Ap3}|{30 + i}|-90"));
        for (ushort s = 1; s <= 5; s++)
        {
            // Five request and reply pairs, 20 ms apart, give the client's latency series its five
            // points.
            f.Add(Ping(T0.AddSeconds(s + 0.5), IcmpV4TypeCode.EchoRequest, s));
            f.Add(Ping(T0.AddSeconds(s + 0.52), IcmpV4TypeCode.EchoReply, s));
        }
        // The frames of both clients and the pings are interleaved, so they are sorted by capture
        // time before being written.
        return f.OrderBy(r => r.Timeval.Date);
    }

    Chart TheChart => app.Manager.ChartControl.theChart;
    ToolStripMenuItem Item(string name) => app.Field<ToolStripMenuItem>(name);
    /// <summary>
    /// Its rows are bound to the chart's Series, so each row's Name is an AP MAC.
    /// </summary>
    DataGridView ApGrid => F<DataGridView>(app.Manager.FilterControl, "FilterdataGridView");
    DataGridView EventGrid => app.Manager.MessageControl.GetMessageDataGrid();
    /// <summary>
    /// Matching on DevNodeIdentify works whatever display name ToString gives.
    /// </summary>
    void SelectClient(string mac) => app.Ui(() => app.Manager.ClientComboBox.SelectedItem =
        app.Manager.ClientComboBox.Items.Cast<DeviceNode>().First(n => n.DevNodeIdentify == mac));

    #endregion

    [Fact]
    public void ViewMenuShowsOrHidesPanelsAndSavesTheChoice()
    {
        string[] items = { "controlSettingsToolStripMenuItem", "displayControlToolStripMenuItem", "breakTimeViewToolStripMenuItem", "messageViewToolStripMenuItem" };
        app.Ui(() =>
        {
            // Turning everything off and then on leaves all panels shown for later tests.
            foreach (bool on in new[] { false, true })
            {
                foreach (var name in items) Item(name).Checked = on;
                Assert.Equal(!on, app.Field<SplitContainer>("MainSplitContainer").Panel1Collapsed);
                Assert.Equal(on, app.Field<SplitContainer>("SecondsplitContainer").Panel1.Visible);
                Assert.Equal(on, TheChart.ChartAreas[1].Visible);
                Assert.Equal(on, F<Control>(app.Manager.FilterControl, "_endDeviceTable").Visible);
                Assert.Equal(!on, app.Field<SplitContainer>("CharAndMessagesplitContainer").Panel2Collapsed);
                // Each check reloads the settings to prove that the menu change was saved.
                DisplayConfig.Default.Reload();
                Assert.Equal(new[] { on, on, on, on }, new[] { DisplayConfig.Default.enableControlSetting, DisplayConfig.Default.enableDisplayControl,
                    DisplayConfig.Default.enableResponseView, DisplayConfig.Default.enableMessageView });
            }
        });
    }

    [Fact]
    public void DisplaySettingsChangeAxisThresholdLinesAndNames()
    {
        var d = app.Manager.DisplayControl;
        app.Ui(() =>
        {
            F<CheckBox>(d, "showThresholdecheckBox").Checked = true;
            F<TrackBar>(d, "threshold_trackBar").Value = 40;
            // The threshold line follows the track bar's value.
            Assert.Equal(40, TheChart.ChartAreas[0].AxisY.StripLines[0].IntervalOffset);

            F<RadioButton>(d, "SignalStrength_Button").Checked = true;
            var axis = TheChart.ChartAreas[0].AxisY;
            // Switching to signal strength sets a fixed range of -120 to 0 dBm and moves the
            // threshold line to -55.
            Assert.Equal(("(dBm)", -120.0, 0.0), (axis.Title, axis.Minimum, axis.Maximum));
            Assert.Equal("Signal Strength", app.Field<Label>("ChartTitleLabel").Text);
            Assert.Equal("SS/NF", ApGrid.Columns[3].HeaderText);
            Assert.Equal(-55, axis.StripLines[0].IntervalOffset);
            F<RadioButton>(d, "SNR_Button").Checked = true;
            Assert.Equal(("(dB)", 40.0, "SNR/NF"), (axis.Title, axis.StripLines[0].IntervalOffset, ApGrid.Columns[3].HeaderText));
            DisplayConfig.Default.Reload();
            // With SNR chosen again, the saved type is 0 and the threshold is back at 40.
            Assert.Equal((0, 40, true), (DisplayConfig.Default.displayType, DisplayConfig.Default.threshold, DisplayConfig.Default.enableThreshold));

            F<CheckBox>(d, "showRoamingCheckBox").Checked = false;
            Assert.False(TheChart.Series["Roaming"].Enabled);
            F<CheckBox>(d, "showRoamingCheckBox").Checked = true;
            Assert.True(TheChart.Series["Roaming"].Enabled);
            // Turning it on and then off checks that the off state is the one saved.
            F<CheckBox>(d, "showIperfLinecheckBox").Checked = true;
            F<CheckBox>(d, "showIperfLinecheckBox").Checked = false;
            Assert.False(TheChart.Series["IperfBandwidth"].Enabled);
            DisplayConfig.Default.Reload();
            Assert.False(DisplayConfig.Default.enableIperfLine);
            Assert.True(DisplayConfig.Default.enableRoamingLine);

            // Display name: the aliases relabel the client list, the series and the event log.
            F<ComboBox>(d, "displayNameComboBox").SelectedIndex = (int)DeviceAlias.DISPLAY_FIELD.ALIAS;
            Assert.Equal("Laptop", app.Manager.ClientComboBox.SelectedItem.ToString());
            Assert.Contains("AP-1", TheChart.Series.Select(s => s.LegendText));
            // The roaming message uses the AP aliases, with 35 and 45 dB from the handoff report.
            Assert.Contains(app.Manager.DeviceTask.GetClientMessage(), r => r.Message == "Roaming from AP-1 (35 dB) to AP-2 (45 dB)");
            // Going back to MAC names keeps later tests, such as the CSV check, seeing MACs.
            F<ComboBox>(d, "displayNameComboBox").SelectedIndex = (int)DeviceAlias.DISPLAY_FIELD.MAC;
            Assert.Equal(Client, app.Manager.ClientComboBox.SelectedItem.ToString());
        });
    }

    [Fact]
    public void FilterPanelListsTheSeriesInViewAndHidesThem()
    {
        var f = app.Manager.FilterControl;
        app.Ui(() =>
        {
            // For the selected client, the grid lists only the APs it reported on, in order.
            Assert.Equal(new[] { Ap1, Ap2 }, ApGrid.Rows.Cast<DataGridViewRow>().Select(r => ((Series)r.DataBoundItem).Name));
            // A click on row 0 turns off Ap1's SNR series and clears the select-all state.
            Call(f, "FilterdataGridView_CellClick", ApGrid, new DataGridViewCellEventArgs(0, 0));
            Assert.False(app.Manager.DeviceTask.GetChildListNode(Ap1).LineSeriesObj.SnrSeries.Enabled);
            Assert.False(f.GetSelectAllEnable());
            f.SelectAllCheckBox.Checked = true;
            // Checking select-all and raising its click turns Ap1's series back on.
            Call(f, "SelectAllCheckBox_MouseClick", f.SelectAllCheckBox, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(app.Manager.DeviceTask.GetChildListNode(Ap1).LineSeriesObj.SnrSeries.Enabled);

            // The end devices: the latency series of the client's pings.
            var devices = F<Control>(f, "_endDeviceTable");
            var grid = F<DataGridView>(devices, "EndDeviceGridView");
            // There is one row for the pinged client, labelled with its alias and holding five
            // points, one per reply.
            Series latency = (Series)grid.Rows.Cast<DataGridViewRow>().Single().DataBoundItem;
            Assert.Equal(("Laptop", 5), (latency.LegendText, latency.Points.Count));
            grid.Rows[0].Selected = true;
            Call(devices, "FilterdataGridView_CellClick", grid, new DataGridViewCellEventArgs(0, 0));
            Assert.False(latency.Enabled);
            // A checked box passed as sender turns the latency series back on.
            Call(devices, "SelectAllCheckBox_MouseClick", new CheckBox { Checked = true }, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(latency.Enabled);
        });
    }

    [Fact]
    public void EventLogListsExportsAndMarksTheClientsEvents()
    {
        // The filter panel's clicks may have left a list computed while a series was off.
        Assert.True(Helpers.WaitFor(() => app.Ui(() => { app.Manager.MessageControl.CalculateAppear(); return EventGrid.Rows.Count == 3; })));
        var events = app.Ui(() => EventGrid.Rows.Cast<DataGridViewRow>().Select(r => (MessageRecord)r.DataBoundItem).ToList());
        Assert.Equal(new[] { ("Association", T0), ("Roaming", T0.AddSeconds(6)), ("Disappear", T0.AddSeconds(12)) },
            events.Select(r => (r.EventName, r.RecordTime)));
        // The roaming event records the AP it moved to.
        Assert.Equal(Ap2, events[1].AccessPoint);

        // Export: the save dialog gets a file name, then the log is written as CSV.
        string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
        // The save dialog is modal, so the export is started with BeginInvoke.
        app.Main.BeginInvoke(new Action(() => Call(app.Manager.MessageControl, "ExportButton_Click", this, EventArgs.Empty)));
        Form dialog = app.OpenForm("Save an Event log File");
        app.Ui(() =>
        {
            // The file-name box is found by its default text and replaced with a full path.
            Find<ComboBox>(dialog).First(c => c.Text == "Export_logs").Text = csv;
            Find<Button>(dialog).First(b => b.Text == "Save").PerformClick();
        });
        Assert.Equal("Export succeed.", app.CloseMessageBox("Information").Trim());
        Assert.Equal($"{T0.AddSeconds(6):yyyy/MM/dd HH:mm:ss},Roaming,{Ap2},Roaming from {Ap1} (35 dB) to {Ap2} (45 dB)", File.ReadAllLines(csv)[1]);
        File.Delete(csv);

        // A double click marks the roaming event with a line on the chart; Clear Marker clears it.
        app.Ui(() =>
        {
            // Row 1 is the roaming event at T0 + 6 s.
            Call(app.Manager.MessageControl, "MessagedataGridView_CellDoubleClick", EventGrid, new DataGridViewCellEventArgs(1, 1));
            Assert.Equal("●", events[1].Mark);
            // The marker's X is the event time as an OLE date, checked to 7 decimals.
            Assert.Equal(T0.AddSeconds(6).ToOADate(), TheChart.Annotations.Single().X, 7);
            Call(app.Manager.MessageControl, "Cleanbutton_Click", this, EventArgs.Empty);
            Assert.Equal("", events[1].Mark);
            Assert.Empty(TheChart.Annotations);
        });
    }

    /// <summary>
    /// Walks every descendant control, depth first, and also looks inside controls that already
    /// match.
    /// </summary>
    static IEnumerable<T> Find<T>(Control c) where T : Control =>
        c.Controls.Cast<Control>().SelectMany(x => (x is T t ? new[] { t } : new T[0]).Concat(Find<T>(x)));

    [Fact]
    public void ChartFollowsClientWheelMouseAndView()
    {
        var chart = app.Manager.ChartControl;
        SelectClient(Client2);
        // With Client2 selected, only its one AP is listed.
        app.Ui(() => Assert.Equal(new[] { Ap3 }, ApGrid.Rows.Cast<DataGridViewRow>().Select(r => ((Series)r.DataBoundItem).Name)));
        SelectClient(Client);
        app.Ui(() =>
        {
            Assert.NotNull(TheChart.Series.FindByName(Ap1));
            Assert.Null(TheChart.Series.FindByName(Ap3));

            // Wheel up zooms the time axis into the middle half; wheel down undoes it.
            var view = TheChart.ChartAreas[0].AxisX.ScaleView;
            double size = view.ViewMaximum - view.ViewMinimum;
            // A delta of 120 is one notch up and halves the visible time range.
            Call(chart, "TheChart_MouseWheel", TheChart, new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120));
            Assert.Equal(size / 2, view.ViewMaximum - view.ViewMinimum, 7);
            Call(chart, "TheChart_MouseWheel", TheChart, new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
            Assert.False(view.IsZoomed);

            // The cursor snaps to the nearest point, whose value the series shows.
            DataPoint p = TheChart.Series[Ap1].Points[2];
            // Takes the first pixel from 11 whose time is past the third point's time, so the
            // cursor lands just after that point.
            int x = Enumerable.Range(11, TheChart.Width).First(px => TheChart.ChartAreas[0].AxisX.PixelPositionToValue(px) > p.XValue);
            Call(chart, "TheChart_MouseMove", TheChart, new MouseEventArgs(MouseButtons.None, 0, x, 50, 0));
            // The tooltip reads the point's Y value, a slash, then its Tag.
            Assert.Equal(p.YValues[0] + "/" + p.Tag, TheChart.Series[Ap1].ToolTip);

            // A view of the second AP's time only leaves that AP in the filter panel.
            chart.ChartZoom(T0.AddSeconds(7).ToOADate(), T0.AddSeconds(11).ToOADate());
            Assert.Equal(new[] { Ap2 }, ApGrid.Rows.Cast<DataGridViewRow>().Select(r => ((Series)r.DataBoundItem).Name));
            view.ZoomReset(0);
            // The view-changed handler is called directly after the reset so the filter panel
            // lists the full range again.
            chart.GetType().GetMethod("TheChart_AxisViewChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { TheChart, null });
            Assert.Equal(2, ApGrid.Rows.Count);
        });

        // The info button shows a modal box, so it is started without waiting.
        app.CallAsync("InformationBtn_Click", this, EventArgs.Empty);
        Assert.StartsWith("SNR values are shown from AP or Client’s perspective", app.CloseMessageBox("Information"));
    }
}
