/*
 * Runs ScriptAction.exe under mono against a fresh registry directory that a shell script prepares
 * first, and checks that only the install argument exits 0 while an empty argument and uninstall
 * both exit 255.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ScriptActionTests
{
    static int RunScriptAction(string registry, string args)
    {
        var psi = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScriptAction.exe") + " " + args) { UseShellExecute = false };
        // MONO_REGISTRY_PATH points mono's registry emulation at this test's own directory, so the
        // program reads what the script wrote there.
        psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        using (var p = Process.Start(psi))
        {
            Assert.True(p.WaitForExit(30000), "ScriptAction did not exit");
            return p.ExitCode;
        }
    }

    [Fact]
    public void InstallPassesWithNpcapEntryOtherArgumentsFail()
    {
        string registry = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs", "npcap-registry.sh")))
            root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
        var psi = new ProcessStartInfo("bash", Path.Combine(root, "stubs", "npcap-registry.sh")) { UseShellExecute = false };
        psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        using (var p = Process.Start(psi)) { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }

        Assert.Equal(0, RunScriptAction(registry, "install"));
        Assert.Equal(255, RunScriptAction(registry, ""));
        Assert.Equal(255, RunScriptAction(registry, "uninstall"));
        Directory.Delete(registry, true);
    }
}
