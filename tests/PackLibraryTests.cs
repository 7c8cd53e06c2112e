using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using log4net;
using PackLibrary;
using PackLibrary.Access;
using PackLibrary.DAL;
using PackLibrary.Data;
using PackLibrary.Misc;
using PackLibrary.Task;
using Xunit;

public class PackLibraryTests
{
    class CountTask : PackLibrary.Task.Task
    {
        public int Runs;
        public override void RunTask(object source, ElapsedEventArgs e) { Interlocked.Increment(ref Runs); }
    }

    static string TempFile(string text)
    {
        string path = Path.Combine(Path.GetTempPath(), "pl_" + Guid.NewGuid().ToString("N") + ".config");
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void TaskEngine_RunsTasksAtTheirIntervalAndStopsThem()
    {
        var task = new CountTask { TimeInterval = 0.05f };
        var engine = new TaskEngine();
        engine.addTask(task);
        engine.startEngine();
        Assert.True(Helpers.WaitFor(() => task.Runs >= 3));
        engine.stopEngine();
        Thread.Sleep(150);
        int stopped = task.Runs;
        Thread.Sleep(300);
        Assert.Equal(stopped, task.Runs);

        // SetTimerInterval restarts the timer with the new interval (seconds).
        task.SetTimerInterval(0.1f);
        Assert.Equal(100, task.TaskTimer.Interval);
        Assert.True(Helpers.WaitFor(() => task.Runs > stopped));
        task.StopTask();
        Assert.False(task.TaskTimer.Enabled);

        // An interval of -1 or less never starts a timer.
        var never = new CountTask();
        never.SetTimerInterval(-1);
        Assert.Null(never.TaskTimer);
    }

    [Fact]
    public void MemoryQueue_CopiesDrainsAndClears_CommandPoolLendsLists()
    {
        var queue = new MemoryQueue<int>();
        var batch = new List<int> { 1, 2 };
        queue.AddObject(batch);
        batch.Clear();
        queue.AddObject(3);
        Assert.Equal(new[] { 1, 2, 3 }, queue.GetAllObject());
        Assert.Empty(queue.GetAllObject());
        queue.AddObject(4);
        queue.DeleteAll();
        Assert.Equal(0, queue.GetObject());

        var pool = new CommanddPool();
        var lists = Enumerable.Range(0, 11).Select(i => pool.getCmdList()).ToList();
        Assert.All(lists, Assert.NotNull);
        Assert.Null(pool.getCmdList());
        pool.returnCmdList(lists[3]);
        Assert.Same(lists[3], pool.getCmdList());
    }

    [Fact]
    public void Crypto_RoundTripsOnlyWithTheSameSecret()
    {
        string cipher = Crypto.encryptString("admin:p@ss", "secret");
        Assert.NotEqual("admin:p@ss", cipher);
        Assert.Equal("admin:p@ss", Crypto.decrptyString(cipher, "secret"));
        Assert.NotEqual("admin:p@ss", Crypto.decrptyString(cipher, "other"));
        Assert.Equal(string.Empty, Crypto.decrptyString(string.Empty, "secret"));
    }

    static ValidateVO Check(ValidHelper helper, string rules, string value, params object[] terms)
    {
        var vo = new ValidateVO { ValidName = "IP", ValidIndex = 2, ValidValue = value };
        vo.TermsDatas.AddRange(terms);
        helper.builldRuleList(vo, rules);
        helper.doRuleValid(vo);
        return vo;
    }

    [Fact]
    public void ValidHelper_ChecksRulesAndReportsTheFirstViolation()
    {
        var helper = new ValidHelper();
        Assert.True(Check(helper, "1, 3, 6, 7", "192.168.1.10").IsPass);
        var bad = Check(helper, "1, 3, 6, 7", "0.0.0.0");
        Assert.False(bad.IsPass);
        Assert.Equal("Error:IP in row 2, IP is invalid, 0.0.0.0", bad.ViolateMessage);
        Assert.Empty(bad.ValidRules);
        Assert.Contains("multicast", Check(helper, "3,6", "224.0.0.1").ViolateMessage);
        Assert.Contains("can not be empty", Check(helper, "1,3", "").ViolateMessage);

        Assert.True(Check(helper, "4", "255.255.128.0").IsPass);
        Assert.False(Check(helper, "4", "255.0.255.0").IsPass);
        Assert.False(Check(helper, "4", "255.255.255.1").IsPass);

        Assert.True(Check(helper, "8", "192.168.1.10", "192.168.1.1", "255.255.255.0").IsPass);
        Assert.Contains("not at the same subnet", Check(helper, "8", "192.168.2.10", "192.168.1.1", "255.255.255.0").ViolateMessage);
        Assert.False(Check(helper, "5", "192.168.1.255", "255.255.255.0").IsPass);

        Assert.True(Check(helper, "9", "42").IsPass);
        var grid = Check(helper, "9", "4x");
        Assert.False(grid.IsPass);
        Assert.Equal(string.Empty, grid.ViolateMessage);
        var text = new ValidateVO { ValidName = "Port", ValidValue = "4x", TargetCompoment = ValidCompoment.TextInput };
        helper.builldRuleList(text, "9");
        helper.doRuleValid(text);
        Assert.Equal("Port not an integer", text.ViolateMessage);

        Assert.Equal("Error:IP in row 2, must be at least 8 words", Check(helper, "2", "abc", 8).ViolateMessage);
        Assert.True(Check(helper, "2", "abcdefgh", 8).IsPass);

        // With the resource, the prefix is the resource text plus a space.
        var localized = new ValidHelper(new LanguageWrapper("PackLibrary.Resource.PackRes"));
        Assert.StartsWith("Error: IP in row 2", Check(localized, "3", "255.255.255.255").ViolateMessage);
    }

    [Fact]
    public void ConfDisplayManager_FindsTheShownEntriesOfASection()
    {
        string path = TempFile(@"<?xml version=""1.0""?>
<configuration>
  <configSections>
    <section name=""displayEntries"" type=""PackLibrary.Data.ConfDisplaySection, PackLibrary"" />
  </configSections>
  <displayEntries>
    <add mapKey=""DB_Host"" show=""Y"" displayName=""Host"" validMode=""1,3"" />
    <add mapKey=""DB_Password"" show=""N"" />
    <add mapKey=""DB_Port"" show=""y"" displayName=""Port"" />
  </displayEntries>
</configuration>");
        var manager = ConfDisplayManager.GetInstance();
        manager.FindEnableShowEntry("displayEntries", path);
        Assert.Equal(new[] { "DB_Host", "DB_Port" }, manager.DisplayEntries.Keys.OrderBy(k => k));
        Assert.Equal("1,3", manager.DisplayEntries["DB_Host"].ValidMode);
        manager.FindEnableShowEntry("noSuchSection", path);
        Assert.Empty(manager.DisplayEntries);
    }

    [Fact]
    public void CoreUtility_ConfXmlRoundTripsOntoADevice()
    {
        var confMap = new Dictionary<string, ConfPair>();
        CoreUtility.createPair("DEVICE", "MACID", "00:50:56:C0:00:01", "MacID", confMap);
        CoreUtility.createPair("DEVICE", "IP", "127.0.0.1", "IPAddress", confMap);
        string xml = CoreUtility.createConfXmlString(confMap);
        Assert.Equal("<Entry Section=\"DEVICE\" Item=\"MACID\" Value=\"00:50:56:C0:00:01\" />" + Environment.NewLine
            + "<Entry Section=\"DEVICE\" Item=\"IP\" Value=\"127.0.0.1\" />", xml);

        CoreUtility.parseConfXmlString(xml.Replace("127.0.0.1", "127.0.0.2") + "<Entry Section=\"X\" Item=\"Y\" Value=\"Z\" />",
            confMap, out object boxed, new Device());
        var device = (Device)boxed;
        Assert.Equal("00:50:56:C0:00:01", device.MacID);
        Assert.Equal("127.0.0.2", device.IPAddress);
    }

    [Fact]
    public void CoreUtility_SharedMemoryDeviceListIsReadByName()
    {
        string name = "pl_test_" + Guid.NewGuid().ToString("N");
        var writer = new ShareMemoryControler<SharedData>(name, 64 * 1024);
        var written = new Dictionary<string, SharedData>();
        foreach (var (mac, status) in new[] { ("00:00:00:00:00:01", 2), ("00:00:00:00:00:02", 1), ("00:00:00:00:00:03", 7) })
            written.Add(mac, new SharedData { DataName = "dev", TheDevice = new Device { MacID = mac, Status = status } });
        CoreUtility.writeSharedDatas(writer, written);

        var reader = new ShareMemoryControler<SharedData>(name, 64 * 1024);
        var map = new Dictionary<string, SharedData>();
        var devices = new List<Device>();
        CoreUtility.readSharedDatas(reader, map, devices, true);
        Assert.Equal(3, map.Count);
        Assert.Equal(new[] { "00:00:00:00:00:01", "00:00:00:00:00:03" }, devices.Select(d => d.MacID));
        Assert.Equal(new[] { "Connect", "Unlock" }, devices.Select(d => d.StatusStr));
        CoreUtility.readSharedDatas(reader, map, devices, false);
        Assert.Equal(3, devices.Count);

        // An empty space holds no head: nothing is read.
        CoreUtility.readSharedDatas(new ShareMemoryControler<SharedData>(name + "_empty", 64 * 1024), map, devices, false);
        Assert.Empty(map);
        Assert.Empty(devices);
        File.Delete(Path.Combine(Path.GetTempPath(), name));
        File.Delete(Path.Combine(Path.GetTempPath(), name + "_empty"));
    }

    [Fact]
    public void CoreUtility_LoggerAndDbParametersFromAConfigFile()
    {
        string log = Path.Combine(Path.GetTempPath(), "pl_" + Guid.NewGuid().ToString("N") + ".log");
        string logConf = TempFile(@"<log4net>
  <appender name=""ErrFile"" type=""log4net.Appender.FileAppender"">
    <file value=""" + log + @""" />
    <layout type=""log4net.Layout.PatternLayout""><conversionPattern value=""%level %message%newline"" /></layout>
  </appender>
  <logger name=""PackTestLogger""><level value=""ERROR"" /><appender-ref ref=""ErrFile"" /></logger>
</log4net>");
        string conf = TempFile(@"<?xml version=""1.0""?>
<configuration>
  <appSettings>
    <add key=""Log_Conf_Path"" value=""" + logConf + @""" />
    <add key=""Error_Logger_Name"" value=""PackTestLogger"" />
    <add key=""DB_Host"" value=""127.0.0.1"" />
    <add key=""DB_Port"" value=""5432"" />
    <add key=""DB_User"" value=""reader"" />
    <add key=""DB_Password"" value=""pw"" />
  </appSettings>
</configuration>");
        LogWrapper wrapper = null;
        ILog logger = null;
        Assert.Equal(0, CoreUtility.getSpecificLogger(ref wrapper, ref logger, conf, out string err));
        Assert.NotNull(logger);
        CoreUtility.writeLog("pack test message", logger);

        var db = new DBHelper { DbName = "defaultdb" };
        CoreUtility.loadDBParameter(db, logger, conf);
        Assert.Equal(new[] { "127.0.0.1", "5432", "reader", "pw", "defaultdb" }, new[] { db.HostAddress, db.Port, db.UserName, db.Password, db.DbName });

        using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            string text = reader.ReadToEnd();
            Assert.Contains("ERROR pack test message", text);
            Assert.Contains("DB_Name", text);
        }

        // A logger the file does not define gives -1.
        string otherConf = TempFile(File.ReadAllText(conf).Replace("PackTestLogger", "NoSuchLogger"));
        LogWrapper otherWrapper = null;
        ILog other = null;
        Assert.Equal(-1, CoreUtility.getSpecificLogger(ref otherWrapper, ref other, otherConf, out err));
    }

    [Fact]
    public void CoreUtility_CloneProcessAndModelHelpers()
    {
        var original = new Dictionary<string, List<string>> { ["a"] = new List<string> { "1" } };
        var clone = CoreUtility.deepClone(original);
        clone["a"].Add("2");
        Assert.Single(original["a"]);

        var sleeper = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false });
        try
        {
            Assert.True(CoreUtility.isProcessUp("sleep.exe", null));
        }
        finally
        {
            sleeper.Kill();
        }
        Assert.False(CoreUtility.isProcessUp("noSuchProcess4711.exe", null));

        Assert.Equal("ABC1000", CoreUtility.identifyDeviceModel("ABC-1000-M12-EU-T"));
        Assert.Equal("M12-US", CoreUtility.identifyDeviceModel("M12-US"));
    }

    [Fact]
    public void StringTokenizer_AndManagerBindUIText()
    {
        var tokens = new List<string>();
        foreach (object token in new StringTokenizer("a,b;c", new[] { ',', ';' })) tokens.Add((string)token);
        Assert.Equal(new[] { "a", "b", "c" }, tokens);

        var manager = new Manager { LangWrapper = new LanguageWrapper("PackLibrary.Resource.PackRes") };
        Assert.Equal("Warning", manager.bindUIText("Warning!!", "Warning_Title", out string err));
        Assert.Equal(string.Empty, err);
        Assert.Equal("Unknown", manager.bindUIText("Unknown", "No_Such_Key", out err));
        Assert.NotEqual(string.Empty, err);
    }
}
