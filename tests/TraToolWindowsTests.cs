/*
 * Each test drives the shared main window from TraApp: it opens a child window through its menu
 * item, reads and sets that window's private controls by reflection with F from TraViewTests, and
 * then checks the window, the saved settings or the files left behind. The same SharedManager and
 * CaptureConfig serve every test in the collection. So any test that changes them first keeps the
 * old values and puts them back at its end. Handlers that may block on a modal window are started
 * with BeginInvoke. The test thread then waits for that window with OpenForm or CloseMessageBox.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PacketDotNet;
using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.Tasks.DeviceTask;
using TurboRoamingAnalyzer.View;
using TurboRoamingAnalyzer.View.WinForm;
using Xunit;
using static TraViewTests;

/// <summary>
/// The Tool and Help windows, exit and the state saved on the way out.
/// </summary>
[Collection("TRA")]
public class TraToolWindowsTests
{
    readonly TraApp app;
    public TraToolWindowsTests(TraApp app) { this.app = app; }

    [Fact]
    public void NetworkStatusTablesPingResultsPerEndDevice()
    {
        DateTime t = DateTime.Today.AddHours(8);
        // A null result means the load raised no Warning box. The capture has two reports for the
        // client on Ap1, then echo requests with sequence 1 and 2, and only the first gets a
        // reply.
        Assert.Null(app.OpenFile(WritePcap("status.pcap", new[]
        {
            Report(t, Client, $"TS|0|{Client}|{Ap1}|40|-90"),
            Report(t.AddSeconds(1), Client, $"TS|1|{Client}|{Ap1}|40|-90"),
            Ping(t.AddSeconds(1.5), IcmpV4TypeCode.EchoRequest, 1),
            Ping(t.AddSeconds(1.52), IcmpV4TypeCode.EchoReply, 1),
            Ping(t.AddSeconds(2), IcmpV4TypeCode.EchoRequest, 2),
        })));
        app.Ui(() => app.Field<ToolStripMenuItem>("networkStatusToolStripMenuItem").PerformClick());
        var view = app.OpenForm("Network status");
        app.Ui(() =>
        {
            var row = F<DataGridView>(view, "statusGridView").Rows.Cast<DataGridViewRow>().Single();
            // The expected "20" is the gap between the request at 1.5 s and its reply at 1.52 s,
            // in milliseconds. The ushort 2 matches the sequence number of the last request, which
            // got no reply.
            Assert.Equal(new object[] { "127.0.0.9", 1, "20", (ushort)2, 1 }, row.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
            // Closing only hides the status window and does not dispose it, so the same instance
            // can be shown again.
            view.Close();
            Assert.False(view.Visible);
            Assert.False(view.IsDisposed);
        });
    }

    [Fact]
    public void PingToolPingsTheCheckedDevices()
    {
        var m = app.Manager;
        var aliases = m.DeviceAliasList;
        // Swapping in an empty alias list makes the ping grid hold only the loopback device added
        // next. The old list is put back at the end.
        m.DeviceAliasList = new System.Collections.Generic.Dictionary<string, DeviceAlias>();
        m.SetDeviceAlias(new DeviceAlias { MAC = "AA:BB:CC:00:10:01", IP = "127.0.0.1", Alias = "Loopback" });
        // The item is taken from the Tool menu's drop-down by its text, not by a field name.
        var item = app.Field<ToolStripMenuItem>("ToolMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Ping tool");
        app.Ui(() => item.PerformClick());
        var view = (PingToolView)app.OpenForm("Ping tool");
        var start = F<Button>(view, "startPingBtn");
        var label = F<Label>(view, "packet_label");
        app.Ui(() =>
        {
            view.Reset();
            Assert.Contains(F<DataGridView>(view, "PingListGridView").Rows.Cast<DataGridViewRow>(), r => ((DeviceAlias)r.DataBoundItem).IP == "127.0.0.1");
            start.PerformClick();
        });
        // Waits until the status label shows a reply from the loopback address.
        Assert.True(Helpers.WaitFor(() => app.Ui(() => label.Text.StartsWith("Reply from 127.0.0.1"))));
        // A second click stops the pinging, and the button reads "Start" again.
        app.Ui(() => start.PerformClick());
        Assert.Equal("Start", app.Ui(() => start.Text));
        m.DeviceAliasList = aliases;
        app.Ui(() => view.Close());
    }

    [Fact]
    public void PreferencesEditAndSaveTheCaptureSettings()
    {
        var m = app.Manager;
        string oldDir = m.IOTask.CaptureDirPath;
        // Setting the port to 514 first makes the change to 5514 visible in the saved settings.
        CaptureConfig.Default.RSSIReportPort = "514";
        string dir = Path.Combine(Path.GetTempPath(), "tra-workspace");
        // BeginInvoke is used because a modal Preferences window would keep Invoke from returning.
        app.Main.BeginInvoke(new Action(() => app.Field<ToolStripMenuItem>("ToolPreferences").PerformClick()));
        var view = app.OpenForm("Preferences");
        app.Ui(() =>
        {
            F<NumericUpDown>(view, "portNumericUpDown").Value = 5514;
            F<CheckBox>(view, "enableTLSCheckBox").Checked = true;
            F<TextBox>(view, "certificatePathTextBox").Text = "/tmp/tra.pfx";
            F<TextBox>(view, "certificatePasswordTextBox").Text = "secret";
            F<TextBox>(view, "workspaceTextBox").Text = dir;
            F<CheckBox>(view, "savePcapCheckBox").Checked = false;
            F<RadioButton>(view, "rotateByTimeRadioButton").Checked = true;
            F<NumericUpDown>(view, "timeNumericUpDown").Value = 10;
            F<CheckBox>(view, "saveImageCheckBox").Checked = true;
            F<Button>(view, "okButton").PerformClick();
        });
        // Reload reads back the persisted values, so the assertion checks what OK saved and not
        // what is only held in memory.
        CaptureConfig.Default.Reload();
        Assert.Equal(("5514", true, "/tmp/tra.pfx", "secret"), (CaptureConfig.Default.RSSIReportPort, CaptureConfig.Default.enableTLS,
            CaptureConfig.Default.certificatePath, CaptureConfig.Default.certificatePassword));
        // A trailing separator is added to the workspace path. Rotate-by-time sets
        // SelectCaptureWay to 1, and the 10 entered becomes 600 in CaptureFileScaleTime, which is
        // 10 × 60.
        Assert.Equal((dir + Path.DirectorySeparatorChar, false, 1, 600, true),
            (m.IOTask.CaptureDirPath, m.SavePcap, m.SelectCaptureWay, m.IOTask.CaptureFileScaleTime, m.EnableSaveImage));

        // Puts back the default port, TLS off and empty certificate fields, and saves them so
        // later tests start from the same settings.
        CaptureConfig.Default.RSSIReportPort = "514";
        CaptureConfig.Default.enableTLS = false;
        CaptureConfig.Default.certificatePath = CaptureConfig.Default.certificatePassword = "";
        CaptureConfig.Default.Save();
        (m.IOTask.CaptureDirPath, m.SavePcap, m.SelectCaptureWay, m.EnableSaveImage) = (oldDir, true, 0, false);
        m.IOTask.CaptureFileScaleTime = TurboRoamingAnalyzer.Constants.SCALE_IN_SINGLE_FILE;
    }

    [Fact]
    public void AboutShowsNameAndVersionAndUsersGuideOpensTheChm()
    {
        // The About box is opened with BeginInvoke so the test thread can find it while it is
        // showing.
        app.Main.BeginInvoke(new Action(() => app.Field<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick()));
        var about = app.OpenForm("About");
        Assert.Equal(("Turbo Roaming Analyzer", "Version 2.0"),
            app.Ui(() => (F<Label>(about, "nameLabel").Text, F<Label>(about, "versionLabel").Text)));
        app.Ui(() => about.Close());

        // Help.ShowHelp runs $MONO_HELP_VIEWER on the guide; a script stands in for the viewer.
        string script = Path.Combine(Path.GetTempPath(), "tra-viewer.sh"), opened = script + ".log";
        File.WriteAllText(script, "#!/bin/sh\necho \"$PWD/$1\" > " + opened + "\n");
        // Without the execute bit, Help.ShowHelp could not start the script.
        Process.Start("chmod", "+x " + script).WaitForExit();
        // Deleting an old log makes the wait below pass only when this run has written a new one.
        File.Delete(opened);
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", script);
        app.Ui(() => app.Field<ToolStripMenuItem>("usersGuideToolStripMenuItem").PerformClick());
        Assert.True(Helpers.WaitFor(() => File.Exists(opened)));
        string guide = File.ReadAllText(opened).Trim();
        Assert.EndsWith("/Turbo Roaming Analyzer User's Guide.chm", guide);
        // The logged path must name the real guide file, not just end with its name.
        Assert.True(File.Exists(guide));
    }

    [Fact]
    public void ExitAsksAndClosingSavesTheAliases()
    {
        // Exit shows a confirmation box, so it is started without waiting for the handler to
        // return.
        app.CallAsync("ExitToolStripMenuItem_Click", this, EventArgs.Empty);
        Assert.Equal("Exit application?", app.CloseMessageBox("Information"));
        // The box is closed with DialogResult.OK, and the main window is still open afterwards.
        Assert.True(app.Ui(() => app.Main.Visible));

        var m = app.Manager;
        string oldFile = m.MappingFilePath;
        // A fresh file keeps this save away from the fixture's alias file.
        m.MappingFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
        var alias = new DeviceAlias { MAC = "AA:BB:CC:00:10:02", IP = "127.0.0.2", Alias = "Tablet", Color = 255, EnablePing = false };
        // The sub-device checks that nested aliases are written and read back too.
        alias.SubDeviceList["127.0.0.5"] = new DeviceAlias { MAC = "AA:BB:CC:00:10:05", IP = "127.0.0.5", Alias = "Phone", EnablePing = false };
        m.SetDeviceAlias(alias);
        // The close handler writes the alias list to MappingFilePath.
        app.Call("CloseAllProcess");
        // The alias is removed from memory so that it can only come back from the file just
        // written.
        m.DeviceAliasList.Remove(alias.MAC);

        // What AliasTask reads at the next start.
        new DeviceAPAliasList().LoadFile();
        var read = m.DeviceTask.AliasTask.GetDeviceAlias(alias.MAC);
        Assert.Equal(("127.0.0.2", "Tablet", 255, false), (read.IP, read.Alias, read.Color, read.EnablePing));
        Assert.Equal(("Phone", false), (read.SubDeviceList["127.0.0.5"].Alias, read.SubDeviceList["127.0.0.5"].EnablePing));
        // LoadFile put the alias back in memory, so it is removed again before the old file path
        // is restored.
        m.DeviceAliasList.Remove(alias.MAC);
        File.Delete(m.MappingFilePath);
        m.MappingFilePath = oldFile;
    }

    [Fact]
    public void ChartIsSavedAsPngOnceAMinuteWhenCapturing()
    {
        var m = app.Manager;
        string oldDir = m.IOTask.CaptureDirPath;
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        m.IOTask.CaptureDirPath = dir;
        // Image saving is turned on for this tick only and into a temporary folder, so nothing
        // lands in the real workspace.
        m.EnableSaveImage = true;
        app.Ui(() =>
        {
            // One tick of the live chart's timer in a minute not yet saved.
            m.ChartControl.GetType().GetField("recordMinute", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(m.ChartControl, -1);
            m.ChartControl.GetType().GetMethod("AutoShift_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(m.ChartControl, new object[] { this, EventArgs.Empty });
            m.ChartControl.SetAutoShift(false);
        });
        // The settings are restored before the assertions, so a failed check does not leave image
        // saving on.
        m.EnableSaveImage = false;
        m.IOTask.CaptureDirPath = oldDir;
        // Exactly one PNG must exist anywhere under the folder.
        string image = Directory.GetFiles(dir, "*.png", SearchOption.AllDirectories).Single();
        // The folder name is built from the selected client with colons replaced by underscores.
        // For example, AA:BB:CC:00:09:01 gives CaptureImage_AA_BB_CC_00_09_01 when the list shows
        // MACs.
        Assert.Equal("CaptureImage_" + app.Ui(() => m.ClientComboBox.SelectedItem.ToString()).Replace(':', '_'), Path.GetFileName(Path.GetDirectoryName(image)));
        using (var png = System.Drawing.Image.FromFile(image))
            Assert.Equal(app.Ui(() => app.Field<TableLayoutPanel>("mainTableLayoutPanel").Size), png.Size);
        Directory.Delete(dir, true);
    }
}
