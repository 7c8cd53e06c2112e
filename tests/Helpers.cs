using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// What the test files share: waiting for a condition, a free port and a test certificate.
/// </summary>
static class Helpers
{
    internal static bool WaitFor(Func<bool> done)
    {
        var sw = Stopwatch.StartNew();
        while (!done())
        {
            if (sw.ElapsedMilliseconds > 20000) return false;
            Thread.Sleep(50);
        }
        return true;
    }

    internal static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static void Run(string file, string args, string dir)
    {
        var p = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
        string err = p.StandardError.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, file + " " + args + ": " + err);
    }

    /// <summary>
    /// A certificate for localhost in dir as server.pfx, password "secret", in the legacy PKCS#12 form Mono reads.
    /// </summary>
    internal static string Certificate(string dir)
    {
        Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 1 -subj /CN=localhost", dir);
        Run("openssl", "pkcs12 -export -legacy -in cert.pem -inkey key.pem -out server.pfx -passout pass:secret", dir);
        return Path.Combine(dir, "server.pfx");
    }
}
