/*
 * Starts the Windows Forms application only from an elevated process: an administrator process
 * checks the installed Npcap version and opens the main window, while any other process relaunches
 * itself with elevation and exits. The version check reads Npcap's uninstall registry entry and
 * shows a desktop message box for each problem. It throws to stop startup when the entry is
 * missing, has no version, or the version is below 1.6, and Main catches that exception and writes
 * its message to the console.
 */
using System;
using System.Windows.Forms;
using TurboRoamingAnalyzer.View.WinForm;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.Principal;

namespace TurboRoamingAnalyzer
{
    static class App
    {
        private static bool checkVersion()
        {
            // Reads the 32-bit registry view under WOW6432Node, and the true argument opens the
            // key for writing.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\NpcapInst", true);
            // These options show the box on the active desktop even though no form is open yet.
            const MessageBoxOptions MsgBoxStyle = MessageBoxOptions.ServiceNotification | MessageBoxOptions.DefaultDesktopOnly;
            if (registryKey!=null)
            {
                string version = registryKey.GetValue("DisplayVersion")?.ToString();
                if(version!=null && version != "")
                {
                    // Version.Parse throws on text that is not a version, and that exception also
                    // ends startup through Main's catch.
                    Version nowVersion = Version.Parse(version);
                    if (nowVersion<Version.Parse("1.6"))
                    {
                        MessageBox.Show($"npcap.dll is an outdated version.\nPlease use version 1.75", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxStyle);
                        throw new Exception($"npcap.dll is an outdated version.\\nPlease use version 1.75");
                    }
                    else if(nowVersion != Version.Parse("1.75"))
                    {
                        MessageBox.Show($"The current version of npcap.dll installed is {version}. \nThe recommended version is 1.75", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MsgBoxStyle);
                    }
                }
                else
                {
                    MessageBox.Show($"npcap.dll is an outdated version.\nPlease use version 1.75", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxStyle);
                    throw new Exception($"npcap.dll is an outdated version.\\nPlease use version 1.75");
                }
                
            }
            else
            {
                MessageBox.Show("npcap.dll is not correctly installed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MsgBoxStyle);
                throw new Exception("npcap.dll is not correctly installed");
            }
            // Every failing path has already thrown, so reaching here means the check passed; Main
            // does not read the result.
            return true;
        }
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var identity = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            try
            {
                // The version check runs before the main form is created, so an outdated or
                // missing Npcap stops startup before any window appears.
                if (identity.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    checkVersion();
                    Application.Run(new MainView());
                }
                else
                {
                    // For Windows Vista (with limited admin) users
                    var myAppPath = new ProcessStartInfo();
                    myAppPath.UseShellExecute = true;
                    myAppPath.WorkingDirectory = Environment.CurrentDirectory;
                    myAppPath.FileName = Application.ExecutablePath;
                    // The "runas" verb with UseShellExecute asks Windows to start a new, elevated
                    // copy of this executable.
                    myAppPath.Verb = "runas";
                    
                    try
                    {
                        // An exception from starting the copy or from the version check returns at
                        // once, so this process never opens a window.
                        Process.Start(myAppPath);
                        checkVersion();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // After the elevated copy is launched, this process ends without running a
                    // message loop.
                    Application.Exit();
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
