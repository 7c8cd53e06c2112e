using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TurboRoamingAnalyzer;
using TurboRoamingAnalyzer.View;
using TurboRoamingAnalyzer.View.WinForm;
using Xunit;

// The program keeps one SharedManager per process, so its tests share one main window, made once
// on its own UI thread the way App.Main makes it, and run one after another.
[CollectionDefinition("TRA")]
public class TraCollection : ICollectionFixture<TraApp> { }

public class TraApp : IDisposable
{
    public MainView Main;

    public TraApp()
    {
        var shown = new ManualResetEvent(false);
        Exception error = null;
        var ui = new Thread(() =>
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // The alias file the window saves on close, out of the test host's folder; none to start.
                SharedManager.Instance.MappingFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tra-test-aliases.csv");
                System.IO.File.Delete(SharedManager.Instance.MappingFilePath);
                Main = new MainView();
                Main.Shown += (s, e) => shown.Set();
                Application.Run(Main);
            }
            catch (Exception ex) { error = ex; shown.Set(); }
        }) { IsBackground = true };
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Assert.True(shown.WaitOne(60000), "main window not shown");
        if (error != null) throw error;
    }

    internal SharedManager Manager => SharedManager.Instance;

    public T Ui<T>(Func<T> f) => (T)Main.Invoke(f);
    public void Ui(Action a) => Main.Invoke(a);

    public T Field<T>(string name) => (T)typeof(MainView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);

    public object Call(string method, params object[] args) =>
        Ui(() => typeof(MainView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Main, args));

    /// <summary>
    /// For handlers that may show a modal box: the call returns at once.
    /// </summary>
    public void CallAsync(string method, params object[] args) =>
        Main.BeginInvoke(new Action(() => typeof(MainView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Main, args)));

    public void ChangeServerState(RunState state) => Call("ChangeServerState", state, new StringBuilder());

    /// <summary>
    /// Closes a modal message box with that caption if one is open and gives back its text (null when none).
    /// </summary>
    string TakeMessageBox(string caption) => Ui(() =>
    {
        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Main && f.Text == caption && f.Modal);
        if (box == null) return null;
        string msg = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
        box.DialogResult = DialogResult.OK;
        return msg ?? string.Empty;
    });

    /// <summary>
    /// Waits for a modal message box with that caption, gives back its text and closes it.
    /// </summary>
    public string CloseMessageBox(string caption)
    {
        string text = null;
        Helpers.WaitFor(() => (text = TakeMessageBox(caption)) != null);
        return text;
    }

    /// <summary>
    /// Waits for a visible form with that title and gives it back.
    /// </summary>
    public Form OpenForm(string text)
    {
        Form form = null;
        Assert.True(Helpers.WaitFor(() => (form = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == text && f.Visible))) != null), text + " not shown");
        return form;
    }

    /// <summary>
    /// File › Open with the file chosen in its dialog; returns when the load has ended, with the text of the
    /// warning box it showed on the way (null when none).
    /// </summary>
    public string OpenFile(string file)
    {
        CallAsync("OpenToolStripMenuItem_Click", this, EventArgs.Empty);
        OpenForm("Open");
        Ui(() =>
        {
            var dialog = Field<OpenFileDialog>("open_file_dialog");
            T Part<T>(string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Part<ComboBox>("fileNameComboBox").Text = file;
            Part<Button>("openSaveButton").PerformClick();
        });
        string warning = null;
        Assert.True(Helpers.WaitFor(() =>
        {
            warning = warning ?? TakeMessageBox("Warning");
            return Ui(() => Manager.ServerState == RunState.OfflineStop);
        }), "file not loaded");
        return warning;
    }

    public void Dispose()
    {
        // A test may have closed the window already (File › Exit).
        if (!Main.IsDisposed && Main.IsHandleCreated)
            Ui(() => Main.Close());
    }
}

[Collection("TRA")]
public class TraMainWindowTests
{
    readonly TraApp app;
    public TraMainWindowTests(TraApp app) { this.app = app; }

    [Fact]
    public void MainWindowOpensWithItsPanelsInterfacesAndMenus()
    {
        app.Ui(() =>
        {
            var m = app.Manager;
            Assert.Equal("Turbo Roaming Analyzer", app.Main.Text);
            var layout = app.Field<TableLayoutPanel>("mainTableLayoutPanel");
            Assert.Same(layout, m.ChartControl.Parent);
            Assert.Equal(new TableLayoutPanelCellPosition(0, 1), layout.GetPositionFromControl(m.ChartControl));
            Assert.Equal(new TableLayoutPanelCellPosition(1, 1), layout.GetPositionFromControl(m.FilterControl));
            Assert.Same(app.Field<SplitContainer>("CharAndMessagesplitContainer").Panel2, m.MessageControl.Parent);
            Assert.Same(app.Field<TableLayoutPanel>("DisplayTableLayoutPanel"), m.DisplayControl.Parent);

            // Filled from the capture devices; the saved interface (or the first) is chosen.
            var interfaces = app.Field<ComboBox>("interface_combo");
            Assert.NotEmpty(interfaces.Items.Cast<object>());
            Assert.NotNull(m.IOTask.SelectAdapter);
            Assert.Equal(CaptureConfig.Default.captureInterface, ((KeyValuePair<string, int>)interfaces.SelectedItem).Key);

            Assert.Equal("None", app.Field<ComboBox>("ClientMacComboBox").SelectedItem);
            Assert.Equal(new[] { "File", "View", "Tool", "Help" },
                app.Field<MenuStrip>("MenuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));
        });
    }
}
