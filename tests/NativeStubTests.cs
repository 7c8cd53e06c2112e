using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using PackLibrary.Misc;
using Xunit;

public class NativeStubTests
{
    [Fact]
    public void WatchArpTableLogsTheArpRowsAndWow64CallReturns()
    {
        Assert.True(CoreUtility.enableWow64FSRedirection(false));

        var repo = log4net.LogManager.CreateRepository(Guid.NewGuid().ToString("N"));
        var memory = new log4net.Appender.MemoryAppender();
        log4net.Config.BasicConfigurator.Configure(repo, memory);
        var rows = File.ReadAllLines("/proc/net/arp").Skip(1)
            .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
        if (rows.Count == 0)
        {
            // Like Windows, an empty ARP table answers ERROR_NO_DATA, which the code raises.
            Assert.Equal(232, Assert.Throws<Win32Exception>(() => CoreUtility.watchArpTable(log4net.LogManager.GetLogger(repo.Name, "arp"))).NativeErrorCode);
            return;
        }
        CoreUtility.watchArpTable(log4net.LogManager.GetLogger(repo.Name, "arp"));
        string text = string.Join("\n", memory.GetEvents().Select(e => e.RenderedMessage));
        foreach (var row in rows)
            Assert.Contains("IP: " + row[0] + "\t\tMAC: " + row[3].ToUpperInvariant().Replace(':', '-'), text);
    }
}
